/*
 * Shows whether the telemetry plugin is registered under each of two plugin registry keys, toggles
 * telemetry processing, and installs or uninstalls per target. Install actions first run
 * in-process. When that throws UnauthorizedAccessException, the app relaunches itself elevated
 * with an --admin command line, and a timer polls the registry until the expected state appears or
 * 30 seconds pass. _adminBusy stays set for the whole poll, keeping every install button disabled
 * and blocking new actions until it ends.
 */
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using SELDANOR.ScsTelemetryApp.Telemetry;
using SELDANOR.ScsTelemetryApp.Utils;

namespace SELDANOR.ScsTelemetryApp.Views;

public sealed partial class TelemetryPage : Page
{
    private readonly AppSettings _settings;
    private readonly TelemetryProcessingService _telemetryProcessing;
    private DispatcherTimer? _adminTimer;
    /// <summary>
    /// True while an elevated copy is being waited on. During that time RefreshStatus leaves the
    /// buttons alone and TryDoAdmin refuses new work.
    /// </summary>
    private bool _adminBusy;
    /// <summary>
    /// Inverse of the enabled toggle. When true, an installed plugin reads as Disabled instead of
    /// Active.
    /// </summary>
    private bool _killSwitch;
    /// <summary>
    /// Set while OnLoaded pushes the saved value into the toggle, so OnStateChanged ignores that
    /// change instead of logging and re-applying it.
    /// </summary>
    private bool _initializing;

    public TelemetryPage()
    {
        InitializeComponent();

        _settings = AppServices.Settings;
        _telemetryProcessing = AppServices.TelemetryProcessing;

        Loaded += OnLoaded;
        // Runs before Loaded, while _killSwitch is still false, so installed targets briefly read
        // as Active until OnLoaded refreshes.
        RefreshStatus();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        _initializing = true;
        var enabled = _settings.TelemetryProcessingEnabled;
        KillSwitch.IsOn = enabled;
        _killSwitch = !enabled;
        _initializing = false;

        // Initialize runs on every Loaded event, after the toggle reflects the saved setting.
        _telemetryProcessing.Initialize();
        RefreshStatus();
    }

    private void RefreshStatus()
    {
        var ets2Installed = TelemetryInstaller.IsInstalled("SOFTWARE\\SCS Software\\Euro Truck Simulator 2\\Plugins");
        var atsInstalled = TelemetryInstaller.IsInstalled("SOFTWARE\\SCS Software\\American Truck Simulator\\Plugins");

        Ets2Status.Text = FormatStatus(ets2Installed);
        AtsStatus.Text = FormatStatus(atsInstalled);

        Ets2StatusIcon.Glyph = StatusGlyph(ets2Installed);
        AtsStatusIcon.Glyph = StatusGlyph(atsInstalled);

        // During a poll the buttons stay disabled, and only the text and icons update.
        if (!_adminBusy)
        {
            Ets2InstallButton.IsEnabled = !ets2Installed;
            Ets2UninstallButton.IsEnabled = ets2Installed;
            AtsInstallButton.IsEnabled = !atsInstalled;
            AtsUninstallButton.IsEnabled = atsInstalled;
        }
    }

    private string FormatStatus(bool installed)
    {
        if (!installed)
            return "Not Installed";

        return _killSwitch ? "Disabled" : "Active";
    }

    private string StatusGlyph(bool installed)
    {
        if (!installed)
            return "\uE711"; // Cancel
        return _killSwitch ? "\uE814" : "\uE73E";
    }

    private void OnStateChanged(object sender, RoutedEventArgs e)
    {
        if (_initializing)
            return;
        var enabled = KillSwitch.IsOn;
        _killSwitch = !enabled;
        Logger.LogInformation("Telemetry processing toggled via UI: {Enabled}", enabled);
        _telemetryProcessing.SetEnabled(enabled);
        RefreshStatus();
    }

    private void InstallEts2(object sender, RoutedEventArgs e)
    {
        // The elevation arguments match the --admin install|uninstall ets2|ats form that
        // AdminCommands parses.
        TryDoAdmin(
            () => TelemetryInstaller.Install("SOFTWARE\\SCS Software\\Euro Truck Simulator 2\\Plugins"),
            "--admin install ets2",
            "SOFTWARE\\SCS Software\\Euro Truck Simulator 2\\Plugins",
            targetInstalled: true,
            progressBar: Ets2Progress);
    }

