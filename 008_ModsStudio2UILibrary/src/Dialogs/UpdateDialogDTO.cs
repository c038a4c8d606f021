/*
 * Holds the texts, links and button flags that an update dialog is built from.
 */
namespace ModsStudio2UILibrary.Dialogs;

/// <summary>
/// Every string defaults to null; by default the skip button is shown and the update button hidden.
/// </summary>
public record UpdateDialogDTO
(   string WindowTitle = default,
    string HeaderText = default,
    string MainText = default,
    string ChangelogHtml = default,

    string PrimaryButtonText = default,
    string PrimaryButtonSubtext = default,
    string PrimaryButtonLink = default,

    string SecondaryButtonText  = default,
    string SecondaryButtonSubtext  = default,
    string SecondaryButtonLink  = default,

    string SkipButtonText = default,
    bool ShowSkipVersionButton = true,
    bool ShowUpdateButton = false
);
