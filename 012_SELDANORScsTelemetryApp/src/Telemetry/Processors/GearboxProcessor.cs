using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects a when a gearboxes state changes, publishing the new gears value.
/// </summary>
public sealed class GearboxProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name sent with every publish and stored in the snapshot; overlays match on this exact
    /// string.
    /// </summary>
    private const string EventType = "gearboxStateChanged";

    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    /// <summary>
    /// Null until the first gearbox event, so GetLastSnapshot returns null before any data arrives.
    /// </summary>
    private object? _lastData;

    public GearboxProcessor(ITelemetryPublisher publisher, LicenseState license)
    {
        _publisher = publisher;
        _license = license;
    }

    /// <summary>
    /// Subscribes the processor to gearbox state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.GearboxStateChanged += OnGearboxStateChanged;
    }
    
    /// <summary>
    /// Unsubscribes the processor from gearbox state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.GearboxStateChanged -= OnGearboxStateChanged;
    }
    
    /// <summary>
    /// Lets a newly connected overlay receive the latest gearbox state without waiting for the next
    /// change.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates the latest known gear value and publishes the change immediately.
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments containing the updated gear value.</param>
    private void OnGearboxStateChanged(object? sender, GearboxEventArgs e)
    {
        // Outline is true for Pro and null otherwise, so it is left out of the JSON for Free users
        // rather than sent as false.
        var dto = new GearboxDto { Gear = e.Gear, Outline = _license.HasProTier() ? true : null };
        _lastData = dto;
        // The returned task is not awaited, so the handler never blocks the telemetry event and
        // publish failures are not seen here.
        _publisher.PublishAsync(EventType, dto);
    }
}
