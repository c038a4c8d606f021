/*
 * Kinds of TOBJ texture use, with Unknown as the zero default.
 */
namespace ModsStudio2Library.Files.ScsMod;

public enum TOBJType
{
    Unknown = 0,
    TrailerSkin = 1,
    TruckSkin = 2,
    MudflapSkin = 3,
    UIIcon = 4,
}
