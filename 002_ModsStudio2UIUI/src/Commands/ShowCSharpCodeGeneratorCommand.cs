/*
 * Opens a new code generator window modelessly on each run, so several can be open at once. The
 * parameter is ignored.
 */
using ModsStudio2UI.UI.ToolDialogs.DeveloperTools;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class ShowCSharpCodeGeneratorCommand : CommandBase, ICommand
    {
        public bool CanExecute(object? parameter) {
            return true;
        }

        public void Execute(object? parameter) {
            CSharpCodeGenerator dlg = new CSharpCodeGenerator();
            dlg.Show();
        }
    }
}
