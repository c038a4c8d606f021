/*
 * Model type filter: all models, or cargo containers only.
 */
namespace ModsStudio2Library.Models.ScsMod;

public enum ScsModelType
{
    All,
    CargoContainer,
}
