using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    /// <summary>
    /// Moves a template, identified by the tree index captured at construction, after the template
    /// that GetTreeViewNextTemplate returns for that index. The selected tree item stays on the
    /// same template.
    /// </summary>
    public class TreeMoveTemplateDownCommand : CommandBase, ICommand
    {
        private Template Template;
        private int Index;

        public TreeMoveTemplateDownCommand(Template template, int index) {
            Template = template;
            Index = index;
        }

        /// <summary>
        /// Disabled for the manifest, and also when no next template is returned for this index.
        /// </summary>
        public bool CanExecute(object? parameter) {
            if (Template is ScsManifest) {
                return false;
            }

            return AppState.Instance.GetTreeViewNextTemplate(Index) != null;
        }

        public void Execute(object? parameter) {
            var referenceTemplate = AppState.Instance.GetTreeViewNextTemplate(Index);

            if (referenceTemplate != null) {
                // The selection is remembered as a template object rather than an index, because
                // the move and refresh renumber the tree items.
                var selectedTemplate = Index == AppState.Instance.SelectedTreeIndex ? Template : AppState.Instance.GetTreeViewTemplate(AppState.Instance.SelectedTreeIndex);

                AppState.Instance.LoadedProject.MoveTemplateAfter(Template, referenceTemplate);
                AppState.Instance.RefreshTreeItems();

                // The new index of the remembered template is looked up only after
                // RefreshTreeItems has rebuilt the tree.
                AppState.Instance.SelectedTreeIndex = AppState.Instance.GetTreeViewTemplateIndex(selectedTemplate);
            }
        }
    }
}
