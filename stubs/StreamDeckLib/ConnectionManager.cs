// Stand-in for the Stream Deck plug-in toolkit (not served): reads the arguments the Stream Deck
// app starts a plug-in with (-port -pluginUUID -registerEvent -info), connects to the app's
// WebSocket on this machine, registers, makes one action per key (context), hands each event to
// its action and sends what the actions ask for (setImage, setSettings, setFeedback).
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Logging;
using StreamDeckLib.Messages;

namespace StreamDeckLib
{
    public class ConnectionManager
    {
        private readonly Dictionary<string, Type> _actionTypes = new();
        private readonly ConcurrentDictionary<string, BaseStreamDeckAction> _actions = new();
        private readonly ILogger _logger;
        private readonly SemaphoreSlim _sendLock = new(1, 1);
        private ClientWebSocket? _socket;

        private ConnectionManager(int port, string pluginUuid, string registerEvent, string info, ILogger logger)
        {
            Port = port;
            PluginUuid = pluginUuid;
            RegisterEvent = registerEvent;
            Info = info;
            _logger = logger;
        }

        public string Info { get; }
        public string PluginUuid { get; }
        public int Port { get; }
        public string RegisterEvent { get; }

        /// <summary>
        /// Each argument name is followed by its value; all four are needed.
        /// </summary>
        public static ConnectionManager Initialize(string[] args, ILoggerFactory loggerFactory)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i + 1 < args.Length; i += 2) values[args[i]] = args[i + 1];

            string Get(string name) => values.TryGetValue(name, out var value)
                ? value
                : throw new ArgumentException($"The Stream Deck argument {name} is missing.", nameof(args));

