namespace ModsStudio2Library.StreamDeck
{
    /// <summary>
    /// Action UUIDs of the Stream Deck plug-in, as the manifest names them.
    /// </summary>
    public static class StreamDeckUuids
    {
        public const string AMoney = "studio.mods.streamdeck.ms2.money";
        public const string AParking = "studio.mods.streamdeck.ms2.parking";
        public const string ASleep = "studio.mods.streamdeck.ms2.sleep";
        public const string ASpeedLimit = "studio.mods.streamdeck.ms2.speedlimit";
        public const string ATrailer = "studio.mods.streamdeck.ms2.trailer";
    }
}
