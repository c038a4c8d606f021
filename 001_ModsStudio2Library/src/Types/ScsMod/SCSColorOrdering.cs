/*
 * Colour channel orders: two with three channels and two with alpha.
 */
namespace ModsStudio2Library.Types.ScsMod;

public enum SCSColorOrdering
{
    BGR,
    ABGR,
    RGB,
    RGBA,
}
