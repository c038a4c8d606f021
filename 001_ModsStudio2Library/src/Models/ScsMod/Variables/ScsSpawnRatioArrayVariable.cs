/*
 * Holds a list of named float ratios and merges a fresh list of entries with the values entered
 * earlier.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.Extensions;
using System.Linq;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsSpawnRatioArrayVariable : ArrayVariable<FloatVariable>
    {
        /// <summary>
        /// Indicates the initial values are set in the Value array
        /// </summary>
        public bool ValuesInitialized = false;

        /// <summary>
        /// ItemCollection key to load default values from available option. Usually a cargo group.
        /// </summary>
        public string InitialValuesSource { get; set; }

        public override Variable Duplicate() => new ScsSpawnRatioArrayVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators.Duplicate(),
            HelpSource = HelpSource,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            QuickHelp = QuickHelp,
            Description = Description,
            Value = Value.Duplicate(),
            ValuesInitialized = ValuesInitialized,
            InitialValuesSource = InitialValuesSource
        };

        /// <summary>
        /// Copies each existing entry's value onto the incoming entry with the same Name, then
        /// adopts the incoming array. With Value a=0.3 and values a=1, b=1, the result is a=0.3,
        /// b=1. Entries missing from values are dropped, and the incoming items are changed in
        /// place. values must not be null when Value has entries.
        /// </summary>
        public void UpdateValues(FloatVariable[] values)
        {
            if (Value != null && Value.Length > 0)
            {
                foreach (var item in Value)
                {
                    var targetItem = values.Where(v => v.Name == item.Name).FirstOrDefault();
                    if (targetItem != null)
                    {
                        targetItem.Value = item.Value;
                    }
                }
            }

            Value = values;
        }
    }
}
