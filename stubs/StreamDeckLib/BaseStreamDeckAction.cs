// Stand-in for the Stream Deck plug-in toolkit (not served): the base of every action. One
// instance serves one key or dial (context); ConnectionManager calls the handler of each event.
using StreamDeckLib.Messages;

namespace StreamDeckLib
{
    public abstract class BaseStreamDeckAction
    {
        public ConnectionManager Manager { get; internal set; } = null!;

        public virtual Task OnApplicationDidTerminateAsync(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnDeviceDidConnect(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnDialRotate(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnDialUp(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnDidReceiveSettings(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnKeyDown(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnKeyUp(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnPropertyInspectorDidAppear(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnTouchTap(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnWillAppear(StreamDeckEventPayload args) => Task.CompletedTask;

        public virtual Task OnWillDisappear(StreamDeckEventPayload args) => Task.CompletedTask;
    }
}
