// Stand-in for the Patreon v2 API (a third-party server that can't be had here): a loopback HTTP
// server that serves one campaign's tiers and its members in pages, in the JSON:API shape that
// ActivationLibrary's PatreonService reads, from a JSON file of this form:
// { "campaign": "256209",
//   "tiers":   [ { "id": "1", "attributes": { "title": "Trucker", "amount_cents": 500 } } ],
//   "members": [ { "id": "m1", "attributes": { "email": "a@b.c", ... }, "tiers": [ "1" ] } ] }
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace PatreonApi;

/// <summary>
/// Serves one campaign from a JSON file on loopback: /campaigns/{id} gives the campaign with its
/// tier links, plus the tiers themselves when include=tiers, and /campaigns/{id}/members gives
/// members a page at a time with a next link while more remain. Unlike the Patreon API, it never
/// checks an Authorization header, so requests with or without a token are answered alike.
/// </summary>
public sealed class PatreonApiServer : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly JsonObject _data;

    /// <summary>Base address to give the service's HttpClient, e.g. http://127.0.0.1:5123/.</summary>
    public String BaseAddress { get; }

    public PatreonApiServer(String jsonFile, Int32 port)
    {
        _data = JsonNode.Parse(File.ReadAllText(jsonFile))!.AsObject();
        BaseAddress = $"http://127.0.0.1:{port}/";
        _listener.Prefixes.Add(BaseAddress);
        _listener.Start();
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }

            var (status, body) = Answer(context.Request.Url!);
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/vnd.api+json";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    private (Int32, String) Answer(Uri url)
    {
        var path = url.AbsolutePath.Trim('/').Split('/');
        var query = System.Web.HttpUtility.ParseQueryString(url.Query);
        if (path.Length < 2 || path[0] != "campaigns" || path[1] != (String?)_data["campaign"])
            return (404, """{"errors":[{"status":"404","title":"Not Found"}]}""");

        if (path.Length == 2)
            return (200, Campaign(query["include"] == "tiers").ToJsonString());
        if (path.Length == 3 && path[2] == "members")
            return (200, MembersPage(url, query).ToJsonString());
        return (404, """{"errors":[{"status":"404","title":"Not Found"}]}""");
    }

    private JsonObject Campaign(Boolean includeTiers)
    {
        var tiers = _data["tiers"]?.AsArray() ?? new JsonArray();
        var links = new JsonArray(tiers.Select(t => (JsonNode)new JsonObject { ["id"] = t!["id"]!.DeepClone(), ["type"] = "tier" }).ToArray());
        var result = new JsonObject
        {
            ["data"] = new JsonObject
            {
                ["id"] = _data["campaign"]!.DeepClone(),
                ["type"] = "campaign",
                ["relationships"] = new JsonObject { ["tiers"] = new JsonObject { ["data"] = links } },
            },
        };
        if (includeTiers)
            result["included"] = new JsonArray(tiers.Select(t => (JsonNode)new JsonObject
            {
                ["id"] = t!["id"]!.DeepClone(),
                ["type"] = "tier",
                ["attributes"] = t["attributes"]?.DeepClone(),
            }).ToArray());
        return result;
    }

    private JsonObject MembersPage(Uri url, System.Collections.Specialized.NameValueCollection query)
    {
        var members = _data["members"]?.AsArray() ?? new JsonArray();
        var size = Int32.TryParse(query["page[size]"], out var s) && s > 0 ? s : 20;
        // The cursor is a plain member offset, unlike Patreon's opaque cursor strings: with size
        // 20, cursor 20 gives members 20 to 39.
        var start = Int32.TryParse(query["page[cursor]"], out var c) ? c : 0;
        var fields = query["fields[member]"]?.Split(',');

        var page = members.Skip(start).Take(size).Select(m =>
        {
            var attributes = m!["attributes"]?.AsObject() ?? new JsonObject();
            var kept = new JsonObject();
            foreach (var (name, value) in attributes)
                if (fields == null || fields.Contains(name))
                    kept[name] = value?.DeepClone();
            var tierLinks = (m["tiers"]?.AsArray() ?? new JsonArray())
                .Select(id => (JsonNode)new JsonObject { ["id"] = id!.DeepClone(), ["type"] = "tier" }).ToArray();
            return (JsonNode)new JsonObject
            {
                ["id"] = m["id"]!.DeepClone(),
                ["type"] = "member",
                ["attributes"] = kept,
                ["relationships"] = new JsonObject { ["currently_entitled_tiers"] = new JsonObject { ["data"] = new JsonArray(tierLinks) } },
            };
        }).ToArray();

        var result = new JsonObject { ["data"] = new JsonArray(page) };
        if (start + size < members.Count)
        {
            var next = System.Web.HttpUtility.ParseQueryString(url.Query);
            next["page[cursor]"] = (start + size).ToString();
            result["links"] = new JsonObject { ["next"] = $"{BaseAddress.TrimEnd('/')}{url.AbsolutePath}?{next}" };
        }
        return result;
    }

    public void Dispose() => _listener.Close();
}
