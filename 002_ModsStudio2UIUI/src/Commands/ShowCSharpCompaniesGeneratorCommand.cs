using ModsStudio2Library.Models;
using ModsStudio2UI.UI.ToolDialogs.DeveloperTools;
using System.Windows;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    /// <summary>
    /// Opens a new companies generator window with Show, returning at once without waiting for it
    /// to close. Each run creates another window.
    /// </summary>
    public class ShowCSharpCompaniesGeneratorCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            CSharpCompaniesGenerator dlg = new CSharpCompaniesGenerator();
            dlg.Show();
        }
    }
}
