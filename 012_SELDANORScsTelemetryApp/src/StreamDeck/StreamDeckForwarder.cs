using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SELDANOR.ScsTelemetryApp.Utils;


namespace SELDANOR.ScsTelemetryApp.StreamDeck;

/// <summary>
/// Represents the result of a <see cref="StreamDeckForwarder.StartAsync"/> call.
/// </summary>
public sealed class StartResult
{
    /// <summary>
    /// The port the caller requested the Stream Deck forwarder to start on.
    /// </summary>
    public int RequestedPort { get; init; }

    /// <summary>
    /// The port the Stream Deck forwarder actually started on. May differ from
    /// <see cref="RequestedPort"/> if the requested port was unavailable and a
    /// fallback was used.
    /// </summary>
    public int ActualPort { get; init; }

    /// <summary>
    /// <c>true</c> when the forwarder had to bind to a port other than the one the
    /// caller requested.
    /// </summary>
    public bool PortFallbackOccurred => ActualPort != RequestedPort;
}

/// <summary>
/// WebSocket forwarder between Stream Deck plugin and the native telemetry app.
/// </summary>
public sealed class StreamDeckForwarder : IAsyncDisposable
{
    /// <summary>
    /// The maximum number of random fallback ports to try when the requested port is unavailable.
    /// </summary>
    const int MaxFallbackAttempts = 3;

    /// <summary>
    /// Ephemeral port range (IANA RFC 6335): ports 49152–65535 are dynamic/private and
    /// not assigned to any well-known service, making them ideal random fallback targets.
    /// </summary>
    const int EphemeralPortMin = 49152;

    /// <summary>
    /// Upper bound of the IANA ephemeral port range.
    /// </summary>
    const int EphemeralPortMax = 65535;

    /// <summary>
    /// All active WebSocket clients, keyed by a unique connection ID.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, WebSocket> _clients = new();

    private IWebHost? _host;
    private int _port;
    private int _requestedPort;

    private static readonly ILogger Logger = AppLogging.CreateLogger("StreamDeckForwarder");
    /// <summary>
    /// The plugin finds the forwarder through this file: it holds the port number while running and
    /// is deleted on stop.
    /// </summary>
    private static readonly string PortFilePath = Path.Combine(Filesystem.AppDataRoot, "StreamDeck", "streamdeck.port.txt");

    /// <summary>
    /// Raised whenever the number of connected Stream Deck clients changes,
    /// passing the new count.
    /// </summary>
    public event Action<int>? ClientCountChanged;

    /// <summary>
    /// Factory invoked when a new client connects to produce messages that are
    /// immediately sent to that client.
    /// </summary>
    public Func<CancellationToken, ValueTask<object?[]>>? InitialMessagesFactory { get; set; }

    /// <summary>
    /// Raised when an application message is received from a connected Stream Deck client.
    /// <para>
    /// The <see cref="JsonElement"/> parameter is the root JSON object of the message and
    /// <b>must not be used after this callback returns</b> — the underlying
    /// <see cref="JsonDocument"/> is disposed immediately after invocation.
    /// Any data that needs to outlive this call must be extracted synchronously
    /// (e.g.&#160;via <see cref="JsonElement.GetString"/>) before returning.
    /// </para>
    /// <para>
    /// Handlers are called on the WebSocket receive-loop task, concurrently with
    /// publish operations — they must not block the calling task.
    /// </para>
    /// </summary>
    /// <example>
    /// <code>
    /// forwarder.MessageReceived += (type, body) =>
    /// {
    ///     // Correct: extract the value synchronously before body is disposed.
    ///     string keystroke = body.TryGetProperty("keystroke", out var ks) &amp;&amp; ks.ValueKind == JsonValueKind.String
    ///         ? ks.GetString()! : "";
    ///     _ = HandleAsync(type, keystroke); // async is fine
    ///
    ///     // WRONG: do not capture body in an async lambda or return body from the delegate.
    ///     // var captured = body; // use-after-dispose
    /// };
    /// </code>
    /// </example>
    public event Action<string, JsonElement>? MessageReceived;

