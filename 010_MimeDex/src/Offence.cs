/*
 * Offence kinds with NoValue first, so an unset or default(Offence) equals NoValue; Generic is the
 * last member.
 */
namespace MimeDex
{
    public enum Offence
    {
        NoValue,
        Crash,
        Avoid_sleeping,
        Wrong_way,
        Speeding_camera,
        No_lights,
        Red_signal,
        Avoid_weighing,
        Speeding,
        Illegal_trailer,
        Avoid_Inspection,
        Illegal_Border_Crossing,
        Hard_Shoulder_Violation,
        Damaged_Vehicle_Usage,
        Generic
    }
}
