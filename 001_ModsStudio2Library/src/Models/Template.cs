using ModsStudio2Library.Models.InfoBoxes;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Templates;
using ModsStudio2Library.Models.ScsMod.Templates.ModUpdate;
using ModsStudio2Library.Utils;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Action = ModsStudio2Library.Logic.Action;

namespace ModsStudio2Library.Models
{
    /// <summary>
    /// A mod template: the variables the user fills in and the build actions that turn them into
    /// mod files under <see cref="TemplateBaseFolder"/>.
    /// </summary>
    [XmlInclude(typeof(ScsTemplate))]
    [XmlInclude(typeof(ScsManifest))]
    [XmlInclude(typeof(AiTrafficSkin))]
    [XmlInclude(typeof(Billboard))]
    [XmlInclude(typeof(CargoContainer))]
    [XmlInclude(typeof(SimpleCargo))]
    [XmlInclude(typeof(StandaloneRearTrailer))]
    [XmlInclude(typeof(StandaloneTrailer))]
    [XmlInclude(typeof(TrafficTrailerSkin))]
    [XmlInclude(typeof(TrafficTrailerUpdate))]
    [XmlInclude(typeof(TrafficTruckSkin))]
    [XmlInclude(typeof(TrailerMudflapsFront))]
    [XmlInclude(typeof(TrailerMudflapsRear))]
    [XmlInclude(typeof(TrailerSkin))]
    [XmlInclude(typeof(TruckDoorWindow))]
    [XmlInclude(typeof(TruckMudflaps))]
    [XmlInclude(typeof(TruckWindscreenDecal))]
    public class Template : IDisposable
    {
        public List<Action> BuildActions { get; set; } = new List<Action>();

        public List<InfoBox> InfoTab { get; set; }

        /// <summary>
        /// Version of the library that created or last updated this template.
        /// </summary>
        public string MS2LibraryVersion { get; set; }

        private string _templateBaseFolder;

        /// <summary>
        /// Folder of the template's own files, relative to the application directory, e.g.
        /// \Data\ModProjects\ATS\Templates\Billboard\. It is kept with this system's separator, as
        /// the actions append it to the application directory.
        /// </summary>
        public string TemplateBaseFolder
        {
            get => _templateBaseFolder;
            set => _templateBaseFolder = value == null ? null : FileUtils.ConvertPath(FileEnv.FileSystem, value);
        }

        public string TemplateDescription { get; set; }

        /// <summary>
        /// Name shown in the project tree. {{Name}} is replaced with the variable's value and
        /// [[flat|grouped]] with the part for the current view, e.g. "[[Billboard |]] {{BillboardModel}}".
        /// </summary>
        public string TemplateDisplayPattern { get; set; }

        public string TemplateGroup { get; set; }

        public string TemplateImage { get; set; }

        public string TemplateName { get; set; }

        public VariableList Variables { get; set; } = new VariableList();

        /// <summary>
        /// Copies the template into a new instance of the same type. Variables are duplicated, while
        /// BuildActions and InfoTab are shared.
        /// </summary>
        public virtual Template Duplicate()
        {
            var template = (Template)Activator.CreateInstance(GetType());
            template.BuildActions = BuildActions;
            template.InfoTab = InfoTab;
            template.MS2LibraryVersion = VersionUtils.GetMs2LibVersion();
            template.TemplateBaseFolder = TemplateBaseFolder;
            template.TemplateDescription = TemplateDescription;
            template.TemplateDisplayPattern = TemplateDisplayPattern;
            template.TemplateGroup = TemplateGroup;
            template.TemplateImage = TemplateImage;
            template.TemplateName = TemplateName;
            template.Variables = Variables.Duplicate();
            return template;
        }

        /// <summary>
        /// Drops the template's variables. BuildActions and InfoTab are left alone, because
        /// duplicates share them.
        /// </summary>
        public virtual void Dispose()
        {
            Variables?.Clear();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Builds the display name from <see cref="TemplateDisplayPattern"/>. In a tree grouped by
        /// template name the second part of each [[flat|grouped]] pair is used, otherwise the first.
        /// Without a pattern the template name is returned.
        /// </summary>
        public virtual string GetTemplateName(bool grouped)
        {
            if (string.IsNullOrWhiteSpace(TemplateDisplayPattern))
            {
                return TemplateName;
            }

            var name = Regex.Replace(TemplateDisplayPattern, @"\[\[(.*?)\|(.*?)\]\]", m => m.Groups[grouped ? 2 : 1].Value);
            name = Variables.ProcessVariables(name);

            // Missing values leave doubled or trailing spaces behind.
            name = string.Join(" ", name.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            return string.IsNullOrWhiteSpace(name) ? TemplateName : name;
        }
    }
}
