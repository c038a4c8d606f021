/*
 * Page with only its designer-initialized content and no code-behind logic.
 */
using Microsoft.UI.Xaml.Controls;

namespace SELDANOR.ScsTelemetryApp.Views;

public sealed partial class VtcWebsitePage : Page
{
    public VtcWebsitePage()
    {
        InitializeComponent();
    }
}
