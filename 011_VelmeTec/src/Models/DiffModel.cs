namespace VelmeTec.Models
{
    /// <summary>
    /// The speeding warning is off by default.
    /// </summary>
    public class DiffModel : KeypressModel
    {
        /// <summary>
        /// Whether or not to use the speeding warning when displaying diff information.
        /// </summary>
        public bool SpeedingWarning { get; set; } = false;
    }
}
