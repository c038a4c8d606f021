/*
 * Takes the string form of the slave trailer match variable, extracts one dot-separated part, and
 * publishes it under a configurable variable name while the nested build actions run. Nothing runs
 * if the variable is missing, has another type, or is blank.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action that extracts the slave trailer name and executes build actions with it.
/// </summary>
public class ProcessSlaveTrailerName : Action
{
    public List<Action> BuildActions = null!;
    public string SlaveTrailerVariableName = "SlaveTrailerMatch";
    public string SlaveTrailerNameVariableName = "SLAVETRAILERNAME";

    public override void Execute(Template template)
    {
        Variable variable = template.Variables.FindVariable(SlaveTrailerVariableName);
        if (variable is not ScsTrailerMatchVariable slaveTrailer) return;

        string slaveTrailerMatch = slaveTrailer.ToString();
        if (string.IsNullOrWhiteSpace(slaveTrailerMatch)) return;

        // The match must split into exactly four dot-separated parts, and the third one becomes
        // the name. For example, "a.b.c.d" gives "c".
        string[] matchParts = slaveTrailerMatch.Split(".");

        // Any other number of parts, such as "a.b.c", skips the build actions entirely.
        if(matchParts.Length == 4)
        {
	        StringVariable slaveTrailerName = new StringVariable()
	        {
		        Name = SlaveTrailerNameVariableName,
		        Value = matchParts[2]
	        };
	        template.Variables.Add(slaveTrailerName);
	        
	        foreach (Action action in BuildActions)
	        {
		        action.Execute(template);
	        }

	        template.Variables.Remove(slaveTrailerName);
        }
    }
}
