using System.Net.Http;
using System.Text.Json;

namespace ModsStudio2Library.Utils.GitHub;

/// <summary>
/// Reads a public GitHub repository: lists its files and folders and downloads a file by its path.
/// </summary>
public class GitHubRepoUtility
{
    /// <summary>GitHub's REST API; a setting, so other hosts can stand in for it.</summary>
    public static string ApiBase { get; set; } = Environment.GetEnvironmentVariable("GITHUB_API_BASE") ?? "https://api.github.com/";

    /// <summary>Where the files' raw contents are served.</summary>
    public static string RawBase { get; set; } = Environment.GetEnvironmentVariable("GITHUB_RAW_BASE") ?? "https://raw.githubusercontent.com/";

    private static readonly HttpClient Client = new HttpClient { DefaultRequestHeaders = { { "User-Agent", "ModsStudio2" } } };

    private readonly string _owner;
    private readonly string _repository;

    public GitHubRepoUtility(string owner, string repository)
    {
        _owner = owner;
        _repository = repository;
    }

    /// <summary>Every file and folder of the default branch, from the repository's recursive tree.</summary>
    public async Task<List<GitHubFileInfo>> GetAllFilesAndFoldersAsync()
    {
        var json = await Client.GetStringAsync($"{ApiBase}repos/{_owner}/{_repository}/git/trees/HEAD?recursive=1");
        using var document = JsonDocument.Parse(json);
        return document.RootElement.GetProperty("tree").EnumerateArray()
            .Select(entry => new GitHubFileInfo
            {
                Path = entry.GetProperty("path").GetString(),
                Sha = entry.GetProperty("sha").GetString(),
                Type = entry.GetProperty("type").GetString()
            })
            .ToList();
    }

    /// <summary>Downloads the file at the repository path to the local path, creating its folder.</summary>
    public async Task DownloadFileAsync(string path, string localPath)
    {
        var bytes = await Client.GetByteArrayAsync($"{RawBase}{_owner}/{_repository}/HEAD/{Uri.EscapeDataString(path).Replace("%2F", "/")}");
        var folder = Path.GetDirectoryName(localPath);
        if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
        await File.WriteAllBytesAsync(localPath, bytes);
    }
}
