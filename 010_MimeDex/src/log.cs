/*
 * Static logger entry point that accepts any number of message strings.
 */
namespace MimeDex
{
    public static class Log
    {
        public static void Write(params string[] messages)
        {
        }
    }
}
