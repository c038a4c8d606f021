/*
 * Reports an error when an enabled variable has no usable value, with the meaning of empty chosen
 * per variable type: a null item, a blank string, a zero count, a blank internal name or a null
 * value. Each failure produces "<Text> cannot be empty." from the variable's Text.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validator class, that checks if the variable is not empty.
    /// </summary>
    public class NotEmptyValidator : Validator
    {
        /// <summary>
        /// Default advice text; Duplicate replaces it with the source validator's advice.
        /// </summary>
        public NotEmptyValidator()
        {
            AdviceMessage = "Please enter a value.";
        }

        private void SetError(string variable)
        {
            HasError = true;
            ErrorMessage = variable + " cannot be empty.";
        }

        /// <summary>
        /// Duplicate this validator
        /// </summary>
        /// <returns>The duplicated validator</returns>
        public override Validator Duplicate()
        {
            return new NotEmptyValidator
            {
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError
            };
        }

        /// <summary>
        /// Validate the variable
        /// </summary>
        /// <param name="variable">the variable to validate</param>
        public override void Validate(Variable variable)
        {
            HasError = false;
            ErrorMessage = string.Empty;
            
            // Disabled variables always pass, even when empty.
            if (!variable.IsEnabled) 
                return;

            // Cast variable to various types and perform validation checks
            switch (variable)
            {
                // Cases are tried top to bottom and only the first matching type is judged, so
                // moving a case can change which rule applies to a variable that matches several.
                case ListItemVariable listItemVariable:
                    if (listItemVariable.Value == null)
                        SetError(variable.Text);
                    break;

                case StringVariable stringVariable:
                    // A non-string value, or one made only of whitespace, counts as empty; for
                    // Text "Name" the message is "Name cannot be empty."
                    if (stringVariable.GetValue() is not string value || string.IsNullOrWhiteSpace(value))
                        SetError(variable.Text);
                    break;

                case ScsSuitableImageArrayVariable scsSuitableImageArrayVariable:
                    if (scsSuitableImageArrayVariable.Count == 0)
                        SetError(variable.Text);
                    break;

                case ScsVehicleVariable scsVehicleVariable:
                    if (string.IsNullOrWhiteSpace(scsVehicleVariable.InternalName))
                        SetError(variable.Text);
                    break;

                case ScsStringArrayVariable scsStringArrayVariable:
                    if (scsStringArrayVariable.Count == 0)
                        SetError(variable.Text);
                    break;
                case ListItemArrayVariable listItemArrayVariable:
                    // A null Value is tested before Count.
                    if (listItemArrayVariable.Value == null || listItemArrayVariable.Count == 0)
                        SetError(variable.Text);
                    break;

                default:
                    // Other types are empty only when GetValue returns null, so a non-null but
                    // empty value passes.
                    if (variable.GetValue() == null)
                        SetError(variable.Text);
                    break;
            }
        }
    }
}
