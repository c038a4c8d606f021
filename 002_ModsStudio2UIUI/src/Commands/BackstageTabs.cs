using ModsStudio2Library.Database;
using ModsStudio2Library.Models.Projects;
using ModsStudio2Library.Utils.GitHub;
using ModsStudio2UI.UI.Views;
using ModsStudio2UILibrary.Dialogs;
using ModsStudio2UILibrary.Views;

namespace ModsStudio2UI.UI.Commands
{
    /// <summary>
    /// Values are explicit and not contiguous, so they are matched by index rather than counted.
    /// </summary>
    public enum BackstageTabs { Home = 0, NewProject = 1, OpenProject = 2, ExportMod = 6, Pro = 8, About = 9, Feedback = 10, Options = 11 };
}
