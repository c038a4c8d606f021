using ModsStudio2Library.Models;
using System;

namespace ModsStudio2Library.Logic
{
    /// <summary>
    /// <see cref="Exception"/> thrown when an error occurs during the build of the mod
    /// </summary>
    internal class BuildException : Exception
    {
        /// <inheritdoc cref="BuildException"/>
        /// <param name="message">the message of the exception</param>
        /// <param name="template">the template of the mod</param>
        /// <param name="action">the action that failed</param>
        public BuildException(string message, Template template, Action action) : base(GenerateMessage(message, template, action))
        {
        }

        /// <summary>
        /// Builds a three-line report of template, action type and message, joined with the
        /// platform newline.
        /// </summary>
        private static string GenerateMessage(string message, Template template, Action action)
        {
            string newline = Environment.NewLine;

            // A null TemplateName falls back to the template's runtime type name, so the report
            // always names the template.
            return "Error occured while building your mod:" +
                newline +
                $"Mod template: {template.TemplateName ?? template.GetType().ToString()}" +
                newline +
                $"Build action: {action.GetType()}" +
                newline +
                $"Message: {message}";
        }
    }
}
