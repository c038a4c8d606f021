/*
 * Selects a backstage tab and then opens the backstage.
 */
using Fluent;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowBackstageTabCommand : CommandBase, ICommand
    {
        private BackstageTabControl _ribbonBackstageTabs;

        public ShowBackstageTabCommand(BackstageTabControl ribbonBackstageTabs) {
            _ribbonBackstageTabs = ribbonBackstageTabs;
        }

        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            if (parameter is BackstageTabs tab) {
                // The enum value cast to int is used as the tab index, so the enum order must
                // match the tab order in the control. Parameters that are not BackstageTabs do
                // nothing.
                _ribbonBackstageTabs.SelectedIndex = (int)tab;

                // Opening goes through ToggleBackstage, which also refreshes the tree items.
                AppState.Instance.ToggleBackstage.Execute(true);
            }
        }
    }
}
