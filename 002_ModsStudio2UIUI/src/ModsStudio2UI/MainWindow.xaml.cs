/*
 * Code-behind for the main window: the constructor binds the window to the shared AppState
 * singleton, stores command objects on it built around named ribbon, backstage, tree and frame
 * controls, loads global options, and opens a .ms2 project passed on the command line. The tree's
 * move, duplicate and remove handlers all read AppState.Instance.SelectedTreeIndex, resolve it
 * with GetTreeViewTemplate, and pass the template to a command object. Expand and collapse state
 * is mirrored into ExpandedTreeNodes, keyed by group text. Startup version and XML checks run from
 * the Loaded event and are skipped if the options failed to load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fluent;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Attributes;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;
using ModsStudio2UI.UI;
using ModsStudio2UI.UI.Commands;
using ModsStudio2UI.UI.DataElements;
using ModsStudio2UI.UI.Pages;
using ModsStudio2UI.UI.ToolDialogs.DeveloperTools;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI
{
    public partial class MainWindow
    {
        /// <summary>
        /// Stays null if LoadGlobalOptions throws in the constructor; MainWindow_Loaded and
        /// CheckXmlFiles_Click return early in that case.
        /// </summary>
        private GlobalOptions _globalOptions;

        public MainWindow()
        {
            InitializeComponent();
            // XAML bindings resolve against the singleton, so state changed through
            // AppState.Instance shows in the window.
            DataContext = AppState.Instance;

            //set up commands
            AppState.Instance.ToggleBackstage = new ToggleBackstageCommand(RibbonBackstage);
            AppState.Instance.ShowBackstageTab = new ShowBackstageTabCommand(RibbonBackstageTabs);
            AppState.Instance.OpenGettingStartedPageCommand = new OpenGettingStartedPageCommand(ContentFrame);

            //must go beofore loading project
            AppState.Instance.SetTreeSelectionCommand = new TreeSetSelectionCommand(ProjectTree, TreeMoveTemplateTopButton, TreeMoveTemplateUpButton, TreeMoveTemplateDownButton, TreeMoveTemplateBottomButton, TreeDuplicateTemplateButton, TreeRemoveTemplateButton);

            // All commands are created before the try block, so they exist even when options
            // loading or argument parsing throws.
            AppState.Instance.LoadTemplateDataCommand = new FrameLoadTemplateDataCommand(ContentFrame);

            // Any exception is logged and swallowed, and the window still opens. If options
            // loading fails, the three gallery and tree flags keep their AppState values and no
            // startup file is opened.
            try
            {
                _globalOptions = OptionsManager.LoadGlobalOptions();
                AppState.Instance.ShowCompactModTemplateGallery = _globalOptions.CompactModTemplateGallery;
                AppState.Instance.ShowGroupsInModTemplateGallery = _globalOptions.GroupsInModTemplateGallery;
                AppState.Instance.ShowGroupsTemplatesInTreeView = _globalOptions.GroupsTemplatesInTreeView;
                ParseStartupArguments(); // load *.ms2 file specified as arguments
            }
            catch (Exception ex)
            {
                LogUtils.Write("MS2 UI <> Startup failed: " + ex);
            }

            // Runs whether or not startup succeeded.
            Utils.AutoSave.Init();
            AppState.Instance.StatusBarText = "Ready";

            if (AppState.Instance.DeveloperMode)
            {
                DevelopRibbon.Visibility = Visibility.Visible;
            }

            // Startup update checks are deferred to the Loaded event rather than run in the
            // constructor.
            Loaded += MainWindow_Loaded;
        }

        private void Break_DevButton_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Debugger.Break();
        }

        private void DevZipLockButton_Click(object sender, RoutedEventArgs e)
        {
            ZipLock zipLock = new ZipLock();
            zipLock.Show();
        }

        /// <summary>
        /// Opens the element's context menu on release of any mouse button, anchored to the
        /// element. Marking the event handled stops it from bubbling further.
        /// </summary>
        private void VersionLabel_MouseButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (sender is FrameworkElement element && element.ContextMenu != null)
            {
                element.ContextMenu.PlacementTarget = element;
                element.ContextMenu.IsOpen = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The callback only changes the status text when no update is found; otherwise the
        /// "Checking" text is left as it is.
        /// </summary>
        private void CheckForNewVersion_Click(object sender, RoutedEventArgs e)
        {
            AppState.Instance.StatusBarText = "Checking for new version...";
            VersionHelper.CheckLatestVersion(updateFound =>
            {
                if (!updateFound)
                    AppState.Instance.StatusBarText = "You are running the latest version.";
            });
        }

        /// <summary>
        /// The update behaviour comes from the global options, so the check is skipped silently
        /// when they failed to load.
        /// </summary>
        private void CheckXmlFiles_Click(object sender, RoutedEventArgs e)
        {
            if (_globalOptions == null)
                return;
            AppState.Instance.StatusBarText = "Checking for XML file updates...";
            XmlVersionHelper.CheckXmlVersion(_globalOptions.XmlUpdateBehavior, totalCount =>
            {
                // For example, a count of 3 shows "3 XML file(s) updated."; zero or less shows the
                // up-to-date message.
                AppState.Instance.StatusBarText = totalCount > 0
                    ? $"{totalCount} XML file(s) updated."
                    : "All XML files are up to date.";
            });
        }

        private void VisitDownloadSite_Click(object sender, RoutedEventArgs e)
        {
            OpenUriInBrowserCommand cmd = new OpenUriInBrowserCommand();
            cmd.Execute("https://www.downloadsite.example/download");
        }

        /// <summary>
        /// Static so ParseStartupArguments, itself static, can call it; the path is passed straight
        /// to OpenProjectCommand.
        /// </summary>
        private static void LoadFile(string file)
        {
            OpenProjectCommand cmd = new OpenProjectCommand();
            cmd.Execute(file);
        }

        /// <summary>
        /// Tree data that is not a Template is ignored, so nothing is loaded into the frame.
        /// </summary>
        private void LoadTreeItemData(TreeItem treeItem)
        {
            if (treeItem.Data is Template template)
                AppState.Instance.LoadTemplateDataCommand.Execute(template);
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (_globalOptions == null)
                return;
            if (_globalOptions.CheckNewVersionOnStartup)
                VersionHelper.CheckLatestVersion();

            // The XML check also needs a valid activation. These overloads take no callback, so
            // the status bar is not updated here.
            if (_globalOptions.CheckXmlVersionOnStartup && AppState.Instance.ActivationValid)
                XmlVersionHelper.CheckXmlVersion(_globalOptions.XmlUpdateBehavior);
        }

        private void ModTemplateItem_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only clicks that land directly on a GalleryItem whose DataContext is a Template are
            // handled.
            if (e.OriginalSource is GalleryItem && ((GalleryItem)e.OriginalSource).DataContext is Template template)
            {
                // Templates marked with ForceSingleInstanceAttribute may appear once per project,
                // matched by exact runtime type, so a subclass does not count as a duplicate.
                if (template.GetType().IsDefined(typeof(ForceSingleInstanceAttribute)))
                {
                    if (AppState.Instance.LoadedProject.ModTemplates.Any(t => t.GetType() == template.GetType()))
                    {
                        MessageBox.Show("Mod project can contain only one " + template.TemplateName + " template.", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                }

                // The gallery template itself is never added to the project. A duplicate is added
                // instead, so the gallery entry stays unchanged for later clicks.
                Template newTemplate = template.Duplicate();
                AppState.Instance.LoadedProject.ModTemplates.Add(newTemplate);
                // Keeps the group named after the template expanded so the new entry is visible
                // after the refresh.
                if (!AppState.Instance.ExpandedTreeNodes.Contains(newTemplate.TemplateName))
                    AppState.Instance.ExpandedTreeNodes.Add(newTemplate.TemplateName);
                // The index is set to the template count after the add. With two templates already
                // present, Count becomes 3 and index 3 is selected.
                AppState.Instance.SelectedTreeIndex = AppState.Instance.LoadedProject.ModTemplates.Count;
                AppState.Instance.RefreshTreeItems();
                AppState.Instance.LoadTemplateDataCommand.Execute(newTemplate);
            }
        }

        private static void ParseStartupArguments()
        {
            LogUtils.Write("MS2 UI <> Processing startup arguments");
            // The first element is the executable path, so with no arguments Last() returns that
            // path and fails the .ms2 check below.
            string[] Args = Environment.GetCommandLineArgs();
            foreach (var arg in Args)
            {
                LogUtils.Write("MS2 UI <> Argument: " + arg);
            }
            // Only the last argument is considered; earlier ones are just logged.
            var argToProcess = Args.Last();
            LogUtils.Write("MS2 UI <> Processing startup argument: " + argToProcess);
            var ext = Path.GetExtension(argToProcess);

            // The extension comparison is case-sensitive, so a file ending in ".MS2" is not
            // opened.
            if (File.Exists(argToProcess) && ext == ".ms2")
            {
                LogUtils.Write("MS2 UI <> Loading project file!");
                LoadFile(argToProcess);
            }
        }

        private void TreeDuplicateTemplate_Click(object sender, RoutedEventArgs e)
        {
            Template template = AppState.Instance.GetTreeViewTemplate(AppState.Instance.SelectedTreeIndex);

            if (template != null)
            {
                TreeDuplicateTemplateCommand cmd = new TreeDuplicateTemplateCommand(template);
                cmd.Execute(null);
            }
        }

        /// <summary>
        /// If the selected item lies inside the collapsing group, the tree is refreshed and the
        /// group's name stays in ExpandedTreeNodes. Only otherwise is the name removed.
        /// </summary>
        private void TreeItemCollapsed(object sender, RoutedEventArgs e)
        {
            if (sender is TreeViewItem tvi && tvi.DataContext is TreeGroup treeGroup)
            {
                foreach (object item in treeGroup.Items)
                {
                    // The cast assumes every group item is a TreeItem; any other item type throws
                    // InvalidCastException.
                    if (((TreeItem)item).Index == AppState.Instance.SelectedTreeIndex)
                    {
                        AppState.Instance.RefreshTreeItems();
                        return;
                    }
                }

                if (AppState.Instance.ExpandedTreeNodes.Contains(treeGroup.Text))
                    AppState.Instance.ExpandedTreeNodes.Remove(treeGroup.Text);
            }
        }

        private void TreeItemExpanded(object sender, RoutedEventArgs e)
        {
            if (sender is TreeViewItem tvi && tvi.DataContext is TreeGroup treeGroup)
            {
                if (!AppState.Instance.ExpandedTreeNodes.Contains(treeGroup.Text))
                    AppState.Instance.ExpandedTreeNodes.Add(treeGroup.Text);
            }
        }

        /// <summary>
        /// Clicking an item selects it by index, applies the selection through
        /// SetTreeSelectionCommand, and loads its data. Clicking a group toggles it, but an
        /// expanded group containing the selected item is not collapsed.
        /// </summary>
        private void TreeItemMouseClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is TreeViewItem tvi)
            {
                if (tvi.DataContext is TreeItem treeItem)
                {
                    AppState.Instance.SelectedTreeIndex = treeItem.Index;
                    AppState.Instance.SetTreeSelectionCommand.Execute(AppState.Instance.SelectedTreeIndex);
                    LoadTreeItemData(treeItem);
                }
                else if (tvi.DataContext is TreeGroup treeGroup)
                {
                    if (tvi.IsExpanded)
                    {
                        foreach (object item in treeGroup.Items)
                        {
                            if (((TreeItem)item).Index == AppState.Instance.SelectedTreeIndex)
                                return;
                        }

                        tvi.IsExpanded = false;

                        if (AppState.Instance.ExpandedTreeNodes.Contains(treeGroup.Text))
                            AppState.Instance.ExpandedTreeNodes.Remove(treeGroup.Text);
                    }
                    else
                    {
                        tvi.IsExpanded = true;

                        if (!AppState.Instance.ExpandedTreeNodes.Contains(treeGroup.Text))
                            AppState.Instance.ExpandedTreeNodes.Add(treeGroup.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Each move handler passes both the template and its current tree index to its command.
        /// </summary>
        private void TreeMoveTemplateBottom_Click(object sender, RoutedEventArgs e)
        {
            int index = AppState.Instance.SelectedTreeIndex;
            Template template = AppState.Instance.GetTreeViewTemplate(index);
            if (template != null)
            {
                TreeMoveTemplateBottomCommand cmd = new TreeMoveTemplateBottomCommand(template, index);
                cmd.Execute(null);
            }
        }

        private void TreeMoveTemplateDown_Click(object sender, RoutedEventArgs e)
        {
            int index = AppState.Instance.SelectedTreeIndex;
            Template template = AppState.Instance.GetTreeViewTemplate(index);
            if (template != null)
            {
                TreeMoveTemplateDownCommand cmd = new TreeMoveTemplateDownCommand(template, index);
                cmd.Execute(null);
            }
        }

        private void TreeMoveTemplateTop_Click(object sender, RoutedEventArgs e)
        {
            int index = AppState.Instance.SelectedTreeIndex;
            Template template = AppState.Instance.GetTreeViewTemplate(index);
            if (template != null)
            {
                TreeMoveTemplateTopCommand cmd = new TreeMoveTemplateTopCommand(template, index);
                cmd.Execute(null);
            }
        }

        private void TreeMoveTemplateUp_Click(object sender, RoutedEventArgs e)
        {
            int index = AppState.Instance.SelectedTreeIndex;
            Template template = AppState.Instance.GetTreeViewTemplate(index);
            if (template != null)
            {
                TreeMoveTemplateUpCommand cmd = new TreeMoveTemplateUpCommand(template, index);
                cmd.Execute(null);
            }
        }

        /// <summary>
        /// Removal runs only after the user answers Yes in a Windows Forms confirmation box.
        /// </summary>
        private void TreeRemoveTemplate_Click(object sender, RoutedEventArgs e)
        {
            int index = AppState.Instance.SelectedTreeIndex;
            Template template = AppState.Instance.GetTreeViewTemplate(index);

            if (template != null)
                if (System.Windows.Forms.MessageBox.Show("Do you want to delete '" + template.GetTemplateName(false) + "' template?", "Template removing", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    TreeRemoveTemplateCommand cmd = new TreeRemoveTemplateCommand(template, index);
                    cmd.Execute(null);
                }
        }

        /// <summary>
        /// LayoutUpdated fires on every layout pass, so the flag is cleared before queuing. This
        /// applies the selection once per request, deferred until the dispatcher processes it.
        /// </summary>
        private void TreeViewLayoutUpdated(object sender, EventArgs e)
        {
            if (AppState.Instance.RefreshTreeSelected)
            {
                AppState.Instance.RefreshTreeSelected = false;
                Dispatcher.InvokeAsync(() => AppState.Instance.SetTreeSelectionCommand.Execute(AppState.Instance.SelectedTreeIndex));
            }
        }

        /// <summary>
        /// Handled in the preview phase so Ctrl+Up and Ctrl+Down move the template instead of
        /// reaching the TreeView's own arrow-key navigation. The exact Control match means
        /// Ctrl+Shift+Up does nothing here.
        /// </summary>
        private void ProjectTree_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up && Keyboard.Modifiers == ModifierKeys.Control)
            {
                TreeMoveTemplateUp_Click(sender, e);
                e.Handled = true;
            }
            else if (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control)
            {
                TreeMoveTemplateDown_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ctrl+D duplicates the selected template. Delete asks for confirmation and removes it,
        /// whatever modifiers are held.
        /// </summary>
        private void ProjectTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.D && Keyboard.Modifiers == ModifierKeys.Control)
            {
                TreeDuplicateTemplate_Click(sender, e);
                e.Handled = true;
            }
            else if (e.Key == Key.Delete)
            {
                TreeRemoveTemplate_Click(sender, e);
                e.Handled = true;
            }
        }
    }
}
