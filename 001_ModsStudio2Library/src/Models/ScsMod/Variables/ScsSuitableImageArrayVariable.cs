/*
 * Holds an array of suitable-image variables as one variable value, together with an optional list
 * of predefined string values. SetValue accepts only a ScsSuitableImageVariable array and then
 * passes it to the base class. Duplicate builds a new instance from the current fields.
 * GetMockValue takes a single mock element from ScsSuitableImageVariable and wraps it in a
 * one-element array.
 */
using System;
using System.Xml.Serialization;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsSuitableImageArrayVariable : Variable, IArrayVariable<ScsSuitableImageVariable>, IPredefinedValuesVariable<string>
    {
        /// <summary>
        /// Reports 0 instead of throwing when Value is null.
        /// </summary>
        public int Count => Value?.Length ?? 0;
        public object[] GenericPredefinedValues => PredefinedValues;
        /// <summary>
        /// True only when the array is non-null and has at least one entry, so an empty array
        /// counts as having no predefined values.
        /// </summary>
        public bool HasPredefinedValues => PredefinedValues is { Length: > 0 };

        public string PredefinedValueSource { get; set; }

        public string[] PredefinedValues { get; set; }
        public bool PredefinedValuesSelected { get; set; }
        public string SuitableForInternalName { get; set; }
        public string SuitableForText { get; set; }
        public string ValueOverride { get; set; }
        public ScsSuitableImageVariable[] Value { get; set; }

        /// <summary>
        /// PredefinedValues is assigned rather than copied, so the duplicate shares the same string
        /// array with this instance; Value goes through the Duplicate extension instead.
        /// </summary>
        public override Variable Duplicate() => new ScsSuitableImageArrayVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators,
            Value = Value.Duplicate(),
            HelpSource = HelpSource,
            SuitableForInternalName = SuitableForInternalName,
            PredefinedValues = PredefinedValues,
            PredefinedValueSource = PredefinedValueSource,
            PredefinedValuesSelected = PredefinedValuesSelected,
            SuitableForText = SuitableForText,
            ValueOverride = ValueOverride,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled
        };

        public override object GetMockValue(object parameter) => new[] { new ScsSuitableImageVariable().GetMockValue(parameter) as ScsSuitableImageVariable };

        public override object GetValue() => Value;

        public override void SetValue(object value)
        {
            // Any other type, null included, throws before base.SetValue runs, so the base class
            // only ever receives a ScsSuitableImageVariable array.
            if (value is ScsSuitableImageVariable[] cvalue)
            {
                Value = cvalue;
            }
            else
            {
                throw new ArgumentException($"Argument type is wrong. Expected: {typeof(ScsSuitableImageVariable[])}");
            }

            base.SetValue(value);
        }
    }
}
