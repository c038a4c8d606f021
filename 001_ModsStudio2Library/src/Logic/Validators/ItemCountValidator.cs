/*
 * Checks that an array variable holds between MinCount and MaxCount items, where MaxCount may
 * instead be taken from another integer variable named in MaxCountSource. The owner calls
 * NeedsUpdate and TestSourceName to see whether a changed variable matters, then UpdateSource to
 * refresh MaxCount before Validate uses it.
 */
using System;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validitor class, that check if the array has enough items
    /// </summary>
    public class ItemCountValidator : Validator
    {
        /// <summary>
        /// Gets or sets the max number of items
        /// </summary>
        public int? MaxCount { get; set; }
        /// <summary>
        /// A bracketed reference such as "[a.b]"; the brackets are trimmed before it is used.
        /// </summary>
        public string MaxCountSource { get; set; }

        /// <summary>
        /// Gets or sets the minimum number of items
        /// </summary>
        public int? MinCount { get; set; }

        public override Validator Duplicate()
        {
            return new ItemCountValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                MinCount = MinCount,
                MaxCount = MaxCount,
                MaxCountSource = MaxCountSource,
                HasError = HasError
            };
        }

        public override bool NeedsUpdate()
        {
            return !String.IsNullOrWhiteSpace(MaxCountSource);
        }

        public override bool TestSourceName(string sourceName)
        {
            if (String.IsNullOrWhiteSpace(MaxCountSource))
                return false;
            // Only the part before the first dot is compared, so "[a.b]" matches the source name
            // "a".
            return MaxCountSource.Trim(new[] { '[', ']' }).Split(".")[0] == sourceName;
        }

        public override void UpdateSource(VariableList sourceVariables)
        {
            if (!String.IsNullOrWhiteSpace(MaxCountSource))
            {
                // If the result is not an IntegerVariable, MaxCount becomes null and the maximum
                // is no longer checked.
                Variable sourceVar = sourceVariables.FindVariable(MaxCountSource.Trim(new[] { '[', ']' }));
                MaxCount = (sourceVar as IntegerVariable)?.Value;
            }
        }

        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;
            AdviceMessage = string.Empty;

            // Non-array variables are reported as an error rather than ignored.
            if (variable is not IArrayVariable arrayVariable)
            {
                HasError = true;
                ErrorMessage = "Variable is not an array!";
                AdviceMessage = "Validator is probably attached to a wrong variable!";
                return;
            }

            // The minimum is tested first and returns early, so only one of the two errors is
            // reported at a time; with MinCount 2, a single item fails here before MaxCount is
            // looked at.
            if (MinCount != null)
            {
                if (arrayVariable.Count < MinCount)
                {
                    HasError = true;
                    ErrorMessage = "Not enough items in array!";
                    AdviceMessage = $"Minimum item count: {MinCount}";
                    return;
                }
            }
            if(MaxCount != null)
            {
                if(arrayVariable.Count > MaxCount)
                {
                    HasError = true;
                    ErrorMessage = "Too many items in array!";
                    AdviceMessage = $"Maximum item count: {MaxCount}";
                }
            }
        }
    }
}
