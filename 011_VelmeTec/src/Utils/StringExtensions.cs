namespace VelmeTec.Utils
{
    /// <summary>
    /// String extensions to parse image resources
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// A simple extension to convert an SVG image to a base64 string suitable for sending to the StreamDeck plugin
        /// </summary>
        /// <param name="svgImage">The image as an SVG XML string.</param>
        /// <returns>A base64 string describing the image.</returns>
        public static string ToSvgBase64(this string svgImage)
        {
            // UTF-8 bytes are Base64 encoded with a data URI prefix. For example, "<svg/>" becomes
            // "data:image/svg+xml;base64,PHN2Zy8+".
            var bytes = System.Text.Encoding.UTF8.GetBytes(svgImage);
            var base64String = Convert.ToBase64String(bytes);
            var result = "data:image/svg+xml;base64," + base64String;

            return result;
        }
    }
}
