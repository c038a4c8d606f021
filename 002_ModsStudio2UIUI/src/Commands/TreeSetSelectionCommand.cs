/*
 * Selects the project-tree node whose Index matches an integer parameter, then enables or disables
 * the six move, duplicate and remove buttons to fit that node. The shared AppState project items
 * are searched at top level, and groups are searched one level down through their direct children.
 * Selection goes through WPF item containers, so a node without a generated container is not
 * selected and leaves every button disabled. Each call ends by writing all six button states, so a
 * non-integer parameter or an Index with no match disables them all.
 */
using System;
using System.Windows.Controls;
using ModsStudio2UI.UI.DataElements;
using System.Linq;
using ModsStudio2Library.Models.ScsMod;
using System.Windows;

namespace ModsStudio2UI.UI.Commands
{
    public class TreeSetSelectionCommand : CommandBase
    {
        /// <summary>
        /// Tree whose generated containers are looked up to select the matched node.
        /// </summary>
        TreeView _treeViewControl;

        Button _treeMoveTopButton;
        Button _treeMoveUpButton;
        Button _treeMoveDownButton;
        Button _treeMoveBottomButton;
        Button _treeDuplicateButton;
        Button _treeRemoveButton;

        /// <summary>
        /// Only stores references; the buttons are changed solely by Execute.
        /// </summary>
        public TreeSetSelectionCommand(TreeView projectTree, Button moveTopButton, Button moveUpButton, Button moveDownButton, Button moveBottomButton, Button duplicateButton, Button removeButton)
        {
            _treeViewControl = projectTree;

            _treeMoveTopButton = moveTopButton;
            _treeMoveUpButton = moveUpButton;
            _treeMoveDownButton = moveDownButton;
            _treeMoveBottomButton = moveBottomButton;
            _treeDuplicateButton = duplicateButton;
            _treeRemoveButton = removeButton;
        }

        /// <summary>
        /// Always executable; a parameter that is not an int is handled in Execute by disabling the
        /// buttons.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // All flags start false, so any path that fails to find or select a node disables
            // every button.
            bool canMoveUp = false;
            bool canMoveDown = false;
            bool canDuplicate = false;
            bool canRemove = false;

            if (parameter is int id)
            {
                if (AppState.Instance.ProjectTreeItems != null)
                {
                    for (int i = 0; i < AppState.Instance.ProjectTreeItems.Count; i++)
                    {
                        if (AppState.Instance.ProjectTreeItems[i] is ModsStudio2UI.UI.DataElements.TreeItem treeItem)
                        {
                            if (id == treeItem.Index)
                            {
                                // ContainerFromItem returns null when WPF has not generated a
                                // container for the item, and then nothing is selected.
                                TreeViewItem item = _treeViewControl.ItemContainerGenerator.ContainerFromItem(treeItem) as TreeViewItem;

                                if (item != null)
                                {
                                    item.IsSelected = true;
                                    item.BringIntoView();

                                    // We don't want to let the user move, duplicate or remove the manifest
                                    if (treeItem.Data is ScsManifest)
                                    {
                                        // Ends the search with every flag still false.
                                        break;
                                    }

                                    // At top level an item can move up only from index 2 onward.
                                    // With four items, i=1 gives up false and down true (1<3), and
                                    // i=3 gives up true and down false.
                                    canMoveUp = i > 1;
                                    canMoveDown = i < AppState.Instance.ProjectTreeItems.Count - 1;
                                    canDuplicate = true;
                                    canRemove = true;
                                }

                                // Stops the search after the first match, whether or not its
                                // container existed.
                                break;
                            }
                        }
                        else if (AppState.Instance.ProjectTreeItems[i] is ModsStudio2UI.UI.DataElements.TreeGroup tg)
                        {
                            bool result = false;

                            for (int j = 0; j < tg.Items.Count; j++)
                            {
                                if (tg.Items[j] is ModsStudio2UI.UI.DataElements.TreeItem childItem)
                                {
                                    if (id == childItem.Index)
                                    {
                                        result = true;

                                        // The child's container comes from the group container's
                                        // own generator, so the group's container is needed first.
                                        TreeViewItem item = _treeViewControl.ItemContainerGenerator.ContainerFromItem(tg) as TreeViewItem;

                                        if (item != null)
                                        {
                                            TreeViewItem childContainer = item.ItemContainerGenerator.ContainerFromItem(childItem) as TreeViewItem;

                                            if (childContainer != null)
                                            {
                                                childContainer.IsSelected = true;
                                                childContainer.BringIntoView();

                                                // We don't want to let the user move, duplicate or remove the manifest
                                                if (childItem.Data is ScsManifest)
                                                {
                                                    // Leaves only the child loop; result is already
                                                    // true, so the outer loop stops as well.
                                                    break;
                                                }

                                                // Inside a group the first child cannot move up.
                                                // With three children, j=0 gives up false and down
                                                // true, and j=2 gives the reverse.
                                                canMoveUp = j > 0;
                                                canMoveDown = j < tg.Items.Count - 1;
                                                canDuplicate = true;
                                                canRemove = true;
                                            }
                                        }

                                        break;
                                    }
                                }
                            }

                            // Ends the outer search once a child matched, even if that child could
                            // not be selected.
                            if (result)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Top and up share one flag, and bottom and down share the other.
            _treeMoveTopButton.IsEnabled = canMoveUp;
            _treeMoveUpButton.IsEnabled = canMoveUp;
            _treeMoveDownButton.IsEnabled = canMoveDown;
            _treeMoveBottomButton.IsEnabled = canMoveDown;
            _treeDuplicateButton.IsEnabled = canDuplicate;
            _treeRemoveButton.IsEnabled = canRemove;
        }
    }
}
