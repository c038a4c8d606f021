namespace VelmeTec.Models
{
    /// <summary>
    /// The default axle is "truck".
    /// </summary>
    public class WheelLiftModel : IKeypressModel
    {
        public string Keystroke { get; set; }

        /// <summary>
        /// The axle of the suspension to adjust.
        /// </summary>
        public string LiftAxle { get; set; } = "truck";
    }
}
