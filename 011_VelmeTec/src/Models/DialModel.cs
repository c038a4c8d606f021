namespace VelmeTec.Models
{
    /// <summary>
    /// Defines a default model for a dial.
    /// </summary>
    public class DialModel : IDialModel, IKeypressModel
    {
        /// <summary>
        /// These properties hold the shortcut bound to each dial and touch gesture.
        /// </summary>
        public string DialPress { get; set; }
        public string DialRotateLeft { get; set; }
        public string DialRotateRight { get; set; }
        public string Keystroke { get; set; }
        public string TouchTap { get; set; }
    }
}
