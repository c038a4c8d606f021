/*
 * Defines variable types for torque curves and for several trailer and truck options.
 * ScsTorqueCurveVariable keeps TorquePair points, each clamping its rpm and effectiveness on
 * assignment, and its ToString writes them one per line in ascending rpm order. The trailer
 * variables turn their state into output strings or lookup entries. The aero flag picks one of
 * four fixed strings by trailer type, the include flag picks one of two repository strings, and
 * the chassis variable maps keys to fixed ChassisConfiguration records. Each type's Duplicate
 * builds a new instance from its current field values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Attributes;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    [ProFeature]
    public class ScsTorqueCurveVariable : ArrayVariable<TorquePair>
    {
        /// <summary>
        /// Traced through ToString, a pair with Rpm 1900 and Effectiveness 0.77 becomes
        /// torque_curve[]: (1900, 0.77), and Rpm 300 with Effectiveness 0 becomes torque_curve[]:
        /// (300, 0), because the 0.## part drops trailing zeros.
        /// </summary>
        private const string c_defaultLineStringFormat = "{0}[]: ({1:#0}, {2:0.##})";
        public string TorqueBaseSource { get; set; }

        /// <summary>
        /// Each read builds a new array of seven new TorquePair objects, so a caller can change the
        /// result without affecting later reads.
        /// </summary>
        public static TorquePair[] DefaultScsUnsetValue =>
        [
            TorquePair.Create(300.0f, 0.0f),
            TorquePair.Create(440.0f, 0.5f),
            TorquePair.Create(1000.0f, 1.0f),
            TorquePair.Create(1300.0f, 1.0f),
            TorquePair.Create(1900.0f, 0.77f),
            TorquePair.Create(2400.0f, 0.4f),
            TorquePair.Create(2600.0f, 0.0f)
        ];

        public float TorqueBase { get; set; } = 2500;

        public override Variable Duplicate() =>
            new ScsTorqueCurveVariable()
            {
                ChildVariables = ChildVariables.Duplicate(),
                Group = Group,
                Name = Name,
                Text = Text,
                Validators = Validators,
                HelpSource = HelpSource,
                EnabledSource = EnabledSource,
                IsEnabled = IsEnabled,
                QuickHelp = QuickHelp,
                Description = Description,
                Value = Value,
                TorqueBase = TorqueBase,
                TorqueBaseSource = TorqueBaseSource
            };

        public override object GetValue() => Value;

        public override string ToString()
        {
            // A null curve produces empty text rather than throwing.
            if (Value == null)
            {
                return string.Empty;
            }

            var result = new StringBuilder();

            // The sorted copy orders the lines by rpm whatever order Value holds, and Value itself
            // is left unchanged; OrderBy is stable, so points with equal rpm keep their stored
            // order.
            foreach (var item in Value.ToList().OrderBy(x => x.Rpm))
            {
                // InvariantCulture keeps a dot as the decimal separator whatever the current
                // culture is.
                result.AppendLine(string.Format(CultureInfo.InvariantCulture, c_defaultLineStringFormat, "torque_curve", item.Rpm, item.Effectiveness));
            }

            return result.ToString();
        }
    }

    /// <summary>
    /// Holds one curve point. The Id gives each instance its own identity, so two pairs with equal
    /// numbers are still unequal unless they also share the same Id.
    /// </summary>
    public class TorquePair
    {
        public static TorquePair Create(float rpm, float effectiveness) => new()
        {
            Effectiveness = effectiveness,
            Rpm = rpm
        };

        public float Effectiveness
        {
            get => _effectiveness;
            // Out-of-range input is clamped, not rejected: 1.3 is stored as 1 and -0.2 is stored
            // as 0.
            set => _effectiveness = Math.Clamp(value, 0, 1);
        }

        /// <summary>
        /// Id is not written to XML, and XmlSerializer calls the parameterless constructor, so a
        /// pair read back from XML gets a fresh Id and is not equal to the pair that was saved.
        /// </summary>
        [XmlIgnore]
        public Guid Id { get; set; }

        public float Rpm
        {
            get => _rpm;
            // Clamped to the range 0 to 10000, so 12000 is stored as 10000 and -5 is stored as 0.
            set => _rpm = Math.Clamp(value, 0, 10000);
        }

        public TorquePair() => Id = Guid.NewGuid();

        public override bool Equals(object obj) => obj is TorquePair other
            && Id.Equals(other.Id)
            && Rpm.Equals(other.Rpm)
            && Effectiveness.Equals(other.Effectiveness);

        /// <summary>
        /// Hashes the same three fields that Equals compares, so equal pairs get equal hashes;
        /// because Rpm and Effectiveness are settable, changing a pair while it sits in a
        /// hash-based collection changes its hash.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(Id, Rpm, Effectiveness);

        private float _effectiveness;
        private float _rpm;
    }

    /// <summary>
    /// Boolean variable whose text output depends on TrailerType as well as on Value.
    /// </summary>
    [ProFeature]
    public class ScsTrailerAeroVariable : BooleanVariable
    {
        private const string c_standaloneAero = "aero";
        private const string c_standaloneDefault = "default";
        private const string c_trafficAero = "chassis_aero";
        private const string c_trafficDefault = "chassis";

        public TrailerType TrailerType { get; set; }

        public override Variable Duplicate() =>
            new ScsTrailerAeroVariable
            {
                ChildVariables = ChildVariables.Duplicate(),
                TrailerType = TrailerType,
                Group = Group,
                HelpSource = HelpSource,
                Name = Name,
                Text = Text,
                Validators = Validators.Duplicate(),
                Value = Value,
                EnabledSource = EnabledSource,
                IsEnabled = IsEnabled,
                Description = Description,
                QuickHelp = QuickHelp
            };

        /// <summary>
        /// Only Standalone selects the first pair of strings; every other TrailerType value,
        /// Traffic included, falls to the second. For example, Value true gives aero for standalone
        /// and chassis_aero for traffic, and Value false gives default or chassis.
        /// </summary>
        public override string ToString() => TrailerType switch
        {
            TrailerType.Standalone => (Value ? c_standaloneAero : c_standaloneDefault),
            _ => (Value ? c_trafficAero : c_trafficDefault)
        };
    }

    /// <summary>
    /// Standalone is the first member and therefore the default, so a new trailer variable uses the
    /// standalone strings until TrailerType is set.
    /// </summary>
    public enum TrailerType
    {
        Standalone,
        Traffic,
    }

    /// <summary>
    /// List-item variable paired with a fixed table of chassis setups, looked up by key through
    /// GetChassisConfiguration.
    /// </summary>
    [ProFeature]
    public class ScsTrailerChassisVariable : ListItemVariable
    {
        public TrailerType TrailerType { get; set; }

        /// <summary>
        /// Each instance starts with its own eight-entry table, and its keys are case-sensitive
        /// because the default comparer is used. XmlIgnore keeps the table out of XML, and
        /// Duplicate does not copy it, so a duplicate starts again from these built-in entries.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, ChassisConfiguration> TrailerChassisConfigurations =
        new Dictionary<string, ChassisConfiguration>()
        {
            {
                "default",
                new ChassisConfiguration()
                {
                    model = "trailer",
                    variant = "default",
                    shadow = "ui_shadow",
                    axlesLiftableMask = 0x1,
                    axlesSteerableMask = 0x0,
                    fileSuffix = "",
                }
            },
            {
                "ch_3ax",
                new ChassisConfiguration()
                {
                    model = "trailer_3ax",
                    variant = "3ax",
                    shadow = "ui_shadow_3ax",
                    axlesLiftableMask = 0x1,
                    axlesSteerableMask = 0x0,
                    fileSuffix = "_3ax",
                }
            },
            {
                "ch_aero",
                new ChassisConfiguration()
                {
                    model = "trailer_3ax",
                    variant = "aero",
                    shadow = "ui_shadow_3ax",
                    axlesLiftableMask = 0x1,
                    axlesSteerableMask = 0x0,
                    fileSuffix = "_3ax",
                }
            },
            {
                "ch_2ax",
                new ChassisConfiguration()
                {
                    model = "trailer_2ax",
                    variant = "2ax",
                    shadow = "ui_shadow_2ax",
                    axlesLiftableMask = 0x0,
                    axlesSteerableMask = 0x0,
                    fileSuffix = "_2ax",
                }
            },
            {
                "ch_2ax_f",
                new ChassisConfiguration()
                {
                    model = "trailer_2ax_f",
                    variant = "2ax_f",
                    shadow = "ui_shadow_2ax_f",
                    axlesLiftableMask = 0x0,
                    axlesSteerableMask = 0x0,
                    fileSuffix = "_2ax",
                }
            },
            {
                "ch_2ax_r",
                new ChassisConfiguration()
                {
                    model = "trailer_2ax_r",
                    variant = "2ax_r",
                    shadow = "ui_shadow_2ax_r",
                    axlesLiftableMask = 0x0,
                    axlesSteerableMask = 0x0,
                    fileSuffix = "_2ax",
                }
            },
            {
                "ch_3ax_st",
                new ChassisConfiguration()
                {
                    model = "trailer_3ax_st",
                    variant = "3ax_st",
                    shadow = "ui_shadow_3ax_st",
                    axlesLiftableMask = 0x0,
                    axlesSteerableMask = 0x4,
                    fileSuffix = "_3ax",
                }
            },
            {
                "ch_4ax",
                new ChassisConfiguration()
                {
                    model = "trailer_4ax",
                    variant = "4ax",
                    shadow = "ui_shadow_4ax",
                    axlesLiftableMask = 0x9,
                    axlesSteerableMask = 0x0,
                    fileSuffix = "_4ax",
                }
            }
        };

        /// <summary>
        /// Returns null for a key that is not in the table, and a null key throws
        /// ArgumentNullException from the dictionary. With no argument it looks up the default
        /// entry. The returned object is the one stored in the table, so changing its fields
        /// changes later lookups on this instance.
        /// </summary>
        public ChassisConfiguration GetChassisConfiguration(string value = "default") =>
            TrailerChassisConfigurations.GetValueOrDefault(value);

        public override Variable Duplicate() =>
            new ScsTrailerChassisVariable
            {
                ChildVariables = ChildVariables.Duplicate(),
                Group = Group,
                Name = Name,
                Text = Text,
                Validators = Validators.Duplicate(),
                Value = Value,
                HelpSource = HelpSource,
                PredefinedValues = PredefinedValues,
                PredefinedValueSource = PredefinedValueSource,
                PredefinedValuesSelected = PredefinedValuesSelected,
                EnabledSource = EnabledSource,
                IsEnabled = IsEnabled,
                Image = Image,
                TrailerType = TrailerType,
                Description = Description,
                QuickHelp = QuickHelp
            };

        /// <summary>
        /// A plain record of public fields, and several keys share values: ch_3ax and ch_aero
        /// differ only in variant, and three keys share the _2ax suffix.
        /// </summary>
        public class ChassisConfiguration
        {
            public string model;
            public string variant;
            public string shadow;
            public uint axlesLiftableMask;
            public uint axlesSteerableMask;
            public string fileSuffix;
        }
    }

    [ProFeature]
    public class ScsTrailerIncludeVariable : BooleanVariable
    {
        public string TrailerRepository { get; set; }
        public string TruckRepository { get; set; }

        public override Variable Duplicate() => new ScsTrailerIncludeVariable
        {
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            HelpSource = HelpSource,
            Name = Name,
            Text = Text,
            Validators = Validators.Duplicate(),
            Value = Value,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            Description = Description,
            QuickHelp = QuickHelp,
            TrailerRepository = TrailerRepository,
            TruckRepository = TruckRepository
        };

        /// <summary>
        /// True yields TruckRepository and false yields TrailerRepository; either one may be null,
        /// since neither has a default.
        /// </summary>
        public override string ToString() => Value ? TruckRepository : TrailerRepository;
    }

    [ProFeature]
    public class ScsTrailerMatchVariable : ScsStringArrayVariable
    {
        /// <summary>
        /// A free string, separate from the TrailerType enum used by the trailer variables above.
        /// </summary>
        public string TrailerType { get; set; }

        /// <summary>
        /// Copies the inherited string-array settings plus TrailerType; Description and QuickHelp
        /// are not among the copied fields.
        /// </summary>
        public override Variable Duplicate() => new ScsTrailerMatchVariable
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
            IsEnabled = IsEnabled,
            TrailerType = TrailerType,
        };
    }

    [ProFeature]
    public class ScsTruckMatchVariable : ScsStringArrayVariable
    {
        public TruckMatch MatchType { get; set; }

        public override Variable Duplicate() => new ScsTruckMatchVariable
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
            IsEnabled = IsEnabled,
            MatchType = MatchType,
        };
    }
}
