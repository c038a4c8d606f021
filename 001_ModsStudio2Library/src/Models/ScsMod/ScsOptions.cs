/*
 * Holds the three folder settings of an SCS game project, with Category, DisplayName and
 * Description attributes that group them under Paths and number them in display order for property
 * editors.
 */
using System.ComponentModel;

namespace ModsStudio2Library.Models.ScsMod
{
    /// <summary>
    /// User settings of one SCS game project (ATS or ETS2).
    /// </summary>
    public class ScsOptions : ProjectOptions
    {
        [Category("Paths")]
        [DisplayName("1. Extracted game files")]
        [Description("Folder with the extracted game archives, used as base folder by the tools")]
        public string BasePath { get; set; }

        [Category("Paths")]
        [DisplayName("2. Game install folder")]
        [Description("Folder where the game is installed")]
        public string GameInstallPath { get; set; }

        [Category("Paths")]
        [DisplayName("3. Default export folder")]
        [Description("Folder offered first when exporting a mod, e.g. the game's mod folder")]
        public string DefaultExportPath { get; set; }
    }
}
