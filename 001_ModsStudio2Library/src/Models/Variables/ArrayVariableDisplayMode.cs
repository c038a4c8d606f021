/*
 * Display modes for array variables: Auto, a check list, or inline editors.
 */
namespace ModsStudio2Library.Models.Variables;

public enum ArrayVariableDisplayMode
{
    Auto,
    CheckList,
    InlineEditors
}
