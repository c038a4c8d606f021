/*
 * Checks the variables of the loaded project's templates before export and turns each failing
 * validator into a VariableErrorItem row. Execute checks the SCS manifest for an ScsProject first
 * and then each mod template, and it shows the rows in the export page's error grid when there are
 * any. BuildProjectCommand reads ValidationFailed straight after Execute to decide whether to
 * stop. Variables are checked recursively through array items and child variables.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2UI.UI.DataElements;
using ModsStudio2UI.UI.Pages;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using StringsExtensions = ModsStudio2Library.Utils.Extensions.StringsExtensions;

namespace ModsStudio2UI.UI.Commands;

/// <summary>
/// The export page is captured by the primary constructor, and Execute writes to its ErrorGrid and
/// VerificationFailedPanel directly.
/// </summary>
public class DoExportValidationCommand(ExportModPage exportModPage) : CommandBase, ICommand
{
    public bool ValidationFailed { get; set; }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        // The flag is reset on each run so that an earlier failure does not block a later valid
        // export.
        ValidationFailed = false;
        var items = new List<VariableErrorItem>();

        if (AppState.Instance.LoadedProject is ScsProject scsProject)
            items.AddRange(GetErrorItemsFromTemplate(scsProject.ScsModManifest));

        foreach (var template in AppState.Instance.LoadedProject.ModTemplates)
            items.AddRange(GetErrorItemsFromTemplate(template));

        if (items.Count > 0)
        {
            ValidationFailed = true;
            exportModPage.ErrorGrid.ItemsSource = items;
            exportModPage.VerificationFailedPanel.Visibility = Visibility.Visible;
        }
    }

    public List<VariableErrorItem> GetErrorItemsFromTemplate(Template template)
    {
        var items = new List<VariableErrorItem>();

        // Both calls change the template's own Variables before validation, so the validators see
        // the added environment values and the preloaded defaults.
        template.Variables.AddEnviromentVariables(AppState.Instance.GetEnviromentVariables());
        template.Variables.PreloadDefaults(template);

        // Rows are labelled Mod Manifest for the manifest and with TemplateName for every other
        // template.
        foreach (Variable variable in template.Variables)
            items.AddRange(GetErrorItemsFromVariable(variable,
                template is ScsManifest ? "Mod Manifest" : template.TemplateName));

        return items;
    }

    /// <summary>
    /// variableGroup and variableNamePrefix are empty at the top level. Each level of recursion
    /// appends the parent's name and a dot, so a child of a child is reported as Parent.Child.Name
    /// and takes its group from its direct parent.
    /// </summary>
    public List<VariableErrorItem> GetErrorItemsFromVariable(Variable variable, string templateName,
        string variableGroup = "", string variableNamePrefix = "")
    {
        var items = new List<VariableErrorItem>();

        // Validate array variable structs, too
        if (variable is IArrayVariable && variable.GetValue() is IEnumerable<Variable> arrayValues)
            foreach (Variable arrayStructVariable in arrayValues)
                items.AddRange(GetErrorItemsFromVariable(arrayStructVariable, templateName,
                    StringsExtensions.UppercaseFirst(variable.Group),
                    variableNamePrefix + StringsExtensions.UppercaseFirst(variable.Name) + "."));

        // A variable without validators still has its array items and child variables checked.
        if (variable.Validators != null)
        foreach (var validator in variable.Validators)
        {
            // Validate must run before HasError is read, because the validator reports the result
            // of its last check.
            validator.Validate(variable);
            if (validator.HasError)
                items.Add(new VariableErrorItem
                {
                    TemplateName = templateName,
                    ErrorAdvice = validator.AdviceMessage,
                    ErrorText = validator.ErrorMessage,
                    VariableGroup = string.IsNullOrWhiteSpace(variableGroup)
                        ? StringsExtensions.UppercaseFirst(variable.Group)
                        : variableGroup,
                    VariableId = variable.Id,
                    VariableName = variableNamePrefix + StringsExtensions.UppercaseFirst(variable.Name),
                    VariableText = StringsExtensions.UppercaseFirst(variable.Text)
                });
        }

        if (variable.ChildVariables == null) return items;

        foreach (var v in variable.ChildVariables)
            items.AddRange(GetErrorItemsFromVariable(v, templateName,
                StringsExtensions.UppercaseFirst(variable.Group),
                variableNamePrefix + StringsExtensions.UppercaseFirst(variable.Name) + "."));

        return items;
    }
}
