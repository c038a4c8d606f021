/*
 * Builds the object list for the project tree: a mod manifest entry first, then one entry per mod
 * template, either flat or sorted into named groups depending on
 * AppState.Instance.ShowGroupsTemplatesInTreeView. Every entry carries move, duplicate and remove
 * commands bound to its template and its tree index. Group order and expanded state come from the
 * shared AppState, and only SCS projects produce entries.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2UI.UI.Commands;
using ModsStudio2UI.UI.DataElements;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ModsStudio2UI.UI.DataConverters
{
    internal class ProjectTreeView
    {
        public static ObservableCollection<object> Convert(Project project)
        {
             // Any project that is not an ScsProject, null included, gives an empty collection
             // rather than an error.
             if (project is not ScsProject scsProject)
            {
                return new ObservableCollection<object>();
            }
            return ConvertScsProject(scsProject);
        }
        private static ObservableCollection<object> ConvertScsProject(ScsProject scsProject)
        {
            // The index counts entries in build order in both layouts: 0 for the manifest, then 1,
            // 2 and so on following scsProject.ModTemplates. Each command is given the index as it
            // stands when the tree is built.
            int currentTreeIndex = 0;
            ObservableCollection<object> TabItems = new ObservableCollection<object>
            {
                new TreeItem(
                    "Mod manifest",
                    scsProject.ScsModManifest,
                    currentTreeIndex,
                    false,
                    new TreeMoveTemplateTopCommand(scsProject.ScsModManifest, currentTreeIndex),
                    new TreeMoveTemplateUpCommand(scsProject.ScsModManifest, currentTreeIndex),
                    new TreeMoveTemplateDownCommand(scsProject.ScsModManifest, currentTreeIndex),
                    new TreeMoveTemplateBottomCommand(scsProject.ScsModManifest, currentTreeIndex),
                    new TreeDuplicateTemplateCommand(scsProject.ScsModManifest),
                    new TreeRemoveTemplateCommand(scsProject.ScsModManifest, currentTreeIndex)
                ),
            };
            currentTreeIndex++;
            List<TreeGroup> groups = new List<TreeGroup>();
            // Creating a group for each available template first fixes the group order to the
            // order of the available templates, whatever order the project's templates come in.
            foreach (var template in AppState.Instance.AvailableModTemplates)
            {
                var group = new TreeGroup(template.TemplateName, AppState.Instance.ExpandedTreeNodes.Contains(template.TemplateName), new ObservableCollection<object>());
                groups.Add(group);
            }
            if (AppState.Instance.ShowGroupsTemplatesInTreeView)
            {
                foreach (ScsTemplate modTemplate in scsProject.ModTemplates)
                {
                    TreeGroup currentGroup = null;
                    // Groups are matched by name, and the first group whose Text matches is used.
                    // A name missing from the available templates gets a new group added after the
                    // others.
                    foreach (var group in groups)
                    {
                        if (group.Text == modTemplate.TemplateName)
                        {
                            currentGroup = group;
                            break;
                        }
                    }
                    if (currentGroup == null)
                    {
                        currentGroup = new TreeGroup(modTemplate.TemplateName, AppState.Instance.ExpandedTreeNodes.Contains(modTemplate.TemplateName), new ObservableCollection<object>());
                        groups.Add(currentGroup);
                    }
                    currentGroup.Items.Add(
                        new TreeItem(modTemplate.GetTemplateName(true), modTemplate,
                            currentTreeIndex,
                            false,
                            new TreeMoveTemplateTopCommand(modTemplate, currentTreeIndex),
                            new TreeMoveTemplateUpCommand(modTemplate, currentTreeIndex),
                            new TreeMoveTemplateDownCommand(modTemplate, currentTreeIndex),
                            new TreeMoveTemplateBottomCommand(modTemplate, currentTreeIndex),
                            new TreeDuplicateTemplateCommand(modTemplate),
                            new TreeRemoveTemplateCommand(modTemplate, currentTreeIndex)
                        )
                    );
                    currentTreeIndex++;
                }
                // Example: templates A1, B1, A2 with available templates B then A get indices 1, 2
                // and 3. The tree becomes the manifest, group B holding B1, then group A holding
                // A1 and A2. Groups left empty are not added.
                foreach (var group in groups)
                {
                    if (group.Items.Count > 0)
                        TabItems.Add(group);
                }
            }
            else
            {
                foreach (ScsTemplate modTemplate in scsProject.ModTemplates)
                {
                    // The flat layout passes false to GetTemplateName where the grouped layout
                    // passes true, so the same template can carry a different label in the two
                    // views.
                    TabItems.Add(new TreeItem(modTemplate.GetTemplateName(false), modTemplate,
                        currentTreeIndex,
                        false,
                        new TreeMoveTemplateTopCommand(modTemplate, currentTreeIndex),
                        new TreeMoveTemplateUpCommand(modTemplate, currentTreeIndex),
                        new TreeMoveTemplateDownCommand(modTemplate, currentTreeIndex),
                        new TreeMoveTemplateBottomCommand(modTemplate, currentTreeIndex),
                        new TreeDuplicateTemplateCommand(modTemplate),
                        new TreeRemoveTemplateCommand(modTemplate, currentTreeIndex)
                    ));
                    currentTreeIndex++;
                }
            }

            return TabItems;
        }
    }
}
