/*
 * A string array written out as one SCS line per element, with InternalName as the key and
 * LineFormat as the pattern. SetValue converts several collection types to string[]. OverrideValue
 * can take the value from another variable's property named in ValueOverrideSource.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsStringArrayVariable : ArrayVariable<string>, IVariableWithValueOverride, IPredefinedValuesVariable<ListItemVariable>
    {
        /// <summary>
        /// Used only when LineFormat is blank, and it wraps each element in quotes, e.g. group[]:
        /// "adr".
        /// </summary>
        public string DefaultLineStringFormat => "{0}[]: \"{1}\"";

        public object[] GenericPredefinedValues => PredefinedValues;

        public bool HasPredefinedValues => PredefinedValues != null && PredefinedValues.Length > 0;

        public string InternalName { get; set; }

        public string LineFormat { get; set; }

        public string PredefinedValueSource { get; set; }

        public ListItemVariable[] PredefinedValues { get; set; }

        public bool PredefinedValuesSelected { get; set; }

        public string ValueOverrideSource { get; set; }

        /// <summary>
        /// Value and PredefinedValues are copied by reference, so the copy and the original share
        /// those arrays.
        /// </summary>
        public override Variable Duplicate() => new ScsStringArrayVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators,
            Value = Value,
            InternalName = InternalName,
            HelpSource = HelpSource,
            PredefinedValues = PredefinedValues,
            PredefinedValueSource = PredefinedValueSource,
            PredefinedValuesSelected = PredefinedValuesSelected,
            ValueOverrideSource = ValueOverrideSource,
            AllowEditing = AllowEditing,
            DisplayMode = DisplayMode,
            LineFormat = LineFormat,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled
        };

        public override object GetMockValue(object parameter) => new string[] { StringUtils.GenerateRandom("foo", 6) };

        /// <summary>
        /// Acts only when ValueOverrideSource is wrapped in square brackets, and passes the inner
        /// text to GetVariableProperty. A null result leaves Value unchanged. Any other non-blank
        /// source is ignored.
        /// </summary>
        public void OverrideValue(VariableList variables)
        {
            if (string.IsNullOrWhiteSpace(ValueOverrideSource))
            {
                return;
            }

            if (ValueOverrideSource.StartsWith('[') && ValueOverrideSource.EndsWith(']'))
            {
                var varProperty = variables.GetVariableProperty(ValueOverrideSource.TrimStart('[').TrimEnd(']'));

                if (varProperty != null)
                {
                    SetValue(varProperty);
                }
            }
        }

        public override void SetValue(object value)
        {
            // Object arrays and lists are converted element by element with ToString. null matches
            // no pattern and throws, as does any other type.
            value = value switch
            {
                string[] arr => arr,
                object[] objArr => objArr.Select(i => i.ToString()).ToArray(),
                List<string> lst => lst.ToArray(),
                List<object> objLst => objLst.Select(i => i.ToString()).ToArray(),
                _ => throw new ArgumentException("Argument type is wrong."),
            };

            base.SetValue(value);
        }

        public override string ToString()
        {
            if (Value == null)
                return string.Empty;

            // The fallback is stored back into LineFormat, so later calls and duplicates keep the
            // quoted format.
            if (string.IsNullOrWhiteSpace(LineFormat))
                LineFormat = DefaultLineStringFormat;

            var sb = new StringBuilder();

            // Each element becomes one line ending in a newline, so the result ends with one. For
            // example, InternalName group with LineFormat {0}[]: {1} and Value adr, bulk gives
            // group[]: adr then group[]: bulk. An empty array gives an empty string.
            foreach (var item in Value)
                sb.AppendLine(string.Format(LineFormat, InternalName, item));

            return sb.ToString();
        }
    }
}
