/*
 * Runs the nested build actions once for each predefined cargo variant that defines an entry for
 * the current trailer. The child variable named by the trailer's value must be a string holding a
 * file path. For each such pass, three temporary variables are added to the template and then
 * removed afterwards: CARGOTYPE, CARGOMATCHFOLDER and CARGOMATCHFILE. Nothing runs if the
 * variables have the wrong types or the trailer value is blank.
 */
using System.Collections.Concurrent;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action for retrieving predefined values associated with a cargo.
/// </summary>
public class ProcessCargoPredefinedValues : Action
{
    public List<Action> BuildActions = null!;
    public string VariableName = null!;
    public string TrailerVariableName = null!;

    public override void Execute(Template template)
    {
        Variable? variable = template.Variables.FindVariable(VariableName);
        Variable? trailerVariable = template.Variables.FindVariable(TrailerVariableName);

        if (variable is not ListItemArrayVariable variants) return;
        if (trailerVariable is not StringVariable trailer) return;

        if (string.IsNullOrWhiteSpace(trailer.Value)) return;

        foreach (ListItemVariable v in variants.PredefinedValues)
        {
            if (v is not Variable predefinedVariant) continue;
            // The trailer's value is used as the name of the child variable to look up. Variants
            // without such a string child are skipped.
            if (predefinedVariant.ChildVariables.FindVariable(trailer.Value) is not StringVariable match)
                continue;

            // A duplicate is renamed, so the predefined variant itself keeps its name while
            // CARGOTYPE is visible to the nested actions.
            Variable type = predefinedVariant.Duplicate();
            type.Name = "CARGOTYPE";
            template.Variables.Add(type);

            // Path.GetDirectoryName drops the last segment, so a match of x/y/z.sii gives the x/y
            // folder.
            StringVariable folderName = new()
            {
                Name = "CARGOMATCHFOLDER",
                Value = Path.GetDirectoryName(FileUtils.LocalPath(match.Value))
            };
            template.Variables.Add(folderName);

            StringVariable matchVariant = new()
            {
                Name = "CARGOMATCHFILE",
                Value = match.Value
            };
            template.Variables.Add(matchVariant);

            foreach (Action action in BuildActions)
            {
                action.Execute(template);
            }

            // The three variables are removed after each pass, so the next variant or later
            // actions never see stale values.
            template.Variables.Remove(type);
            template.Variables.Remove(folderName);
            template.Variables.Remove(matchVariant);
        }
    }
}
