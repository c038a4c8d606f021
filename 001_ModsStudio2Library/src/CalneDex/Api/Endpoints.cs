namespace CalneDex.Api;

public static class Endpoints
{
    private const string c_apiBaseDevelop = "https://localhost:5001/api/";
    private const string c_apiBaseRelease = "https://www.toolhub.example/api/";

    /// <summary>
    /// The release host, unless the CALNEDEX_API_BASE environment variable names another base
    /// (for example the loopback licence stand-in); the develop constant is not read by any shown code.
    /// </summary>
    public static string ApiBasePath => Environment.GetEnvironmentVariable("CALNEDEX_API_BASE") ?? c_apiBaseRelease;
}
