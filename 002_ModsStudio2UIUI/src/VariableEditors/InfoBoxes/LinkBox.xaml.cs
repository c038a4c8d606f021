/*
 * Code-behind for the LinkBox control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors.InfoBoxes;

public partial class LinkBox
{
    public LinkBox()
    {
        InitializeComponent();
    }
}
