/*
 * Opens the ribbon backstage for true and closes it for false. Non-bool parameters change nothing.
 */
using Fluent;
using ModsStudio2UI.UI.DataConverters;
using ModsStudio2UI.UI.Pages;
using System.Windows.Controls;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ToggleBackstageCommand : CommandBase, ICommand
    {
        /// <summary>
        /// Backstage control given once in the constructor.
        /// </summary>
        private Backstage ribbonBackstage;

        public ToggleBackstageCommand(Backstage ribbonBackstage) {
            this.ribbonBackstage = ribbonBackstage;
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            if (parameter is bool b) {

                // The tree items are refreshed before the open state changes, in both directions.
                AppState.Instance.RefreshTreeItems();
                ribbonBackstage.IsOpen = b;
            }
        }
    }
}
