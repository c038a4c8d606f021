// Stand-in for the activation API (the licence server, which can't be had here): a loopback HTTP
// server that refuses every ms2/* route (activate, activation/start, email, verify, release) with
// 403 and a body in the shape of Ms2ActivationResponse: Status "NotFound", no token, no expiry.
// Any other path is 404. Nothing is ever activated through it. Each request is printed.
using System.Net;
using System.Text;
using System.Text.Json;

namespace LicenceServer;

public sealed class LicenceApiServer : IDisposable
{
    private readonly HttpListener _listener = new();

    /// <summary>The API base to give CALNEDEX_API_BASE, e.g. http://127.0.0.1:5180/api/.</summary>
    public String BaseAddress { get; }

    public LicenceApiServer(Int32 port)
    {
        BaseAddress = $"http://127.0.0.1:{port}/api/";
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

            var path = context.Request.Url!.AbsolutePath;
            var refused = path.StartsWith("/api/ms2/", StringComparison.Ordinal);
            Console.WriteLine($"{context.Request.HttpMethod} {path} -> {(refused ? "403 refused" : "404")}");

            var body = refused
                ? JsonSerializer.Serialize(new { Status = "NotFound", Token = (String?)null, Expiry = default(DateTime) })
                : "";
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = refused ? 403 : 404;
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}
