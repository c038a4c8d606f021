/*
 * Holds the outcome of the local license check as read-only properties, plus a test for whether
 * any held tier counts as Pro. InitializeAsync runs the check and fills the fields from the
 * result, or clears them on an invalid result or an exception. Either way it then sets Initialized
 * and raises Changed. RefreshAsync first clears Initialized and raises Changed, then reruns the
 * check, so subscribers see two notifications per refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ActivationLibrary.Enums;
using ActivationLibrary.Services;
using Microsoft.Extensions.Logging;
using SELDANOR.ScsTelemetryApp.Utils;

namespace SELDANOR.ScsTelemetryApp.Services
{
    public sealed class LicenseState
    {
        private static readonly ILogger Logger =
            AppLogging.CreateLogger("License");

        /// <summary>
        /// Tier strings are matched case-insensitively against the enum names, so a stored
        /// "trucker" or "TRUCKER" both count as Pro.
        /// </summary>
        private static readonly HashSet<string> ProTiers =
            new(StringComparer.OrdinalIgnoreCase)
            {
                nameof(LicenseTier.Admin),
                nameof(LicenseTier.Trucker),
                nameof(LicenseTier.Roadie),
                nameof(LicenseTier.Developer)
            };

        /// <summary>
        /// Volatile so a value written after the async check is seen by threads that later read
        /// IsValid or call HasProTier.
        /// </summary>
        private volatile bool _isValid;
        private string _email = string.Empty;
        private DateTime _expiry;
        private IReadOnlyList<string> _tiers = Array.Empty<string>();
        private bool _initialized;

        public bool IsValid => _isValid;
        public string Email => _email;
        public DateTime Expiry => _expiry;
        public IReadOnlyList<string> Tiers => _tiers;

        public bool Initialized => _initialized;

        public bool HasProTier()
        {
            // An invalid license is never Pro, whatever tiers are held.
            if (!_isValid)
                return false;

            // Any one of Admin/Trucker/Roadie/Developer counts as Pro.
            for (int i = 0; i < _tiers.Count; i++)
            {
                if (ProTiers.Contains(_tiers[i]))
                    return true;
            }

            return false;
        }

        public event Action? Changed;

        public async Task InitializeAsync()
        {
            Logger.LogInformation("Checking license...");

            try
            {
                var result = await LicenseService.CheckLocalLicenseAsync();

                _isValid = result.IsValid;
                // On an invalid result, email, expiry and tiers are reset rather than copied, so
                // stale data from an earlier valid check never survives. A null Email or Tiers
                // becomes an empty value.
                _email = result.IsValid ? (result.Email ?? string.Empty) : string.Empty;
                _expiry = result.IsValid ? result.Expiry : default;
                _tiers = result.IsValid
                    ? result.Tiers?.Select(t => t.ToString()).ToArray() ?? Array.Empty<string>()
                    : Array.Empty<string>();

                Logger.LogInformation(
                    "License check result: Valid={Valid}, Email={Email}, Expiry={Expiry}, Tiers={Tiers}",
                    _isValid,
                    _email,
                    _expiry,
                    string.Join(",", _tiers));
            }
            catch (Exception ex)
            {
                // Any exception from the check is treated as no license. The state is cleared and
                // the error is logged, not rethrown, so awaiting InitializeAsync does not fail
                // because of the check.
                _isValid = false;
                _email = string.Empty;
                _expiry = default;
                _tiers = Array.Empty<string>();

                Logger.LogError(ex, "License check failed.");
            }
            finally
            {
                // Runs on success and on failure alike, so Initialized always ends true and
                // Changed fires once per check.
                _initialized = true;
                Changed?.Invoke();
            }
        }

        public async Task RefreshAsync()
        {
            Logger.LogInformation("Refreshing license...");

            // Clearing Initialized and notifying before the check lets listeners show that a check
            // is under way. InitializeAsync then raises Changed again with the new result.
            _initialized = false;
            Changed?.Invoke();

            await InitializeAsync();
        }
    }
}
