using System.Globalization;

namespace ModsStudio2Library.Utils.Extensions;

public static class NumbersExtensions
{
    /// <summary>
    /// Limits the value to the range from min to max, both included.
    /// </summary>
    public static double Clamp(this double value, double min, double max) => Math.Clamp(value, min, max);

    /// <summary>
    /// Rounds the value to the given number of decimals, midpoints to the even digit as Math.Round.
    /// </summary>
    public static double Round(this double value, int decimals) => Math.Round(value, decimals);

    /// <summary>
    /// True for 1, 2, 4, 8, ...; 0 and negative values are not powers of two.
    /// </summary>
    public static bool IsPowerOfTwo(this int value) => value > 0 && (value & (value - 1)) == 0;

    /// <summary>
    /// Formats a number of minutes for display: 45 gives "45 min", 125 gives "2 h 5 min". With
    /// addSpace false the number and label are joined ("2h 5min"). When hours are shown and
    /// forceLongLabels is false, the minutes label is cut to its first letter ("2 h 5 m").
    /// </summary>
    public static string ToFormatedTime(this int minutes, string hoursLabel = "h", string minutesLabel = "min",
        string separator = " ", bool addSpace = true, bool forceLongLabels = true)
    {
        var space = addSpace ? " " : "";
        var hours = minutes / 60;
        var rest = minutes % 60;

        if (hours == 0) return $"{rest}{space}{minutesLabel}";

        var shortMinutesLabel = forceLongLabels || minutesLabel.Length == 0 ? minutesLabel : minutesLabel.Substring(0, 1);
        return $"{hours}{space}{hoursLabel}{separator}{rest}{space}{shortMinutesLabel}";
    }

    /// <summary>
    /// Shortens large amounts: 950 gives "950", 1500 gives "1.5K", 100000 gives "100K", 2500000
    /// gives "2.5M".
    /// </summary>
    public static string ToKiloFormat(this int value)
    {
        var abs = Math.Abs((long)value);
        if (abs >= 1_000_000) return (value / 1_000_000d).ToString("0.#", CultureInfo.InvariantCulture) + "M";
        if (abs >= 1_000) return (value / 1_000d).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        return value.ToString(CultureInfo.InvariantCulture);
    }
}

public static class MathEx
{
    /// <summary>
    /// Returns the power of two nearest to the value (the upper one on a tie), or with roundUp the
    /// smallest one not below the value. A power of two comes back as it is; values below 1 give 1.
    /// </summary>
    public static int GetNearestPow2(int value, bool roundUp)
    {
        if (value <= 1) return 1;
        var down = 1 << (31 - System.Numerics.BitOperations.LeadingZeroCount((uint)value));
        if (down == value) return value;
        var up = down << 1;
        return roundUp || up - value <= value - down ? up : down;
    }
}
