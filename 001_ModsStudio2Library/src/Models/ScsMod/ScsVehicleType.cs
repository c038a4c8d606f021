/*
 * Flags enum: AllTrucks is OldTrucks | NewTrucks (3), Trailer aliases Trailers, and All is a
 * separate bit (8).
 */
using System;

namespace ModsStudio2Library.Models.ScsMod;

[Flags]
public enum ScsVehicleType
{
    None = 0,
    OldTrucks = 1,
    NewTrucks = 2,
    AllTrucks = OldTrucks | NewTrucks,
    Trailers = 4,
    All = 8,
    Trailer = Trailers
}
