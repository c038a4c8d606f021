namespace VelmeTec.Models
{
    /// <summary>
    /// Only "d" turns on the double-horn style. Any other value is treated as single.
    /// </summary>
    public class HornModel : IKeypressModel
    {
        public string Keystroke { get; set; }

        /// <summary>
        /// Whether or not the keypress sends a double-tap on press, or a single tap.
        /// </summary>
        public string Horn { get; set; } = "s";
    }
}
