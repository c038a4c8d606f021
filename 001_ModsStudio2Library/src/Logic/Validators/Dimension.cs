/*
 * Which image dimensions a check covers; Both's value 3 equals Width | Height.
 */
namespace ModsStudio2Library.Logic.Validators;

internal enum Dimension
{
    None = 0,
    Width = 1,
    Height = 2,
    Both = 3,
}
