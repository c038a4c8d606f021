/*
 * Binds the page's toggles and combo boxes to AppServices.Settings, writes each user change back
 * and runs its side effect: a startup registry sync, a tray enable or hide, an update track
 * switch, or a theme change. One _initializing flag makes the change handlers return early while
 * the code itself sets selections, both during load and when it reverts a choice. The Pro license
 * tier gates the "Early" update track and the "Dark" color scheme. License change events are
 * subscribed on load, removed on unload, and queued to the UI thread to refresh those two
 * controls.
 */
using System;
using Microsoft.Extensions.Logging;
using SELDANOR.ScsTelemetryApp.Utils;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace SELDANOR.ScsTelemetryApp.Views;

public sealed partial class SettingsPage : Page
{
    private static readonly ILogger Logger = AppLogging.CreateLogger(nameof(SettingsPage));

    /// <summary>
    /// Set true around every selection the code makes itself, so the Toggled and SelectionChanged
    /// handlers neither write settings back nor trigger side effects.
    /// </summary>
    private bool _initializing;

    public SettingsPage()
    {
        InitializeComponent();
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        _initializing = true;

        // Removed again in OnUnloaded, so a page that has been navigated away from stops reacting
        // to license changes.
        AppServices.License.Changed += OnLicenseChanged;

        StartWithWindowsToggle.IsOn = AppServices.Settings.StartWithWindows;
        await SyncStartupRunKeyAsync();

        MinimizeToTrayToggle.IsOn = AppServices.Settings.MinimizeToTray;

        SelectComboBoxByTag(UpdateBehaviorBox, AppServices.Settings.UpdateBehavior);
        SelectComboBoxByTag(UpdateTrackBox, AppServices.Settings.UpdateTrack);
        SelectComboBoxByTag(ColorSchemeBox, AppServices.Settings.ColorScheme);

        // Cleared before the Refresh calls, because they set and clear the flag themselves.
        _initializing = false;

        RefreshColorSchemeUi();
        RefreshUpdateTrackUi();
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        AppServices.License.Changed -= OnLicenseChanged;
    }

    private void OnLicenseChanged()
    {
        // The refresh touches controls, so it is queued on the page's dispatcher rather than run
        // on whichever thread raised Changed.
        DispatcherQueue.TryEnqueue(() =>
        {
            RefreshColorSchemeUi();
            RefreshUpdateTrackUi();
        });
    }

    private async void OnStartWithWindowsToggled(object sender, RoutedEventArgs e)
    {
        if (_initializing) return;

        AppServices.Settings.StartWithWindows = StartWithWindowsToggle.IsOn;
        await SyncStartupRunKeyAsync();
    }

    /// <summary>
    /// Runs synchronously, and awaiting the completed task only keeps the async signature. Any
    /// exception from the registry sync is caught and shown as status text instead of propagating.
    /// </summary>
    private async System.Threading.Tasks.Task SyncStartupRunKeyAsync()
    {
        try
        {
            StartupRegistry.SyncFromSettings(AppServices.Settings);
            StartupTaskStatus.Text = AppServices.Settings.StartWithWindows ? "Will start automatically on login." : string.Empty;
        }
        catch
        {
            StartupTaskStatus.Text = "Unable to configure startup task.";
        }
        await System.Threading.Tasks.Task.CompletedTask;
    }

    private void OnMinimizeToTrayToggled(object sender, RoutedEventArgs e)
    {
        if (_initializing) return;

        AppServices.Settings.MinimizeToTray = MinimizeToTrayToggle.IsOn;
        AppServices.Tray.SetEnabled(MinimizeToTrayToggle.IsOn);
        if (!MinimizeToTrayToggle.IsOn) AppServices.Tray.Hide();

        // Re-syncs the startup entry from the updated settings, fire-and-forget because this
        // handler is not async.
        if (AppServices.Settings.StartWithWindows)
            _ = SyncStartupRunKeyAsync();
    }

