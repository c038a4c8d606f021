using System.Text;

namespace ModsStudio2Library.Utils.Extensions;

/// <summary>
/// The SCS token: a name of up to 12 characters from "0-9 a-z _" packed into a u64 in base 38,
/// first character as the least significant digit, digit 0 meaning "no character".
/// </summary>
public static class TokenExtensions
{
    private const string Alphabet = "\00123456789abcdefghijklmnopqrstuvwxyz_";
    private const int MaxLength = 12;

    /// <summary>
    /// Decodes a token to its name. 0 gives "", and the name ends at the first 0 digit.
    /// </summary>
    public static string DecodeCRC(this ulong token)
    {
        var name = new StringBuilder();
        while (token != 0)
        {
            var digit = (int)(token % 38);
            if (digit == 0) break;
            name.Append(Alphabet[digit]);
            token /= 38;
        }

        return name.ToString();
    }

    /// <summary>
    /// Encodes a name as a token. Upper case letters count as lower case; a name longer than 12
    /// characters or with a character outside "0-9 a-z _" throws ArgumentException.
    /// </summary>
    public static ulong EncodeCRC(this string name)
    {
        if (name.Length > MaxLength)
            throw new ArgumentException($"Token '{name}' is longer than {MaxLength} characters.", nameof(name));

        ulong token = 0;
        for (var i = name.Length - 1; i >= 0; i--)
        {
            var digit = Alphabet.IndexOf(char.ToLowerInvariant(name[i]), 1);
            if (digit < 1)
                throw new ArgumentException($"Token '{name}' holds '{name[i]}', which is not one of 0-9, a-z, _.", nameof(name));
            token = token * 38 + (ulong)digit;
        }

        return token;
    }
}
