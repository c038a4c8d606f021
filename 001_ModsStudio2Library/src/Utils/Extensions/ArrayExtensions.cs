using ModsStudio2Library.Models;

namespace ModsStudio2Library.Utils.Extensions;

public static class ArrayExtensions
{
    /// <summary>
    /// Reads the first four bytes as a big-endian number, e.g. 89 50 4E 47 gives 0x89504E47.
    /// </summary>
    public static uint ToBigEndian(this byte[] bytes) => System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(bytes);

    /// <summary>
    /// Deep-copies the variables of an array through each one's Duplicate; null stays null.
    /// </summary>
    public static T[] Duplicate<T>(this T[] variables) where T : Variable
    {
        return variables?.Select(v => (T)v?.Duplicate()).ToArray();
    }
}
