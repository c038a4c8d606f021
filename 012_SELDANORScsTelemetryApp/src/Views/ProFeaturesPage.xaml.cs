/*
 * Shows the license state as one of three card layouts (loading, activated or not activated) and
 * keeps it current. The page listens to the shared license service's Changed event only while
 * loaded, and queues each change onto the UI thread so RefreshUi can reread the service.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using SELDANOR.ScsTelemetryApp.Services;
using System;
using Windows.System;

namespace SELDANOR.ScsTelemetryApp.Views;

public sealed partial class ProFeaturesPage : Page {
    public ProFeaturesPage() {
        InitializeComponent();

        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e) {
        // Pairing this subscription with the removal in OnUnloaded keeps the service's event from
        // holding a page that is no longer shown.
        AppServices.License.Changed += OnLicenseChanged;
        RefreshUi();
    }

    private void OnUnloaded(object sender, RoutedEventArgs e) {
        AppServices.License.Changed -= OnLicenseChanged;
    }

    private void OnLicenseChanged() {
        // Cards and text must be updated on the UI thread, so RefreshUi is queued on the page's
        // dispatcher instead of being called directly.
        DispatcherQueue.TryEnqueue(RefreshUi);
    }

    private void RefreshUi() {
        var license = AppServices.License;

        // Until initialization finishes, even the refresh card stays hidden.
        if (!license.Initialized) {
            LoadingCard.Visibility = Visibility.Visible;
            ActivatedCard.Visibility = Visibility.Collapsed;
            NotActivatedCard.Visibility = Visibility.Collapsed;
            RefreshCard.Visibility = Visibility.Collapsed;
            return;
        }

        LoadingCard.Visibility = Visibility.Collapsed;
        RefreshCard.Visibility = Visibility.Visible;

        // A valid license without the Pro tier falls through to the not-activated card.
        var hasPro = license.IsValid && license.HasProTier();

        if (hasPro) {
            ActivatedCard.Visibility = Visibility.Visible;
            NotActivatedCard.Visibility = Visibility.Collapsed;

            EmailText.Text = !string.IsNullOrEmpty(license.Email)
                ? $"Email: {license.Email}"
                : string.Empty;

            ExpiryText.Text = license.Expiry != default
                ? $"Valid until: {license.Expiry:yyyy-MM-dd}"
                : string.Empty;

            var tiers = license.Tiers;
            TiersText.Text = tiers.Count > 0
                ? $"Tiers: {string.Join(", ", tiers)}"
                : string.Empty;
        } else {
            ActivatedCard.Visibility = Visibility.Collapsed;
            NotActivatedCard.Visibility = Visibility.Visible;
        }
    }

    private async void OnRefreshLicenseClicked(object sender, RoutedEventArgs e) {
        RefreshButton.IsEnabled = false;
        RefreshButton.Content = "Refreshing...";

        // The finally block restores the button even if RefreshAsync throws.
        try {
            await AppServices.License.RefreshAsync();
        } finally {
            RefreshButton.IsEnabled = true;
            RefreshButton.Content = "Refresh";
        }
    }

    private async void OnGetProClicked(object sender, RoutedEventArgs e) {
        await Launcher.LaunchUriAsync(
            new Uri("https://www.vendor.example/pro"));
    }

    private async void OnActivateProClicked(object sender, RoutedEventArgs e) {
        await Launcher.LaunchUriAsync(
            new Uri("https://www.vendor.example/pro/activation"));
    }
}
