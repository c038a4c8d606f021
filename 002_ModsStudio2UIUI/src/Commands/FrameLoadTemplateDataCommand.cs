/*
 * Builds the editor tabs for a template and shows them in the content frame as a variable edit
 * page. A Template parameter is converted to tabs, an info tab is put first when the template has
 * info entries, and the template's base folder is stored in the shared app state before every
 * command re-checks its CanExecute. A null parameter shows an empty page, and any other parameter
 * leaves the frame as it is.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.InfoBoxes;
using ModsStudio2UI.UI.DataElements;
using ModsStudio2UI.UI.DataConverters;
using ModsStudio2UI.UI.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class FrameLoadTemplateDataCommand : CommandBase, ICommand
    {
        /// <summary>
        /// Frame that receives the edit page, set once in the constructor.
        /// </summary>
        private Frame _contentFrame;

        public FrameLoadTemplateDataCommand(Frame contentFrame) {
            _contentFrame = contentFrame;
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            List<IItemsTab> tabs = null;
            if (parameter is Template selectedTemplate) {
                tabs = TemplateVariables.Convert(selectedTemplate);

                // The info tab is added only when InfoTab has at least one entry, and Prepend
                // makes it the first tab.
                if (selectedTemplate.InfoTab != null && selectedTemplate.InfoTab.Any()) {
                    tabs = tabs.Prepend(new InfoTab(selectedTemplate.InfoTab)).ToList();
                }

                // Leading backslashes are trimmed because the path is later appended directly to
                // Filesystem.BasePath. Commands are then refreshed so those that depend on this
                // path re-check their state.
                AppState.Instance.SelectedTemplateBasePath = selectedTemplate.TemplateBaseFolder.TrimStart('\\');
                AppState.Instance.Commands.RefreshCanExecute();
            }

            if (parameter == null) {
                tabs = new List<IItemsTab>();
            }

            // Still null only for a non-null parameter that is not a Template, so no navigation
            // happens.
            if (tabs != null) {
                VariableEditPage page = new VariableEditPage(tabs);
                _contentFrame.Navigate(page);
            }
        }
    }
}
