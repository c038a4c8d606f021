using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;
using System.Text.Json.Serialization;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

/// <summary>
/// Detects a when a money state changes, publishing the event, offence and amount values.
/// </summary>
public sealed class MoneyProcessor : ITelemetryProcessor
{
    /// <summary>
    /// Topic name for money updates; overlays rely on this exact string.
    /// </summary>
    private const string EventType = "moneyStateChanged";

    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    /// <summary>
    /// Null until the first money event arrives.
    /// </summary>
    private object? _lastData;

    public MoneyProcessor(ITelemetryPublisher publisher, LicenseState license) { _publisher = publisher; _license = license; }

    /// <summary>
    /// Subscribes the processor to money state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.MoneyStateChanged += OnMoneyStateChanged;
    }
    
    /// <summary>
    /// Unsubscribes the processor from money state events.
    /// </summary>
    /// <param name="telemetry">The telemetry SDK</param>
    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.MoneyStateChanged -= OnMoneyStateChanged;
    }
    
    /// <summary>
    /// Returns the last money update so a late overlay can show it immediately.
    /// </summary>
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is null ? null : new TelemetrySnapshot { Type = EventType, Data = _lastData };

    /// <summary>
    /// Updates the latest known money values and publishes the change immediately.
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments containing updated money event, offence and amount.</param>
    private void OnMoneyStateChanged(object? sender, MoneyEventArgs e)
    {
        // Event and Offence are sent as enum names via ToString, so renaming the enum members
        // changes the wire values.
        var dto = new MoneyDto
        {
            Event = e.Event.ToString(),
            Offence = e.Offence.ToString(),
            Amount = e.Amount,
            Extended = _license.HasProTier() ? true : null
        };
        _lastData = dto;
        // Not awaited; publishing runs without holding up the event.
        _publisher.PublishAsync(EventType, dto);
    }
}
