// Stand-in for the Stream Deck app's side of the plug-in connection: a WebSocket server on this
// machine (loopback) that takes the plug-in's registration, sends it events and collects every
// message it sends back.
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Channels;

namespace StreamDeckHost
{
    public sealed class StreamDeckAppServer : IDisposable
    {
        private readonly HttpListener _listener = new();
        private readonly Channel<JsonObject> _received = Channel.CreateUnbounded<JsonObject>();
        private readonly SemaphoreSlim _sendLock = new(1, 1);
        private WebSocket? _socket;

        /// <summary>
        /// Port 0 takes a free port.
        /// </summary>
        public StreamDeckAppServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Port = port;
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
        }

        public int Port { get; }

        /// <summary>
        /// Waits for the plug-in to connect and returns its registration message.
        /// </summary>
        public async Task<JsonObject> AcceptPluginAsync(TimeSpan timeout)
        {
            var context = await _listener.GetContextAsync().WaitAsync(timeout);
            if (!context.Request.IsWebSocketRequest)
            {
                context.Response.StatusCode = 400;
                context.Response.Close();
                throw new InvalidOperationException("The plug-in did not ask for a WebSocket.");
            }

            _socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
            _ = Task.Run(ReceiveLoopAsync);
            return await ReceiveAsync(timeout) ?? throw new TimeoutException("The plug-in did not register.");
        }

        public async Task CloseAsync()
        {
            if (_socket?.State == WebSocketState.Open)
            {
                await _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "done", CancellationToken.None);
            }
        }

        public void Dispose()
        {
            _socket?.Dispose();
            _listener.Close();
        }

        /// <summary>
        /// The next message from the plug-in, or null when none comes within the timeout or the
        /// connection has closed.
        /// </summary>
        public async Task<JsonObject?> ReceiveAsync(TimeSpan timeout)
        {
            using var cancel = new CancellationTokenSource(timeout);
            try
            {
                return await _received.Reader.ReadAsync(cancel.Token);
            }
            catch (Exception e) when (e is OperationCanceledException or ChannelClosedException)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends one event as the Stream Deck app does: event, action, context, device, payload.
        /// </summary>
        public async Task SendEventAsync(string eventName, string? action, string? context, JsonObject? payload)
        {
            var message = new JsonObject { ["event"] = eventName };
            if (action is not null) message["action"] = action;
            if (context is not null) message["context"] = context;
            message["device"] = "device1";
            if (payload is not null) message["payload"] = payload;

            var socket = _socket ?? throw new InvalidOperationException("No plug-in is connected.");
            await _sendLock.WaitAsync();
            try
            {
                await socket.SendAsync(Encoding.UTF8.GetBytes(message.ToJsonString()), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                _sendLock.Release();
            }
        }

        private async Task ReceiveLoopAsync()
        {
            var buffer = new byte[64 * 1024];
            using var message = new MemoryStream();
            try
            {
                while (_socket!.State == WebSocketState.Open)
                {
                    var result = await _socket.ReceiveAsync(buffer, CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close) break;

                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage) continue;

                    if (JsonNode.Parse(message.ToArray()) is JsonObject received) await _received.Writer.WriteAsync(received);
                    message.SetLength(0);
                }
            }
            catch (WebSocketException)
            {
            }
            finally
            {
                _received.Writer.TryComplete();
            }
        }
    }
}
