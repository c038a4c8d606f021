using System.Threading.Tasks;

namespace SELDANOR.ScsTelemetryApp.Services;

/// <summary>
/// Takes the place of UpdateService.Dialogs.cs where the library is built without the WinUI shell.
/// With no window to ask in, it does what the dialogs do without a window: the message is dropped
/// and the answer is "no", so nothing installs unprompted.
/// </summary>
public sealed partial class UpdateService
{
    private static partial Task ShowMessageAsync(string message) => Task.CompletedTask;

    private static partial Task<bool> ShowConfirmAsync(string title, string message) => Task.FromResult(false);
}
