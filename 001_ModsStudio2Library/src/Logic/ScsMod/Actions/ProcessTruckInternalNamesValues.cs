/*
 * Runs the nested build actions once per entry in the Truck.InternalNames string array, exposing
 * the full name and its second dot-separated part. If the variable is missing or has another type,
 * nothing runs.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action for processing truck internal names and executing build actions for each internal name.
/// </summary>
public class ProcessTruckInternalNamesValues : Action
{
	public List<Action> BuildActions = null!;

	public override void Execute(Template template)
	{
		StringArrayVariable? internalNames = template.Variables.FindVariable("Truck.InternalNames") as StringArrayVariable;
		if (internalNames != null)
		{
			foreach (string internalName in internalNames.Value)
			{
				StringVariable internalNameVariant = new()
				{
					Name = "TRUCKINTERNALNAME",
					Value = internalName
				};

				// The short name is the part after the first dot, so "x.y.z" gives "y". Each name
				// must contain at least one dot for the index to exist.
				StringVariable internalNameShortVariant = new()
				{
					Name = "TRUCKINTERNALSHORTNAME",
					Value = internalName.Split('.')[1]
				};

				template.Variables.Add(internalNameVariant);
				template.Variables.Add(internalNameShortVariant);

				foreach (Action action in BuildActions)
				{
					action.Execute(template);
				}

				template.Variables.Remove(internalNameVariant);
				template.Variables.Remove(internalNameShortVariant);
			}
		}
	}
}