    private void OnUpdateBehaviorChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_initializing) return;
        if (UpdateBehaviorBox.SelectedItem is ComboBoxItem item && item.Tag is string { } tag)
            AppServices.Settings.UpdateBehavior = tag;
    }

    private async void OnUpdateTrackChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_initializing) return;

        if (UpdateTrackBox.SelectedItem is not ComboBoxItem item || item.Tag is not string newTrack)
            return;

        var hasPro = AppServices.License.HasProTier();
        // A non-Pro user picking Early is put back on the stored track under the flag, so the
        // revert does not re-enter this handler.
        if (newTrack == "Early" && !hasPro)
        {
            _initializing = true;
            SelectComboBoxByTag(UpdateTrackBox, AppServices.Settings.UpdateTrack);
            _initializing = false;
            return;
        }

        if (string.Equals(newTrack, AppServices.Settings.UpdateTrack, StringComparison.Ordinal))
            return;

        // When the switch returns false, the box goes back to the stored track. This handler never
        // writes UpdateTrack itself.
        if (!await AppServices.Updates.SwitchTrackAsync(newTrack))
        {
            _initializing = true;
            SelectComboBoxByTag(UpdateTrackBox, AppServices.Settings.UpdateTrack);
            _initializing = false;
        }
    }

    private async void OnCheckUpdatesClicked(object sender, RoutedEventArgs e)
    {
        // Disabled while the check runs so repeated clicks can't start overlapping checks. The
        // finally block re-enables it even if the check throws.
        CheckUpdatesButton.IsEnabled = false;
        try
        {
            await AppServices.Updates.CheckForUpdatesAsync(prompt: true);
        }
        finally
        {
            CheckUpdatesButton.IsEnabled = true;
        }
    }

    private void RefreshUpdateTrackUi()
    {
        var hasPro = AppServices.License.HasProTier();
        // When Pro is lost, a stored Early track is rewritten to Regular, then shown. The Early
        // item is enabled only for Pro.
        if (!hasPro && AppServices.Settings.UpdateTrack == "Early")
            AppServices.Settings.UpdateTrack = "Regular";

        _initializing = true;
        SelectComboBoxByTag(UpdateTrackBox, AppServices.Settings.UpdateTrack);
        _initializing = false;

        foreach (var item in UpdateTrackBox.Items)
        {
            if (item is not ComboBoxItem cbi || cbi.Tag is not string tag)
                continue;
            if (tag == "Early")
                cbi.IsEnabled = hasPro;
        }
    }

    private void OnColorSchemeChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_initializing) return;

        if (ColorSchemeBox.SelectedItem is not ComboBoxItem item || item.Tag is not string { } tag)
            return;

        var hasPro = AppServices.License.HasProTier();
        // Dark without Pro reverts the selection and returns without saving or applying anything.
        if (tag == "Dark" && !hasPro)
        {
            _initializing = true;
            SelectComboBoxByTag(ColorSchemeBox, AppServices.Settings.ColorScheme);
            _initializing = false;
            RefreshColorSchemeUi();
            return;
        }

        AppServices.Settings.ColorScheme = tag;
        ApplyColorScheme();
        RefreshColorSchemeUi();
    }

    private void RefreshColorSchemeUi()
    {
        var hasPro = AppServices.License.HasProTier();
        ColorSchemeProHint.Visibility = hasPro ? Visibility.Collapsed : Visibility.Visible;

        // For non-Pro users the box is re-synced to the stored scheme, which ApplyColorScheme may
        // have changed from Dark to Light.
        if (!hasPro)
        {
            _initializing = true;
            SelectComboBoxByTag(ColorSchemeBox, AppServices.Settings.ColorScheme);
            _initializing = false;
        }
    }

    private async void OnShowLogsClicked(object sender, RoutedEventArgs e)
    {
        try
        {
            var logPath = AppLogging.LogFolder;
            if (!await Windows.System.Launcher.LaunchFolderPathAsync(logPath))
                Logger.LogWarning("Failed to open log folder: {Path}", logPath);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to open log folder.");
        }
    }

    internal static void ApplyColorScheme()
    {
        var tag = AppServices.Settings.ColorScheme;

        ElementTheme theme;
        // Without Pro the theme is always Light and a stored Dark is rewritten to Light. With Pro,
        // any tag other than Dark or Light maps to ElementTheme.Default.
        if (!AppServices.License.HasProTier())
        {
            theme = ElementTheme.Light;
            if (tag == "Dark")
                AppServices.Settings.ColorScheme = "Light";
        }
        else
        {
            theme = tag switch
            {
                "Dark"  => ElementTheme.Dark,
                "Light" => ElementTheme.Light,
                _       => ElementTheme.Default
            };
        }

        // The theme is applied only when the main window exists and its content is a
        // FrameworkElement. Otherwise the setting is stored but nothing is themed.
        if (MainWindow.Current?.Content is FrameworkElement root)
            root.RequestedTheme = theme;
    }

    /// <summary>
    /// Selects the first ComboBoxItem whose string Tag equals tag. If none matches, for example an
    /// unknown stored value, it falls back to index 0 when the box has items, leaving the stored
    /// setting unchanged.
    /// </summary>
    private static void SelectComboBoxByTag(ComboBox box, string tag)
    {
        foreach (var item in box.Items)
        {
            if (item is ComboBoxItem cbi && cbi.Tag is string itemTag && itemTag == tag)
            {
                box.SelectedItem = cbi;
                return;
            }
        }

        if (box.Items.Count > 0)
            box.SelectedIndex = 0;
    }
}
