/*
 * Defines the editable fields of an SCS cargo definition and keeps saved cargo data in step with
 * them. The base constructor builds a VariableTemplate of fifteen typed fields with defaults,
 * validators, predefined choices and help links. The ETS2 and ATS subclasses each insert two
 * company lists that draw on their own game's predefined source. Actual values live in
 * ChildVariables, which Duplicate copies and ToString reads for a display name, while
 * UpdateVariable migrates them against a freshly built template.
 */
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using ModsStudio2Library.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    public class ScsCargoVariable : ComplexVariable, IVariableWithFilePath, IVariableWithMigrations
    {
        /// <summary>
        /// This path is relative to FileUtils.BasePath. UpdateVariable joins the two by plain
        /// concatenation to fill a blank CargoIcon.
        /// </summary>
        public const string DEFAULT_IMAGE = @"Data\ModData\SCS\Icons\cargoicon.png";

        /// <summary>
        /// Only the template is built here and ChildVariables is not touched. Subclass constructors
        /// run afterwards and insert into this same list.
        /// </summary>
        public ScsCargoVariable()
        {
            var variables = new VariableList();
            variables.Add(new StringVariable
            {
                Name = "CargoInternalName",
                Text = "Internal name",
                HelpSource = "/docs/references/internal-name-scs",
                Validators = new List<Validator> { new NotEmptyValidator(), new ScsInternalNameValidator() }
            });

            variables.Add(new StringVariable { Name = "CargoName", Text = "Name", HelpSource = "/docs/references/scs-cargo#name", });

            variables.Add(new FloatVariable
            {
                Name = "CargoFragility",
                Text = "Fragility",
                Value = 0.5f,
                HelpSource = "/docs/references/scs-cargo#fragility",
                Validators = new List<Validator>
                {
                    new NumberRangeValidator
                    {
                        // Fragility starts at 0.5, and NumberRangeValidator reports the given
                        // messages when the value falls outside 0 to 1.
                        MinValue = 0f,
                        MaxValue = 1,
                        ErrorMessage = "Fragility value is out of range.",
                        AdviceMessage = "Please set a value between 0.00 and 1.00"
                    }
                }
            });

            // {1} is not quoted here, unlike ScsStringArrayVariable's default, so entries print
            // bare, e.g. group[]: adr. UpdateVariable checks this list for the livestock entry.
            variables.Add(new ScsStringArrayVariable
            {
                Name = "CargoGroup",
                Text = "Group",
                InternalName = "group",
                LineFormat = "{0}[]: {1}",
                HelpSource = "/docs/references/scs-cargo#group",
                PredefinedValues = new ListItemVariable[] {
                    new ListItemVariable { Value = "adr", Text = "ADR" },
                    new ListItemVariable { Value = "bulk", Text = "Bulk" },
                    new ListItemVariable { Value = "construction", Text = "Construction" },
                    new ListItemVariable { Value = "containers", Text = "Containers" },
                    new ListItemVariable { Value = "fragile", Text = "Fragile" },
                    new ListItemVariable { Value = "gooseneck", Text = "Gooseneck" },
                    new ListItemVariable { Value = "inloader", Text = "Inloader" },
                    new ListItemVariable { Value = "liquid", Text = "Liquid" },
                    new ListItemVariable { Value = "livestock", Text = "Livestock" },
                    new ListItemVariable { Value = "machinery", Text = "Machinery" },
                    new ListItemVariable { Value = "oversize", Text = "Oversize" },
                    new ListItemVariable { Value = "refrigerated", Text = "Refrigerated" }
                }
            });

            variables.Add(new FloatVariable { Name = "CargoVolume", Text = "Volume", HelpSource = "/docs/references/scs-cargo#volume" });
            variables.Add(new FloatVariable { Name = "CargoMass", Text = "Mass", HelpSource = "/docs/references/scs-cargo#mass" });
            variables.Add(new FloatVariable { Name = "CargoUnitRewardPerKm", Text = "Reward per Km", FormatString = "f3", HelpSource = "/docs/references/scs-cargo#reward" });
            variables.Add(new FloatVariable { Name = "CargoLoadTime", Text = "Load time", HelpSource = "/docs/references/scs-cargo#loadtime" });
            variables.Add(new FloatVariable { Name = "CargoProbabilityCoef", Text = "Probability coef.", Value = 1, HelpSource = "/docs/references/scs-cargo#probcoef" });

            // This uses the same bare line format as the groups. UpdateVariable checks this list
            // for chemtank to decide whether to refresh it.
            variables.Add(new ScsStringArrayVariable
            {
                Name = "CargoBodyTypes",
                Text = "Body types",
                InternalName = "body_types",
                LineFormat = "{0}[]: {1}",
                HelpSource = "/docs/references/scs-cargo#bodies",
                PredefinedValues = new ListItemVariable[] {
                    new ListItemVariable { Value = "chemtank", Text = "Chemical tank" },
                    new ListItemVariable { Value = "container", Text = "Container" },
                    new ListItemVariable { Value = "curtainside", Text = "Curtainside" },
                    new ListItemVariable { Value = "dryvan", Text = "Dryvan" },
                    new ListItemVariable { Value = "dumper", Text = "Dumper" },
                    new ListItemVariable { Value = "flatbed", Text = "Flatbed" },
                    new ListItemVariable { Value = "flatbed_brck", Text = "Flatbed Brick" },
                    new ListItemVariable { Value = "flatbed_cont", Text = "Flatbed Container" },
                    new ListItemVariable { Value = "foodtank", Text = "Food tank" },
                    new ListItemVariable { Value = "fuel", Text = "Fuel tank" },
                    new ListItemVariable { Value = "insulated", Text = "Insulated" },
                    new ListItemVariable { Value = "log", Text = "Log" },
                    new ListItemVariable { Value = "lowbed", Text = "Lowbed" },
                    new ListItemVariable { Value = "lowboy", Text = "Lowboy" },
                    new ListItemVariable { Value = "refrigerated", Text = "Refrigerated" },
                    new ListItemVariable { Value = "silo", Text = "Silo" },
                }
            });

            variables.Add(new BooleanVariable { Name = "CargoValuable", Text = "Valuable", HelpSource = "/docs/references/scs-cargo#valuable" });
            variables.Add(new IntegerVariable { Name = "CargoAdrClass", Text = "ADR Class", HelpSource = "/docs/references/scs-cargo#adrclass" });
            variables.Add(new FloatVariable { Name = "CargoMinDistance", Text = "Minimum distance", HelpSource = "/docs/references/scs-cargo#mindist" });
            // The maximum distance starts at positive infinity.
            variables.Add(new FloatVariable { Name = "CargoMaxDistance", Text = "Maximum distance", Value = float.PositiveInfinity, HelpSource = "/docs/references/scs-cargo#maxdist" });

            // The icon must pass a 122 by 96 image size check. It is one of the three fields
            // UpdateVariable adds when absent.
            variables.Add(new ScsCargoIconVariable
            {
                Name = "CargoIcon",
                Text = "Cargo icon",
                PreloadDefault = true,
                HelpSource = "/docs/references/scs-cargo#icon",
                Validators = new List<Validator>
                {
                    new ImageSizeValidator { Width = 122, Height = 96 }
                }
            });

            VariableTemplate = variables;
        }


        /// <summary>
        /// FilePath is excluded from XML serialization, so a loaded instance has no path until code
        /// sets it. Duplicate copies it.
        /// </summary>
        [XmlIgnore] public string FilePath { get; set; }

        /// <summary>
        /// VariableTemplate is not copied because the new instance's constructor has already built
        /// its own. Validators is shared by reference, while ChildVariables is duplicated.
        /// </summary>
        public override Variable Duplicate() => new ScsCargoVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Validators = Validators,
            HelpSource = HelpSource,
            Group = Group,
            Name = Name,
            Text = Text,
            FilePath = FilePath,
        };

        /// <summary>
        /// Returns a new cargo whose ChildVariables hold fixed sample values, and parameter is
        /// unused. CargoIcon and the two distance fields are absent.
        /// </summary>
        public override object GetMockValue(object parameter)
        {
            var tr = new ScsCargoVariable();

            tr.ChildVariables = new VariableList
            {
                new StringVariable { Name = "CargoInternalName", Value = "cargo99" },
                new StringVariable { Name = "CargoName", Value = "Cargo name" },
                new FloatVariable { Name = "CargoFragility", Value = 0.98f },
                new ScsStringArrayVariable {
                    Name = "CargoGroup",
                    Text = "Group",
                    InternalName = "group",
                    LineFormat = "{0}[]: {1}",
                    Value = new string[] { "adr", "bulk", "containers" }
                },
                new FloatVariable { Name = "CargoVolume", Value = 23.2f },
                new FloatVariable { Name = "CargoMass", Value = 11.904f },
                new FloatVariable { Name = "CargoUnitRewardPerKm", Value = 95.3f },
                new FloatVariable { Name = "CargoLoadTime", Value = 12.12f },
                new FloatVariable { Name = "CargoProbabilityCoef", Value = 23.1f },
                new ScsStringArrayVariable {
                    Name = "CargoBodyTypes",
                    InternalName = "body_types",
                    LineFormat = "{0}[]: {1}",
                    Value = new string[] { "container", "insulated" }
                },
                new BooleanVariable { Name = "CargoValuable", Value = true },
                new IntegerVariable { Name = "CargoAdrClass", Value = 2 },
            };

            return tr;
        }

        /// <summary>
        /// Falls back to the placeholder when GetString yields null for CargoName.
        /// </summary>
        public override string ToString() => ChildVariables.GetString("CargoName") ?? "<Missing Text>";

        /// <summary>
        /// Migrates this instance in place. It adds missing fields, then defaults a blank icon,
        /// then fills empty help links, then refreshes the group and body-type choice lists. An
        /// exception is swallowed by the catch: steps done before it stay applied and the later
        /// steps are skipped.
        /// </summary>
        public void UpdateVariable()
        {
            try
            {
                // This throwaway instance supplies a fresh template for copying fields and help
                // links. It is never stored.
                var template = new ScsCargoVariable();
                var defaultImage = FileUtils.BasePath + DEFAULT_IMAGE;

                // Only these three names are added when absent, and each is added as a duplicate
                // of its template entry. For example, a missing CargoMaxDistance arrives as
                // positive infinity.
                var missingVariables = new[] { "CargoIcon", "CargoMinDistance", "CargoMaxDistance" };

                foreach (var varName in missingVariables)
                {
                    if (!ChildVariables.VariableExists(varName))
                    {
                        var refImage = template.VariableTemplate.FindVariable(varName);
                        ChildVariables.Add(refImage.Duplicate());
                    }
                }

                // Fix default for cargo icon
                if (string.IsNullOrWhiteSpace(ChildVariables.GetValue("CargoIcon") as string))
                {
                    // This covers both a freshly added icon and one saved with an empty path.
                    ChildVariables.SetValue("CargoIcon", defaultImage);
                }

                foreach (Variable variable in ChildVariables)
                {
                    // Only blank help links are replaced, and a name with no template match gets
                    // an empty string. Existing links are kept even if they differ from the
                    // template.
                    if (string.IsNullOrWhiteSpace(variable.HelpSource))
                    {
                        var helpSource = template.VariableTemplate.FindVariable(variable.Name)?.HelpSource ?? string.Empty;
                        variable.HelpSource = helpSource;
                    }
                }

                // Either cast yields null if the entry is missing or has another type. The
                // following condition then throws, and the catch ends the migration.
                var groups = ChildVariables.FindVariable("CargoGroup") as ScsStringArrayVariable;
                var bodyTypes = ChildVariables.FindVariable("CargoBodyTypes") as ScsStringArrayVariable;

                // Fix predefined values for Cargo Group in ETS2
                if (!groups.PredefinedValues.Any(x => x.Value == "livestock"))
                {
                    // A group list that lacks livestock has its predefined choices replaced by the
                    // template's twelve entries. The selected values in Value stay as they were.
                    // The updated variable is passed to SetVariable as a duplicate.
                    var dupGroups = (ScsStringArrayVariable)VariableTemplate.FindVariable("CargoGroup").Duplicate();
                    groups.PredefinedValues = dupGroups.PredefinedValues;
                    ChildVariables.SetVariable(groups.Duplicate());
                }

                // Fix predefined values for Body Types in ETS2
                if (!bodyTypes.PredefinedValues.Any(x => x.Value == "chemtank"))
                {
                    // When chemtank is missing, the body-type choices are replaced in the same way
                    // as the groups.
                    var dupBodyTypes = (ScsStringArrayVariable)VariableTemplate.FindVariable("CargoBodyTypes").Duplicate();
                    bodyTypes.PredefinedValues = dupBodyTypes.PredefinedValues;
                    ChildVariables.SetVariable(bodyTypes.Duplicate());
                }
            }
            catch
            {
                // Ignore
            }
        }
    }

    public class ScsEts2CargoVariable : ScsCargoVariable
    {
        public ScsEts2CargoVariable()
        {
            // With the fifteen-entry base template this index is 13, where CargoMaxDistance sits,
            // so the companies land between the two distance fields. Inserting twice at the same
            // index puts CompaniesOut ahead of CompaniesIn.
            var indexToInsert = VariableTemplate.Count - 2;

            VariableTemplate.Insert(indexToInsert, new ListItemArrayVariable
            {
                Name = "CargoCompaniesIn",
                Text = "Companies In",
                PredefinedValueSource = "PVS.ScsEts2Companies",
                AllowEditing = false,
                HelpSource = "/docs/references/scs-cargo#compin"
            });
            VariableTemplate.Insert(indexToInsert, new ListItemArrayVariable
            {
                Name = "CargoCompaniesOut",
                Text = "Companies Out",
                PredefinedValueSource = "PVS.ScsEts2Companies",
                AllowEditing = false,
                HelpSource = "/docs/references/scs-cargo#compout"
            });
        }

        /// <summary>
        /// Unlike the base Duplicate, this also copies the enabling, description and quick-help
        /// fields. It passes the same VariableTemplate reference, so the copy and the original
        /// share one template list.
        /// </summary>
        public override Variable Duplicate() => new ScsEts2CargoVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Validators = Validators,
            HelpSource = HelpSource,
            Group = Group,
            Name = Name,
            Text = Text,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            FilePath = FilePath,
            Description = Description,
            QuickHelp = QuickHelp,
            VariableTemplate = VariableTemplate
        };

        /// <summary>
        /// Only another ScsEts2CargoVariable with the same Name and all child values equal counts
        /// as equal. FilePath, Text and other metadata are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ScsEts2CargoVariable targetVarList))
            {
                return false;
            }

            var childEquals = ChildVariables.AllValuesEqual(targetVarList.ChildVariables);

            return targetVarList.Name == Name && childEquals;
        }
    }

    public class ScsAtsCargoVariable : ScsCargoVariable
    {
        public ScsAtsCargoVariable()
        {
            // The placement matches the ETS2 variant; only the predefined company source differs.
            var indexToInsert = VariableTemplate.Count - 2;

            VariableTemplate.Insert(indexToInsert, new ListItemArrayVariable
            {
                Name = "CargoCompaniesIn",
                Text = "Companies In",
                PredefinedValueSource = "PVS.ScsAtsCompanies",
                AllowEditing = false,
                HelpSource = "/docs/references/scs-cargo#compin"
            });
            VariableTemplate.Insert(indexToInsert, new ListItemArrayVariable
            {
                Name = "CargoCompaniesOut",
                Text = "Companies Out",
                PredefinedValueSource = "PVS.ScsAtsCompanies",
                AllowEditing = false,
                HelpSource = "/docs/references/scs-cargo#compout"
            });
        }

        /// <summary>
        /// As in the ETS2 variant, the copy shares the VariableTemplate reference with the
        /// original.
        /// </summary>
        public override Variable Duplicate() => new ScsAtsCargoVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Validators = Validators,
            HelpSource = HelpSource,
            Group = Group,
            Name = Name,
            Text = Text,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            FilePath = FilePath,
            Description = Description,
            QuickHelp = QuickHelp,
            VariableTemplate = VariableTemplate
        };

        /// <summary>
        /// Equality checks the type, Name and child values, so an ETS2 cargo with identical data is
        /// not equal to this one.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ScsAtsCargoVariable targetVarList))
            {
                return false;
            }

            var childEquals = ChildVariables.AllValuesEqual(targetVarList.ChildVariables);

            return targetVarList.Name == Name && childEquals;
        }
    }
}
