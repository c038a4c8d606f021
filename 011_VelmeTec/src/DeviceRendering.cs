/*
 * Wraps a directly opened hardware Stream Deck to clear keys, draw bitmaps and set brightness,
 * addressing keys either by flat index or by column and row. One lazily created instance is
 * exposed through Instance, and disposing it disposes the device.
 */
using OpenMacroBoard.SDK;
using StreamDeckSharp;

namespace VelmeTec
{
    public class DeviceRendering : IDisposable
    {
        /// <summary>
        /// The device is opened on the first read of Instance, not at startup.
        /// </summary>
        private static readonly Lazy<DeviceRendering> s_lazyRendering = new(() => new DeviceRendering());

        public static DeviceRendering Instance => s_lazyRendering.Value;
        private readonly IStreamDeckBoard _device;

        public DeviceRendering()
        {
            _device = StreamDeck.OpenDevice();
        }

        public GridKeyPositionCollection Keys => _device.Keys;

        public void ClearKey(int columnIndex, int rowIndex) => ClearKey(GetKeyIndex(columnIndex, rowIndex));

        public void ClearKey(int keyIndex) => _device.ClearKey(keyIndex);

        public void Dispose() => _device.Dispose();

        public void DrawImage(int columnIndex, int rowIndex, KeyBitmap keyBitmap) =>
            DrawImage(GetKeyIndex(columnIndex, rowIndex), keyBitmap);

        public void DrawImage(int keyIndex, KeyBitmap keyBitmap)
        {
            // The bitmap is sent on a pool thread, so DrawImage returns at once and the caller
            // cannot await it or see its errors.
            Task.Run(() =>
            {
                _device.SetKeyBitmap(keyIndex, keyBitmap);
            });
        }

        /// <summary>
        /// Keys are numbered row by row: on a deck 5 keys wide, column 2 row 1 gives 2 + 1 * 5 = 7.
        /// </summary>
        public int GetKeyIndex(int columnIndex, int rowIndex) => columnIndex + rowIndex * _device.Keys.KeyCountX;

        public void SetBrightness(byte brightness) => _device.SetBrightness(brightness);
    }
}
