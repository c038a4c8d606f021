/*
 * Names the backstage tabs with fixed numeric values, and the numbering skips some values.
 */
using ModsStudio2Library.Utils.GitHub;
using ModsStudio2UILibrary.Dialogs;

namespace ModsStudio2UI.UI.Commands
{
    public enum BackstageTabs { Home = 0, NewProject = 1, OpenProject = 2, ExportMod = 6, Pro = 8, About = 9, Feedback = 10, Options = 11 };
}
