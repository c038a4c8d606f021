namespace ModsStudio2Library.Utils;

public static class StringUtils
{
    private const string Characters = "abcdefghijklmnopqrstuvwxyz0123456789";

    /// <summary>
    /// The prefix followed by random lower case letters and digits, e.g. "foo3kx9a1" for ("foo", 6).
    /// </summary>
    public static string GenerateRandom(string prefix, int length)
    {
        return prefix + new string(Random.Shared.GetItems(Characters.AsSpan(), length));
    }
}
