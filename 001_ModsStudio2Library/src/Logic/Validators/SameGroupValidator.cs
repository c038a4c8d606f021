/*
 * Requires all selected items of a ListItemArrayVariable to share one Group. Any other variable
 * type is an error, while a null value passes.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using System.Linq;

namespace ModsStudio2Library.Logic.Validators
{
    public class SameGroupValidator : Validator
    {
        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;

            ListItemArrayVariable listItemArrayVariable = variable as ListItemArrayVariable;
            if (listItemArrayVariable == null)
            {
                HasError = true;
                ErrorMessage = "Variable is not an list item array!";
                AdviceMessage = "Validator is probably attached to a wrong variable!";
                return;
            }

            if (listItemArrayVariable.Value == null) return;

            // Groups A, A, B give two distinct values and fail. An empty selection gives zero and
            // passes, and items whose Group is null count as one group.
            if (listItemArrayVariable.Value.Select(v => v.Group).Distinct().Count() > 1)
            {
                HasError = true;
                ErrorMessage = "Items from multiple groups selected.";
            }
        }
        public override Validator Duplicate()
        {
            SameGroupValidator validator = new SameGroupValidator()
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError,
            };
            return validator;
        }
    }
}
