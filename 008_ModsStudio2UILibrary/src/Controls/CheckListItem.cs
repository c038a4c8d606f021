namespace ModsStudio2UILibrary.Controls;

/// <summary>
/// Describes the state of the <see cref="CheckListItem"/>.
/// </summary>
public enum CheckListItemState
{ Unchecked, Checked, InProgress }

/// <summary>
/// An item which can be placed into the <see cref="CheckListControl"/>.
/// </summary>
public class CheckListItem
{
    public CheckListItem(CheckListItemState itemState, string mainText, string secondaryText)
    {
        ItemState = itemState;
        MainText = mainText;
        SecondaryText = secondaryText;
    }

    /// <summary>
    /// The only settable member. No change notification is raised, so a displayed glyph changes
    /// only when the item is bound again.
    /// </summary>
    public CheckListItemState ItemState { get; set; }
    /// <summary>
    /// Text to display as a description.
    /// </summary>
    public string MainText { get; }
    public string SecondaryText { get; }
}
