/*
 * Adds a manifest to Project for the two SCS games: BuildTemplates puts ScsModManifest ahead of
 * the user's templates, and Duplicate and Dispose extend the base versions to cover it. DefaultAts
 * and DefaultEts2 give each game's preset name, folders, export filter and Steam id.
 */
using System.Collections.Generic;
using System.Linq;

namespace ModsStudio2Library.Models.ScsMod
{
    /// <summary>
    /// Project of an SCS Software game mod. Every SCS mod has a manifest, which is built before the
    /// templates.
    /// </summary>
    public class ScsProject : Project
    {
        public ScsManifest ScsModManifest { get; set; } = ScsManifest.Default();

        /// <summary>
        /// Prepend builds a new sequence without changing ModTemplates, so the manifest stays out
        /// of that list and cannot be moved by MoveTemplateBefore or MoveTemplateAfter.
        /// </summary>
        protected override IEnumerable<Template> BuildTemplates => ModTemplates.Prepend(ScsModManifest);

        public static ScsProject DefaultAts()
        {
            return new ScsProject
            {
                ProjectName = "American Truck Simulator",
                ProjectInternalName = "scs_ats_mod",
                ProjectBaseFolder = @"\Data\ModProjects\ATS\",
                TemplateLocation = @"Templates\",
                ProjectExportFileFilter = "SCS mod file (*.scs)|*.scs|Zip archive (*.zip)|*.zip",
                SteamId = "270880"
            };
        }

        public static ScsProject DefaultEts2()
        {
            return new ScsProject
            {
                ProjectName = "Euro Truck Simulator 2",
                ProjectInternalName = "scs_ets2_mod",
                ProjectBaseFolder = @"\Data\ModProjects\ETS2\",
                TemplateLocation = @"Templates\",
                ProjectExportFileFilter = "SCS mod file (*.scs)|*.scs|Zip archive (*.zip)|*.zip",
                SteamId = "227300"
            };
        }

        /// <summary>
        /// Copies the project with its templates and manifest.
        /// </summary>
        public override Project Duplicate()
        {
            var project = (ScsProject)base.Duplicate();
            // base.Duplicate creates the copy through GetType, so the cast holds; that copy's
            // manifest is a fresh Default one from the initializer and is replaced here with a
            // copy of this project's manifest.
            project.ScsModManifest = (ScsManifest)ScsModManifest.Duplicate();
            return project;
        }

        public override void Dispose()
        {
            ScsModManifest.Dispose();
            base.Dispose();
        }
    }
}