    /// <summary>
    /// Indicates whether the forwarder is currently running.
    /// </summary>
    public bool IsRunning => _host is not null;

    /// <summary>
    /// The port the forwarder is actually listening on, or zero if not running.
    /// </summary>
    public int Port => _port;

    /// <summary>
    /// The port originally requested by the caller. May differ from <see cref="Port"/>
    /// if a fallback port was used. Zero if the forwarder has never been started.
    /// </summary>
    public int RequestedPort => _requestedPort;

    /// <summary>
    /// <c>true</c> when the forwarder had to bind to a port other than the one the
    /// caller requested. Always <c>false</c> when not running.
    /// </summary>
    public bool PortFallbackOccurred => _host is not null && _port != _requestedPort;

    /// <summary>
    /// Number of currently connected Stream Deck clients.
    /// </summary>
    public int ClientCount => _clients.Count;

    /// <summary>
    /// Starts the WebSocket server on the specified port using the Kestrel web host.
    /// </summary>
    /// <remarks>
    /// If <paramref name="port"/> is already in use the method falls back to
    /// trying <see cref="MaxFallbackAttempts"/> ports chosen at random from the
    /// <see cref="EphemeralPortMin"/>–<see cref="EphemeralPortMax"/> IANA ephemeral range.
    /// Each candidate is pre-checked before attempting to bind; if all
    /// candidates are unavailable an <see cref="InvalidOperationException"/> is thrown.
    /// </remarks>
    public async Task<StartResult> StartAsync(int port, CancellationToken ct = default)
    {
        // A second call while running does not rebind. The result carries the new argument as
        // RequestedPort, but _requestedPort keeps its first value.
        if (_host is not null)
        {
            return new StartResult { RequestedPort = port, ActualPort = _port };
        }

        _requestedPort = port;

        // Build the candidate list: the originally requested port followed by
        // MaxFallbackAttempts random ephemeral ports.
        int[] candidates = new int[MaxFallbackAttempts + 1];
        candidates[0] = port;

        for (int i = 1; i < candidates.Length; i++)
        {
            // The upper bound of Next is exclusive, so the +1 makes 65535 reachable. Candidates
            // are not deduplicated and may repeat each other or the requested port. With 3
            // fallbacks the array holds 4 ports.
            candidates[i] = Random.Shared.Next(EphemeralPortMin, EphemeralPortMax + 1);
        }

        Exception? lastException = null;

        // The pre-check and the Kestrel bind are separate steps, so another process can take the
        // port in between. The address-in-use catch below handles that.
        foreach (int candidate in candidates)
        {
            // Pre-check: attempt to bind a plain TCP listener to detect in-use ports
            // outside of Kestrel.
            if (!IsPortAvailable(candidate))
            {
                Logger.LogWarning("Port {Port} is already in use (pre-check). Skipping.", candidate);
                continue;
            }

            try
            {
                await TryStartOnPort(candidate, ct);
                // The port file is written only after the host has started, so the plugin never
                // reads a port nobody is listening on. A write failure is only logged, and the
                // start still succeeds.
                WritePortFile(candidate);

                if (candidate != port)
                {
                    Logger.LogWarning(
                        "Configured port {ConfiguredPort} was unavailable. Stream Deck forwarder started on fallback port {ActualPort}.",
                        port, candidate);
                }
                else
                {
                    Logger.LogInformation("Stream Deck forwarder started on port {Port}.", candidate);
                }

                return new StartResult { RequestedPort = port, ActualPort = candidate };
            }
            catch (IOException ex) when (IsAddressInUse(ex))
            {
                // A bind conflict reaches here as an IOException that wraps a SocketException.
                // Only that case moves on to the next candidate; any other failure is rethrown
                // below and ends StartAsync. _host is reset so IsRunning stays false.
                Logger.LogWarning(ex, "Port {Port} became unavailable between pre-check and bind. Trying next candidate.", candidate);
                lastException = ex;
                _host = null;
                continue;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Failed to start Stream Deck forwarder on port {Port}.", candidate);
                _host = null;
                lastException = ex;
                throw;
            }
        }

        // Reached only when every candidate failed. lastException is null when all of them failed
        // only the pre-check, because pre-check failures do not set it.
        string message = $"Failed to start Stream Deck forwarder: port {port} and {MaxFallbackAttempts} random fallback ports were all unavailable.";
        Logger.LogError(message);
        throw new InvalidOperationException(message, lastException);
    }

