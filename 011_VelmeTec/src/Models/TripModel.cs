namespace VelmeTec.Models
{
    /// <summary>
    /// This hides the base DefaultMode so the default is "distance".
    /// </summary>
    public class TripModel : KeypressCycleModel
    {
        /// <summary>
        /// The mode to display first
        /// </summary>
        public string DefaultMode { get; set; } = "distance";

        /// <summary>
        /// Whether or not to show this data in imperial or metric.
        /// </summary>
        public string PreferImperial { get; set; } = "auto";
    }
}
