/*
 * Immutable tree entry pairing display text, a payload, a position index and expanded state with
 * commands that reorder, duplicate or remove it.
 */
using System.Windows.Input;

namespace ModsStudio2UI.UI.DataElements
{
    public record TreeItem(
        string Text,
        object Data,
        int Index,
        bool IsExpanded,
        ICommand MoveTopCommand,
        ICommand MoveUpCommand,
        ICommand MoveDownCommand,
        ICommand MoveBottomCommand,
        ICommand DuplicateCommand,
        ICommand RemoveCommand);
}
