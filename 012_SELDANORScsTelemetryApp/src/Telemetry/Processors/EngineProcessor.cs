/*
 * Publishes the electricity and engine-running flags together from each engine event. The latest
 * pair is kept for snapshot requests, and delivery is not awaited.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class EngineDto
{
    public required bool ElectricityOn { get; init; }
    /// <summary>
    /// The two flags are copied independently, so any combination of them can appear.
    /// </summary>
    public required bool EngineOn { get; init; }
}
public sealed class EngineProcessor : ITelemetryProcessor
{
    private const string EventType = "engineStateChanged";
    private readonly ITelemetryPublisher _publisher;
    /// <summary>
    /// Null until the first engine event, so snapshot requests get null before then.
    /// </summary>
    private object? _lastData;

    public EngineProcessor(ITelemetryPublisher publisher)
    {
        _publisher = publisher;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.EngineStateChanged += OnEngineStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.EngineStateChanged -= OnEngineStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;
    
    private void OnEngineStateChanged(object? sender, EngineEventArgs e)
    {
        var dto = new EngineDto
        {
            ElectricityOn = e.ElectricityOn,
            EngineOn = e.EngineOn
        };
        _lastData = dto;
        // Discarding the task lets the handler return at once while delivery runs on in the
        // router.
        _ = _publisher.PublishAsync(EventType, dto);
}
}
