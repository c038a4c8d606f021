/*
 * Writes PNGs filled with one colour into a temporary folder and runs the size, transparency and
 * power-of-two validators over them. An opaque 256x128 image must pass all three, and a partly
 * transparent 300x100 image must fail all three. The same three validator instances check both
 * files in turn.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2.Tests.Library;

/// <summary>
/// The PNG helpers (size, transparency, power of two) as the image validators use them.
/// </summary>
public class ImageFileTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own temporary folder, and
    /// Dispose deletes it with every PNG written.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("ms2-img-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    private StringVariable Png(string name, int width, int height, Color fill)
    {
        var path = Path.Combine(_dir, name);
        // Format32bppArgb keeps an alpha channel, so a fill colour with alpha below 255 is saved
        // as semi-transparent pixels.
        using (var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        {
            using (var g = Graphics.FromImage(bmp)) g.Clear(fill);
            bmp.Save(path, ImageFormat.Png);
        }

        return new StringVariable { Value = path };
    }

    [Fact]
    public void PngValidators_ReadSizeTransparencyAndPowerOfTwo()
    {
        var opaque = Png("opaque.png", 256, 128, Color.Red);
        // Alpha 100 makes every pixel partly transparent, 300 is not a power of two, and 300x100
        // differs from the 256x128 the size validator expects, so each validator has a reason to
        // fail.
        var seeThrough = Png("seethrough.png", 300, 100, Color.FromArgb(100, 0, 0, 255));

        var npot = new NPOTValidator();
        var size = new ImageSizeValidator { Width = 256, Height = 128 };
        var transparency = new ImageTransparencyValidator();

        npot.Validate(opaque);
        size.Validate(opaque);
        transparency.Validate(opaque);
        Assert.False(npot.HasError || size.HasError || transparency.HasError);

        npot.Validate(seeThrough);
        size.Validate(seeThrough);
        transparency.Validate(seeThrough);
        Assert.True(npot.HasError && size.HasError && transparency.HasError);
        Assert.Contains("300x100", npot.ErrorMessage);
        // For 300x100 the advice expected here names 256x128.
        Assert.Equal("Recommended dimensions: 256x128.", npot.AdviceMessage);
    }
}
