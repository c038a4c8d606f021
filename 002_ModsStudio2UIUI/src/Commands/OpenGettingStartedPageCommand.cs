/*
 * Resets the content frame to a fresh getting-started page, but only while a project is loaded.
 */
using ModsStudio2UI.UI.Pages;
using System.Windows.Controls;
using System.Windows.Input;

namespace ModsStudio2UI.UI.Commands
{
    public class OpenGettingStartedPageCommand : CommandBase, ICommand
    {
        public Frame ContentFrame { get; }

        public OpenGettingStartedPageCommand(Frame contentFrame) {
            ContentFrame = contentFrame;
        }

        public bool CanExecute(object? parameter) {
            return AppState.Instance.IsProjectLoaded;
        }

        /// <summary>
        /// The back history is emptied first, then the current content is cleared, so the user
        /// cannot navigate back to pages from before the reset.
        /// </summary>
        public void Execute(object? parameter) {
            while (ContentFrame.NavigationService.RemoveBackEntry() != null);
            ContentFrame.Content = null;
            ContentFrame.Navigate(new GettingStartedPage());
        }
    }
}
