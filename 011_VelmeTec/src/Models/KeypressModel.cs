namespace VelmeTec.Models
{
    /// <summary>
    /// Defines a model for a simple keypress.
    /// Useful for buttons like bailing, hazards, lifting axles, etc.
    /// Keeping in mind that hazards and the beacon also need to 'turn off'.
    /// </summary>
    public class KeypressModel : IKeypressModel
    {
        /// <summary>
        /// This holds the shortcut text that is parsed by Keypress.GetKeyCodeFromString.
        /// </summary>
        public string Keystroke { get; set; }
    }
}
