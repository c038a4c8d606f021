// Stand-in for the Stream Deck plug-in toolkit (not served): an action whose key settings are
// kept as a model of type T, read from payload.settings.settingsModel.
using System.Text.Json;
using StreamDeckLib.Messages;

namespace StreamDeckLib
{
    public abstract class BaseStreamDeckActionWithSettingsModel<T> : BaseStreamDeckAction
    {
        internal static readonly JsonSerializerOptions s_jsonOptions = new() { PropertyNameCaseInsensitive = true };

        /// <summary>
        /// Starts with the model's defaults; willAppear and didReceiveSettings replace it with the
        /// settings the key carries.
        /// </summary>
        public T SettingsModel { get; set; } = Activator.CreateInstance<T>();

        public override Task OnDidReceiveSettings(StreamDeckEventPayload args)
        {
            SetModelProperties(args);
            return Task.CompletedTask;
        }

        public override Task OnWillAppear(StreamDeckEventPayload args)
        {
            SetModelProperties(args);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Keys missing from settingsModel keep the model's defaults. A key without settingsModel
        /// leaves the model as it is.
        /// </summary>
        protected void SetModelProperties(StreamDeckEventPayload args)
        {
            var settingsModel = args.payload?.settings?["settingsModel"];
            if (settingsModel is null) return;

            SettingsModel = settingsModel.Deserialize<T>(s_jsonOptions) ?? SettingsModel;
        }
    }
}
