/*
 * Turns fuel events into a FuelDto with percent, range, warning flag and the current game
 * identifier, and adds consumption only for pro-tier licences. The DTO is then cached and
 * published the same way as in the other processors.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class FuelDto
{
    /// <summary>
    /// Null for licences without the pro tier; the other fields are filled on every event.
    /// </summary>
    public double? FuelConsumption { get; init; }
    public required int FuelPercent { get; init; }
    /// <summary>
    /// Taken unchanged from the event's Range field; the Km suffix is not backed by any conversion
    /// here.
    /// </summary>
    public required int RangeKm { get; init; }
    public required bool Warning { get; init; }
    public required string Game { get; init; }
}

public sealed class FuelProcessor : ITelemetryProcessor
{
    private const string EventType = "fuelStateChanged";
    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    private object? _lastData;

    public FuelProcessor(ITelemetryPublisher publisher, LicenseState license)
    {
        _publisher = publisher;
        _license = license;
    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.FuelStateChanged += OnFuelStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.FuelStateChanged -= OnFuelStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
            _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnFuelStateChanged(object? sender, FuelEventArgs e)
    {
        var dto = new FuelDto
        {
            FuelConsumption = !_license.HasProTier() ? null : e.FuelConsumption,
            FuelPercent = e.FuelPercent,
            RangeKm = e.Range,
            Warning = e.Warning,
            Game = ScsSdkTelemetry.Instance.Variables.Game.ToString()
        };
        _lastData = dto;
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
