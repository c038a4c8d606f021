using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects changes in wiper status, publishing status changes.
/// </summary>
public sealed class WipersProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "wipersStateChanged";

    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first wipers event.
    /// </summary>
    private object? _lastData;

    public WipersProcessor(ITelemetryPublisher publisher) => _publisher = publisher;

    /// <summary>
    /// Subscribes the processor to wipers state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.WipersStateChanged += OnWipersStateChanged;
    }

    /// <summary>
    /// Unsubscribes the processor from wipers state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK.</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.WipersStateChanged -= OnWipersStateChanged;
    }
    
    /// <summary>
    /// Returns the last wiper state for late overlays.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates the latest known wiper status and publishes a change.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">Event arguments containing the wiper state value.</param>
    private void OnWipersStateChanged(object? sender, WipersEventArgs e)
    {
        // WipersState is passed on as the raw integer from the event, with no mapping to names.
        var dto = new WipersDto { WipersState = e.WipersState };
        _lastData = dto;
        // Not awaited.
        _publisher.PublishAsync(EventType, dto);
    }
}
