using System;
using System.Diagnostics;
using System.Windows.Input;

namespace ModsStudio2UILibrary.Commands;

public class OpenUriInBrowserCommand : ICommand
{
    /// <summary>
    /// Never raised; CanExecute depends only on the parameter.
    /// </summary>
    public event EventHandler? CanExecuteChanged;

    private static string EnsureHttpPrefix(string urlString)
    {
        if (!urlString.Contains("://"))
        {
            return "http://" + urlString;
        }
        return urlString;
    }

    public bool CanExecute(object? parameter)
    {
        if (parameter is string urlString
            && Uri.TryCreate(EnsureHttpPrefix(urlString), UriKind.Absolute, out var uri))
        {
            // Only http and https URIs with a non-empty host pass; other schemes are refused.
            if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
            {
                return !string.IsNullOrEmpty(uri.Host);
            }
        }

        return false;
    }

    public void Execute(object? parameter)
    {
        if (parameter is string urlString && CanExecute(parameter))
        {
            try
            {
                // Shell execution hands the URL to the default handler; start failures are
                // swallowed.
                Process.Start(new ProcessStartInfo(EnsureHttpPrefix(urlString))
                {
                    UseShellExecute = true,
                    Verb = "open"
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