    private void UninstallEts2(object sender, RoutedEventArgs e)
    {
        TryDoAdmin(
            () => TelemetryInstaller.Uninstall("SOFTWARE\\SCS Software\\Euro Truck Simulator 2\\Plugins"),
            "--admin uninstall ets2",
            "SOFTWARE\\SCS Software\\Euro Truck Simulator 2\\Plugins",
            targetInstalled: false,
            progressBar: Ets2Progress);
    }

    private void InstallAts(object sender, RoutedEventArgs e)
    {
        TryDoAdmin(
            () => TelemetryInstaller.Install("SOFTWARE\\SCS Software\\American Truck Simulator\\Plugins"),
            "--admin install ats",
            "SOFTWARE\\SCS Software\\American Truck Simulator\\Plugins",
            targetInstalled: true,
            progressBar: AtsProgress);
    }

    private void UninstallAts(object sender, RoutedEventArgs e)
    {
        TryDoAdmin(
            () => TelemetryInstaller.Uninstall("SOFTWARE\\SCS Software\\American Truck Simulator\\Plugins"),
            "--admin uninstall ats",
            "SOFTWARE\\SCS Software\\American Truck Simulator\\Plugins",
            targetInstalled: false,
            progressBar: AtsProgress);
    }

    private void TryDoAdmin(
        Action action,
        string elevateArgs,
        string registryKey,
        bool targetInstalled,
        ProgressBar progressBar)
    {
        // Ignores clicks while a previous elevated action is still being polled.
        if (_adminBusy)
            return;

        try
        {
            action();
            Logger.LogInformation("Telemetry admin action completed. RegistryKey={RegistryKey}", registryKey);
            RefreshStatus();
        }
        catch (UnauthorizedAccessException)
        {
            Logger.LogWarning("Telemetry admin action requires elevation. RegistryKey={RegistryKey}", registryKey);
            // If elevation cannot be started, nothing more happens and the buttons keep their
            // state.
            var started = AdminLauncher.TryRunElevated(elevateArgs);
            if (started)
            {
                StartAdminPoll(registryKey, targetInstalled, progressBar);
            }
        }
        catch (Exception ex)
        {
            // Any other failure is only logged, and the status is not refreshed.
            Logger.LogError(ex, "Telemetry admin action failed. RegistryKey={RegistryKey}", registryKey);
        }
    }

    private void StartAdminPoll(
        string registryKey,
        bool targetInstalled,
        ProgressBar progressBar)
    {
        _adminBusy = true;
        Ets2InstallButton.IsEnabled = false;
        Ets2UninstallButton.IsEnabled = false;
        AtsInstallButton.IsEnabled = false;
        AtsUninstallButton.IsEnabled = false;

        // Both bars are hidden and cleared first, so a stale error from the other target does not
        // stay visible.
        Ets2Progress.Visibility = Visibility.Collapsed;
        AtsProgress.Visibility = Visibility.Collapsed;
        Ets2Progress.ShowError = false;
        AtsProgress.ShowError = false;

        progressBar.ShowError = false;
        progressBar.IsIndeterminate = true;
        progressBar.Visibility = Visibility.Visible;

        // 200 ms ticks against a 30 second deadline give about 150 registry checks before giving
        // up.
        var deadline = DateTimeOffset.Now.AddSeconds(30);
        // Any earlier timer is stopped before it is replaced, so only one poll ticks at a time.
        _adminTimer?.Stop();
        _adminTimer = new DispatcherTimer
        {
            Interval = TimeSpan.FromMilliseconds(200)
        };
        _adminTimer.Tick += (_, _) =>
        {
            var installed = TelemetryInstaller.IsInstalled(registryKey);
            // Success means the key now matches the requested state: the poll ends, the bar hides,
            // and RefreshStatus re-enables the right buttons.
            if (installed == targetInstalled)
            {
                _adminTimer?.Stop();
                _adminTimer = null;
                _adminBusy = false;
                progressBar.Visibility = Visibility.Collapsed;
                progressBar.ShowError = false;
                progressBar.IsIndeterminate = true;
                RefreshStatus();
                return;
            }

            // On timeout the bar stays visible in its error state, while _adminBusy is cleared so
            // the buttons come back and the user can retry.
            if (DateTimeOffset.Now >= deadline)
            {
                _adminTimer?.Stop();
                _adminTimer = null;
                _adminBusy = false;
                progressBar.IsIndeterminate = false;
                progressBar.ShowError = true;
                RefreshStatus();
            }
        };
        _adminTimer.Start();
    }

    private static readonly ILogger Logger = AppLogging.CreateLogger("TelemetryPage");
}
