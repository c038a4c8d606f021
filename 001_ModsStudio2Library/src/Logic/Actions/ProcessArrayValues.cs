/*
 * Repeats its child actions once for each element of an enumerable variable. While the actions
 * run, the element is available under ArrayItemName and its position under ArrayIndexName. The
 * index variable and the NAME variable are added to template.Variables and stay there after the
 * loop; only the per-element copy is removed.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.Actions;

public class ProcessArrayValues : Action
{
    #region Public Fields

    public string ArrayItemName = "CURRENT";

    public string ArrayIndexName = "INDEX";

    public List<Action> BuildActions;

    public int IndexOffset;

    public string VariableName;

    #endregion Public Fields

    #region Public Methods

    public override void Execute(Template template)
    {
        var variable = template.Variables.FindVariable(VariableName);
        // A variable whose value is not enumerable runs nothing.
        var variables = variable.GetValue() as System.Collections.IEnumerable;
        if (variables == null)
        {
            return;
        }

        // The index starts at IndexOffset; for example, an offset of 1 gives indices 1, 2 and 3.
        // Elements that are not Variables still use up an index.
        var counter = IndexOffset;

        template.Variables.Add(new IntegerVariable
        {
            Name = ArrayIndexName,
            Value = counter
        });

        // NAME starts as the array variable's name. It switches to an element's name once an
        // element has a non-blank Name, and later unnamed elements keep the previous name.
        template.Variables.Add(new StringVariable()
        {
            Name = "NAME",
            Value = variable.Name
        });

        foreach (var v in variables)
        {
            if (v is not Variable valVar)
            {
                counter++;
                continue;
            }

            // The element is duplicated, and the copy is renamed to ArrayItemName for the duration
            // of the child actions.
            var clone = valVar.Duplicate();
            clone.Name = ArrayItemName;

            template.Variables.Add(clone);

            template.Variables.SetValue(ArrayIndexName, counter);
            if (!string.IsNullOrWhiteSpace(valVar.Name))
            {
                template.Variables.SetValue("NAME", valVar.Name);
            }

            foreach (var action in BuildActions)
            {
                action.Execute(template);
            }

            template.Variables.Remove(clone);
            counter++;
        }
    }

    #endregion Public Methods
}
