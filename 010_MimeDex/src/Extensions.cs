using System;

namespace MimeDex
{
    public static class Extensions
    {
        /// <summary>
        /// After each line break, tabs one extra level the first character that is neither a
        /// newline nor a tab; e.g. "a\nb" becomes "a\n\tb" and "a\n\n\tb" becomes "a\n\n\t\tb".
        /// </summary>
        public static string StringFormater(this string choob)
        {
            string formatedString = "";

            for (int i = 0; i < choob.Length; i++)
            {
                char chara = choob[i];
                formatedString += chara;
                if (chara == '\n')
                {
                    // Copies any run of newlines and tabs unchanged, then indents the next
                    // character; the outer loop continues after it.
                    do
                    {
                        // A break at the end of the text leaves nothing to indent, so no tab is
                        // added.
                        if (i + 1 >= choob.Length)
                            break;
                        i++;
                        chara = choob[i];
                        if (!(chara == '\n' || chara == '\t'))
                        {
                            formatedString += '\t';
                            formatedString += chara;
                        }
                        else
                            formatedString += chara;
                    }
                    while (chara == '\n' || chara == '\t');
                }
            }

            return formatedString;
        }

        public static T ToEnum<T>(this string enumString)
            where T : struct
        {
            var parseSuccess = Enum.TryParse(enumString, true, out T result);

            // A failed parse falls back to the enum member with value 0, even when no such member
            // exists.
            return !parseSuccess ? ToEnum<T>(0u) : result;
        }

        public static T ToEnum<T>(this uint enumInt)
        {
            // Any uint is accepted, including values that match no defined member.
            return (T)Enum.ToObject(typeof(T), enumInt);
        }
    }
}
