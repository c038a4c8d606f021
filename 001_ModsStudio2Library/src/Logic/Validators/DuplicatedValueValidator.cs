using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic.Validators
{
    /// <summary>
    /// Validator class, that checks if the value is not duplicated
    /// </summary>
    [XmlInclude(typeof(ScsDuplicatedInternalNameValidator))]
    public class DuplicatedValueValidator : Validator
    {
        // Store registered Validators and their values using a dictionary
        private static Dictionary<string, Dictionary<Validator, string>> RegisteredValues = new Dictionary<string, Dictionary<Validator, string>>();

        /// <summary>
        /// Register Scope of the validator
        /// </summary>
        public string RegisterScope = "Global";

        /// <inheritdoc cref="DuplicatedValueValidator"/>
        public DuplicatedValueValidator()
        {
            // Register the validator with an empty value
            var scopedValidators = RegisteredValues.GetValueOrDefault(RegisterScope);
            // RegisterScope is still its initializer value here, so every instance registers under
            // "Global" even if the scope is set afterwards by an object initializer.
            if (scopedValidators == null)
            {
                scopedValidators = new Dictionary<Validator, string>();
                RegisteredValues.Add(RegisterScope, scopedValidators);
            }

            // Starts with an empty value, which never counts as a duplicate because empty values
            // are skipped in Validate.
            if (!scopedValidators.ContainsKey(this))
            {
                scopedValidators.Add(this, "");
            }
        }

        /// <summary>
        /// Must be called to unregister, because the static dictionary otherwise keeps every
        /// instance alive and comparing against it.
        /// </summary>
        public override void Dispose()
        {
            var scopedValidators = RegisteredValues.GetValueOrDefault(RegisterScope);

            if (scopedValidators != null && scopedValidators.ContainsKey(this))
            {
                scopedValidators.Remove(this);
            }
        }

        /// <summary>
        /// Validate the value
        /// </summary>
        /// <param name="variable">The variable to validate</param>
        public override void Validate(Variable variable)
        {
            HasError = false;

            // Get the string value from the variable
            object? value = variable.GetValue();

            // Empty or whitespace values are never flagged; the stored value is reset to empty.
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
            { 
                var emptyScoped = RegisteredValues.GetValueOrDefault(RegisterScope);
                if (emptyScoped != null && emptyScoped.ContainsKey(this))
                {
                    emptyScoped[this] = "";
                }
                return;
            }

            // Looked up with the current scope; a registration made under another scope is
            // moved here.
            var scopedValidators = RegisteredValues.GetValueOrDefault(RegisterScope);

            if (scopedValidators == null || !scopedValidators.ContainsKey(this))
            {
                bool movedFromOtherScope = false;
                foreach (var otherScope in RegisteredValues.Values)
                {
                    movedFromOtherScope |= otherScope.Remove(this);
                }

                if (movedFromOtherScope)
                {
                    if (scopedValidators == null)
                    {
                        scopedValidators = new Dictionary<Validator, string>();
                        RegisteredValues.Add(RegisterScope, scopedValidators);
                    }
                    scopedValidators.Add(this, "");
                }
            }

            // No registry for this scope means nothing to compare against, so the value passes.
            if(scopedValidators == null)
            {
                return;
            }

            // Get the register value for the current validator
            if (scopedValidators.ContainsKey(this))
            {
                string newValue = value.ToString();
                // The value is stored before comparing, so others see it on their next validation;
                // already checked peers are not re-flagged.
                scopedValidators[this] = newValue;

                // Check for duplicates among other registered validators
                foreach (var kvp in scopedValidators)
                {
                    // Comparison is ordinal and case-sensitive: "Abc" and "abc" are distinct.
                    if (!ReferenceEquals(kvp.Key, this) && kvp.Value == newValue)
                    {
                        HasError = true;
                        break;
                    }
                }
            }


        }

        /// <summary>
        /// Duplicates the validator
        /// </summary>
        /// <returns>The duplicated validator</returns>
        public override Validator Duplicate()
        {
            // The copy registers itself in its constructor, so it then holds an empty value in the
            // shared registry.
            return new DuplicatedValueValidator
            {
                RegisterScope = RegisterScope,
                AdviceMessage = AdviceMessage,
                ErrorMessage = ErrorMessage,
                HasError = HasError
            };
        }
    }
}
