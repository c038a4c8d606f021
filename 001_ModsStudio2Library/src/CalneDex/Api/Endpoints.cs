namespace CalneDex.Api;

public static class Endpoints
{
    private const string c_apiBaseDevelop = "https://localhost:5001/api/";
    private const string c_apiBaseRelease = "https://www.toolhub.example/api/";

    /// <summary>
    /// Always points at the release host; the develop constant is not read by any shown code.
    /// </summary>
    public static string ApiBasePath => c_apiBaseRelease;
}
