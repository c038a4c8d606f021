namespace VelmeTec.Models
{
    /// <summary>
    /// This hides the base DefaultMode and sets the default to "truck".
    /// </summary>
    public class DamageModel : KeypressCycleModel
    {
        /// <summary>
        /// Which mode to display first
        /// </summary>
        public string DefaultMode { get; set; } = "truck";
    }
}
