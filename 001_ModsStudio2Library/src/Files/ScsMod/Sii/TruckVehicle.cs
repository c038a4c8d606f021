/*
 * Names truck vehicles from their accessories. When truck data is present, the name joins the
 * translated make and model with the first chassis configuration, and the details join the first
 * cabin and engine names. Each part has its surrounding quotes trimmed and its keys translated by
 * Full, and a placeholder is used when the part is absent. Otherwise the Vehicle base results are
 * used.
 */
using System.Linq;

namespace ModsStudio2Library.Files.ScsMod.Sii;

public class TruckVehicle : Vehicle
{
    public override string GetName() {
        if (Accessories is not { Count: > 0 }) {
            return base.GetName();
        }

        var truck = Accessories.OfType<AccessoryTruckData>().FirstOrDefault();
        if (truck != null) {
            var chassis = Accessories.OfType<AccessoryChasisData>().FirstOrDefault();
            var chassisConfig = chassis?.Configuration.Trim('"') ?? "Unknown chassis";
            // For example, make "@@brand_volvo@@", model "@@series_volvo_fh_2021@@" and
            // configuration "@@steer@@" give "Volvo FH5 2021 - Steer".
            return $"{Translation.Get(truck.Make)} {Translation.Get(truck.Model)} - {Translation.Full(chassisConfig)}";
        }

        return base.GetName();
    }

    public override string GetDetails() {
        if (Accessories is not { Count: > 0 }) {
            return base.GetDetails();
        }

        var truck = Accessories.OfType<AccessoryTruckData>().FirstOrDefault();
        if (truck != null) {
            var cabin = Accessories.OfType<AccessoryCabinData>().FirstOrDefault();
            var engine = Accessories.OfType<AccessoryEngineData>().FirstOrDefault();
            var cabinName = cabin?.Name.Trim('"') ?? "Unknown cabin";
            var engineName = engine?.Name.Trim('"') ?? "Unknown engine";
            return $"{Translation.Full(cabinName)} - {Translation.Full(engineName)}";
        }

        return base.GetDetails();
    }
}
