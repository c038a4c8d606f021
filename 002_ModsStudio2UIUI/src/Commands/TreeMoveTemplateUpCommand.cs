using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    /// <summary>
    /// Moves a template, identified by the tree index stored at construction, before the template
    /// that GetTreeViewPreviousTemplate returns for that index. The selection stays on the same
    /// template.
    /// </summary>
    public class TreeMoveTemplateUpCommand : CommandBase, ICommand
    {
        private Template Template;
        private int Index;

        public TreeMoveTemplateUpCommand(Template template, int index) {
            Template = template;
            Index = index;
        }

        /// <summary>
        /// The manifest can never be moved, and the command is disabled when no previous template
        /// is returned for this index.
        /// </summary>
        public bool CanExecute(object? parameter) {
            if (Template is ScsManifest) {
                return false;
            }

            return AppState.Instance.GetTreeViewPreviousTemplate(Index) != null;
        }

        public void Execute(object? parameter) {
            var referenceTemplate = AppState.Instance.GetTreeViewPreviousTemplate(Index);

            if (referenceTemplate != null) {
                // The selection must be captured as an object before MoveTemplateBefore, because
                // afterwards SelectedTreeIndex may point at a different item.
                var selectedTemplate = Index == AppState.Instance.SelectedTreeIndex ? Template : AppState.Instance.GetTreeViewTemplate(AppState.Instance.SelectedTreeIndex);

                AppState.Instance.LoadedProject.MoveTemplateBefore(Template, referenceTemplate);
                AppState.Instance.RefreshTreeItems();

                // The index is looked up again after the refresh so the highlight follows the
                // template that was selected before.
                AppState.Instance.SelectedTreeIndex = AppState.Instance.GetTreeViewTemplateIndex(selectedTemplate);
            }
        }
    }
}
