/*
 * Shows the getting-started page and opens any hyperlink on it through the operating system's
 * default handler instead of inside the page's own frame.
 */
namespace ModsStudio2UI.UI.Pages;

using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;

/// <summary>
/// Interaction logic for GettingStartedPage.xaml
/// </summary>
public partial class GettingStartedPage : Page
{
    #region Constructors

    public GettingStartedPage()
    {
        this.InitializeComponent();
    }
    #endregion

    #region Methods

    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        e.Handled = true;
        // UseShellExecute is needed for a URL to be handed to the shell rather than started as an
        // executable.
        Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri)
        {
            UseShellExecute = true,
            Verb = "open",
        });
    }
    #endregion
}
