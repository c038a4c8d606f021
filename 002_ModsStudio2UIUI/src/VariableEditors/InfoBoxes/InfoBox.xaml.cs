/*
 * Code-behind for the InfoBox control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors.InfoBoxes;

public partial class InfoBox
{
    public InfoBox()
    {
        InitializeComponent();
    }
}
