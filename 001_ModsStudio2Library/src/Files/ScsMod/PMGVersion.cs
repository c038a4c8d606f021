/*
 * Known PMG file versions, each mapped to a fixed integer identifier.
 */
namespace ModsStudio2Library.Files.ScsMod;

public enum PMGVersion
{
    V1_3 = 1349347090,
    V1_4 = 1349347091,
    V1_5 = 1349347093
}
