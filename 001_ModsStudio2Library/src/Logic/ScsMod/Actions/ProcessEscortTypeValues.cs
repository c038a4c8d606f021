/*
 * For each escort type parameter, runs the nested build actions once per selected variant that
 * matches an enabled predefined entry. Each pass publishes the temporary variables ESCORTTYPE and
 * ESCORTVARIANT. The spawn ratio can be scaled down while one parameter's variants run and is
 * restored before the next parameter.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

public class ProcessEscortTypeValues : Action
{
	public List<Action> BuildActions = null!;
	public string RatioVariableName = "SpawnRatio";
	public string ShareSpawnRatioVariableName = "";
	
	public List<EscortTypeParam> EscortTypeParams = null!;
	
	public override void Execute(Template template)
	{
		// Parameters whose variable is missing or is not a list-item array are skipped without
		// affecting the others.
		foreach (EscortTypeParam escortTypeParam in EscortTypeParams)
		{
			if (template.Variables.FindVariable(escortTypeParam.VariableName) is not ListItemArrayVariable variants)
				continue;
			
			// The selection is built the same way as for cargo types: chosen values that equal an
			// enabled predefined value.
			List<Variable?> selectedVariants = [];
			foreach (ListItemVariable o in variants.Value)
			{
				if (o is not Variable chosen) continue;
				foreach (ListItemVariable t in variants.PredefinedValues)
				{
					if (t.Value == chosen.GetValue().ToString() && t.IsEnabled)
					{
						selectedVariants.Add(chosen);
					}
				}
			}
			
			Variable? originalRatio = null;
			// Scaling happens only when the share flag is true and more than one variant is
			// selected, and a duplicate keeps the original value.
			if(!string.IsNullOrWhiteSpace(ShareSpawnRatioVariableName))
			{
				if(template.Variables.FindVariable(ShareSpawnRatioVariableName) is BooleanVariable shareRatio && shareRatio.Value
				   && selectedVariants.Count > 1)
				{
					Variable? spawnRatio = template.Variables.FindVariable(RatioVariableName);
					if(spawnRatio is FloatVariable spawnRatioVariant)
					{
						originalRatio = spawnRatio.Duplicate();
						spawnRatioVariant.SetValue(spawnRatioVariant.Value / variants.Count);
					}
				}
			}
			
			// ESCORTTYPE comes from the parameter, and ESCORTVARIANT is the chosen variant's value
			// as a string.
			foreach (Variable? o in selectedVariants)
			{
				if (o is not Variable variant) continue;
				
				StringVariable escortType = new StringVariable()
				{
					Name = "ESCORTTYPE",
					Value = escortTypeParam.EscortType,
				};
				
				StringVariable escortVariant = new StringVariable()
				{
					Name = "ESCORTVARIANT",
					Value = variant.GetValue().ToString(),
				};
			
				template.Variables.Add(escortType);
				template.Variables.Add(escortVariant);
			
				foreach (Action action in BuildActions)
				{
					action.Execute(template);
				}
			
				template.Variables.Remove(escortType);
				template.Variables.Remove(escortVariant);
			}
			
			// The ratio is restored per parameter, so each parameter starts from the unscaled
			// value.
			if (originalRatio is not null)
			{
				if (template.Variables.FindVariable(RatioVariableName) is FloatVariable spawnRatio)
				{
					spawnRatio.SetValue(originalRatio.GetValue());
				}
			}
		}
	}
}

/// <summary>
/// Pairs an escort type label with the name of the list-item array variable that holds its
/// selectable variants.
/// </summary>
public class EscortTypeParam
{
	public string EscortType { get; set; }
	public string VariableName { get; set; }
}
