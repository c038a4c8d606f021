using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects a when a speed limit state changes, publishing limits value in both Kilometers and Miles, 
/// a speedFlag for when the vehicle is above the speed limit and game value told as a string.
/// </summary>
public sealed class SpeedLimitProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "speedLimitStateChanged";

    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    /// <summary>
    /// Null until Publish first runs; speed events alone never set it unless a limit is known.
    /// </summary>
    private object? _lastData;
    /// <summary>
    /// These start at 0, and a limit of 0 is treated as no limit, so no speeding flag is set.
    /// </summary>
    private int _limitKmh;
    private int _limitMph;
    /// <summary>
    /// The last speed is cached so that a change in the limit can recompute Speeding without a new
    /// speed event.
    /// </summary>
    private int _speedKmh;

    public SpeedLimitProcessor(ITelemetryPublisher publisher, LicenseState license) { _publisher = publisher; _license = license; }

    /// <summary>
    /// Subscribes the processor to speed limit state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.SpeedLimitStateChanged += OnSpeedLimitStateChanged;
        // Subscribes to speed too, but only to detect crossings of the limit; the speed itself is
        // not published here.
        telemetry.SpeedStateChanged      += OnSpeedStateChanged;
    }
    
    /// <summary>
    /// Unsubscribes the processor from speed limit state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.SpeedLimitStateChanged -= OnSpeedLimitStateChanged;
        telemetry.SpeedStateChanged      -= OnSpeedStateChanged;
    }
    
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates the latest known speed limit and publishes an update when change.
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments containing speed limit in KMH and MPH.</param>
    private void OnSpeedLimitStateChanged(object? sender, SpeedLimitEventArgs e)
    {
        _limitKmh = e.SpeedLimitKmh;
        _limitMph = e.SpeedLimitMph;
        // Every limit change publishes, even when the speeding state stays the same.
        Publish();
    }
    
    /// <summary>
    /// Updates the latest known speed and publshes when speeding flag changes.
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments containing vehicles speed in KMH.</param>
    private void OnSpeedStateChanged(object? sender, SpeedEventArgs e)
    {
        // Captured before the update so a crossing in either direction can be detected.
        var wasSpeeding = _speedKmh > _limitKmh;
        _speedKmh = e.SpeedKmh;
        // Publishes only when the speed crosses the limit, not on every speed tick; e.g. with a
        // limit of 80, going from 79 to 81 publishes, but 81 to 90 does not.
        if (_limitKmh > 0 && wasSpeeding != _speedKmh > _limitKmh)
            Publish();
    }

    private void Publish()
    {
        var dto = new SpeedLimitDto
        {
            SpeedLimitKmh = _limitKmh,
            SpeedLimitMph = _limitMph,
            Speeding = _license.HasProTier() ? _limitKmh > 0 && _speedKmh > _limitKmh : null,
            Game = ScsSdkTelemetry.Instance.Variables.Game.ToString()
        };
        _lastData = dto;
        // Not awaited.
        _publisher.PublishAsync(EventType, dto);
    }
}
