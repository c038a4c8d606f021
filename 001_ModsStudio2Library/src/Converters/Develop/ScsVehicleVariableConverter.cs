/*
 * Writes a ScsVehicleVariable as C# source for an object initializer, preceded by a banner comment
 * that carries the vehicle name. Scalar properties become quoted literals, and the type and game
 * become enum member accesses. The variants and accessory items become nested List initializers
 * with one entry per element.
 */
using System.Text;
using ModsStudio2Library.Models.ScsMod.Variables;

namespace ModsStudio2Library.Converters.Develop;

public class ScsVehicleVariableConverter
{
    public static string ToCSharp(ScsVehicleVariable variable) {
        StringBuilder sb = new();

        sb.AppendLine("// =========================================================================================================");
        sb.AppendLine($"// {variable.VehicleName}");
        sb.AppendLine("// =========================================================================================================");
        sb.AppendLine("new ScsVehicleVariable() {");
        sb.AppendLine($"    InternalName = \"{variable.InternalName}\",");
        sb.AppendLine($"    VehicleName = \"{variable.VehicleName}\",");
        sb.AppendLine($"    VehicleAuthor = \"{variable.VehicleAuthor}\",");
        sb.AppendLine($"    VehicleImage = \"{variable.VehicleImage}\",");
        // Enum ToString yields the member name, so a VehicleType of NewTrucks is written as
        // ScsVehicleType.NewTrucks.
        sb.AppendLine($"    VehicleType = ScsVehicleType.{variable.VehicleType},");
        sb.AppendLine($"    Game = ScsGame.{variable.Game},");
        sb.AppendLine($"    XmlDefinitionAuthor = \"{variable.XmlDefinitionAuthor}\",");
        
        sb.AppendLine("    VehicleVariants = new List<Variant>() {");
        // An empty list still emits its braces, which gives an empty List in the output; a null
        // list throws when foreach enumerates it.
        foreach (var vehicleVariant in variable.VehicleVariants) {
            sb.AppendLine("        new Variant() {");
            sb.AppendLine($"            InternalName = \"{vehicleVariant.InternalName}\",");
            sb.AppendLine($"            Name = \"{vehicleVariant.Name}\",");
            sb.AppendLine("        },");
        }
        sb.AppendLine("    },");
        
        sb.AppendLine("    AccessoryItems = new List<ListItem>() {");
        foreach (var accessoryItem in variable.AccessoryItems) {
            sb.AppendLine("        new ListItem() {");
            sb.AppendLine($"            Value = \"{accessoryItem.Value}\",");
            sb.AppendLine($"            Text = \"{accessoryItem.Text}\",");
            sb.AppendLine($"            Group = \"{accessoryItem.Group}\",");
            // The @ prefix makes these verbatim literals, so backslashes in image paths or
            // descriptions are kept as written.
            sb.AppendLine($"            Image = @\"{accessoryItem.Image}\",");
            sb.AppendLine($"            Description = @\"{accessoryItem.Description}\",");
            sb.AppendLine("        },");
        }
        sb.AppendLine("    },");
        
        sb.AppendLine("},");
        
        return sb.ToString();
    }
}
