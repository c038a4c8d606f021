namespace VelmeTec.Models
{
    /// <summary>
    /// Blinker is compared without regard to case: "l", "r" or "h".
    /// </summary>
    public class BlinkersModel : IKeypressModel
    {
        public string Keystroke { get; set; }

        /// <summary>
        /// Model for Hazards/Left/Right
        /// </summary>
        public string Blinker { get; set; } = "h";
    }
}
