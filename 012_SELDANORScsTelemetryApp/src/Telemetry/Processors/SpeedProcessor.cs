using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects a when a speed state changes, publishing speed value in Kilomter and Miles, 
/// a raw speed value in both Kilometer and Miles as well as the game the value told as a string.
/// </summary>
public sealed class SpeedProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "speedStateChanged";

    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    /// <summary>
    /// Null until the first speed event.
    /// </summary>
    private object? _lastData;

    public SpeedProcessor(ITelemetryPublisher publisher, LicenseState license) { _publisher = publisher; _license = license; }

    /// <summary>
    /// Subscribes the processor to speed state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.SpeedStateChanged += OnSpeedStateChanged;
    }
    
    /// <summary>
    /// Unsubscribes the processor from speed state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.SpeedStateChanged -= OnSpeedStateChanged;
    }
    
    /// <summary>
    /// Returns the last speed for late overlays.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates the latest known speed and publishes the change immediately.
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments containing vehicles speeds state.</param>
    private void OnSpeedStateChanged(object? sender, SpeedEventArgs e)
    {
        // The game name string decides the unit and scale of the gauge below.
        var game = ScsSdkTelemetry.Instance.Variables.Game.ToString();
        var dto = new SpeedDto
        {
            SpeedKmh = e.SpeedKmh,
            SpeedMph = e.SpeedMph,
            RawSpeedKmh = e.RawSpeedKmh,
            RawSpeedMph = e.RawSpeedMph,
            GaugeAngle = _license.HasProTier() ? ComputeGaugeAngle(e, game) : null,
            Game = game
        };
        _lastData = dto;
        _publisher.PublishAsync(EventType, dto);
    }

    /// <summary>
    /// Maps speed to a needle angle limited to ±130 degrees.
    /// </summary>
    private static double ComputeGaugeAngle(SpeedEventArgs e, string game)
    {
        // Compares against the enum's name string, so it depends on ScsGame.Ets2.ToString()
        // returning "Ets2".
        if (game == "Ets2")
            return Math.Clamp((Math.Abs(e.RawSpeedKmh) - 50.0) * 2.6, -130.0, 130.0);
        // Other games use mph with 260° spread over 75 mph: 45 mph gives 0°, 82.5 mph gives +130°,
        // and 7.5 mph or slower gives −130°.
        return Math.Clamp((Math.Abs(e.RawSpeedMph) - 45.0) * 260.0 / 75.0, -130.0, 130.0);
    }
}
