/*
 * Truck matching modes; RemovePlaceholdersIfNoTrailer is an alias of WithoutTrailer.
 */
namespace ModsStudio2Library.Models.ScsMod.Variables;

public enum TruckMatch
{
    All,
    WithoutTrailer,
    RemovePlaceholdersIfNoTrailer = WithoutTrailer,
}
