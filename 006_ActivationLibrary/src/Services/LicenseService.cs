using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ActivationLibrary.Enums;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;

namespace ActivationLibrary.Services;

/// <summary>
/// The licence found on this machine, as one local check saw it.
/// </summary>
public class LicenseCheckResult
{
    public Boolean IsValid { get; init; }
    public String? Email { get; init; }
    public DateTime Expiry { get; init; }
    public IReadOnlyList<LicenseTier>? Tiers { get; init; }
}

/// <summary>
/// Checks the local licence token. The file is read by ActivationManager, the one reader every
/// program shares, so this never asks the server and never writes a token.
/// </summary>
public static class LicenseService
{
    /// <summary>
    /// A missing, unreadable or expired token gives an invalid result. The token holds the email
    /// and the expiry but no tier list, so no tiers are reported.
    /// </summary>
    public static Task<LicenseCheckResult> CheckLocalLicenseAsync()
    {
        var token = ActivationManager.ReadActivationToken(FileUtils.ActivationFile);

        return Task.FromResult(new LicenseCheckResult
        {
            IsValid = token is not null && token.Valid,
            Email = token?.Email,
            Expiry = token?.Expiry ?? default,
            Tiers = Array.Empty<LicenseTier>()
        });
    }
}
