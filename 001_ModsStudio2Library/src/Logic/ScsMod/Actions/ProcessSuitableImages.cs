/*
 * Runs the nested build actions once for each suitable image entry. Each pass publishes IMAGE,
 * SUITABLE and a running integer INDEX. IMAGE and SUITABLE are new variables built from each
 * entry's image source and its suitable-for list, and they are removed after each pass. INDEX is
 * added once for the whole loop.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action that executes build actions for each suitable image.
/// </summary>
public class ProcessSuitableImages : Action
{
	public List<Action> BuildActions = null!;
	public int IndexOffset;
	public string VariableName = null!;

	public override void Execute(Template template)
	{
		Variable? variable = template.Variables.FindVariable(VariableName);

		if (variable is not ScsSuitableImageArrayVariable images) return;

		if (images.Value == null || images.Value.Length == 0) return;

		// Counting starts at IndexOffset. With an offset of 1 and three images, the passes see
		// INDEX 1, 2 and 3.
		int index = IndexOffset;

		IntegerVariable indexVariant = new()
		{
			Name = "INDEX",
			Value = index
		};
		template.Variables.Add(indexVariant);

		foreach (ScsSuitableImageVariable image in images.Value)
		{
			// The existing INDEX variable is updated in place rather than re-added for each image.
			template.Variables.SetValue("INDEX", index);

			ScsImageSourceVariable imageVariant = new()
			{
				Name = "IMAGE",
				Value = image.ImageSource.Value
			};

			ScsStringArrayVariable suitableVariant = new()
			{
				Name = "SUITABLE",
				Value = image.SuitableFor.Value,
				InternalName = image.SuitableFor.InternalName
			};


			template.Variables.Add(imageVariant);
			template.Variables.Add(suitableVariant);

			foreach (Action action in BuildActions)
			{
				action.Execute(template);
			}

			template.Variables.Remove(imageVariant);
			template.Variables.Remove(suitableVariant);
			
			index++;
		}

		// INDEX is removed only after all images, and only when the early returns above were not
		// taken.
		template.Variables.Remove(indexVariant);
	}
}
