/*
 * Publishes truck, trailer and cargo damage as whole numbers and caches the last DTO for snapshot
 * replay. Trailer damage is left out unless the licence has the pro tier.
 */
using MimeDex;
using SELDANOR.ScsTelemetryApp.Services;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class DamageDto
{
    public required int TruckDamage { get; init; }
    /// <summary>
    /// Nullable because it is filled only for pro-tier licences; truck and cargo damage are present
    /// in every message.
    /// </summary>
    public int? TrailerDamage { get; init; }
    public required int CargoDamage { get; init; }
}

public sealed class DamageProcessor : ITelemetryProcessor
{
    private const string EventType = "damageStateChanged";
    private readonly ITelemetryPublisher _publisher;
    private readonly LicenseState _license;
    /// <summary>
    /// Null until the first damage event is handled.
    /// </summary>
    private object? _lastData;

    public DamageProcessor(ITelemetryPublisher publisher, LicenseState license)
    {
        _publisher = publisher;
        _license = license;

    }

    public void Subscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.DamageStateChanged += OnDamageStateChanged;
    }

    public void Unsubscribe(ScsSdkTelemetry telemetry)
    {
        telemetry.DamageStateChanged -= OnDamageStateChanged;
    }
    public TelemetrySnapshot? GetLastSnapshot() =>
        _lastData is { } data ? new TelemetrySnapshot { Type = EventType, Data = data } : null;

    private void OnDamageStateChanged(object? sender, DamageEventArguments e)
    {
        var dto = new DamageDto
        {
            TruckDamage = e.TruckDamage,
            TrailerDamage = !_license.HasProTier() ? null : e.TrailerDamage,
            CargoDamage = e.CargoDamage
        };
        _lastData = dto;
        _ = _publisher.PublishAsync(EventType, dto);
    }
}
