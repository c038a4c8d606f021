/*
 * Byte-sized texture mapping kinds stored in TOBJHeader.Mapping; code 4 has no member.
 */
namespace ModsStudio2Library.Files.ScsMod;

public enum TOBJTextureTypes : byte
{
    OneDimensional = 1,
    TwoDimensional = 2,
    ThreeDimensional = 3,
    CubeMap = 5,
}
