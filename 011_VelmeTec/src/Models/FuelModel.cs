namespace VelmeTec.Models
{
    /// <summary>
    /// PreferImperial is a string, so it can hold "auto" as well as an explicit choice.
    /// </summary>
    public class FuelModel : KeypressCycleModel
    {
        /// <summary>
        /// The mode to display first
        /// </summary>
        public string DefaultMode { get; set; } = "level";

        /// <summary>
        /// Whether or not to show this data in imperial or metric.
        /// </summary>
        public string PreferImperial { get; set; } = "auto";
    }
}
