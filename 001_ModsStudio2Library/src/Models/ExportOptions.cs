/*
 * Declares two classes: ProjectOptions, an options page in the project group that carries an
 * internal project name, and ExportOptions, which has only a parameterless constructor.
 */
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;


namespace ModsStudio2Library.Models
{
    public class ProjectOptions : Options
    {
        public ProjectOptions()
        {
            Group = "Project options";
        }

        public string ProjectInternalName { get; set; }
    }

    public class ExportOptions
    {        

        public ExportOptions()
        {
        }
    }
}
