/*
 * Defines the application-wide options page: author details, the build path, auto-save, update
 * checks and interface choices. The constructor only sets the inherited Text and Group, so every
 * other property keeps its type default until it is assigned. Booleans start false,
 * AutoSaveInterval starts at zero, and the string and list properties start null. Each property's
 * Category groups it, and the DisplayName values carry numeric prefixes within each category.
 * These prefixes differ from declaration order for AutoSavePath, labelled 2, and AutoSaveInterval,
 * labelled 3.
 */
using ModsStudio2Library.Utils;

using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using static ModsStudio2Library.Utils.FileUtils;

namespace ModsStudio2Library.Models
{
    [DisplayName("Global Mods Studio 2 Options")]
    public class GlobalOptions : Options
    {
        public GlobalOptions()
        {
            Text = "Global options";
            Group = "Mods Studio 2";
        }

        [Category("General information")]
        [DisplayName("1. Mod author name")]
        [Description("Whenever possible, we'll use this name as mod author for all mod projects")]
        public string AuthorName { get; set; }

        [Category("General information")]
        [DisplayName("2. Mod author website")]
        [Description("Whenever possible, we'll add this URL to all exported mods")]
        public string AuthorWebsite { get; set; }

        [Category("General information")]
        [DisplayName("3. Default mod descriptions")]
        [Description("Whenever possible, we'll add this description to all mod projects")]
        public List<string> DefaultDescription { get; set; }

        [Category("Paths")]
        [DisplayName("1. Mod Build Directory")]
        [Description("The temporary directory where the mod is built. Only change if default is not working.")]
        public string ModBuildDirectory { get; set; }

        [Category("Auto save")]
        [DisplayName("1. Auto-save enabled")]
        [Description("If on, MS2 will auto save your project file in the specified time interval")]
        public bool AutoSaveEnabled { get; set; }

        [Category("Auto save")]
        [DisplayName("3. Auto-save interval")]
        [Description("In minutes - how often will MS2 save a backup of your project file")]
        public int AutoSaveInterval { get; set; }

        [Category("Auto save")]
        [DisplayName("2. Auto-save path")]
        [Description("If set, this path will be used as a location for MS2 project auto-save function")]
        public string AutoSavePath { get; set; }

        [Category("Updates")]
        [DisplayName("1. Check version on startup")]
        [Description("Should MS2 check for new versions on startup")]
        public bool CheckNewVersionOnStartup { get; set; }

        /// <summary>
        /// Paired with XmlUpdateBehavior, which holds the reaction to choose once this check finds
        /// outdated XML files.
        /// </summary>
        [Category("Updates")]
        [DisplayName("2. Check XML files (PRO)")]
        [Description("Checks if the XML files are up to date on startup")]
        public bool CheckXmlVersionOnStartup { get; set; }

        [Category("Updates")]
        [DisplayName("3. XML update behavior (PRO)")]
        [Description("What should we do when we detect outdated XML files")]
        public UpdateBehavior XmlUpdateBehavior { get; set; }

        [Category("User interface")]
        [DisplayName("1. Compact mod template gallery")]
        [Description("Use compact mod template gallery in main toolbar. Does not display images.")]
        public bool CompactModTemplateGallery { get; set; }

        [Category("User interface")]
        [DisplayName("2. Group mod template gallery")]
        [Description("Group items in mod template gallery.")]
        public bool GroupsInModTemplateGallery { get; set; }

        [Category("User interface")]
        [DisplayName("3. Group mod template left panel")]
        [Description("Group items of the same mod template type in left panel.")]
        public bool GroupsTemplatesInTreeView { get; set; }

        [Category("User interface")]
        [DisplayName("4. Theme (PRO)")]
        [Description("Select how the MS2 user interface looks.")]
        public UiThemes Theme { get; set; }
    }
}
