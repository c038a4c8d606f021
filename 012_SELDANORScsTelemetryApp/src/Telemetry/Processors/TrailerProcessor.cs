using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects changes to trailer attachment state, publishing when ac trailer is attached or detached
/// </summary>
public sealed class TrailerProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "trailerStateChanged";

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first trailer event.
    /// </summary>
    private object? _lastData;

    public TrailerProcessor(ITelemetryPublisher publisher) => _publisher = publisher;

    /// <summary>
    /// Subscribes the processor to trailer state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.TrailerStateChanged += OnTrailerStateChanged;
    }

    /// <summary>
    /// Unsubscribes the processor from trailer state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.TrailerStateChanged -= OnTrailerStateChanged;
    }
    
    /// <summary>
    /// Returns the current attachment state for late overlays.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates states when a trailer is attached or detached and publishes changes.
    /// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">Event arguments indicating trailer attachment status.</param>
    private void OnTrailerStateChanged(object? sender, TrailerEventArgs e)
    {
        // Sends only the attached flag; every event publishes, with no comparison to the last
        // value.
        var dto = new TrailerDto { TrailerAttached = e.TrailerAttached };
        _lastData = dto;
        // Fire-and-forget publish.
        _publisher.PublishAsync(EventType, dto);
    }
}
