/*
 * Checks the Velopack update feed, downloads releases and restarts into them, following the user's
 * update behavior and release track settings. Startup runs an automatic or prompting check on the
 * current channel. A track switch and the early-track license check both build a manager pinned to
 * an explicit channel, which may move to a lower version. Settings.UpdateTrack is kept in line
 * with the installed channel. Every failure is logged, but messages are shown only on the
 * prompting and track-switch paths.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Velopack;
using Velopack.Locators;
using SELDANOR.ScsTelemetryApp.Utils;

namespace SELDANOR.ScsTelemetryApp.Services;

public sealed partial class UpdateService
{
    private static readonly ILogger Logger = AppLogging.CreateLogger("Updates");

    /// <summary>
    /// Maps the installed channel to a track name: "early" in any case gives Early, and any other
    /// non-empty channel gives Regular. A missing channel leaves the setting untouched. The setting
    /// is written only when it differs, compared case-sensitively.
    /// </summary>
    public static void SyncTrackFromInstalledChannel()
    {
        var channel = VelopackLocator.Current?.Channel;
        if (string.IsNullOrEmpty(channel))
        {
            return;
        }

        var track = string.Equals(channel, "early", StringComparison.OrdinalIgnoreCase) ? "Early" : "Regular";
        if (!string.Equals(AppServices.Settings.UpdateTrack, track, StringComparison.Ordinal))
        {
            Logger.LogInformation("Syncing UpdateTrack to '{Track}' from installed channel '{Channel}'.", track, channel);
            AppServices.Settings.UpdateTrack = track;
        }
    }

    /// <summary>
    /// Acts only when the installed channel is early and the license lacks the Pro tier.
    /// </summary>
    public async Task EnforceEarlyTrackLicenseAsync()
    {
        var channel = VelopackLocator.Current?.Channel;
        if (string.IsNullOrEmpty(channel))
        {
            return;
        }

        if (!string.Equals(channel, "early", StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        // Check if license is still valid (Pro tier active)
        if (AppServices.License.HasProTier())
        {
            return;
        }

        // No Pro tier; force switch to Regular feed
        Logger.LogWarning("Non-Pro user detected on Early channel. Forcing switch to Regular.");
        // The setting is reset before any network call, so it stays Regular even if the check
        // below fails or finds nothing.
        AppServices.Settings.UpdateTrack = "Regular";

        // Check for updates on Regular channel and downgrade if needed
        var mgr = CreateManagerForChannelSwitch("regular");
        UpdateInfo? update;
        try
        {
            update = await mgr.CheckForUpdatesAsync();
        }
        catch (Exception ex)
        {
            // Failures on this path are only logged; the user sees no message.
            Logger.LogError(ex, "Early-track enforcement update check failed.");
            return;
        }

        if (update is null)
        {
            Logger.LogInformation("Early-track enforcement: no Regular release found. Update track setting reset.");
            return;
        }

        try
        {
            Logger.LogInformation("Early-track enforcement: downloading Regular channel update.");
            await mgr.DownloadUpdatesAsync(update);
            mgr.ApplyUpdatesAndRestart(update);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Early-track enforcement: unable to apply Regular channel update.");
        }
    }

    private static UpdateManager CreateManager()
    {
        // Default options name no channel, unlike CreateManagerForChannelSwitch, so this is the
        // current-channel check.
        return new UpdateManager(AppServices.Settings.UpdateFeedUrl);
    }

    private static UpdateManager CreateManagerForChannelSwitch(string channel)
    {
        var options = new UpdateOptions
        {
            AllowVersionDowngrade = true,
            ExplicitChannel = channel
        };
        return new UpdateManager(AppServices.Settings.UpdateFeedUrl, options);
    }
    public async Task HandleStartupAsync()
    {
        // Auto checks without prompting, so it installs any update straight away. Notify checks
        // with prompting. Any other value skips the startup check.
        if (string.Equals(AppServices.Settings.UpdateBehavior, "Auto", StringComparison.OrdinalIgnoreCase))
        {
            Logger.LogInformation("Auto update check on startup.");
            await CheckForUpdatesAsync(false);
            return;
        }

        if (string.Equals(AppServices.Settings.UpdateBehavior, "Notify", StringComparison.OrdinalIgnoreCase))
        {
            Logger.LogInformation("Prompted update check on startup.");
            await CheckForUpdatesAsync(true);
        }
    }

    public async Task CheckForUpdatesAsync(bool prompt)
    {
        Logger.LogInformation("Checking for updates on current channel. Prompt={Prompt}", prompt);
        var mgr = CreateManager();

        UpdateInfo? update;
        try
        {
            update = await mgr.CheckForUpdatesAsync();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Update check failed.");
            if (prompt)
            {
                await ShowMessageAsync("Update check failed.");
            }
            return;
        }

        if (update is null)
        {
            Logger.LogInformation("No updates available.");
            if (prompt)
            {
                await ShowMessageAsync("You're up to date.");
            }
            return;
        }

        // With prompt false there are no messages and no confirmation: a found update is
        // downloaded and applied at once.
        if (prompt)
        {
            var proceed = await ShowConfirmAsync("Update available", "A new version is available. Install now?");
            if (!proceed)
            {
                return;
            }
        }

        try
        {
            Logger.LogInformation("Downloading update.");
            await mgr.DownloadUpdatesAsync(update);
            // On success this restarts the app into the new version.
            mgr.ApplyUpdatesAndRestart(update);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Unable to apply update.");
            if (prompt)
            {
                await ShowMessageAsync("Unable to apply update.");
            }
        }
    }

    public async Task<bool> SwitchTrackAsync(string newTrack)
    {
        // Any value other than Early, in any case, selects the regular channel.
        var channel = string.Equals(newTrack, "Early", StringComparison.OrdinalIgnoreCase) ? "early" : "regular";
        Logger.LogInformation("User requested track switch to '{Track}' (channel '{Channel}').", newTrack, channel);

        var mgr = CreateManagerForChannelSwitch(channel);
        UpdateInfo? update;
        try
        {
            update = await mgr.CheckForUpdatesAsync();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Track switch update check failed.");
            await ShowMessageAsync("Unable to check for updates on the selected track.");
            return false;
        }

        if (update is null)
        {
            Logger.LogInformation("No version difference on target channel.");
            await ShowMessageAsync("You're already on the latest version for this track.");
            // With nothing to install, the new track is still saved, yet false is returned.
            AppServices.Settings.UpdateTrack = newTrack;
            return false;
        }

        var proceed = await ShowConfirmAsync(
            "Switch release track",
            $"Switching to the {newTrack} track will install version {update.TargetFullRelease.Version} and restart the app. Continue?");

        if (!proceed)
        {
            return false;
        }

        try
        {
            Logger.LogInformation("Downloading track switch update.");
            await mgr.DownloadUpdatesAsync(update);
            // The track is saved only after the download succeeds and just before the restart, so
            // a failed download leaves the old track in settings.
            AppServices.Settings.UpdateTrack = newTrack;
            mgr.ApplyUpdatesAndRestart(update);
            // Returns true only when the apply call returned without throwing.
            return true;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Unable to apply track switch update.");
            await ShowMessageAsync("Unable to apply update.");
            return false;
        }
    }

    /// <summary>
    /// Shows a message in the main window; the dialogs live in UpdateService.Dialogs.cs with the
    /// WinUI shell.
    /// </summary>
    private static partial Task ShowMessageAsync(string message);

    /// <summary>
    /// Callers treat true as the user's consent to install.
    /// </summary>
    private static partial Task<bool> ShowConfirmAsync(string title, string message);

}
