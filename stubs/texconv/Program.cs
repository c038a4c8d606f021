// Stand-in for DirectXTex's texconv.exe, which can't be had here: converts an image to DDS
// (-ft dds) or a DDS to PNG (-ft png) with BCnEncoder.Net and writes <name>.<ft> into the working
// folder, as texconv does. Reads -f <DXGI format>, -ft, -m <mip levels> and -dx10; -nologo and
// -sRGB are accepted and change nothing.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using BCnEncoder.Decoder;
using BCnEncoder.Encoder;
using BCnEncoder.Shared;
using BCnEncoder.Shared.ImageFiles;

// Any argument not listed below, including texconv options such as -o or -y, is taken as the input
// path in this stub, and the last one wins, whereas texconv applies those options.
string format = "R8G8B8A8_UNORM", fileType = "dds", input = null;
int mipLevels = 0;
bool dx10 = false;
for (int i = 0; i < args.Length; i++)
{
    switch (args[i].ToLowerInvariant())
    {
        case "-f": format = args[++i].ToUpperInvariant(); break;
        case "-ft": fileType = args[++i].ToLowerInvariant(); break;
        case "-m": mipLevels = int.Parse(args[++i]); break;
        case "-dx10": dx10 = true; break;
        case "-nologo": case "-srgb": break;
        default: input = args[i]; break;
    }
}

if (input == null || !File.Exists(input))
{
    Console.Error.WriteLine("texconv: no input file");
    return 1;
}

var output = Path.Combine(Environment.CurrentDirectory, Path.GetFileNameWithoutExtension(input) + "." + fileType);
try
{
    if (fileType == "dds")
    {
        var (pixels, width, height) = ReadBitmap(input);
        var encoder = new BcEncoder();
        encoder.OutputOptions.Format = CompressionFormatOf(format);
        encoder.OutputOptions.GenerateMipMaps = mipLevels != 1;
        if (mipLevels > 1) encoder.OutputOptions.MaxMipMapLevel = mipLevels;
        encoder.OutputOptions.DdsPreferDxt10Header = dx10;
        encoder.OutputOptions.FileFormat = OutputFileFormat.Dds;
        using var stream = File.Create(output);
        encoder.EncodeToDds(pixels, width, height, BCnEncoder.Encoder.PixelFormat.Bgra32).Write(stream);
    }
    else
    {
        using var stream = File.OpenRead(input);
        var dds = DdsFile.Load(stream);
        var rgba = new BcDecoder().Decode(dds);
        int width = (int)dds.header.dwWidth, height = (int)dds.header.dwHeight;
        var bgra = new byte[width * height * 4];
        for (int p = 0; p < rgba.Length; p++)
        {
            (bgra[p * 4], bgra[p * 4 + 1], bgra[p * 4 + 2], bgra[p * 4 + 3]) = (rgba[p].b, rgba[p].g, rgba[p].r, rgba[p].a);
        }
        using var bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
        for (int y = 0; y < height; y++) Marshal.Copy(bgra, y * width * 4, data.Scan0 + y * data.Stride, width * 4);
        bitmap.UnlockBits(data);
        bitmap.Save(output, ImageFormat.Png);
    }
}
catch (Exception ex)
{
    Console.Error.WriteLine("texconv: " + ex.Message);
    return 1;
}

Console.WriteLine($"writing {output}");
return 0;

static (byte[] pixels, int width, int height) ReadBitmap(string path)
{
    using var image = new Bitmap(path);
    var data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    var pixels = new byte[image.Width * image.Height * 4];
    for (int y = 0; y < image.Height; y++) Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * image.Width * 4, image.Width * 4);
    image.UnlockBits(data);
    return (pixels, image.Width, image.Height);
}

// Only the prefixes below are mapped, so a format such as BC6H_UF16 makes this stub fail with exit
// code 1, while texconv converts to it.
static CompressionFormat CompressionFormatOf(string dxgi) => dxgi.Split('_')[0] switch
{
    "BC1" or "DXT1" => CompressionFormat.Bc1WithAlpha,
    "BC2" or "DXT3" => CompressionFormat.Bc2,
    "BC3" or "DXT5" => CompressionFormat.Bc3,
    "BC4" => CompressionFormat.Bc4,
    "BC5" => CompressionFormat.Bc5,
    "BC7" => CompressionFormat.Bc7,
    "R8G8B8A8" => CompressionFormat.Rgba,
    "B8G8R8A8" => CompressionFormat.Bgra,
    _ => throw new NotSupportedException("format " + dxgi),
};
