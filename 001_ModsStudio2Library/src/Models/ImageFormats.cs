/*
 * Image file formats named here: DDS, JPEG and PNG.
 */
namespace ModsStudio2Library.Models;

public enum ImageFormats
{
    Dds,
    Jpg,
    Png
}
