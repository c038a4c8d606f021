namespace ModsStudio2Library.Utils;

public static class UIHelper
{
    /// <summary>
    /// Help pages, relative to the documentation site.
    /// </summary>
    public static class HelpPath
    {
        public static class ScsReferences
        {
            public const string INTERNAL_NAME_SCS = "/docs/references/internal-name-scs";
            public const string SPAWN_RATIO = "/docs/references/spawn-ratio";
        }
    }
}
