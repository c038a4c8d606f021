/*
 * Opens the help page for the bound Variable in the default browser.
 */
using ModsStudio2Library.Models;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.Controls;

public partial class EditorHelpButton : UserControl
{
    public EditorHelpButton()
    {
        InitializeComponent();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        // Nothing happens unless the DataContext is a Variable with a non-blank HelpSource, which
        // is appended to a fixed base address.
        if (DataContext is not Variable { } variable) return;
        if (string.IsNullOrWhiteSpace(variable.HelpSource)) return;
        Process.Start(new ProcessStartInfo($"http://www.help-portal.example{variable.HelpSource}")
        {
            UseShellExecute = true,
            Verb = "open"
        });
    }
}
