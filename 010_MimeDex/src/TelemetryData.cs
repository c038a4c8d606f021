/*
 * Callback receiving an ScsTelemetry snapshot and a newTimestamp flag, without sender.
 */
using MimeDex.Models;

namespace MimeDex
{
    public delegate void TelemetryData(ScsTelemetry data, bool newTimestamp);
}
