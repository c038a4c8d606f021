/*
 * Texture filtering modes, stored as single bytes in TOBJ texture headers.
 */
namespace ModsStudio2Library.Files.ScsMod;

public enum TOBJFilterTypes : byte
{
    Nearest = 0x00,
    Linear = 0x01,
    Unknown = 0x02,
    Default = 0x03,
}
