using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    /// <summary>
    /// Moves a template, identified by the tree index it had when the command was built, before the
    /// template that GetTreeViewFirstTemplate returns for that index. The tree selection keeps
    /// following the same template.
    /// </summary>
    public class TreeMoveTemplateTopCommand : CommandBase, ICommand
    {
        private Template Template;
        private int Index;

        public TreeMoveTemplateTopCommand(Template template, int index) {
            Template = template;
            Index = index;
        }

        /// <summary>
        /// The manifest is excluded, and the command is disabled when no first template is returned
        /// for this index.
        /// </summary>
        public bool CanExecute(object? parameter) {
            if (Template is ScsManifest) {
                return false;
            }

            return AppState.Instance.GetTreeViewFirstTemplate(Index) != null;
        }

        public void Execute(object? parameter) {
            var referenceTemplate = AppState.Instance.GetTreeViewFirstTemplate(Index);

            if (referenceTemplate != null) {
                // Captured before the move: this template if it is the selected item, otherwise
                // whatever template currently sits at SelectedTreeIndex.
                var selectedTemplate = Index == AppState.Instance.SelectedTreeIndex ? Template : AppState.Instance.GetTreeViewTemplate(AppState.Instance.SelectedTreeIndex);

                AppState.Instance.LoadedProject.MoveTemplateBefore(Template, referenceTemplate);
                AppState.Instance.RefreshTreeItems();

                // Once the tree is rebuilt, the captured template's position becomes the selection
                // again.
                AppState.Instance.SelectedTreeIndex = AppState.Instance.GetTreeViewTemplateIndex(selectedTemplate);
            }
        }
    }
}
