/*
 * Pixel formats available when images are exported as DDS files.
 */
namespace ModsStudio2Library.Models;

public enum DdsExportFormat
{
    B8G8R8A8_UNORM,
    DXT5,
    R8G8B8A8_UNORM_SRGB
}
