/*
 * Image preset choices: a default, plus SCS skin and icon presets.
 */
namespace ModsStudio2Library.Models;

public enum ImagePresets
{
    Default,
    ScsSkinImage,
    ScsIconImage
}
