using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects changes in a vehicle's light states, publishing low beam, high beam, and parking light status.
/// </summary>
public sealed class LightsProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name used both when publishing and in the stored snapshot.
    /// </summary>
    private const string EventType = "lightsStateChanged";

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Stays null until the first lights event; no snapshot is offered before then.
    /// </summary>
    private object? _lastData;

    public LightsProcessor(ITelemetryPublisher publisher) => _publisher = publisher;

    /// <summary>
    /// Subscribes the processor to lights state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.LightsStateChanged += OnLightsStateChanged;
    }

    /// <summary>
    /// Unsubscribes the processor from lights state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.LightsStateChanged -= OnLightsStateChanged;
    }
    
    /// <summary>
    /// Replays the most recent light state to a caller that joined after the last change.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates the latest known light states and publishes any changes.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Event arguments containing light state changes.</param>
    private void OnLightsStateChanged(object? sender, LightsEventArguments e)
    {
        // All three lamp flags are sent together on every event, so an overlay always gets the
        // full state, not just the one that changed.
        var dto = new LightsDto
        {
            BeamLowOn = e.BeamLowOn,
            BeamHighOn = e.BeamHighOn,
            ParkingLightsOn = e.ParkingLightsOn
        };
        _lastData = dto;
        // Fire-and-forget publish; the task is discarded.
        _publisher.PublishAsync(EventType, dto);
    }
}
