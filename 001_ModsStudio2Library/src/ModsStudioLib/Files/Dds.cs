/*
 * Converts between System.Drawing images and DDS textures by running texconv.exe from the
 * Externals folder beside the executing assembly, and reads DDS headers directly for size and
 * format checks. Conversions work inside a caller-given temp directory. DDS to PNG copies the
 * source under a random name and returns the PNG path beside that copy. Image to DDS saves a
 * timestamped PNG, converts it, stamps ASCII text into the header and copies the result to the
 * target. Overlay helpers composite a semi-transparent image over another.
 */
using System.Drawing;
using ModsStudio2Library.Models;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils.Managers;

namespace ModsStudioLib.Files;

public static class Dds
{
    /// <summary>
    /// IsValidDds compares this with a single byte: the low byte of the little-endian header-size
    /// field that follows the magic, and 124 fits in it.
    /// </summary>
    private static readonly uint DDS_HEADER_LENGTH = 0x0000007C;
    private static readonly uint DDS_MAGIC = 0x44445320; // "DDS "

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

    public static Size GetSize(string path)
    {
        var height = 0;
        var width = 0;
        _ = new byte[4];
        try
        {
            using (var reader = new BinaryReader(new FileStream(path, FileMode.Open)))
            {
                // Skips the 4-byte magic, the 4-byte header size and the 4-byte flags; height
                // comes before width. Any failure, such as a missing or locked file, is swallowed
                // and leaves both at 0, so 0x0 means unreadable.
                reader.BaseStream.Seek(12, SeekOrigin.Begin);
                height = reader.ReadInt32();
                width = reader.ReadInt32();
            }
        }
        catch
        {
            // ignored
        }

        return new Size(width, height);
    }

    public static Image ImageFromDds(string ddsFilePath, string imageTempDirectory)
    {
        return Image.FromFile(ImagePathFromDds(ddsFilePath, imageTempDirectory));
    }

    public static string ImagePathFromDds(string ddsFilePath, string imageTempDirectory)
    {
        if (!File.Exists(ddsFilePath))
            throw new FileNotFoundException($"File '{ddsFilePath}' does not exist when trying to convert DDS to an image.");

        var randomFileName = FileUtils.RandomFileName("dds");

        // Plain concatenation, so imageTempDirectory must end with a directory separator; the PNG
        // path is the copy's path with its extension swapped.
        var ddsCopyPath = imageTempDirectory + randomFileName;
        var outputImagePath = ddsCopyPath.ReplaceExtension(".png");

        File.Copy(ddsFilePath, ddsCopyPath, true);

        // Deleted first so a leftover file cannot be returned in place of a fresh conversion.
        if (File.Exists(outputImagePath))
            File.Delete(outputImagePath);

        // Forces 32-bit RGBA PNG output; the caller gets outputImagePath, so the PNG must land at
        // the copy's path with a .png extension.
        ProcessManager.ExecuteTexConv(GetConverterPath(), $"-nologo -f R8G8B8A8_UNORM -ft png \"{ddsCopyPath}\"", imageTempDirectory);
        return outputImagePath;
    }

    public static void ImageToDds(Image originalImage, string outputPath, OutputImageFormat outputFormat, string imageTempDirectory)
    {
        // Colons in the timestamp become dots because Windows file names cannot contain them; the
        // .dds path is the same name with the extension swapped.
        var inputPath = $"{imageTempDirectory}saveAsDDS ({DateTime.Now.ToString("yy-MM-dd HH:mm:ss.fff").Replace(":", ".")}).png";
        var tempOutput = inputPath.ReplaceExtension(".dds");

        originalImage.Save(inputPath, System.Drawing.Imaging.ImageFormat.Png);

        var isIconImage = outputFormat.Preset == ImagePresets.ScsIconImage;

        // The SCS icon preset forces one mip level, a DX10 header and BGRA sRGB format; other
        // presets use their own DdsExportFormat with texconv's default mips, and -sRGB is passed
        // in both cases.
        var mipMaps = isIconImage ? "-m 1 -dx10" : "";
        var ddsExportFormat = isIconImage ? "B8G8R8A8_UNORM_SRGB" : outputFormat.DdsExportFormat;
        var srgb = "-sRGB";

        ProcessManager.ExecuteTexConv(GetConverterPath(), $"-nologo -f {ddsExportFormat} {mipMaps} -ft dds {srgb} \"{inputPath}\"", imageTempDirectory);

        // Write the signature into the header
        CreateDdsSignature(tempOutput);

        // Overwrites any file at outputPath; the temporary PNG and DDS stay in the temp directory.
        File.Copy(tempOutput, outputPath, true);
    }

    public static Image ImageWithOverlay(this Image originalImage, string overlayImagePath, float overlayOpacity)
    {
        var imageOverlay = Image.FromFile(overlayImagePath);

        var firstImage = new Bitmap(originalImage);
        var overlay = SetImageOpacity(imageOverlay, overlayOpacity);

        // The canvas takes the larger width and larger height, and both images are drawn unscaled
        // at the top-left with the overlay last, so a 100x50 base with an 80x80 overlay gives
        // 100x80.
        var bitmap = new Bitmap(Math.Max(firstImage.Width, overlay.Width), Math.Max(firstImage.Height, overlay.Height));
        var graphics = Graphics.FromImage(bitmap);
        graphics.DrawImageUnscaled(firstImage, 0, 0);
        graphics.DrawImageUnscaled(overlay, 0, 0);

        return bitmap;
    }

    public static bool IsValidDds(string ddsFilePath)
    {
        if (!File.Exists(ddsFilePath))
            return false;

        uint magic;
        var headerLength = new byte[1];
        using (FileStream stream = new(ddsFilePath, FileMode.Open, FileAccess.Read))
        {
            var buffer = new byte[4];
            if (stream.Read(buffer, 0, 4) != 4) return false;
            if (stream.Read(headerLength, 0, 1) != 1) return false;

            // Read as big-endian so the four ASCII bytes compare directly with DDS_MAGIC.
            magic = buffer.ToBigEndian();
        }

        return headerLength[0] == DDS_HEADER_LENGTH && magic == DDS_MAGIC;
    }

    private static void CreateDdsSignature(string ddsPath)
    {
        var shortDate = DateTime.Now.ToShortDateString();
        var data = System.Text.Encoding.ASCII.GetBytes($"Created with MS2{shortDate}");
        using var stream = File.Open(ddsPath, FileMode.Open);
        // Offset 32 falls inside the header's reserved area; the text overwrites bytes in place
        // without changing the file length.
        stream.Position = 32; // Skip to the start of the signature location
        stream.Write(data);
    }

    private static string GetConverterPath()
    {
        return Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Externals", "texconv.exe");
    }

    private static Bitmap SetImageOpacity(Image image, float opacity)
    {
        var bitmap = new Bitmap(image.Width, image.Height);
        using var graphics = Graphics.FromImage(bitmap);
        // Matrix33 scales alpha, so 0.5 halves each pixel's opacity while colours stay unchanged.
        var colorMatrix = new System.Drawing.Imaging.ColorMatrix { Matrix33 = opacity };
        var imageAttributes = new System.Drawing.Imaging.ImageAttributes();

        imageAttributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

        graphics.DrawImage(image, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
        return bitmap;
    }
}
