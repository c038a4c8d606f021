/*
 * Developer dialog that lets the user pick a file, passes its path to the library's lock or unlock
 * routine, and then sets a fixed status message.
 */
namespace ModsStudio2UI.UI.ToolDialogs.DeveloperTools;

using System.Windows;
using System.Windows.Controls;
using ModsStudio2Library.Files;

public partial class ZipLock : Window
{
    public ZipLock()
    {
        InitializeComponent();
    }

    private void Lock_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new System.Windows.Forms.OpenFileDialog { Title = "Select file to lock" };

        // Cancelling the dialog changes nothing; if the library call throws, the status text stays
        // as it was because the assignment comes after the call.
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            ModsStudio2Library.Files.ZipLock.LockMod(dialog.FileName);
            StatusLabel.Text = "Mod locked.";
        }
    }

    private void Unlock_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new System.Windows.Forms.OpenFileDialog { Title = "Select file to unlock" };

        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            ModsStudio2Library.Files.ZipLock.UnlockMod(dialog.FileName);
            StatusLabel.Text = "Mod unlocked.";
        }
    }
}
