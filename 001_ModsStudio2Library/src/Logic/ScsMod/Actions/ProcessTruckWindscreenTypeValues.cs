/*
 * Runs the nested build actions once per enabled windscreen type selected for the current truck,
 * or once with empty values when the truck has no windscreen hookup. Each pass publishes
 * WINDSCREENTYPE, WINDSCREENTYPEWITHDOT and WINDSCREENDECALNAMESUFFIX, and removes them
 * afterwards. A type named "default" yields empty strings for all three.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action that executes build actions for each selected windscreen type.
/// </summary>
public class ProcessTruckWindscreenTypeValues : Action
{
    public List<Action> BuildActions = null!;

    public override void Execute(Template template)
    {
        Variable? windscreenTypeVariable = template.Variables.FindVariable("WindscreenType");
        Variable? truckVariable = template.Variables.FindVariable("Truck");

        if (windscreenTypeVariable is not ListItemArrayVariable types) return;
        if (truckVariable is not ListItemVariable truck) return;

        if (string.IsNullOrWhiteSpace(truck.Value)) return;

        bool hasWindscreen = false;
        
        // Only the first predefined truck entry whose value equals the current value is checked,
        // because the loop breaks there whether or not a windscreen was found. The truck has a
        // windscreen only if that entry's Hookup child is a string equal to "f_window".
        foreach (ListItemVariable t in truck.PredefinedValues)
        {
	        if (t.Value == truck.GetValue().ToString())
	        {
		        if (t.ChildVariables.FindVariable("Hookup") is StringVariable hookup &&
		            hookup.GetValue().ToString() == "f_window")
		        {
			        hasWindscreen = true;
		        }
		        break;
	        }
        }
        
        // Trucks without a windscreen run the build actions exactly once, with all three values
        // empty, regardless of the selected types.
        if(!hasWindscreen)
        {
	        StringVariable windscreenType = new StringVariable()
	        {
		        Name = "WINDSCREENTYPE",
		        Value = ""
	        };
	        StringVariable typeWithDotVariant = new StringVariable()
	        {
		        Name = "WINDSCREENTYPEWITHDOT",
		        Value = ""
	        };
	        StringVariable windscreenDecalName = new StringVariable()
	        {
		        Name = "WINDSCREENDECALNAMESUFFIX",
		        Value = ""
	        };
	        template.Variables.Add(windscreenType);
	        template.Variables.Add(typeWithDotVariant);
	        template.Variables.Add(windscreenDecalName);

	        foreach (Action action in BuildActions)
	        {
		        action.Execute(template);
	        }

	        template.Variables.Remove(windscreenType);
	        template.Variables.Remove(typeWithDotVariant);
	        template.Variables.Remove(windscreenDecalName);
	        
	        return;
        }

        List<Variable> selectedTypes = [];

        // A selected type is kept only if some predefined entry has the same value and is enabled.
        foreach (ListItemVariable o in types.Value)
        {
	        if (o is not Variable chosen) continue;
	        foreach (ListItemVariable t in types.PredefinedValues)
	        {
		        if (t.Value == chosen.GetValue().ToString() && t.IsEnabled)
		        {
			        selectedTypes.Add(chosen);
		        }
	        }
        }

        foreach (Variable chosen in selectedTypes)
        {
	        string type = chosen.GetValue().ToString();
            
	        // For a type "x" whose display text is "X", the three values are "_x", ".x" and " +
	        // X".
	        StringVariable windscreenType = new StringVariable()
	        {
		        Name = "WINDSCREENTYPE",
		        Value = type == "default" ? "" : "_" + type
	        };
	        StringVariable typeWithDotVariant = new StringVariable()
	        {
		        Name = "WINDSCREENTYPEWITHDOT",
		        Value = type == "default" ? "" : "." + type
	        };
	        // The decal suffix uses the chosen item's display text rather than its value.
	        StringVariable windscreenDecalName = new StringVariable()
	        {
		        Name = "WINDSCREENDECALNAMESUFFIX",
		        Value = type == "default" ? "" : " + " + chosen.Text
	        };
	        template.Variables.Add(windscreenType);
	        template.Variables.Add(typeWithDotVariant);
	        template.Variables.Add(windscreenDecalName);

	        foreach (Action action in BuildActions)
	        {
		        action.Execute(template);
	        }

	        template.Variables.Remove(windscreenType);
	        template.Variables.Remove(typeWithDotVariant);
	        template.Variables.Remove(windscreenDecalName);
        }
    }
}
