/*
 * Names trailer vehicles from their accessories. When trailer data is present, the name is the
 * translated make and model, and the details are the first chassis name with its quotes trimmed
 * and its keys translated. With no accessories or no trailer data, the Vehicle base results are
 * returned.
 */
using System.Linq;

namespace ModsStudio2Library.Files.ScsMod.Sii;

public class TrailerVehicle : Vehicle
{
    public override string GetName() {
        if (Accessories is not { Count: > 0 })
            return base.GetName();
        var trailer = Accessories.OfType<AccessortyTrailerData>().FirstOrDefault();
        if (trailer == null)
            return base.GetName();
        return $"{Translation.Get(trailer.Make)} {Translation.Get(trailer.Model)}";
    }

    public override string GetDetails() {
        if (Accessories is not { Count: > 0 }) {
            return base.GetDetails();
        }

        var trailer = Accessories.OfType<AccessortyTrailerData>().FirstOrDefault();
        if (trailer != null) {
            var chassis = Accessories.OfType<AccessoryChasisData>().FirstOrDefault();
            // A missing chassis or chassis name gives "Unknown chassis".
            var chassisName = chassis?.Name?.Trim('"') ?? "Unknown chassis";
            return Translation.Full(chassisName);
        }

        return base.GetDetails();
    }
}
