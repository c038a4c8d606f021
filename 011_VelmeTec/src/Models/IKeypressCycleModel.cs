/*
 * Adds a default mode and a keypress action string to keystroke settings.
 */
namespace VelmeTec.Models
{
    public interface IKeypressCycleModel : IKeypressModel
    {
        public string DefaultMode { get; set; }
        public string KeypressAction { get; set; }
    }
}
