/*
 * Extension helpers for strings: indenting text after line breaks, and converting strings or
 * unsigned integers to enum values.
 */
using System;

namespace MimeDex
{
    public static class Extensions
    {
        /// <summary>
        /// Adds one tab after each run of newlines and tabs, before the next other character:
        /// "a\nb" becomes "a\n\tb"; trailing newlines get none.
        /// </summary>
        public static string StringFormater(this string text)
        {
            string result = "";

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                result += c;
                if (c == '\n')
                {
                    do
                    {
                        if (i + 1 >= text.Length)
                            break;
                        i++;
                        c = text[i];
                        if (!(c == '\n' || c == '\t'))
                        {
                            result += '\t';
                            result += c;
                        }
                        else
                            result += c;
                    }
                    while (c == '\n' || c == '\t');
                }
            }

            return result;
        }

        public static T ToEnum<T>(this string enumString)
            where T : struct
        {
            // Matching ignores case; an unknown name falls back to the enum value zero.
            var parseSuccess = Enum.TryParse(enumString, true, out T result);

            return !parseSuccess ? ToEnum<T>(0u) : result;
        }

        public static T ToEnum<T>(this uint enumInt)
        {
            // Values with no named member are returned as is, not rejected.
            return (T)Enum.ToObject(typeof(T), enumInt);
        }
    }
}
