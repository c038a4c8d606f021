using System.Text.RegularExpressions;

namespace ModsStudio2Library.Utils.Extensions;

public static class StringsExtensions
{
    /// <summary>
    /// Returns the text with its first character in upper case; null or empty text comes back as
    /// it is.
    /// </summary>
    public static string UppercaseFirst(this string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        return char.ToUpper(text[0]) + text.Substring(1);
    }

    /// <summary>
    /// Returns the path with its extension replaced, e.g. "a\b.dds" with ".png" gives "a\b.png".
    /// </summary>
    public static string ReplaceExtension(this string path, string extension) => Path.ChangeExtension(path, extension);

    /// <summary>
    /// True when the text, after one leading '&amp;', '#' or "0x", is exactly <paramref name="bytes"/>
    /// bytes of hex digits, e.g. "&amp;ff8000" for 3 bytes.
    /// </summary>
    public static bool IsValidHexInteger(this string text, int bytes)
    {
        if (text == null) return false;
        if (text.StartsWith('&') || text.StartsWith('#')) text = text.Substring(1);
        else if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) text = text.Substring(2);

        return text.Length == bytes * 2 && text.All(Uri.IsHexDigit);
    }

    /// <summary>
    /// Counts up the number at the end of the text, keeping its width ("skin09" gives "skin10"); a
    /// text without a number gets "1" appended.
    /// </summary>
    public static string IncrementSuffix(this string text)
    {
        var match = Regex.Match(text, @"\d+$");
        if (!match.Success) return text + "1";

        var number = (System.Numerics.BigInteger.Parse(match.Value) + 1).ToString().PadLeft(match.Length, '0');
        return text.Substring(0, match.Index) + number;
    }
}
