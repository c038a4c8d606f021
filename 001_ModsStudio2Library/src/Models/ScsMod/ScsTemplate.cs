using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ModsStudio2Library.Models.ScsMod
{
    /// <summary>
    /// Template of an SCS Software game mod (ATS, ETS2).
    /// </summary>
    public class ScsTemplate : Template
    {
        /// <summary>
        /// Returns the value of the variable that holds the template's internal name, the one that
        /// must be unique in the project, and that variable's name. Null when the template has none.
        /// </summary>
        public string GetInternalName(out string variableName)
        {
            var variable = Variables.FirstOrDefault(v => v.Validators?.OfType<ScsDuplicatedInternalNameValidator>().Any() == true);
            variableName = variable?.Name;
            return variable?.ToString();
        }

        /// <summary>
        /// Brings a template loaded from a saved project up to <paramref name="template"/>, the
        /// current definition of the same template: its variables, actions and texts replace the
        /// saved ones, and the saved values are carried over by variable name.
        /// </summary>
        public virtual void UpdateTemplate(ScsTemplate template)
        {
            var savedVariables = Variables;
            Variables = template.Variables.Duplicate();

            foreach (var variable in Variables)
            {
                var saved = savedVariables.FirstOrDefault(v => v.Name == variable.Name);
                if (saved == null)
                {
                    continue;
                }

                try
                {
                    variable.SetValue(saved.GetValue());
                    // The editor sets IsEnabled from EnabledSource before saving; the build actions read it.
                    if (variable.EnabledSourceNames().Count > 0)
                    {
                        variable.IsEnabled = saved.IsEnabled;
                    }

                    if (saved.ChildVariables?.Count > 0)
                    {
                        variable.ChildVariables = saved.ChildVariables;
                    }
                }
                catch (Exception)
                {
                    // A value that no longer fits the variable keeps the current default.
                }
            }

            // Saved items of array variables, such as cargos, are migrated with their variable.
            foreach (var variable in Variables)
            {
                var items = variable.GetValue() is IEnumerable values and not string ? values.Cast<object>().Append(variable) : new object[] { variable };
                foreach (var migrateable in items.OfType<IVariableWithMigrations>())
                {
                    migrateable.UpdateVariable();
                }
            }

            BuildActions = template.BuildActions;
            InfoTab = template.InfoTab;
            TemplateDescription = template.TemplateDescription;
            TemplateDisplayPattern = template.TemplateDisplayPattern;
            TemplateGroup = template.TemplateGroup;
            TemplateImage = template.TemplateImage;
            TemplateName = template.TemplateName;
            MS2LibraryVersion = VersionUtils.GetMs2LibVersion();
        }
    }
}