    /// <summary>
    /// Builds and starts the Kestrel host on <paramref name="port"/>.
    /// Throws on failure so the caller can decide whether to retry.
    /// </summary>
    private async Task TryStartOnPort(int port, CancellationToken ct)
    {
        Logger.LogInformation("Attempting to start Stream Deck forwarder on port {Port}.", port);

        _host = new WebHostBuilder()
            .UseKestrel()
            .UseUrls($"http://127.0.0.1:{port}")
            .ConfigureServices(s => s.AddLogging(b => b.AddProvider(AppLogging.CreateFileProvider())))
            .Configure(app =>
            {
                app.UseWebSockets(new WebSocketOptions
                {
                    // Keep-alive so the OS detects half-open connections that are
                    // silently dropped without a TCP close frame (e.g. PC sleep/resume).
                    KeepAliveInterval = TimeSpan.FromSeconds(30)
                });

                // Every path is served by this one handler. Plain HTTP requests get 426 with no
                // body.
                app.Run(async ctx =>
                {
                    if (!ctx.WebSockets.IsWebSocketRequest)
                    {
                        ctx.Response.StatusCode = StatusCodes.Status426UpgradeRequired;
                        return;
                    }

                    // Disposed when the handler returns, which happens after ReceiveLoop's finally
                    // has removed the client.
                    using var socket = await ctx.WebSockets.AcceptWebSocketAsync();
                    var clientId = Guid.NewGuid();

                    // The client is counted and reachable by BroadcastAsync before the hello and
                    // initial messages are sent.
                    _clients[clientId] = socket;
                    ClientCountChanged?.Invoke(_clients.Count);

                    // This token is the one passed to StartAsync and is captured by the request
                    // handler, so cancelling it ends every client's receive loop, not only the
                    // startup.
                    await OnClientConnected(socket, ct);
                    await ReceiveLoop(clientId, socket, ct);
                });
            })
            .Build();

        _port = port;
        await _host.StartAsync(ct);
    }

