// Stand-in for the Stream Deck plug-in toolkit (not served): marks an action class with the action
// UUID of the manifest, so ConnectionManager.RegisterAllActions finds it.
namespace StreamDeckLib
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ActionUuidAttribute : Attribute
    {
        public string Uuid { get; set; } = string.Empty;
    }
}