            return new ConnectionManager(Int32.Parse(Get("-port")), Get("-pluginUUID"), Get("-registerEvent"), Get("-info"),
                loggerFactory.CreateLogger<ConnectionManager>());
        }

        /// <summary>
        /// Every non-abstract action class carrying [ActionUuid] is registered under its UUID.
        /// </summary>
        public ConnectionManager RegisterAllActions(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(BaseStreamDeckAction).IsAssignableFrom(t)))
            {
                var uuid = type.GetCustomAttribute<ActionUuidAttribute>()?.Uuid;
                if (string.IsNullOrEmpty(uuid)) continue;
                _actionTypes[uuid] = type;
                _logger.LogInformation("Registered {Uuid} as {Type}", uuid, type.Name);
            }

            return this;
        }

        /// <summary>
        /// Connects, registers and handles events until the Stream Deck app closes the connection.
        /// </summary>
        public async Task StartAsync(CancellationToken cancellationToken = default)
        {
            _socket = new ClientWebSocket();
            await _socket.ConnectAsync(new Uri($"ws://127.0.0.1:{Port}"), cancellationToken);
            await SendAsync(new JsonObject { ["event"] = RegisterEvent, ["uuid"] = PluginUuid });
            _logger.LogInformation("Registered plug-in {PluginUuid} on port {Port}", PluginUuid, Port);

            var buffer = new byte[64 * 1024];
            using var message = new MemoryStream();
            while (_socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result;
                try
                {
                    result = await _socket.ReceiveAsync(buffer, cancellationToken);
                }
                catch (WebSocketException)
                {
                    break;
                }

                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                    break;
                }

                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage) continue;

                var text = Encoding.UTF8.GetString(message.ToArray());
                message.SetLength(0);
                await HandleMessageAsync(text);
            }

            _logger.LogInformation("Connection closed");
        }

        public Task SetDialFeedbackAsync(string context, object payload) =>
            SendAsync(new JsonObject { ["event"] = "setFeedback", ["context"] = context, ["payload"] = JsonSerializer.SerializeToNode(payload, payload.GetType()) });

        /// <summary>
        /// Sends an image file of the plug-in folder; an empty path puts back the manifest's image.
        /// </summary>
        public Task SetImageAsync(string context, string imageLocation)
        {
            if (string.IsNullOrEmpty(imageLocation)) return SendImageAsync(context, null);

            var mimeType = Path.GetExtension(imageLocation).ToLowerInvariant() switch
            {
                ".svg" => "image/svg+xml",
                ".jpg" or ".jpeg" => "image/jpeg",
                _ => "image/png",
            };
            return SendImageAsync(context, $"data:{mimeType};base64,{Convert.ToBase64String(File.ReadAllBytes(imageLocation))}");
        }

        /// <summary>
        /// The bitmap is encoded before this returns, so the caller may dispose it at once.
        /// </summary>
        public Task SetPngImageAsync(string context, Bitmap bitmap)
        {
            using var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            return SendImageAsync(context, "data:image/png;base64," + Convert.ToBase64String(stream.ToArray()));
        }

        /// <summary>
        /// The settings are stored as settingsModel, where willAppear gives them back.
        /// </summary>
        public Task SetSettingsAsync(string context, object settingsModel) =>
            SendAsync(new JsonObject
            {
                ["event"] = "setSettings",
                ["context"] = context,
                ["payload"] = new JsonObject { ["settingsModel"] = JsonSerializer.SerializeToNode(settingsModel, settingsModel.GetType()) },
            });

        public Task SetSvgImageAsync(string context, string svgImage) =>
            SendImageAsync(context, "data:image/svg+xml;charset=utf8," + svgImage);

        /// <summary>
        /// Events with a context go to that key's action, made on the first event that names a
        /// registered action and kept while the plug-in runs (a key that appears again gets it back).
        /// Application and device events go to every action.
        /// </summary>
        private async Task HandleMessageAsync(string text)
        {
            StreamDeckEventPayload? args;
            try
            {
                args = JsonSerializer.Deserialize<StreamDeckEventPayload>(text);
            }
            catch (JsonException e)
            {
                _logger.LogWarning("Unreadable message: {Error}", e.Message);
                return;
            }

            if (args is null) return;

            IEnumerable<BaseStreamDeckAction> targets;
            if (args.context is null)
            {
                targets = _actions.Values.ToList();
            }
            else if (_actions.TryGetValue(args.context, out var existing))
            {
                targets = new[] { existing };
            }
            else if (args.action is not null && _actionTypes.TryGetValue(args.action, out var type))
            {
                var created = _actions.GetOrAdd(args.context, _ => CreateAction(type));
                targets = new[] { created };
            }
            else
            {
                _logger.LogDebug("No action for {Event} on {Context}", args.@event, args.context);
                return;
            }

            foreach (var action in targets)
            {
                try
                {
                    await DispatchAsync(action, args);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "{Action} failed on {Event}", action.GetType().Name, args.@event);
                }
            }
        }

        private BaseStreamDeckAction CreateAction(Type type)
        {
            var action = (BaseStreamDeckAction)Activator.CreateInstance(type)!;
            action.Manager = this;
            return action;
        }

        private static Task DispatchAsync(BaseStreamDeckAction action, StreamDeckEventPayload args) => args.@event switch
        {
            "applicationDidTerminate" => action.OnApplicationDidTerminateAsync(args),
            "deviceDidConnect" => action.OnDeviceDidConnect(args),
            "dialRotate" => action.OnDialRotate(args),
            "dialUp" => action.OnDialUp(args),
            "didReceiveSettings" => action.OnDidReceiveSettings(args),
            "keyDown" => action.OnKeyDown(args),
            "keyUp" => action.OnKeyUp(args),
            "propertyInspectorDidAppear" => action.OnPropertyInspectorDidAppear(args),
            "touchTap" => action.OnTouchTap(args),
            "willAppear" => action.OnWillAppear(args),
            "willDisappear" => action.OnWillDisappear(args),
            _ => Task.CompletedTask,
        };

        /// <summary>
        /// Actions send from telemetry threads as well, so one message goes out at a time.
        /// </summary>
        private async Task SendAsync(JsonObject message)
        {
            var socket = _socket ?? throw new InvalidOperationException("StartAsync has not connected yet.");
            var bytes = Encoding.UTF8.GetBytes(message.ToJsonString());
            await _sendLock.WaitAsync();
            try
            {
                if (socket.State == WebSocketState.Open) await socket.SendAsync(bytes, WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                _sendLock.Release();
            }
        }

        private Task SendImageAsync(string context, string? image) =>
            SendAsync(new JsonObject
            {
                ["event"] = "setImage",
                ["context"] = context,
                ["payload"] = new JsonObject { ["image"] = image, ["target"] = 0 },
            });
    }
}
