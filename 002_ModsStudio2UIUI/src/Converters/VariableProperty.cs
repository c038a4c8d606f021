
/*
 * Enumerates two property kinds, Description and Image, which get values 0 and 1.
 */
namespace ModsStudio2UI.UI.Converters
{
    public enum VariableProperty { Description, Image }
}
