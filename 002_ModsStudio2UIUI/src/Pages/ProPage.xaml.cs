/*
 * Shows the licence activation state from the shared app state and opens related web pages through
 * the system's default handler. On load it refreshes command availability, fills the account and
 * expiry labels when activation is valid, and shows exactly one of the active or not-active
 * panels.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace ModsStudio2UI.UI.Pages
{
    /// <summary>
    /// Interaction logic for ProPage.xaml
    /// </summary>
    public partial class ProPage : Page
    {
        public ProPage()
        {
            InitializeComponent();

            // Bindings in the page resolve against the shared app state.
            DataContext = AppState.Instance;
            Loaded += ProPage_Loaded;
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            OpenLink("https://www.vendor.example/pro/activation");
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Marking the event handled keeps the page from navigating to the link itself, so the
            // link opens outside the app.
            e.Handled = true;
            OpenLink(e.Uri.AbsoluteUri);
        }

        private void LearnMoreButton_Click(object sender, RoutedEventArgs e)
        {
            OpenLink("https://www.vendor.example/pro");
        }

        private void OpenLink(string uri)
        {
            // UseShellExecute hands the URL to the shell, which opens it with its default handler
            // instead of treating it as a program path.
            Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true, Verb = "open" });
        }

        private void ProPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs first so command states match the current activation before the panels change.
            AppState.Instance.Commands.RefreshCanExecute();

            if (AppState.Instance.ActivationValid)
            {
                // Activation data is read only when activation is valid.
                AccountLabel.Text = $"Associated account: {AppState.Instance.ActivationData.Email}";
                DateTime expiry = AppState.Instance.ActivationData.Expiry;
                ValidUntilLabel.Text = $"License valid until: {expiry.ToShortDateString()}";
            }

            // The two panels use opposite conditions, so exactly one of them is visible.
            Active.Visibility = AppState.Instance.ActivationValid
                ? Visibility.Visible
                : Visibility.Collapsed;

            NotActive.Visibility = AppState.Instance.ActivationValid
                ? Visibility.Collapsed
                : Visibility.Visible;
        }

        private void VisitPatreonButton_Click(object sender, RoutedEventArgs e)
        {
            OpenLink("https://www.patreon.example/vendor?utm_source=modsstudio2&utm_medium=propage&utm_campaign=220202");
        }
    }
}
