/*
 * Builds a TOBJ of the given TobjType from variable-substituted Content and saves it to the
 * substituted FileName under the temporary build directory.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class GenerateTobjFile: Action
    {
        public TOBJType TobjType;
        public string FileName;
        public string Content;

        public override void Execute(Template template)
        {
            string filePath = FileUtils.LocalPath(template.Variables.GetString("Env.TempModBuildDirectory") + template.Variables.ProcessVariables(FileName));
            string content = template.Variables.ProcessVariables(Content);

            Tobj tobj = Tobj.FromTemplate(TobjType, content);
            tobj.Save(filePath);
        }
    }
}
