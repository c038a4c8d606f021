/*
 * Shows the export page progress bar for true and collapses it for false. Any non-bool parameter,
 * null included, leaves it unchanged.
 */
using ModsStudio2UI.UI.Pages;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowExportProgressCommand : CommandBase, ICommand
    {
        /// <summary>
        /// Export page whose progress bar is toggled, given once in the constructor.
        /// </summary>
        private readonly ExportModPage _exportModPage;

        public ShowExportProgressCommand(ExportModPage exportModPage) {
            _exportModPage = exportModPage;
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            if (parameter is bool b) {
                _exportModPage.ExportProgressBar.Visibility = b ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
