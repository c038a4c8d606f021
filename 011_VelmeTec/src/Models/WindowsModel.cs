namespace VelmeTec.Models
{
    /// <summary>
    /// The side and direction default to "l" and "u" as single-letter codes.
    /// </summary>
    public class WindowsModel : IKeypressModel
    {
        public string Keystroke { get; set; }

        /// <summary>
        /// Which vehicle side keys do we simulate being pressed
        /// </summary>
        public string VehicleSide { get; set; } = "l";

        /// <summary>
        /// Which direction to roll the windows
        /// </summary>
        public string WindowDirection { get; set; } = "u";
    }
}
