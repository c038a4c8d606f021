/*
 * Shows UpdateService's messages and update prompts as WinUI ContentDialogs placed in the current
 * main window's XamlRoot. When there is no main window, or its content is not a FrameworkElement,
 * the message is dropped and the prompt answers false, as UpdateService.NoWindow.cs does.
 */
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace SELDANOR.ScsTelemetryApp.Services;

/// <summary>
/// The dialog half of UpdateService; it needs the WinUI shell and is built only with it.
/// </summary>
public sealed partial class UpdateService
{
    private static partial async Task ShowMessageAsync(string message)
    {
        if (MainWindow.Current?.Content is not FrameworkElement root)
        {
            return;
        }

        var dialog = new ContentDialog
        {
            Title = "Updates",
            Content = message,
            CloseButtonText = "OK",
            XamlRoot = root.XamlRoot
        };

        await dialog.ShowAsync();
    }

    private static partial async Task<bool> ShowConfirmAsync(string title, string message)
    {
        if (MainWindow.Current?.Content is not FrameworkElement root)
        {
            return false;
        }

        var dialog = new ContentDialog
        {
            Title = title,
            Content = message,
            PrimaryButtonText = "Update",
            CloseButtonText = "Later",
            DefaultButton = ContentDialogButton.Primary,
            XamlRoot = root.XamlRoot
        };

        var result = await dialog.ShowAsync();
        // Only the Update button gives true; Later, or any other way of closing the dialog, gives
        // false, so nothing installs without that click.
        return result == ContentDialogResult.Primary;
    }
}
