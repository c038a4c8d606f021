/*
 * Describes a vehicle definition with its variants, accessory and sound lists and its
 * classification, plus the Variant and SoundData helper types annotated with display categories
 * and descriptions. ScsVehicleVariable returns itself as its value, takes field values from
 * another instance in SetValue and copies references in Duplicate. MergeAddons takes a list of
 * vehicles and folds each addon into the base vehicle with the same game and internal name. It
 * edits the base objects in place and returns the bases followed by any addon left unmatched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ModsStudio2Library.Models.Interfaces;

namespace ModsStudio2Library.Models.ScsMod.Variables
{
    [DisplayName("Vehicle variant")]
    public class Variant
    {
        [Category("Basic information")]
        [DisplayName("Accessory dependencies")]
        [Description("List of mandatory accessories that this variant requires. (Usually trailers)")]
        public List<string> AccessoryDependencies { get; set; }
        [Category("Basic information")]
        [DisplayName("Variant description")]
        [Description("Variant description, usually shown in an UI tooltip.")]
        public string Description { get; set; }
        [Category("Basic information")]
        [DisplayName("Variant group")]
        [Description("Variant group, usually used in UI lists.")]
        public string Group { get; set; }
        [Category("Basic information")]
        [DisplayName("Variant Image")]
        [Description("Variant image, usually shown in an UI tooltip.")]
        public string Image { get; set; }
        [Category("Basic information")]
        [DisplayName("Internal name")]
        [Description("Internal name of the vehicle variant (cab or trailer body)")]
        public string InternalName { get; set; }
        [Category("Basic information")]
        [DisplayName("Variant name")]
        [Description("Name of the cab or trailer body that will be shown in the UI.")]
        public string Name { get; set; }

        public override string ToString() => Name;
    }

    public class SoundData
    {
        [Category("Sound Data")]
        [DisplayName("Sound author")]
        [Description("Sound author, usually used in UI lists to group items.")]
        public string Group { get; set; }

        [Category("Sound Data")]
        [DisplayName("Sound name")]
        [Description("Text displayed in the UI for the item.")]
        public string Text { get; set; }

        [Category("Sound Data")]
        [DisplayName("Sound value")]
        [Description("Underlying value of this sound item.")]
        public string Value { get; set; }

        public override string ToString() => Text;

        /// <summary>
        /// Copies Group, Text and Value field by field, so sd must not be null because its members
        /// are read directly; the operator below maps the same three fields back.
        /// </summary>
        public static implicit operator ListItem(SoundData sd) =>
            new()
            {
                Group = sd.Group,
                Text = sd.Text,
                Value = sd.Value
            };

        public static implicit operator SoundData(ListItem li) =>
            new()
            {
                Group = li.Group,
                Text = li.Text,
                Value = li.Value
            };
    }

    [DisplayName("SCS Vehicle")]
    [XmlInclude(typeof(Variant))]
    public class ScsVehicleVariable : Variable, IVariableWithFilePath
    {
        [Category("Variants information")]
        [DisplayName("Accessory items")]
        [Description("List of accessories this vehicle model supports")]
        public List<ListItem> AccessoryItems { get; set; }

        [Category("Addon information")]
        [DisplayName("Addon name")]
        [Description("When set, this XML is treated as an addon that merges into the base vehicle with the same InternalName. Leave empty for base vehicles.")]
        public string AddonName { get; set; }

        /// <summary>
        /// IgnoreDataMember leaves FilePath and XmlSource out of data-contract serialization.
        /// </summary>
        [IgnoreDataMember]
        public string FilePath { get; set; }

        [IgnoreDataMember]
        public XmlSource XmlSource { get; set; }

        [Category("Vehicle classification")]
        [DisplayName("Game")]
        [Description("Determines what SCS game this vehicle is intended for.")]
        public ScsGame Game { get; set; }

        [Category("Basic vehicle information")]
        [DisplayName("Internal name")]
        [Description("Internal name of the vehicle - eg.: scania.r_2016")]
        public string InternalName { get; set; }

        [Category("Variants information")]
        [DisplayName("Sound bank")]
        [Description("List of sound bank files this vehicle model supports.")]
        public List<ListItem> SoundItems { get; set; }

        [Category("Basic vehicle information")]
        [DisplayName("Vehicle author")]
        [Description("Author of the vehicle game model. Eg.: SCS Software, the name of the modder;")]
        public string VehicleAuthor { get; set; }

        public string VehicleImage { get; set; }

        [Category("Basic vehicle information")]
        [DisplayName("Vehicle name")]
        [Description("Vehicle make and model as it will be displayed in the list of vehicles.")]
        public string VehicleName { get; set; }

        [Category("Vehicle classification")]
        [DisplayName("Vehicle type")]
        [Description("Determines if it's a truck or a trailer and what type of skin system is used.")]
        public ScsVehicleType VehicleType { get; set; }

        [Category("Variants information")]
        [DisplayName("Vehicle variants")]
        [Description("Main vehicle variants such as cabs for trucks, or body type for trailers")]
        public List<Variant> VehicleVariants { get; set; }

        [Category("Other")]
        [DisplayName("XML definition author")]
        [Description("Author of this vehicle XML definition file. This means you!")]
        public string XmlDefinitionAuthor { get; set; }

        [Category("Other")]
        [DisplayName("Date updated")]
        [Description("Date when this vehicle XML was last updated.")]
        public DateTime? DateUpdated { get; set; }

        /// <summary>
        /// The lists are assigned, not copied, so the duplicate shares VehicleVariants,
        /// AccessoryItems and SoundItems with this instance, and MergeAddons adding to a base
        /// vehicle's lists also shows in its duplicates.
        /// </summary>
        public override Variable Duplicate() => new ScsVehicleVariable
        {
            AddonName = AddonName,
            ChildVariables = ChildVariables.Duplicate(),
            Group = Group,
            Name = Name,
            Text = Text,
            Validators = Validators,
            AccessoryItems = AccessoryItems,
            Game = Game,
            HelpSource = HelpSource,
            InternalName = InternalName,
            VehicleType = VehicleType,
            VehicleAuthor = VehicleAuthor,
            VehicleImage = VehicleImage,
            VehicleName = VehicleName,
            VehicleVariants = VehicleVariants,
            SoundItems = SoundItems,
            EnabledSource = EnabledSource,
            IsEnabled = IsEnabled,
            XmlDefinitionAuthor = XmlDefinitionAuthor,
            Description = Description,
            QuickHelp = QuickHelp,
            DateUpdated = DateUpdated
        };

        public override object GetMockValue(object parameter) =>
            new ScsVehicleVariable
            {
                VehicleName = "Volvo FH16",
                VehicleAuthor = "SCS Software",
                VehicleType = ScsVehicleType.OldTrucks,
                VehicleVariants = new List<Variant> { new Variant { InternalName = "variant1.test", Name = "Cab variant A" } },
                InternalName = "volvo.fh16",
                Game = ScsGame.ETS2,
                AccessoryItems = new List<ListItem> { new() { Group = "Sideskirts", Text = "Sideskirt 1", Value = "sideskirt.volvo.test.1" } }
            };

        /// <summary>
        /// Returns this instance, so passing one vehicle's value to another vehicle's SetValue
        /// copies fields from one object to the other.
        /// </summary>
        public override object GetValue() => this;

        public override void SetValue(object value)
        {
            // Takes nine properties, and the lists are shared by reference. Of this type's own
            // properties, Game, VehicleType, AddonName, FilePath and XmlSource are not taken over
            // and keep this instance's values. Null or any other type throws before base.SetValue
            // runs.
            if (value is ScsVehicleVariable cvalue)
            {
                InternalName = cvalue.InternalName;
                VehicleName = cvalue.VehicleName;
                VehicleAuthor = cvalue.VehicleAuthor;
                VehicleImage = cvalue.VehicleImage;
                VehicleVariants = cvalue.VehicleVariants;
                SoundItems = cvalue.SoundItems;
                AccessoryItems = cvalue.AccessoryItems;
                XmlDefinitionAuthor = cvalue.XmlDefinitionAuthor;
                DateUpdated = cvalue.DateUpdated;
            }
            else
            {
                throw new ArgumentException($"Argument type is wrong. Expected: {GetType()}");
            }

            base.SetValue(value);
        }

        public override string ToString() => InternalName;

        /// <summary>
        ///     Merges addon vehicles into their base counterparts.
        ///     Base vehicles (no AddonName) are returned as-is.
        ///     Addon vehicles matched by game and InternalName get their variants merged into the base,
        ///     replacing base variants with the same internal name.
        ///     Unmatched addons are returned as standalone entries.
        /// </summary>
        public static List<ScsVehicleVariable> MergeAddons(List<ScsVehicleVariable> vehicles)
        {
            // A whitespace-only AddonName counts as none, so such entries are bases. Both lists
            // keep input order, and the vehicle objects are the caller's own, changed in place
            // rather than copied. A null list makes Where throw ArgumentNullException.
            var baseVehicles = vehicles.Where(v => string.IsNullOrWhiteSpace(v.AddonName)).ToList();
            var addons = vehicles.Where(v => !string.IsNullOrWhiteSpace(v.AddonName)).ToList();

            foreach (var addon in addons)
            {
                // The search also covers addons appended earlier in this loop, so a second addon
                // whose game and name have no base merges into the first such addon. When several
                // bases share a game and name, only the first one is used, and the name comparison
                // ignores case.
                var match = baseVehicles.FirstOrDefault(b =>
                    b.Game == addon.Game &&
                    string.Equals(b.InternalName, addon.InternalName, StringComparison.OrdinalIgnoreCase));

                // An unmatched addon is kept unchanged as its own entry, after all the bases.
                if (match == null)
                {
                    baseVehicles.Add(addon);
                    continue;
                }

                if (addon.VehicleVariants != null)
                {
                    // A base with no variant list gets an empty one, so the addon's variants can
                    // be added to it.
                    match.VehicleVariants ??= new List<Variant>();

                    foreach (var addonVariant in addon.VehicleVariants)
                    {
                        // Replacing at the found index keeps the base's order: base variants a and
                        // b with addon variants B and c give a, B, c, since B matches b when case
                        // is ignored. Two null internal names also count as equal.
                        var existingIndex = match.VehicleVariants.FindIndex(v => string.Equals(v.InternalName, addonVariant.InternalName, StringComparison.OrdinalIgnoreCase));

                        if (existingIndex >= 0)
                        {
                            match.VehicleVariants[existingIndex] = addonVariant;
                        }
                        else
                        {
                            match.VehicleVariants.Add(addonVariant);
                        }
                    }
                }

                // Merge accessory items (deduplicate by value)
                if (addon.AccessoryItems != null)
                {
                    match.AccessoryItems ??= new List<ListItem>();
                    // The set starts with the base's non-null values and gains each value that is
                    // added, so duplicates inside the addon itself are skipped too. For example,
                    // base value x with addon values X, null, y, y appends only the null item and
                    // the first y.
                    var purchasedValues = new HashSet<string>(
                        match.AccessoryItems.Where(a => a.Value != null).Select(a => a.Value),
                        StringComparer.OrdinalIgnoreCase);

                    foreach (var acc in addon.AccessoryItems)
                    {
                        if (acc.Value == null || purchasedValues.Add(acc.Value))
                        {
                            match.AccessoryItems.Add(acc);
                        }
                    }
                }

                // Merge sound items (deduplicate by value)
                if (addon.SoundItems != null)
                {
                    match.SoundItems ??= new List<ListItem>();
                    // Follows the same rule as accessories: null-valued sounds are always added,
                    // and other values only once, ignoring case.
                    var existingSounds = new HashSet<string>(
                        match.SoundItems.Where(s => s.Value != null).Select(s => s.Value),
                        StringComparer.OrdinalIgnoreCase);

                    foreach (var sound in addon.SoundItems)
                    {
                        if (sound.Value == null || existingSounds.Add(sound.Value))
                        {
                            match.SoundItems.Add(sound);
                        }
                    }
                }
            }

            return baseVehicles;
        }
    }
}
