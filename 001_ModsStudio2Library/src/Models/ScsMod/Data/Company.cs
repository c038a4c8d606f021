/*
 * Holds one company's grouping, display name and internal name as a plain settable record, with
 * System.ComponentModel attributes giving each property a category, label and description for
 * component-model-aware editors.
 */
using System.ComponentModel;

namespace ModsStudio2Library.Models.ScsMod.Data
{
    [DisplayName("SCS Company")]
    public class Company
    {
        [Category("Basic information")]
        [DisplayName("Group")]
        [Description("Used to group companies together in the user interface by industry type.")]
        public string Group { get; set; }

        [Category("Basic information")]
        [DisplayName("Company name")]
        [Description("Company name as it is displayed in the user interface. Depot type is optional (displayed inside brackets after the company name).")]
        public string Text { get; set; }

        [Category("Basic information")]
        [DisplayName("Internal name")]
        [Description("Company internal name, usually the name of the folder in the game files.")]
        public string Value { get; set; }

        public override string ToString()
        {
            // Returns the display name, so lists and other text conversions show Text rather than
            // the type name.
            return Text;
        }
    }
}
