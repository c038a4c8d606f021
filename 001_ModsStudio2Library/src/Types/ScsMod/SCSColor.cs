/*
 * Stores a color as red, green, blue and alpha doubles, each clamped to 0..1 by its property
 * setter. It converts to and from hex strings in four byte orders, System.Drawing colors, HSVColor
 * values and tuple text. Hex text is parsed by HexToIntColor and split into channels by the four
 * Hex setters. Where a method has a convert flag, true sends 0-255 values through the squaring
 * curve of ConvertToSCS, and ConvertFromSCS undoes it with a square root. With the flag false,
 * values are simply divided or multiplied by 255.
 */
using ModsStudio2Library.Utils.Extensions;

using System;
using System.Globalization;
using System.Linq;

using DrawingColor = System.Drawing.Color;

namespace ModsStudio2Library.Types.ScsMod
{
    public class SCSColor
    {
        private double blue;
        private double green;

        private double red;
        /// <summary>
        /// Red, green and blue default to 0, so a new SCSColor is opaque black. The three-byte hex
        /// setters leave alpha untouched.
        /// </summary>
        private double alpha = 1.0;

        public SCSColor()
        {
        }

        /// <summary>
        /// Arguments pass through the clamping setters, so (1.5, -0.2, 0.5) stores (1, 0, 0.5) with
        /// alpha 1.
        /// </summary>
        public SCSColor(double r, double g, double b, double a = 1.0)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        /// <summary>
        /// The string is read by the setter for the chosen byte order, BGR by default. An ordering
        /// matching none of the four cases leaves the default opaque black, and invalid hex throws
        /// ArgumentException from HexToIntColor.
        /// </summary>
        public SCSColor(string hex, SCSColorOrdering ordering = SCSColorOrdering.BGR)
        {
            switch (ordering)
            {
                case SCSColorOrdering.BGR:
                    HexBGR = hex;
                    break;

                case SCSColorOrdering.ABGR:
                    HexABGR = hex;
                    break;

                case SCSColorOrdering.RGB:
                    HexRGB = hex;
                    break;

                case SCSColorOrdering.RGBA:
                    HexRGBA = hex;
                    break;
            }
        }

        public double R
        {
            get { return red; }
            set
            {
                red = value.Clamp(0.0, 1.0);
            }
        }

        public double G
        {
            get { return green; }
            set
            {
                green = value.Clamp(0.0, 1.0);
            }
        }

        public double B
        {
            get { return blue; }
            set
            {
                blue = value.Clamp(0.0, 1.0);
            }
        }

        public double A
        {
            get { return alpha; }
            set
            {
                alpha = value.Clamp(0.0, 1.0);
            }
        }

        public string HexBGR
        {
            // Writes blue first, after an & prefix. The byte cast truncates, so 0.5 * 255 = 127.5
            // gives 7F.
            get { return string.Format("&{0:X2}{1:X2}{2:X2}", (byte)(B * 255.0), (byte)(G * 255.0), (byte)(R * 255.0)); }
            set
            {
                // Example: "&0033FF" parses to 0x0033FF, giving B = 0, G = 0x33 / 255 = 0.2 and R
                // = 0xFF / 255 = 1, with alpha unchanged.
                var val = HexToIntColor(value);

                B = ((val & 0xff0000) >> 16) / 255.0;
                G = ((val & 0xff00) >> 8) / 255.0;
                R = ((val & 0xff)) / 255.0;
            }
        }

        public string HexABGR
        {
            get { return string.Format("&{0:X2}{1:X2}{2:X2}{3:X2}", (byte)(A * 255.0), (byte)(B * 255.0), (byte)(G * 255.0), (byte)(R * 255.0)); }
            set
            {
                // Eight hex digits from 80000000 upward parse to a negative int, and the uint cast
                // reads the top byte as 0..255. So "&FF0033FF" gives A = 1, B = 0, G = 0.2, R = 1.
                var val = HexToIntColor(value, true);

                A = (((uint)val & 0xff000000) >> 24) / 255.0;
                B = ((val & 0xff0000) >> 16) / 255.0;
                G = ((val & 0xff00) >> 8) / 255.0;
                R = ((val & 0xff)) / 255.0;
            }
        }

        public string HexRGB
        {
            get { return string.Format("&{0:X2}{1:X2}{2:X2}", (byte)(R * 255.0), (byte)(G * 255.0), (byte)(B * 255.0)); }
            set
            {
                var val = HexToIntColor(value);

                R = ((val & 0xff0000) >> 16) / 255.0;
                G = ((val & 0xff00) >> 8) / 255.0;
                B = ((val & 0xff)) / 255.0;
            }
        }

