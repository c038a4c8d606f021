/*
 * Compression method codes stored as 16-bit values, numbered 0 to 9 like ZIP's compression method
 * numbers.
 */
namespace ModsStudio2Library.Files;

public enum COMPTYPE : short
{
    COMP_STORED = 0,
    COMP_SHRUNK = 1,
    COMP_REDUCED1 = 2,
    COMP_REDUCED2 = 3,
    COMP_REDUCED3 = 4,
    COMP_REDUCED4 = 5,
    COMP_IMPLODED = 6,
    COMP_TOKEN = 7,
    COMP_DEFLATE = 8,
    COMP_DEFLATE64 = 9,
}
