/*
 * Provides the two output formats used for SCS images, skin and icon. Both use DDS and differ only
 * in their preset. Each property getter builds a new OutputImageFormat on every read, so changing
 * one returned object never affects later reads.
 */
using ModsStudio2Library.Models.Variables;
using System.Reflection.Metadata.Ecma335;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    public static class ScsImageFormats
    {
        public static OutputImageFormat SkinFormat
        {
            get
            {
                return new OutputImageFormat()
                {
                    Format = ImageFormats.Dds,
                    Preset = ImagePresets.ScsSkinImage
                };
            }
        }
        public static OutputImageFormat IconFormat
        {
            get
            {
                return new OutputImageFormat()
                {
                    Format = ImageFormats.Dds,
                    Preset = ImagePresets.ScsIconImage
                };
            }
        }
    }
}
