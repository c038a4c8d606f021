/*
 * Byte-sized wrap modes for the U, V and W axes in TOBJHeader.
 */
namespace ModsStudio2Library.Files.ScsMod;

public enum TOBJWrapMode : byte
{
    Repeat = 0x00,
    Clamp = 0x01,
    ClampToEdge = 0x02,
    ClampToBorder = 0x03,
    Mirror = 0x04,
    MirrorClamp = 0x05,
    MirrorClampToEdge = 0x06,
}
