/*
 * Runs one of two nested action lists depending on the current value of a template variable. A
 * boolean variable decides directly. Any other variable goes through TestComplexComparison, which
 * uses the Comparison operator and the configured value or values. The nested actions receive the
 * same template, so variables they add or change are visible to later actions.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.Actions;

/// <summary>
///     Represents an action that conditionally executes a set of actions based on a given condition.
/// </summary>
public class ConditionalAction : Action
{
    public List<Action>? BuildActions = null!;
    public List<Action>? FalseBuildActions = null;

    public List<string>? ComparisonValues = null;

    /// <summary>
    ///     Gets or sets the way to compare
    ///     Accepted Enum Values:<br />
    ///     <see cref="ModsStudio2Library.Logic.Actions.ConditionalAction+ComparisonOperator" />
    /// </summary>
    public ComparisonOperator Comparison { get; set; }

    public string? ComparisonValue { get; set; }

    /// <summary>
    ///     Gets or sets the variable to test
    /// </summary>
    public string ExecuteIf { get; set; } = null!;

    /// <summary>
    /// Decides the branch for non-boolean variables by comparing the variable's ToString form. Any
    /// operator other than Equals and NotEmpty returns false, which selects the false branch.
    /// </summary>
    private bool TestComplexComparison(Variable variable)
    {
        switch (Comparison)
        {
            case ComparisonOperator.Equals:
                if (ComparisonValues == null || ComparisonValues.Count == 0)
                {
                    // With no value list, a single exact, case-sensitive match against
                    // ComparisonValue is required. A null ComparisonValue never equals the string
                    // form.
                    return variable.ToString() == ComparisonValue;
                }
                else
                {
                    // With a value list, any one match is enough. For example, a variable "b"
                    // matches ["a", "b"].
                    return ComparisonValues.Aggregate(false,
                        (acc, v) => acc || v.Equals(variable.ToString()));
                }

            case ComparisonOperator.NotEmpty:
                return !string.IsNullOrWhiteSpace(variable.ToString());

            default:
                return false;
        }
    }

    public override void Execute(Template template)
    {
        base.Execute(template);

        // The name may be written as a placeholder, so surrounding brackets are trimmed: "[Foo]"
        // looks up "Foo". An unknown variable skips both branches.
        Variable? variable = template.Variables.FindVariable(ExecuteIf.Trim(['[', ']']));

        if (variable == null)
            return;

        if ((BuildActions == null || BuildActions.Count == 0) &&
            (FalseBuildActions == null || FalseBuildActions.Count == 0))
            return;

        bool shouldExecute = false;

        // For a boolean variable, its own value decides, and Comparison and ComparisonValue are
        // ignored.
        if (variable is BooleanVariable boolVariable)
        {
            shouldExecute = boolVariable.Value;
        }
        else
        {
            shouldExecute = TestComplexComparison(variable);
        }

        if (shouldExecute)
        {
            BuildActions?.ForEach(a => a.Execute(template));
        }
        else
        {
            if (FalseBuildActions != null && FalseBuildActions.Count > 0)
            {
                FalseBuildActions!.ForEach(a => a.Execute(template));
            }
        }
    }
}
