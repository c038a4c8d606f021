using System.Runtime.CompilerServices;

namespace VelmeTec
{
    /// <summary>
    /// Offers one Write entry point, with the caller's member name filled in automatically; since
    /// LOGGING_ENABLED is a false constant, each call returns at once.
    /// </summary>
    public static class Log
    {
        private const string c_logFile = "D:\\StreamDeckLogMS2.txt";
        private const string c_logOnly = "";
        public const bool LOGGING_ENABLED = false;

        public static void Write(string message, [CallerMemberName] string caller = "")
        {
            if (LOGGING_ENABLED == false) return;
        }
    }
}
