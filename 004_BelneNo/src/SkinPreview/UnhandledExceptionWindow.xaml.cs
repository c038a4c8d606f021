/*
 * A modal window shows the given text and offers three actions: copying it to the clipboard,
 * closing the window, and opening the conversion log from the export folder.
 */
using System.Diagnostics;
using System.Windows;

namespace SkinPreview;

public partial class UnhandledExceptionWindow : Window
{
    public UnhandledExceptionWindow(string message)
    {
        InitializeComponent();
        MessageTextBox.Text = message;
    }

    private void CopyToClipboard(object sender, RoutedEventArgs e)
    {
        Clipboard.SetText(MessageTextBox.Text);
    }

    private void OK_OnClick(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void UnhandledExceptionWindow_OnLoaded(object sender, RoutedEventArgs e)
    {
        // Calling Activate on load brings the window to the foreground, even when it opens while
        // another window has focus.
        Activate();
    }

    private void OpenConversionLog(object sender, RoutedEventArgs e)
    {
        // The log ModelConverter writes. Shell execute opens the file in its default handler.
        Process.Start(new ProcessStartInfo(BelneNo.Filesystem.SkinPreviewExports + "conversionLog.txt") { UseShellExecute = true });
    }
}
