using System.Windows.Controls;

namespace ModsStudio2UILibrary.Controls;

/// <summary>
/// Interaction logic for CheckListControl.xaml
/// </summary>
public partial class CheckListControl : ItemsControl
{
    /// <summary>
    /// The XAML item template draws each CheckListItem with one glyph per state.
    /// </summary>
    public CheckListControl()
    {
        InitializeComponent();
    }
}
