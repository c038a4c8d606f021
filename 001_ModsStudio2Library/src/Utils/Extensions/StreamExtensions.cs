using System.Runtime.InteropServices;

namespace ModsStudio2Library.Utils.Extensions;

public static class StreamExtensions
{
    /// <summary>
    /// Reads a struct as its raw bytes (its StructLayout decides the order and size) from the
    /// stream's position. A stream that ends first throws EndOfStreamException.
    /// </summary>
    public static T ReadStruct<T>(this Stream stream) where T : struct
    {
        var buffer = new byte[Marshal.SizeOf<T>()];
        stream.ReadExactly(buffer);
        return MemoryMarshal.Read<T>(buffer);
    }

    /// <summary>
    /// Writes a struct as its raw bytes at the stream's position, the reverse of ReadStruct.
    /// </summary>
    public static void WriteStruct<T>(this Stream stream, T value) where T : struct
    {
        var buffer = new byte[Marshal.SizeOf<T>()];
        MemoryMarshal.Write(buffer, in value);
        stream.Write(buffer);
    }
}
