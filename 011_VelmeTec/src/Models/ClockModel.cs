namespace VelmeTec.Models
{
    /// <summary>
    /// ClockType is compared to "analog" with case intact. Any other value draws the digital style.
    /// </summary>
    public class ClockModel : KeypressCycleModel
    {
        /// <summary>
        /// Whether the clock should display Digital or Analog style
        /// </summary>
        public string ClockType { get; set; } = "digital";

        /// <summary>
        /// The default display state of the clock when it first displays.
        /// 'irl' is the real-world clock (IRL Time)
        /// 'game' is the in-game clock (Game Time)
        /// </summary>
        public string DefaultMode { get; set; } = "game";
    }
}
