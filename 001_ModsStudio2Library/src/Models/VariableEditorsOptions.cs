/*
 * Defines an options page for the variable editors, titled and grouped in the constructor.
 * ClearDependentVariablesOnVehicleChange starts true through its initializer. CargoVisibility
 * keeps the default value of its type, and its description says it picks user cargo, built-in
 * cargo or both.
 */
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;

using System.Linq;

using System.ComponentModel;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models
{
    [DisplayName("Variable Editors Options")]
    public class VariableEditorsOptions : Options
    {
        [Category("SCS vehicle editor")]
        [DisplayName("1. Clear on vehicle selection change")]
        [Description("Clears skin images and accessories when the vehicle selection changes. Prevents stale data from a previous vehicle being carried over.")]
        public bool ClearDependentVariablesOnVehicleChange { get; set; } = true;

        [Category("Cargo selection editor")]
        [DisplayName("1. Visible cargo type")]
        [Description("Controls which cargo items are visible in the cargo selection list. 'User cargo' shows only your custom cargo, 'Default game cargo' shows only built-in cargo, and 'All cargo' shows both.")]
        public CargoVisibility CargoVisibility { get; set; }

        public VariableEditorsOptions() : base()
        {
            Text = "Variable editors";
            Group = "Mods Studio 2";
        }
    }
}
