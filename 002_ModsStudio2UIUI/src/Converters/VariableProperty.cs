using ModsStudio2Activation;
using ModsStudio2Library.Database;
using ModsStudio2Library.Models.Game;

namespace ModsStudio2UI.UI.Converters
{
    /// <summary>
    /// Selects which part of a variable the converter returns.
    /// </summary>
    public enum VariableProperty { Description, Image }
}
