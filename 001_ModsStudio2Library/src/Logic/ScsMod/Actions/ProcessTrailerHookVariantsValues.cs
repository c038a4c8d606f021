/*
 * Runs the nested build actions once per trailer hook variant name. Each pass publishes
 * HOOKVARIANT and a HOOKSUFFIX that is non-empty only for the "hook" variant.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action that executes build actions for each trailer hook variant.
/// </summary>
public class ProcessTrailerHookVariantsValues : Action
{
	public List<Action> BuildActions = null!;

	/// <summary>
	/// The default list gives two passes: "single" with suffix "" and "hook" with suffix "_hook".
	/// </summary>
	public List<string> VariantNames = ["single", "hook"];

	public override void Execute(Template template)
	{
		foreach (string variant in VariantNames)
		{
			StringVariable variantNameVariant = new StringVariable()
			{
				Name = "HOOKVARIANT",
				Value = variant
			};

			// Only the exact name "hook" gets a suffix. Every other name, including custom ones,
			// gets "".
			StringVariable variantSuffixVariant = new StringVariable()
			{
				Name = "HOOKSUFFIX",
				Value = variant == "hook" ? "_hook" : ""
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
	}
}
