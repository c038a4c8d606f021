/*
 * Immutable tree node with display text, expanded state and observable child items.
 */
using System.Collections.ObjectModel;

namespace ModsStudio2UI.UI.DataElements
{
    public record TreeGroup(
        string Text,
        bool IsExpanded,
        ObservableCollection<object> Items);
}
