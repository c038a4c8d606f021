namespace VelmeTec.Models
{
    /// <summary>
    /// The direction and axle use single-letter codes. Other values are kept as strings and are not
    /// checked here.
    /// </summary>
    public class SuspensionModel : IDialModel, IKeypressModel
    {
        /// <summary>
        /// "u" to raise truck body, "d" to lower truck body
        /// </summary>
        public string AdjustmentDirection { get; set; } = "u";

        /// <summary>
        /// The axle of the suspension to adjust.
        /// </summary>
        public string AdjustmentType { get; set; } = "r";

        #region DEFAULT IDialModel PROPERTIES

        /// <summary>
        /// These properties hold the dial and key shortcuts for the interfaces. They stay null
        /// until the settings supply them.
        /// </summary>
        public string DialPress { get; set; }
        public string DialRotateLeft { get; set; }
        public string DialRotateRight { get; set; }
        public string Keystroke { get; set; }
        public string TouchTap { get; set; }

        #endregion DEFAULT IDialModel PROPERTIES
    }
}
