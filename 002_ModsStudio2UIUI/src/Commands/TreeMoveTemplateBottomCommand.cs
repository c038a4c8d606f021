using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    /// <summary>
    /// Moves a template, identified by the tree index it had when the command was built, after the
    /// reference that GetTreeViewLastTemplate gives for that index. The tree selection keeps
    /// pointing at the same template.
    /// </summary>
    public class TreeMoveTemplateBottomCommand : CommandBase, ICommand
    {
        private Template Template;
        private int Index;

        public TreeMoveTemplateBottomCommand(Template template, int index) {
            Template = template;
            Index = index;
        }

        /// <summary>
        /// The manifest is never movable, and the command is disabled when no reference template is
        /// returned for this index.
        /// </summary>
        public bool CanExecute(object? parameter) {
            if (Template is ScsManifest) {
                return false;
            }

            return AppState.Instance.GetTreeViewLastTemplate(Index) != null;
        }

        public void Execute(object? parameter) {
            var referenceTemplate = AppState.Instance.GetTreeViewLastTemplate(Index);

            if (referenceTemplate != null) {
                // The selected template is captured before the move, because the move shifts tree
                // indices. It is either this template, when it is the selected one, or the
                // template at the current selected index.
                var selectedTemplate = Index == AppState.Instance.SelectedTreeIndex ? Template : AppState.Instance.GetTreeViewTemplate(AppState.Instance.SelectedTreeIndex);

                AppState.Instance.LoadedProject.MoveTemplateAfter(Template, referenceTemplate);
                AppState.Instance.RefreshTreeItems();

                // After the refresh, the captured template is found again, so the selection
                // follows it to its new position.
                AppState.Instance.SelectedTreeIndex = AppState.Instance.GetTreeViewTemplateIndex(selectedTemplate);
            }
        }
    }
}
