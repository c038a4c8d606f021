using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ModsStudio2UILibrary.Controls;

/// <summary>
/// Interaction logic for LogoSpinner.xaml
/// </summary>
public partial class LogoSpinner : UserControl
{
    /// <summary>
    /// Spinning starts on Loaded in the XAML, one turn per 1.5 seconds.
    /// </summary>
    public LogoSpinner() => InitializeComponent();
}
