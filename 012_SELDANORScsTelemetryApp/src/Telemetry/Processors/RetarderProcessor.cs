using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects changes to retarder level and capabilities, publishing when level or constraints change.
/// </summary>
public sealed class RetarderProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name shared by publish and snapshot.
    /// </summary>
    private const string EventType = "retarderStateChanged";

    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    /// <summary>
    /// Null until the first retarder event.
    /// </summary>
    private object? _lastData;

    public RetarderProcessor(ITelemetryPublisher publisher, LicenseState license) { _publisher = publisher; _license = license; }

    /// <summary>
    /// Subscribes the processor to retarder state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.RetarderStateChanged += OnRetarderStateChanged;
    }

    /// <summary>
    /// Unsubscribes the processor from retarder state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.RetarderStateChanged -= OnRetarderStateChanged;
    }
    
    /// <summary>
    /// Returns the last retarder state for newly connected overlays.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates retarder level and capability flags, then publishes the updated information.
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments containing level, step count, and maximum.</param>
    private void OnRetarderStateChanged(object? sender, RetarderEventArgs e)
    {
        var dto = new RetarderDto
        {
            RetarderLevel = _license.HasProTier() ? e.RetarderLevel : null,
            RetarderStepCount = _license.HasProTier() ? e.RetarderStepCount : null,
            CanIncrease = e.RetarderStepCount > 0 && e.RetarderLevel < e.RetarderStepCount,
            CanDecrease = e.RetarderStepCount > 0 && e.RetarderLevel > 0
        };
        _lastData = dto;
        // Fire-and-forget publish.
        _publisher.PublishAsync(EventType, dto);
    }
}
