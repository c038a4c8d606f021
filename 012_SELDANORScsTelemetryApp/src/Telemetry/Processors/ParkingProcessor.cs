using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects changes in a vehicle's parking brake state, publishing live status updates.
/// </summary>
public sealed class ParkingProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "parkingStateChanged";

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first parking event, so no snapshot exists before it.
    /// </summary>
    private object? _lastData;

    public ParkingProcessor(ITelemetryPublisher publisher) => _publisher = publisher;

    /// <summary>
    /// Subscribes the processor to parking state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.ParkingStateChanged += OnParkingStateChanged;
    }

    /// <summary>
    /// Unsubscribes the processor from parking state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.ParkingStateChanged -= OnParkingStateChanged;
    }
    
    /// <summary>
    /// Gives a late overlay the current parking brake state.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates the parking state and publishes changes.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">Event arguments indicating whether the parking brake is on.</param>
    private void OnParkingStateChanged(object? sender, ParkingEventArgs e)
    {
        // Carries only the brake flag; every event publishes, even if the value is the same as
        // before.
        var dto = new ParkingDto { ParkingBrakeOn = e.ParkingBrakeOn };
        _lastData = dto;
        // Not awaited; the event handler returns at once.
        _publisher.PublishAsync(EventType, dto);
    }
}
