/*
 * Startup and crash logging for the app. The constructor runs the Velopack hook, loads XAML and
 * attaches logging handlers for exceptions from the UI, the AppDomain and unobserved tasks.
 * OnLaunched first lets command-line admin commands run and exit. Otherwise it starts license
 * setup and the Stream Deck forwarder as background tasks, initializes telemetry processing and
 * syncs the startup Run key. It then creates and activates the main window, hides it to the tray
 * if needed, applies the color scheme and starts update handling.
 */
using System;
using System.IO;
using System.Linq;
using ActivationLibrary;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.StreamDeck;
using SELDANOR.ScsTelemetryApp.Utils;
using SELDANOR.ScsTelemetryApp.Views;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace SELDANOR.ScsTelemetryApp;

/// <summary>
/// Provides application-specific behavior to supplement the default Application class.
/// </summary>
public partial class App : global::Microsoft.UI.Xaml.Application, global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider
{
    private static readonly Microsoft.Extensions.Logging.ILogger Logger =
        AppLogging.CreateLogger(nameof(App));

    private Window? _window;

    public App()
    {
        // Runs before InitializeComponent, so the installer hook acts before any XAML or window is
        // created.
        Velopack.VelopackApp.Build().Run();
        this.InitializeComponent();
        UnhandledException += OnUnhandledException;
        AppDomain.CurrentDomain.UnhandledException += OnAppDomainUnhandledException;
        TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;
    }

    protected override void OnLaunched(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
    {
        var commandLine = Environment.CommandLine;
        Logger.LogInformation("App starting. CommandLine={CommandLine}", commandLine);

        if (AdminCommands.TryHandleFromCommandLine())
        {
            Logger.LogInformation("Admin command handled. Exiting.");
            Exit();
            return;
        }

        AppServices.License.Changed += () =>
        {
            _window?.DispatcherQueue.TryEnqueue(SettingsPage.ApplyColorScheme);
        };
        // The task is discarded so launch doesn't wait. The early-track check needs license state,
        // so both steps run in order inside one method.
        _ = InitializeLicenseAndEnforceTrackAsync();

        AppServices.TelemetryProcessing.Initialize();

        // Apply current Stream Deck settings and start forwarder asynchronously
        _ = StartStreamDeckForwarderAsync();

        try
        {
            StartupRegistry.SyncFromSettings(AppServices.Settings);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to sync startup Run key.");
        }

        _window = new MainWindow();

        // Show once to register with system, then hide to tray (start-minimized)
        _window.Activate();
        // Case-insensitive match anywhere in the raw command line, so "--MINIMIZED" also triggers
        // it.
        if (Environment.CommandLine.Contains("--minimized", StringComparison.OrdinalIgnoreCase))
        {
            AppServices.Tray.SetEnabled(true);
            AppServices.Tray.Show();
            AppServices.Tray.HideWindow(_window);
            Logger.LogInformation("Launched minimized to tray.");
        }

        SettingsPage.ApplyColorScheme();
        UpdateService.SyncTrackFromInstalledChannel();
        _ = AppServices.Updates.HandleStartupAsync();
    }

    private static async Task InitializeLicenseAndEnforceTrackAsync()
    {
        await AppServices.License.InitializeAsync();
        await AppServices.Updates.EnforceEarlyTrackLicenseAsync();
    }

    private void OnUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
        Logger.LogError(e.Exception, "Unhandled exception.");
    }

    private void OnAppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // ExceptionObject is typed as object, so a thrown non-Exception value is logged without
        // details.
        if (e.ExceptionObject is Exception ex)
        {
            Logger.LogError(ex, "AppDomain unhandled exception.");
            return;
        }

        Logger.LogError("AppDomain unhandled exception (non-Exception).");
    }

    private void OnUnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
    {
        Logger.LogError(e.Exception, "Unobserved task exception.");
        // Logged first, then marked observed, so the runtime treats it as handled.
        e.SetObserved();
    }

    private static async Task StartStreamDeckForwarderAsync()
    {
        try
        {
            var startResult = await AppServices.EnsureStreamDeckForwarderStateAsync();
            // The property pattern is also false when the result is null.
            if (startResult is { PortFallbackOccurred: true })
            {
                Logger.LogWarning("Stream Deck forwarder started on fallback port {ActualPort} (configured port {RequestedPort} was in use).", startResult.ActualPort, startResult.RequestedPort);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Failed to start Stream Deck forwarder at startup.");
        }
    }
}
