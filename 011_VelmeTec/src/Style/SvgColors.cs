namespace VelmeTec.Style
{
    /// <summary>
    /// Color constants for SVG Icon definitions
    /// </summary>
    public class SvgColors
    {
        /// <summary>
        /// These hex strings are placed into the {{color}} and {{COLOR}} placeholders of the SVG
        /// templates.
        /// </summary>
        public const string Blue = "#3BA0E4";
        public const string Gray = "#D8D8D8";
        public const string Green = "#02932C";
        public const string Orange = "#FF7F27";
        public const string Red = "#ED1E24";
        public const string Yellow = "#FFAE2F";
    }
}
