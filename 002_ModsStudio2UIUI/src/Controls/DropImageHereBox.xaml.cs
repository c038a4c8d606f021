/*
 * Code-behind that only loads this user control's XAML layout.
 */
using System.Windows.Controls;

namespace ModsStudio2UI.UI.Controls;

public partial class DropImageHereBox : UserControl
{
    public DropImageHereBox()
    {
        InitializeComponent();
    }
}
