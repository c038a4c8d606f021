/*
 * Duplicates a template, appends the copy to the loaded project, selects it and loads it into the
 * editor. For an ScsTemplate with an internal name, the copy gets that name with its suffix
 * incremented, so the two do not share it.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Utils.Extensions;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class TreeDuplicateTemplateCommand : CommandBase, ICommand
    {
        private Template _template;

        public TreeDuplicateTemplateCommand(Template template) {
            _template = template;
        }

        /// <summary>
        /// Duplicate copies the stored template. If GetInternalName returns null, the copy keeps
        /// every variable value unchanged.
        /// </summary>
        private Template DuplicateTemplate() {
            Template newTemplate = _template.Duplicate();

            if (_template is ScsTemplate temp) {
                var internalName = temp.GetInternalName(out string variableName);
                if (internalName == null)
                    return newTemplate;

                string newName = internalName.IncrementSuffix();
                // The incremented name is written into the same variable that held the internal
                // name.
                newTemplate.Variables.SetValue(variableName, newName);
            }

            return newTemplate;
        }

        public bool CanExecute(object? parameter) {
            // The manifest can never be duplicated; every other template can.
            if (_template is ScsManifest) {
                return false;
            }
            return true;
        }

        public void Execute(object? parameter) {
            var newTemplate = DuplicateTemplate();

            AppState.Instance.LoadedProject.ModTemplates.Add(newTemplate);
            // The selection is set to the new template count, for example 4 after a fourth
            // template is added. The tree is refreshed before the copy is loaded into the editor.
            AppState.Instance.SelectedTreeIndex = AppState.Instance.LoadedProject.ModTemplates.Count;
            AppState.Instance.RefreshTreeItems();
            AppState.Instance.LoadTemplateDataCommand.Execute(newTemplate);
        }
    }
}
