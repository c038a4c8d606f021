using RestSharp;

using CalneDex.Api;

namespace ModsStudio2Library.Utils.CalneDex.Api.ModsStudio2
{
    /// <summary>
    /// Release information of Mods Studio 2 from the same API as the activation calls.
    /// </summary>
    public static class Ms2Updates
    {
        /// <summary>
        /// The latest release, or null when the API refuses or cannot be reached.
        /// </summary>
        public static ReleaseData GetLatestRelease()
        {
            var client = new RestClient(Endpoints.ApiBasePath);
            var request = new RestRequest("ms2/release/latest");
            var response = client.Get<ReleaseData>(request);
            return response.IsSuccessful ? response.Data : null;
        }

        public class ReleaseData
        {
            public string Version { get; set; }
            public string Changelog { get; set; }
            public ReleaseLinks Links { get; set; }
        }

        public class ReleaseLinks
        {
            public string Primary { get; set; }
            public string PrimaryZip { get; set; }
        }
    }
}
