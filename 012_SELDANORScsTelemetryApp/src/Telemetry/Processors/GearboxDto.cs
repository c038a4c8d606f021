using MimeDex;
using SELDANOR.ScsTelemetryApp.Telemetry.Wire;
using System.Text.Json.Serialization;

namespace SELDANOR.ScsTelemetryApp.Telemetry.Processors;

public sealed class GearboxDto
{
    public required int Gear { get; init; }
    /// <summary>
    /// Outline is left out of the JSON entirely when null rather than sent as null.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? Outline { get; init; }
}
