/*
 * Shows or hides the export buttons panel on the export page.
 */
using ModsStudio2UI.UI.Pages;
using System;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowExportButtonsCommand : CommandBase, ICommand
    {
        private readonly ExportModPage _exportModPage;

        public ShowExportButtonsCommand(ExportModPage exportModPage) {
            _exportModPage = exportModPage;
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            // Accepts a bool, or a string that equals "true" after lower-casing and trimming. For
            // example " True " shows the panel, while "yes", null or any other type hides it.
            bool show = parameter is bool b ? b : parameter is string s ? s.ToLowerInvariant().Trim() == "true" : false;
            _exportModPage.ExportButtonsPanel.Visibility = show ? Visibility.Visible : Visibility.Collapsed;

            // Showing the buttons also runs ShowExportStatus with null, which collapses the
            // success, failure and verification panels.
            if(show) {
                AppState.Instance.ShowExportStatus.Execute(null);
            }
        }
    }
}
