/*
 * Runs the nested build actions once per truck model, exposing a two-digit INDEX suffix. When no
 * integer Truck.ModelCount variable exists, they run once with an empty INDEX.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action that executes build actions for each truck model index.
/// </summary>
public class ProcessMudflapModelIndex : Action
{
    public List<Action> BuildActions = null!;

    public override void Execute(Template template)
    {
        IntegerVariable? modelCount = template.Variables.FindVariable("Truck.ModelCount") as IntegerVariable;
        if (modelCount != null)
        {
	        // The indexes are 1-based and zero-padded: 1 gives "_01" and 12 gives "_12". A count
	        // of zero or less runs nothing, unlike the missing-variable case.
	        for (int i = 1; i <= modelCount.Value; i++)
	        {
		        StringVariable indexVariant = new StringVariable()
		        {
			        Name = "INDEX",
			        Value = $"_{i:D2}"
		        };

		        template.Variables.Add(indexVariant);

		        foreach (Action action in BuildActions)
		        {
			        action.Execute(template);
		        }
		        template.Variables.Remove(indexVariant);
	        }
        }
        else
        {
	        // Without a model count the actions still run once, with INDEX set to "" so that
	        // placeholders collapse.
	        StringVariable indexVariant = new StringVariable()
	        {
		        Name = "INDEX",
		        Value = ""
	        };

	        template.Variables.Add(indexVariant);

	        foreach (Action action in BuildActions)
	        {
		        action.Execute(template);
	        }
	        template.Variables.Remove(indexVariant);
        }
    }
}
