/*
 * Inspects PNG files on disk. It reads their size through GDI+, checks the eight-byte signature,
 * tests or rounds both sides to powers of two, and detects whether any pixel is less than fully
 * opaque. The size helpers share GetSize, which turns any load failure into an empty size.
 */
using System.Drawing;
using ModsStudio2Library.Utils.Extensions;
using System.Runtime.InteropServices;

namespace ModsStudioLib.Files;

internal static class Png
{
    private static readonly uint PNG_MAGIC = 0x89504E47; // "\x89 P N G"
    private static readonly uint PNG_DOS_NUMBER = 0x0D0A1A0A; // "CR LF SUB LF"

    public static Size GetSize(string path)
    {
        try
        {
            using var bmp = new Bitmap(path);
            return bmp.Size;
        }
        catch
        {
            // Size.Empty is 0x0, so an unreadable file reaches the power-of-two helpers as zero
            // width and height.
            return Size.Empty;
        }
    }

    public static bool IsValidPng(string pngFilePath)
    {
        if (!File.Exists(pngFilePath))
            return false;

        uint magic, dosNumber;

        using (FileStream stream = new(pngFilePath, FileMode.Open, FileAccess.Read))
        {
            var magicBuffer = new byte[4];
            var dosNumberBuffer = new byte[4];
            // A file shorter than eight bytes fails here instead of comparing partly filled
            // buffers.
            if (stream.Read(magicBuffer, 0, 4) != 4) return false;
            if (stream.Read(dosNumberBuffer, 0, 4) != 4) return false;

            magic = magicBuffer.ToBigEndian();
            dosNumber = dosNumberBuffer.ToBigEndian();
        }

        return magic == PNG_MAGIC && dosNumber == PNG_DOS_NUMBER;
    }

    public static bool DimensionsArePowerOfTwo(string path)
    {
        var dimensions = GetSize(path);
        return dimensions.Width.IsPowerOfTwo() && dimensions.Height.IsPowerOfTwo();
    }

    public static Size GetNearestPow2Dimension(string path, bool roundUp)
    {
        var dimensions = GetSize(path);
        var width = dimensions.Width;
        var height = dimensions.Height;

        var w = MathEx.GetNearestPow2(width, roundUp);
        var h = MathEx.GetNearestPow2(height, roundUp);
        return new Size(w, h);
    }

    public static bool ContainsTransparentArea(string path)
    {
        using var bitmap = new Bitmap(path);
        var result = false;

        // Cheap checks come first: images without the alpha flag, or indexed images whose palette
        // is fully opaque, cannot hold transparent pixels, so the pixel scan is skipped.
        if (!SupportsAlphaValues(bitmap)) return false;
        if (!IndexedFormatPaletteHasAlphaColors(bitmap)) return false;

        var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
        // Locking as 32bpp ARGB converts any source format, so each pixel takes four bytes stored
        // as blue, green, red, alpha, and the stride holds no padding.
        var bmpData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

        var ptr = bmpData.Scan0;

        int bytes = bmpData.Stride * bitmap.Height;
        var rgbValues = new byte[bytes];

        // Copy the RGB values into the array.
        Marshal.Copy(ptr, rgbValues, 0, bytes);

        bitmap.UnlockBits(bmpData);

        // Every fourth byte (indexes 3, 7, 11, and so on) is alpha, and the first one below 255
        // sets result and stops the loop; result is only ever set to true, so concurrent writes
        // agree.
        Parallel.ForEach(rgbValues, (values, state, index) =>
        {
            if ((index + 1) % 4 == 0 && values != 255)
            {
                result = true;
                state.Stop();
            }
        });

        return result;
    }

    private static bool SupportsAlphaValues(Bitmap bmp)
    {
        return (bmp.Flags & (int)System.Drawing.Imaging.ImageFlags.HasAlpha) != 0;
    }

    private static bool IndexedFormatPaletteHasAlphaColors(Bitmap bmp)
    {
        // Non-indexed formats return true so the caller goes on to scan pixels.
        if ((bmp.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0)
            return !bmp.Palette.Entries.All(c => c.A == 255);
        return true;
    }
}
