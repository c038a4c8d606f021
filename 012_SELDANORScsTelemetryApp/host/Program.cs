// Stand-in host for the telemetry app's WinUI shell (App.OnLaunched), which needs Windows to run.
// It starts the services the way OnLaunched does, without the window, tray, autostart and updates:
// the admin command line first, then the licence, telemetry processing and the Stream Deck
// forwarder. Telemetry processing and forwarding are switched on as the app's Telemetry and
// Stream Deck pages do. It runs until standard input ends or a line is entered, then stops the
// forwarder.
using SELDANOR.ScsTelemetryApp;
using SELDANOR.ScsTelemetryApp.Utils;

try
{
    if (AdminCommands.TryHandleFromCommandLine())
    {
        Console.WriteLine("Admin command handled.");
        return 0;
    }
}
catch (Exception ex)
{
    Console.Error.WriteLine($"Admin command failed: {ex.GetType().Name}: {ex.Message}");
    return 1;
}

await AppServices.License.InitializeAsync();
Console.WriteLine($"Licence: valid={AppServices.License.IsValid}, pro={AppServices.License.HasProTier()}");

AppServices.Settings.TelemetryProcessingEnabled = true;
AppServices.Settings.StreamDeckForwardingEnabled = true;
AppServices.TelemetryProcessing.Initialize();

var started = await AppServices.EnsureStreamDeckForwarderStateAsync();
Console.WriteLine($"Stream Deck forwarder on 127.0.0.1:{AppServices.StreamDeckForwarder.Port}" +
    (started is { PortFallbackOccurred: true } ? $" (fallback, port {started.RequestedPort} was in use)" : ""));
Console.WriteLine($"Logs: {AppLogging.LogFolder}");

Console.ReadLine();
await AppServices.StreamDeckForwarder.StopAsync();
Console.WriteLine("Stream Deck forwarder stopped.");
return 0;