        public string HexRGBA
        {
            get { return string.Format("&{0:X2}{1:X2}{2:X2}{3:X2}", (byte)(R * 255.0), (byte)(G * 255.0), (byte)(B * 255.0), (byte)(A * 255.0)); }
            set
            {
                var val = HexToIntColor(value, true);

                // RGBA puts alpha in the low byte, so "&FF330080" gives R = 1, G = 0.2, B = 0 and
                // A = 0x80 / 255 ≈ 0.502.
                R = (((uint)val & 0xff000000) >> 24) / 255.0;
                G = ((val & 0xff0000) >> 16) / 255.0;
                B = ((val & 0xff00) >> 8) / 255.0;
                A = ((val & 0xff)) / 255.0;
            }
        }

        /// <summary>
        /// Removes every "&amp;", "#" and "0x" from the text, then checks it with
        /// IsValidHexInteger, passing 4 when alpha is expected and 3 otherwise. It then parses the
        /// text as hexadecimal with the invariant culture, and either failure throws
        /// ArgumentException naming the stripped text.
        /// </summary>
        private int HexToIntColor(string value, bool withAlpha = false)
        {
            value = value.Replace("&", "").Replace("#", "").Replace("0x", "");

            if (value.IsValidHexInteger(withAlpha ? 4 : 3))
            {
                if (int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int res))
                {
                    return res;
                }
            }

            throw new ArgumentException(string.Format("Cannot interpret string {0} as hex color string.", value));
        }

        /// <summary>
        /// Maps a 0-255 component to 0..1 and squares it, so 128 becomes (128 / 255)^2 ≈ 0.252.
        /// </summary>
        private static double ConvertToSCS(double colorComponent)
        {
            return Math.Pow(colorComponent / 255.0, 2);
        }

        /// <summary>
        /// Inverse of ConvertToSCS: 0.252 gives sqrt(0.252) * 255 ≈ 128.
        /// </summary>
        private static double ConvertFromSCS(double colorComponent)
        {
            return Math.Sqrt(colorComponent) * 255.0;
        }

        public static SCSColor FromColor(DrawingColor col, bool convert = true)
        {
            // With convert, every channel including alpha goes through the squaring curve. A
            // System.Drawing alpha of 255 stays 1, but 51 becomes 0.04.
            if (convert)
            {
                return new SCSColor(
                    ConvertToSCS(col.R),
                    ConvertToSCS(col.G),
                    ConvertToSCS(col.B),
                    ConvertToSCS(col.A));
            }
            else
            {
                return new SCSColor(col.R / 255.0, col.G / 255.0, col.B / 255.0, col.A / 255.0);
            }
        }

        public static SCSColor FromRGBA(byte R, byte G, byte B, byte A, bool convert = true)
        {
            if (convert)
            {
                return new SCSColor(
                    ConvertToSCS(R),
                    ConvertToSCS(G),
                    ConvertToSCS(B),
                    ConvertToSCS(A));
            }
            else
            {
                return new SCSColor(R / 255.0, G / 255.0, B / 255.0, A / 255.0);
            }
        }

        public DrawingColor ToColor(bool convert = true)
        {
            if (convert)
            {
                // Squared values are square-rooted back, so R = 0.25 gives 0.5 * 255 = 127.5
                // before Round(0). Because the components are clamped, results stay in the 0..255
                // range FromArgb requires.
                return DrawingColor.FromArgb((int)ConvertFromSCS(A).Round(0), (int)ConvertFromSCS(R).Round(0), (int)ConvertFromSCS(G).Round(0), (int)ConvertFromSCS(B).Round(0));
            }
            else
            {
                return DrawingColor.FromArgb((int)(A * 255).Round(0), (int)(R * 255).Round(0), (int)(G * 255).Round(0), (int)(B * 255).Round(0));
            }
        }

        public static SCSColor FromHSVColor(HSVColor col, bool convert = true)
        {
            // ConvertToSCS divides by 255 again, so this path squares each HSVColor component: 0.5
            // becomes 0.25. The other path copies the components, which the setters still clamp.
            if (convert)
            {
                return new SCSColor(
                    ConvertToSCS(col.R * 255.0),
                    ConvertToSCS(col.G * 255.0),
                    ConvertToSCS(col.B * 255.0),
                    ConvertToSCS(col.A * 255.0));
            }
            else
            {
                return new SCSColor(col.R, col.G, col.B, col.A);
            }
        }

