namespace VelmeTec.Models
{
    /// <summary>
    /// Defines a model for a keypress that can cycle between multiple display states.
    /// </summary>
    public class KeypressCycleModel : IKeypressCycleModel, IKeypressModel
    {
        /// <summary>
        /// Subclasses hide this property with their own defaults, so the value seen depends on the
        /// static type used.
        /// </summary>
        public string DefaultMode { get; set; }

        public string Keystroke { get; set; }

        public string KeypressAction { get; set; } = "cycle";
    }
}
