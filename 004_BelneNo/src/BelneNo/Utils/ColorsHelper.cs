/*
 * Converts between HSVColor, System.Drawing.Color and WPF Color. The HSV conversions go through
 * WPF's floating-point scRGB channels, while the System.Drawing conversions copy the 8-bit A, R, G
 * and B bytes.
 */
using ModsStudio2Library.Types;
using System.Windows.Media;

namespace BelneNo.Utils;
public static class ColorsHelper
{
    //yeah, we need 3 color types
    // hsv to wpf
    public static Color HsvToWpf(HSVColor col)
    {
        // WPF treats Sc values as linear scRGB and derives gamma-corrected bytes from them, so the
        // byte channels are not simply 255 times these floats.
        return new Color()
        {
            ScA = (float)col.A,
            ScR = (float)col.R,
            ScG = (float)col.G,
            ScB = (float)col.B
        };
    }

    //Drawing to wpf
    public static Color SdToWpf(System.Drawing.Color col)
    {
        return new Color()
        {
            A = col.A,
            R = col.R,
            B = col.B,
            G = col.G
        };
    }

    //wpf to hsv
    public static HSVColor WpfToHsv(Color col)
    {
        return HSVColor.FromRGBNormal(col.ScR, col.ScG, col.ScB, col.ScA);
    }

    public static System.Drawing.Color WpfToSd(Color col)
    {
        return System.Drawing.Color.FromArgb(col.A,col.R,col.G,col.B);
    }
}
