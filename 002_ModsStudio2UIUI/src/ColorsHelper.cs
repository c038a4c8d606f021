/*
 * Extension methods converting colours between WPF, System.Drawing and the library's HSVColor,
 * plus a System.Drawing image to a WPF bitmap. The WPF-to-HSVColor pair goes through the float
 * scRGB channels, while the System.Drawing pair copies byte channels.
 */
using System.Windows.Media;
using ModsStudio2Library.Types;

namespace ModsStudio2UI .Utils;
public static class ColorsHelper
{
    public static class MS2DarkColors
    {
        public const string MonokaiBackground = "#272822";
        public const string MonokaiForeground = "#F8F8F2";
    }

    /// <summary>
    /// Copies A, R, G, B into WPF's float Sc channels; WpfToHsv reads the same channels back.
    /// </summary>
    public static Color HsvToWpf(this HSVColor col)
    {
        return new Color { ScA = (float) col .A, ScR = (float) col .R, ScG = (float) col .G, ScB = (float) col .B };
    }
    
    public static Color SdToWpf(this System.Drawing.Color col)
    {
        // Byte channels map one to one.
        return new Color { A = col .A, R = col .R, B = col .B, G = col .G };
    }

    public static HSVColor WpfToHsv(this Color col)
    {
        return HSVColor .FromRGBNormal(col .ScR, col .ScG, col .ScB, col .ScA);
    }
    
    public static System.Drawing.Color WpfToSd(this Color col)
    {
        return System.Drawing.Color
                     .FromArgb(col .A, col .R, col .G, col .B);
    }

    /// <summary>
    /// The image as a WPF bitmap, through PNG so transparency is kept.
    /// </summary>
    public static System.Windows.Media.Imaging.BitmapImage SdToWpf(this System.Drawing.Image image)
    {
        var stream = new System.IO.MemoryStream();
        image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        // Rewinding is required, or the decoder would start reading at the stream's end.
        stream.Position = 0;
        var bitmap = new System.Windows.Media.Imaging.BitmapImage();
        bitmap.BeginInit();
        // OnLoad decodes the whole image during EndInit.
        bitmap.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
        bitmap.StreamSource = stream;
        bitmap.EndInit();
        return bitmap;
    }
}
