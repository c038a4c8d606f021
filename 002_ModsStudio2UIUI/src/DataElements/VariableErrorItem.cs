/*
 * Describes one variable error: the variable's identifier, name, text and group, the identifier
 * and name of its template, and the error text with advice.
 */
using System;

namespace ModsStudio2UI.UI.DataElements
{
    public class VariableErrorItem
    {
        public Guid VariableId { get; set; }
        public string VariableName { get; set; }
        public string VariableText { get; set; }
        public string VariableGroup { get; set; }
        public string TemplateId { get; set; }
        public string TemplateName { get; set; }
        public string ErrorText { get; set; }
        public string ErrorAdvice { get; set; }
    }
}
