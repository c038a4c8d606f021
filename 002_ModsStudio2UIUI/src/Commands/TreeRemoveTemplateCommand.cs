using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    /// <summary>
    /// Removes a template from the loaded project, disposes it, refreshes the tree and then adjusts
    /// the tree selection.
    /// </summary>
    public class TreeRemoveTemplateCommand : CommandBase, ICommand
    {
        private Template Template;
        private int Index;

        public TreeRemoveTemplateCommand(Template template, int index) {
            Template = template;
            Index = index;
        }

        public bool CanExecute(object? parameter) {
            // The manifest can never be removed; every other template can.
            if (Template is ScsManifest) {
                return false;
            }

            return true;
        }

        public void Execute(object? parameter) {
            AppState.Instance.LoadedProject.ModTemplates.Remove(Template);
            // The template is disposed only after it has left the project's template list.
            Template.Dispose();
            AppState.Instance.RefreshTreeItems();

            // When the removed item was the selected one, the selection goes to index 0 and the
            // editor gets an empty page through a null template.
            if (Index == AppState.Instance.SelectedTreeIndex) {

                AppState.Instance.SelectedTreeIndex = 0;
                AppState.Instance.LoadTemplateDataCommand.Execute(null);

            } else if (Index < AppState.Instance.SelectedTreeIndex) {
                // Removing an item above the selection shifts it up by one; for example, removing
                // index 2 while index 5 is selected gives 4. Items below the selection leave it
                // unchanged.
                AppState.Instance.SelectedTreeIndex--;
            }
        }
    }
}
