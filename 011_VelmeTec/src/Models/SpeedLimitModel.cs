namespace VelmeTec.Models
{
    /// <summary>
    /// PreferImperial defaults to "auto". The speeding warning is off unless it is turned on.
    /// </summary>
    public class SpeedLimitModel : KeypressCycleModel
    {
        /// <summary>
        /// Whether or not to use imperial values.
        /// </summary>
        public string PreferImperial { get; set; } = "auto";

        /// <summary>
        /// Whether or not to use the speeding warning when displaying diff information.
        /// </summary>
        public bool SpeedingWarning { get; set; } = false;
    }
}
