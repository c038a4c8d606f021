/*
 * Base vehicle with an internal name and an accessory list. Name, Details and Parts are recomputed
 * on every read. The first two go through virtual methods that the truck and trailer subclasses
 * override, and Parts lists the addon accessories.
 */
using System.Collections.Generic;
using System.Linq;

namespace ModsStudio2Library.Files.ScsMod.Sii;

public class Vehicle
{
    public string Name => GetName();
    public string Details => GetDetails();
    public string Parts => GetListOfParts();
    public string InternalName { get; set; } = "Unknown";
    public List<Accessory> Accessories { get; set; } = [];

    public virtual string GetName() {
        return InternalName;
    }

    public virtual string GetDetails() {
        return string.Empty;
    }

    private string GetListOfParts() {
        if (Accessories is not { Count: > 0 }) {
            return string.Empty;
        }

        var accessories = Accessories.OfType<VehicleAddonAccessory>().ToList();
        if (!accessories.Any()) {
            return string.Empty;
        }

        // Addons with blank names are dropped; the rest become "Type: Name" lines, which one Full
        // call then translates.
        var parts = string.Join(System.Environment.NewLine,
            accessories.Where(x => !string.IsNullOrWhiteSpace(x.Name))
                .Select(x => $"{x.Type}: {x.Name}"));

        return Translation.Full(parts);
    }
}
