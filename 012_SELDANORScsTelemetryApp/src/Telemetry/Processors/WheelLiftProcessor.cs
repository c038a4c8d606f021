using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects changes in truck and trailer wheel-lift states.
/// </summary>
public sealed class WheelLiftProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "wheelLiftStateChanged";

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first wheel-lift event.
    /// </summary>
    private object? _lastData;

    public WheelLiftProcessor(ITelemetryPublisher publisher) => _publisher = publisher;

    /// <summary>
    /// Subscribes this processor to wheel-lift state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.WheelLiftStateChanged += OnWheelLiftStateChanged;
    }

    /// <summary>
    /// Unsubscribes this processor from wheel-lift state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.WheelLiftStateChanged -= OnWheelLiftStateChanged;
    }
    
    /// <summary>
    /// Returns the last axle state for late overlays.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Publishes updated wheel-lift states.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">Event arguments containing wheel-lift states.</param>
    private void OnWheelLiftStateChanged(object? sender, WheelLiftEventArgs e)
    {
        // Both axle flags are sent together so the truck and trailer states stay consistent.
        var dto = new WheelLiftDto
        {
            TruckAxleLifted = e.TruckAxleLifted,
            TrailerAxleLifted = e.TrailerAxleLifted
        };
        _lastData = dto;
        // Fire-and-forget publish.
        _publisher.PublishAsync(EventType, dto);
    }
}
