/*
 * Hosts the export screen and hands itself to four commands stored on the shared AppState
 * singleton, so other code changes this page's status, progress, buttons and validation through
 * them. It also opens clicked links in the system's default handler, copies the failure log with
 * brief icon feedback, and keeps checked toggles from being unchecked by a click.
 */
#nullable disable
namespace ModsStudio2UI.UI.Pages;

using ModsStudio2UI.UI.Commands;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;

/// <summary>
/// Interaction logic for ExportModPage.xaml
/// </summary>
public partial class ExportModPage : Page
{
    #region Constructors

    public ExportModPage()
    {
        this.InitializeComponent();

        // Each command keeps a reference to this page; constructing another page replaces all
        // four, so they then act on the newest instance.
        AppState.Instance.ShowExportStatus = new ShowExportStatusCommand(this);
        AppState.Instance.ShowExportProgress = new ShowExportProgressCommand(this);
        AppState.Instance.ShowExportButtons = new ShowExportButtonsCommand(this);
        AppState.Instance.DoExportValidationCommand = new DoExportValidationCommand(this);

        this.DataContext = AppState.Instance;
    }
    #endregion

    #region Methods

    private async void CopyErrorsToClipboard_Click(object sender, RoutedEventArgs e)
    {
        var copyToClipboardSVG = "M19,3H14.82C14.4,1.84 13.3,1 12,1C10.7,1 9.6,1.84 9.18,3H5A2,2 0 0,0 3,5V19A2,2 0 0,0 5,21H19A2,2 0 0,0 21,19V5A2,2 0 0,0 19,3M12,3A1,1 0 0,1 13,4A1,1 0 0,1 12,5A1,1 0 0,1 11,4A1,1 0 0,1 12,3M7,7H17V5H19V19H5V5H7V7M7.5,13.5L9,12L11,14L15.5,9.5L17,11L11,17L7.5,13.5Z";
        var svgClipboard = "M19,3H14.82C14.25,1.44 12.53,0.64 11,1.2C10.14,1.5 9.5,2.16 9.18,3H5A2,2 0 0,0 3,5V19A2,2 0 0,0 5,21H19A2,2 0 0,0 21,19V5A2,2 0 0,0 19,3M12,3A1,1 0 0,1 13,4A1,1 0 0,1 12,5A1,1 0 0,1 11,4A1,1 0 0,1 12,3M7,7H17V5H19V19H5V5H7V7M17,11H7V9H17V11M15,15H7V13H15V15Z";

        Clipboard.SetText(this.ExportFailedLog.Text);
        this.CopyToClipboardIcon.Data = Geometry.Parse(copyToClipboardSVG);

        // The await resumes on the UI thread, so the icon can be set directly afterwards; a second
        // click during the pause starts another timer, and whichever finishes first restores the
        // icon.
        await Task.Delay(2000);

        this.CopyToClipboardIcon.Data = Geometry.Parse(svgClipboard);
    }

    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        // Marking the event handled stops the page from navigating to the link itself;
        // UseShellExecute lets the operating system choose the program for the URL.
        e.Handled = true;
        Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri)
        {
            UseShellExecute = true,
            Verb = "open",
        });
    }

    private void ToggleLocal_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (sender is ToggleButton button)
        {
            // Swallowing the press on an already checked button means a click can check it but
            // never uncheck it.
            if (button.IsChecked == true)
            {
                e.Handled = true;
            }
        }
    }
    #endregion
}
