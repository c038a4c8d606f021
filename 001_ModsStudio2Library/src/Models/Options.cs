/*
 * Defines the Options base class, which derives from ListItemVariable so each options page carries
 * the Text and Group set by its constructor. Seven subclasses are listed with XmlInclude, so
 * XmlSerializer can read and write them where an Options value is declared.
 * FileAssociationsOptions adds a static catalogue of file associations with descriptions, content
 * types and software details, plus a relative URI to the XAML view for its page.
 * FileAssociationOption and its nested Software class are property bags that describe one
 * association.
 */
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;

using System.Collections.Generic;
using System.Windows.Input;
using System.Xml.Serialization;

namespace ModsStudio2Library.Models
{
    public class FileAssociationsOptions : Options, IViewOptions
    {
        /// <summary>
        /// Builds a new list on every read, so changes made to the returned items are not kept. The
        /// list holds two entries: one for project files and one for .tobj files.
        /// </summary>
        public static List<FileAssociationOption> FileAssociations
        {
            get
            {
                return new List<FileAssociationOption>
                {
                    new FileAssociationOption
                    {
                        Extension = ".ms2",
                        FileDescription = "Mods Studio 2 project file",
                        FileContentType = FileContentTypes.XML,
                        KeyName = "ModsStudio2_Project",
                        OpenWith = ApplicationExecutables.ModsStudio2UI,
                        SoftwareInformation = ModsStudio2SoftwareInfo
                    },
                    new FileAssociationOption
                    {
                        Extension = ".tobj",
                        FileDescription = "SCS Tobj file",
                        FileContentType = FileContentTypes.Binary,
                        KeyName = "ModsStudio2_Tobj",
                        OpenWith = ApplicationExecutables.ModsStudio2TobjEditor,
                        SoftwareInformation = new FileAssociationOption.Software
                        {
                            Name = "Mods Studio 2 TOBJ editor",
                            CompanyName = "CalneDex",
                            Description = "Editor for SCS Software TOBJ files",
                            Icon = FileUtils.GetModsStudio2DocumentsIcon()
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Also creates a new instance on each access, with a fresh call to
        /// FileUtils.GetModsStudio2Icon.
        /// </summary>
        public static FileAssociationOption.Software ModsStudio2SoftwareInfo => new FileAssociationOption.Software
        {
            Name = "Mods Studio 2",
            CompanyName = "CalneDex",
            Description = "Create mods fast and easy!",
            Icon = FileUtils.GetModsStudio2Icon()
        };

        public FileAssociationsOptions()
        {
            Text = "File associations";
            Group = "PRO Options";
        }

        public static class FileContentTypes
        {
            public const string Binary = "application/octet-stream";
            public const string XML = "application/xaml+xml";
        }

        /// <summary>
        /// A relative URI of the XAML page, built anew on each read.
        /// </summary>
        public System.Uri View => new System.Uri(@"\UI\ToolDialogs\Settings\ProOptions.xaml", System.UriKind.Relative);
    }

    public class FileAssociationOption
    {
        public ICommand AddCommand { get; set; }
        public string Extension { get; set; }
        public string FileContentType { get; set; }
        public string FileDescription { get; set; }
        public string KeyName { get; set; }
        public string OpenWith { get; set; }
        public ICommand RemoveCommand { get; set; }
        public Software SoftwareInformation { get; set; }

        public class Software
        {
            public string CompanyName { get; set; }
            public string Description { get; set; }
            public string Icon { get; set; }
            public string Name { get; set; }
        }
    }

    [XmlInclude(typeof(GlobalOptions))]
    [XmlInclude(typeof(PreviewerOptions))]
    [XmlInclude(typeof(ProjectOptions))]
    [XmlInclude(typeof(ScsOptions))]
    [XmlInclude(typeof(FileAssociationsOptions))]
    [XmlInclude(typeof(AdvertisingOptions))]
    [XmlInclude(typeof(VariableEditorsOptions))]
    public class Options : ListItemVariable
    {
        public Options() : base()
        {

        }
    }
}
