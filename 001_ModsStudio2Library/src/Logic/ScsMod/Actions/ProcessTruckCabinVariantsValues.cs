/*
 * Runs the nested build actions once per entry in the Truck.CabinVariants string array, exposing
 * CABINVARIANT and an underscore-prefixed CABINVARIANTSUFFIX. If that variable is missing or is
 * not a string array, the actions run once with both values empty.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action that executes build actions for each truck cabin variant.
/// </summary>
public class ProcessTruckCabinVariantsValues : Action
{
    public List<Action> BuildActions = null!;

    public override void Execute(Template template)
    {
	    // The array form is taken only when the lookup yields a StringArrayVariable. An empty
	    // array then runs the actions zero times, and the empty fallback is not used.
	    StringArrayVariable? variantNames = template.Variables.FindVariable("Truck.CabinVariants") as StringArrayVariable;
	    if (variantNames != null)
	    {
		    foreach (string variant in variantNames.Value)
		    {
			    StringVariable variantNameVariant = new StringVariable()
			    {
				    Name = "CABINVARIANT",
				    Value = variant
			    };

			    // The suffix is the name with a leading underscore, so "x" gives "_x".
			    StringVariable variantSuffixVariant = new StringVariable()
			    {
				    Name = "CABINVARIANTSUFFIX",
				    Value = "_" + variant
			    };

			    template.Variables.Add(variantNameVariant);
			    template.Variables.Add(variantSuffixVariant);

			    foreach (Action action in BuildActions)
			    {
				    action.Execute(template);
			    }

			    template.Variables.Remove(variantNameVariant);
			    template.Variables.Remove(variantSuffixVariant);
		    }
		    return;
	    }
	    {
		    // The fallback runs once with empty values so that placeholders in the actions resolve
		    // to nothing.
		    StringVariable variantVariant = new StringVariable()
		    {
			    Name = "CABINVARIANT",
			    Value = ""
		    };

		    StringVariable variantSuffixVariant = new StringVariable()
		    {
			    Name = "CABINVARIANTSUFFIX",
			    Value = ""
		    };

		    template.Variables.Add(variantVariant);
		    template.Variables.Add(variantSuffixVariant);

		    foreach (Action action in BuildActions)
		    {
			    action.Execute(template);
		    }

		    template.Variables.Remove(variantVariant);
		    template.Variables.Remove(variantSuffixVariant);   
	    }
    }
}
