/*
 * Payload objects, one per processor, that each handler fills from its event arguments, stores as
 * the last snapshot and then publishes under its event type. Required members must be set at
 * construction. Nullable fields marked Pro only are set to null by the processors when the license
 * lacks the Pro tier.
 */
using System.Text.Json.Serialization;
using SELDANOR.ScsTelemetryApp.Services;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

// ── Gearbox ───────────────────────────────────────────────────────────────────

public sealed class GearboxDto
{
    /// <summary>
    /// Outline carries no gear data: it is true on Pro and null otherwise, and the WhenWritingNull
    /// attribute then leaves it out of the JSON.
    /// </summary>
    public required int  Gear    { get; init; }
    /// <summary>Pro only — null when license is Free.</summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public bool? Outline { get; init; }
}

// ── Lights ────────────────────────────────────────────────────────────────────

public sealed class LightsDto
{
    public required bool BeamLowOn        { get; init; }
    public required bool BeamHighOn       { get; init; }
    public required bool ParkingLightsOn  { get; init; }
}

// ── Money ─────────────────────────────────────────────────────────────────────

public sealed class MoneyDto
{
    /// <summary>
    /// Event and Offence hold the ToString text of the SDK values, not numeric codes.
    /// </summary>
    public required string                   Event    { get; init; }
    public required string                   Offence  { get; init; }
    public required int                      Amount   { get; init; }
    /// <summary>Pro only — null when license is Free.</summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] public bool?                     Extended { get; init; }
}

// ── Odometer ──────────────────────────────────────────────────────────────────

public sealed class OdometerDto
{
    /// <summary>
    /// OdometerMi is OdometerKm times 0.621371, so 100 km gives 62.1371 mi.
    /// </summary>
    public required float  OdometerKm    { get; init; }
    public required float  OdometerMi    { get; init; }
    /// <summary>
    /// The Int variants round toward zero, so 1234.9 km becomes 1234.
    /// </summary>
    public required int    OdometerKmInt { get; init; }
    public required int    OdometerMiInt { get; init; }
    public required string Game          { get; init; }
}

// ── Parking ───────────────────────────────────────────────────────────────────

public sealed class ParkingDto
{
    public required bool ParkingBrakeOn { get; init; }
}

// ── Retarder ──────────────────────────────────────────────────────────────────

public sealed class RetarderDto
{
    /// <summary>
    /// Both flags need a step count above zero; for example, with 4 steps, level 4 can only
    /// decrease and level 0 can only increase.
    /// </summary>
    public required bool CanIncrease { get; init; }
    public required bool CanDecrease { get; init; }
    /// <summary>Pro only — null when license is Free.</summary>
    public int?  RetarderLevel     { get; init; }
    /// <summary>Pro only — null when license is Free.</summary>
    public int?  RetarderStepCount { get; init; }
}

// ── Sleep ─────────────────────────────────────────────────────────────────────

public sealed class SleepDto
{
    /// <summary>
    /// RestIntervalMinutes is 660 when Game is Ets2 and 840 for any other game.
    /// </summary>
    public required int    MinutesLeft           { get; init; }
    public required string Game                  { get; init; }
    public required int    RestIntervalMinutes   { get; init; }
}

// ── SpeedLimit ───────────────────────────────────────────────────────────────

public sealed class SpeedLimitDto
{
    /// <summary>
    /// Speeding is true only when the limit is above zero and the stored speed exceeds it. The
    /// processor republishes on every limit change, and on speed changes only when the limit is
    /// above zero and the speed crosses it.
    /// </summary>
    public required int    SpeedLimitKmh { get; init; }
    public required int    SpeedLimitMph { get; init; }
    /// <summary>Pro only — null when license is Free.</summary>
    public bool?  Speeding      { get; init; }
    public required string Game          { get; init; }
}

// ── Speed ────────────────────────────────────────────────────────────────────

public sealed class SpeedDto
{
    public required int     SpeedKmh    { get; init; }
    public required int     SpeedMph    { get; init; }
    /// <summary>
    /// On Pro, GaugeAngle comes from these raw speeds, clamped to ±130. For Ets2 it is (|km/h| −
    /// 50) × 2.6, so 100 km/h gives 130. Otherwise it is (|mph| − 45) × 260 / 75, so 45 mph gives
    /// 0.
    /// </summary>
    public required double  RawSpeedKmh { get; init; }
    public required double  RawSpeedMph { get; init; }
    /// <summary>Pro only — null when license is Free.</summary>
    public double? GaugeAngle  { get; init; }
    public required string  Game        { get; init; }
}

// ── Trailer ──────────────────────────────────────────────────────────────────

public sealed class TrailerDto
{
    public required bool TrailerAttached { get; init; }
}

// ── Trip ─────────────────────────────────────────────────────────────────────

public sealed class TripDto
{
    /// <summary>
    /// RemainingTimeText is built from the SDK remaining time with hour and minute labels.
    /// </summary>
    public required int    RemainingDistanceKm { get; init; }
    public required string RemainingTimeText   { get; init; }
    public required string Game                { get; init; }
}

// ── Wheel lift ───────────────────────────────────────────────────────────────

public sealed class WheelLiftDto
{
    public required bool TruckAxleLifted { get; init; }
    public required bool TrailerAxleLifted { get; init; }
}

// ── Wipers ───────────────────────────────────────────────────────────────────

public sealed class WipersDto
{
    public required int WipersState { get; init; }
}