    /// <summary>
    /// Returns <c>true</c> if <paramref name="port"/> is not currently in use by any TCP listener.
    /// </summary>
    private static bool IsPortAvailable(int port)
    {
        try
        {
            // The listener is stopped and disposed immediately. It only proves that a bind
            // succeeded at this moment.
            using var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            listener.Stop();
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    /// <summary>
    /// Traverses the exception chain to find a <see cref="SocketException"/> with
    /// <c>AddressAlreadyInUse</c> — either directly or wrapped inside another exception.
    /// </summary>
    private static bool IsAddressInUse(Exception ex)
    {
        for (Exception? e = ex; e is not null; e = e.InnerException)
        {
            if (e is SocketException sox && sox.SocketErrorCode == SocketError.AddressAlreadyInUse)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stops the WebSocket server and closes all connected client sockets.
    /// </summary>
    public async Task StopAsync(CancellationToken ct = default)
    {
        var host = _host;

        if (host is null)
        {
            return;
        }

        // Cleared before any await, so IsRunning turns false at once and a repeated StopAsync
        // returns early.
        _host = null;

        Logger.LogInformation("Stopping Stream Deck forwarder.");

        foreach (var kvp in _clients)
        {
            try
            {
                // Close failures are logged and skipped, so one broken client cannot stop the
                // shutdown.
                await kvp.Value.CloseAsync(WebSocketCloseStatus.NormalClosure, "stopping", ct);
            }
            catch (Exception ex)
            {
                Logger.LogDebug(ex, "Failed to close WebSocket client during stop.");
            }
        }

        // ClientCountChanged is not raised here. Each receive loop's finally raises it as the loop
        // exits.
        _clients.Clear();

        await host.StopAsync(ct);
        host.Dispose();

        // Deleted only after the host has stopped, so the file exists for as long as the port is
        // served.
        DeletePortFile();

        Logger.LogInformation("Stream Deck forwarder stopped.");
    }

    /// <inheritdoc />
    public async ValueTask DisposeAsync()
    {
        await StopAsync();
    }

    /// <summary>
    /// Writes the active forwarder port to the port file.
    /// </summary>
    private static void WritePortFile(int port)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PortFilePath)!);
            File.WriteAllText(PortFilePath, port.ToString());
            Logger.LogInformation("Port file written: {Path} = {Port}", PortFilePath, port);
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ex, "Failed to write port file: {Path}", PortFilePath);
        }
    }

    /// <summary>
    /// Deletes the port file so the plugin knows the forwarder is no longer running.
    /// </summary>
    private static void DeletePortFile()
    {
        try
        {
            if (File.Exists(PortFilePath))
            {
                File.Delete(PortFilePath);
                Logger.LogInformation("Port file deleted: {Path}", PortFilePath);
            }
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ex, "Failed to delete port file: {Path}", PortFilePath);
        }
    }

    /// <summary>
    /// Serialises <paramref name="message"/> to JSON and sends it to all connected clients.
    /// </summary>
    public async Task BroadcastAsync<T>(T message, CancellationToken ct = default)
    {
        // Serialised once, and the same segment is shared by all clients. Sends run one after
        // another, so a slow client delays the rest.
        var json = JsonSerializer.Serialize(message);
        var bytes = Encoding.UTF8.GetBytes(json);
        var segment = new ArraySegment<byte>(bytes);

        foreach (var kvp in _clients)
        {
            var ws = kvp.Value;

            // Closed or closing sockets are skipped. Send failures are logged and do not stop the
            // loop.
            if (ws.State == WebSocketState.Open)
            {
                try
                {
                    await ws.SendAsync(segment, WebSocketMessageType.Text, true, ct);
                }
                catch (Exception ex)
                {
                    Logger.LogDebug(ex, "Failed to send message to WebSocket client.");
                }
            }
        }
    }

    /// <summary>
    /// Continuously reads incoming WebSocket messages for a single client until the
    /// connection closes or the cancellation token fires. Reassembles multi-fragment
    /// messages before dispatching them to <see cref="OnClientMessage"/>.
    /// </summary>
    private async Task ReceiveLoop(Guid id, WebSocket socket, CancellationToken ct)
    {
        // 16 KiB caps the size of a reassembled message at 16384 bytes.
        var buffer = new byte[16 * 1024];

        try
        {
            while (!ct.IsCancellationRequested && socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result;

                try
                {
                    // Cancellation, protocol errors and disposal all end the loop quietly, and the
                    // finally block still runs.
                    result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), ct);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (WebSocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                if (result.MessageType == WebSocketMessageType.Close)
                {
                    break;
                }

                int totalCount = result.Count;

                while (!result.EndOfMessage)
                {
                    // Stop reading fragments once the buffer is full.
                    if (totalCount >= buffer.Length)
                    {
                        // A message longer than the 16384-byte buffer stops here, and only the
                        // bytes received so far are decoded and dispatched.
                        break;
                    }

                    // Continue receiving into the remaining buffer space.
                    try
                    {
                        result = await socket.ReceiveAsync(
                            new ArraySegment<byte>(buffer, totalCount, buffer.Length - totalCount),
                            ct);
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (WebSocketException)
                    {
                        return;
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }

                    totalCount += result.Count;

                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        return;
                    }
                }

                if (totalCount > 0)
                {
                    var text = Encoding.UTF8.GetString(buffer, 0, totalCount);
                    // Awaited, so one client's messages are handled strictly in order and the next
                    // receive starts only after handlers return. An exception from a handler
                    // leaves the loop through the finally block, which drops this client.
                    await OnClientMessage(id, text, ct);
                }
            }
        }
        finally
        {
            // Runs on every exit path, including returns from the receive catches and handler
            // exceptions, so _clients never keeps a finished connection.
            _clients.TryRemove(id, out _);
            ClientCountChanged?.Invoke(_clients.Count);

            Logger.LogInformation("Stream Deck client disconnected.");

            try
            {
                // Only Open and CloseReceived can still send a close frame. CloseReceived
                // completes the handshake after the client itself closed.
                if (socket.State == WebSocketState.Open ||
                    socket.State == WebSocketState.CloseReceived)
                {
                    await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "bye", ct);
                }
            }
            catch (Exception ex)
            {
                Logger.LogDebug(ex, "Failed to close WebSocket during receive loop cleanup.");
            }
        }
    }

    /// <summary>
    /// Serialises <paramref name="message"/> to JSON and sends it to a single WebSocket client.
    /// </summary>
    public Task SendAsync(WebSocket ws, object message, CancellationToken ct)
    {
        var json = JsonSerializer.Serialize(message);
        var bytes = Encoding.UTF8.GetBytes(json);
        return ws.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, ct);
    }

    /// <summary>
    /// Logs the connection then asks <see cref="InitialMessagesFactory"/> for any messages
    /// that should be sent immediately, and dispatches them to the newly connected client.
    /// </summary>
    private async Task OnClientConnected(WebSocket socket, CancellationToken ct)
    {
        Logger.LogInformation("Stream Deck client connected.");

        try
        {
            // Hello always goes out before any factory messages, and its failure does not stop
            // them.
            await SendAsync(socket, new { type = "hello", source = "telemetry-app" }, ct);
        }
        catch (Exception ex)
        {
            Logger.LogDebug(ex, "Failed to send hello message to new client.");
        }

        if (InitialMessagesFactory is not null)
        {
            object?[] messages;

            try
            {
                // If the factory fails, all initial messages are skipped, but the client stays
                // connected and its receive loop still runs.
                messages = await InitialMessagesFactory(ct);
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex, "Failed to retrieve initial messages for new client.");
                return;
            }

            // Null entries are skipped, and one failed send does not stop the remaining messages.
            foreach (var message in messages)
            {
                if (message is null)
                {
                    continue;
                }

                try
                {
                    await SendAsync(socket, message, ct);
                }
                catch (Exception ex)
                {
                    Logger.LogDebug(ex, "Failed to send initial message to new client.");
                }
            }

            Logger.LogInformation("Stream Deck initial messages sent.");
        }
    }

    /// <summary>
    /// Parses an incoming JSON message from a Stream Deck client and routes it by type.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="JsonElement"/> passed to <see cref="MessageReceived"/> is only valid
    /// synchronously inside that call. Handlers must extract all needed values (e.g. via
    /// <see cref="JsonElement.GetString"/>) before returning.
    /// </para>
    /// <para>
    /// Malformed JSON is logged and ignored.
    /// </para>
    /// </remarks>
    private async Task OnClientMessage(Guid clientId, string json, CancellationToken ct)
    {
        JsonDocument doc;
        try
        {
            // Invalid JSON is dropped, and the connection stays open.
            doc = JsonDocument.Parse(json);
        }
        catch (Exception ex)
        {
            Logger.LogDebug(ex, "Failed to parse incoming WebSocket message as JSON.");
            return;
        }

        using (doc)
        {
            var root = doc.RootElement;

            // Messages without a non-blank string "type" are ignored.
            if (!root.TryGetProperty("type", out var typeProp) ||
                typeProp.ValueKind != JsonValueKind.String)
            {
                return;
            }

            var type = typeProp.GetString();

            if (string.IsNullOrWhiteSpace(type))
            {
                return;
            }

            // Keepalive ping/pong
            if (type == "ping")
            {
                // Ping is answered here and never reaches MessageReceived. The socket is looked up
                // by id because only the id is passed in.
                if (_clients.TryGetValue(clientId, out var ws) &&
                    ws.State == WebSocketState.Open)
                {
                    try
                    {
                        await SendAsync(ws, new { type = "pong" }, ct);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogDebug(ex, "Failed to send pong to WebSocket client.");
                    }
                }

                return;
            }

            // Dispatch synchronously while the document is still alive.
            // Handlers that need async work must extract all required values from
            // `root` before returning (e.g. capture strings) to avoid use-after-dispose.
            MessageReceived?.Invoke(type, root);
        }
    }
}