        public HSVColor ToHSVColor(bool convert = true, double dh = -1, double ds = 0)
        {
            double h, s, v, a;

            if (convert)
            {
                // ConvertFromSCS(x) / 255 equals sqrt(x), so a stored 0.25 enters the HSV
                // conversion as 0.5. Alpha is converted the same way, and dh and ds are passed
                // through unchanged.
                HSVColor.RGBToHSV(
                    ConvertFromSCS(red) / 255.0,
                    ConvertFromSCS(green) / 255.0,
                    ConvertFromSCS(blue) / 255.0,
                    out h,
                    out s,
                    out v,
                    dh,
                    ds);

                a = ConvertFromSCS(alpha) / 255.0;
            }
            else
            {
                HSVColor.RGBToHSV(red, green, blue, out h, out s, out v, dh, ds);

                a = alpha;
            }

            return new HSVColor(h, s, v, a);
        }

        public static SCSColor FromSIIString(string value)
        {
            // Hex input is tried first: four bytes are read as ABGR and three as BGR, the same
            // orders ToSIIHexString writes.
            if (value.IsValidHexInteger(3) || value.IsValidHexInteger(4))
            {
                var res = new SCSColor();

                if (value.IsValidHexInteger(4))
                    res.HexABGR = value;
                else
                    res.HexBGR = value;

                return res;
            }
            else
            {
                // A value with either parenthesis counts as a tuple. All parentheses are removed
                // and the text is split on commas with empty parts dropped, so "(1, 0.5, 0)"
                // yields three parts. Only three parts are accepted, so a four-value tuple of the
                // kind ToSIIString(true) writes is rejected.
                if (value.StartsWith("(") || value.EndsWith(")"))
                {
                    value = value.Replace("(", "").Replace(")", "");

                    string[] colors = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    // Parts keep the spaces left after the split, which NumberStyles.Float allows.
                    // The constructor clamps the parsed values, so "(1.5, 0, 0)" gives R = 1.
                    if (colors.Length == 3)
                    {
                        double r, g, b;
                        // Parsing uses the invariant culture, so dot decimals are read the same
                        // on every system.
                        if (double.TryParse(colors[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out r) && double.TryParse(colors[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out g) && double.TryParse(colors[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out b))
                            return new SCSColor(r, g, b);
                        else
                            throw new ArgumentException("Invalid format for SCSColor value, cannot create SCSColor from string: " + value);
                    }
                    else
                    {
                        throw new ArgumentException("Invalid format for SCSColor value, cannot create SCSColor from string: " + value);
                    }
                }
                else
                {
                    throw new ArgumentException("Invalid format for SCSColor value, cannot create SCSColor from string: " + value);
                }
            }
        }

        public string ToSIIString(bool includeAlpha = false)
        {
            if (includeAlpha)
            {
                // Formats with the invariant culture, and prints four decimals, for example (0.0990,
                // 0.7277, 0.2354).
                return string.Format(CultureInfo.InvariantCulture, "({0:0.0000}, {1:0.0000}, {2:0.0000}, {3:0.0000})", this.R, this.G, this.B, this.A);
            }
            else
            {
                // Writes only three values, the form FromSIIString reads back. Rounding to four
                // decimals turns 0.09899 into 0.0990.
                return string.Format(CultureInfo.InvariantCulture, "({0:0.0000}, {1:0.0000}, {2:0.0000})", this.R, this.G, this.B);
            }
        }

        // Example: (0.0990, 0.7277, 0.2354)
        public string ToSIIString()
        {
            return ToSIIString(false);
        }

        /// <summary>
        /// Writes the ABGR or BGR order that FromSIIString reads, rounding each channel with
        /// Round(0) rather than truncating, and lowercases the result. R = 1, G = 0.2, B = 0 gives
        /// "&amp;0033ff".
        /// </summary>
        public string ToSIIHexString(bool includeAlpha = false)
        {
            if (includeAlpha)
            {
                return string.Format("&{0:X2}{1:X2}{2:X2}{3:X2}", (int)(A * 255.0).Round(0), (int)(B * 255.0).Round(0), (int)(G * 255.0).Round(0), (int)(R * 255.0).Round(0)).ToLowerInvariant();
            }
            else
            {
                return string.Format("&{0:X2}{1:X2}{2:X2}", (int)(B * 255.0).Round(0), (int)(G * 255.0).Round(0), (int)(R * 255.0).Round(0)).ToLowerInvariant();
            }
        }

        /// <summary>
        /// Includes alpha, so the text holds four values.
        /// </summary>
        public override string ToString()
        {
            return ToSIIString(true);
        }
    }
}
