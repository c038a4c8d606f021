namespace VelmeTec.Models
{
    /// <summary>
    /// The cruise action reads only "plus" and "minus" from KeyMode. Any other value draws the
    /// speed and status display.
    /// </summary>
    public class PlusMinusModel : IDialModel, IKeypressModel
    {
        /// <summary>
        /// "plus" for the button with the + symbol,
        /// "minus" for a button with the - symbol,
        /// otherwise the default display is the cruise control speed and the controls on/off.
        /// </summary>
        public string KeyMode { get; set; } = "display";

        /// <summary>
        /// An extra mode to pass in for unusual buttons.
        /// Example - "wiper"
        /// </summary>
        public string ScreenMode { get; set; } = "default";

        #region DEFAULT IDialModel PROPERTIES

        /// <summary>
        /// These properties are needed by IDialModel and IKeypressModel and are left null until the
        /// settings fill them in.
        /// </summary>
        public string DialPress { get; set; }
        public string DialRotateLeft { get; set; }
        public string DialRotateRight { get; set; }
        public string Keystroke { get; set; }
        public string TouchTap { get; set; }

        #endregion DEFAULT IDialModel PROPERTIES
    }
}
