/*
 * Holds one tab of template variables and keeps dependent variables in step with the settings they
 * depend on. The constructor finds the source variables, which may sit in other tabs, subscribes
 * VariablePropertyChanged to them and runs UpdateTargetVariables once so the initial state is
 * right. After that, each change to a subscribed Value recomputes validators, enabled state and
 * torque bases across the whole template and refreshes the shared project tree.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Attributes;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils.Extensions;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;

namespace ModsStudio2UI.UI.DataElements
{
    public class VariableTab : IItemsTab
    {
        /// <summary>
        /// Holds the template's full variable list, not only this tab's, so that dependencies
        /// across tabs can be resolved.
        /// </summary>
        private List<Variable> TemplateVariables { get; set; }
        public List<object> TabItems { get; }
        public string TabTitle { get; }

        

        public VariableTab(string tabTitle, List<Variable> tabVariables, string templateDisplayPattern, List<Variable> templateVariables)
        {
            TabTitle = tabTitle;
            TabItems = tabVariables.Cast<object>().ToList();

            TemplateVariables = templateVariables;
            // A tab variable needs its sources watched when it names any enable sources or its
            // validators need updating.
            var enabledVariables = TabItems.OfType<Variable>().Where(v => v.EnabledSourceNames().Count > 0 || v.ValidatorsNeedUpdate());
            if (enabledVariables != null && enabledVariables.Any())
            {
                List<Variable> toUpdate = new List<Variable>();
                foreach (var enabledVariable in enabledVariables)
                {
                    // Collects each template variable that one of those tab variables depends on,
                    // once only, even when several tab variables share it.
                    foreach(var variable in templateVariables.FindAll(v=> enabledVariable.EnabledSourceNames().Contains(v.Name) || enabledVariable.TestValidatorsSourceName(v.Name)))
                    {
                        if (!toUpdate.Contains(variable))
                        {
                            toUpdate.Add(variable);
                        }
                    }
                }
                toUpdate.ForEach(v =>
                {
                    v.PropertyChanged += VariablePropertyChanged!;
                    UpdateTargetVariables(v);
                });
            }
            if (!string.IsNullOrWhiteSpace(templateDisplayPattern))
            {
                foreach (var variable in TabItems.OfType<Variable>())
                {
                    // The doubled braces in the interpolated string make the token {{model}} for a
                    // variable named model. A match refreshes the tree now and again whenever that
                    // value changes.
                    if (templateDisplayPattern.Contains($"{{{{{variable.Name}}}}}"))
                    {
                        variable.PropertyChanged += VariablePropertyChanged!;
                        AppState.Instance.RefreshTreeItems();
                    }
                }
            }

            var variablesWithTorqueCurves = tabVariables.OfType<ScsTorqueCurveVariable>().Where(x => !string.IsNullOrWhiteSpace(x.TorqueBaseSource));
            if (variablesWithTorqueCurves != null && variablesWithTorqueCurves.Any()) 
            {
                foreach (ScsTorqueCurveVariable variable in variablesWithTorqueCurves)
                {
                    // Trim strips every leading and trailing bracket, so a source written as
                    // [engine_power] looks up the variable engine_power.
                    string sourceName = variable.TorqueBaseSource.Trim('[', ']');
                    var variableSource = TemplateVariables.Find(v => v.Name == sourceName);
                    // If no template setting has that name, Find returns null and the curve is
                    // left without a source.
                    if (variableSource == null)
                    {
                        continue;
                    }
                    variableSource.PropertyChanged += VariablePropertyChanged!;
                    UpdateTargetVariables(variableSource);
                }
            }
        }

        private void VariablePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to any other property are ignored, so only value edits trigger updates and
            // tree refreshes.
            if (e.PropertyName != nameof(Variable.Value))
            {
                return;
            }
            UpdateTargetVariables(sender);

            AppState.Instance.RefreshTreeItems();
        }

        public void UpdateTargetVariables(object variable)
        {
            if (variable is not Variable sourceVariable)
            {
                return;
            }
            TemplateVariables.Where(v => v.TestValidatorsSourceName(sourceVariable.Name)).ToList().ForEach(v => v.UpdateValidatorsSource(TemplateVariables));
            TemplateVariables.Where(v => v.EnabledSourceNames().Contains(sourceVariable.Name)).ToList().ForEach(v => v.IsEnabled = v.TestEnabled(TemplateVariables));
            // Only a FloatVariable source feeds torque bases. Here the curve's TorqueBaseSource
            // must equal [Name] exactly, brackets included, rather than being trimmed as in the
            // constructor.
            if (variable is FloatVariable floatSourceVariable)
            {
                TemplateVariables.OfType<ScsTorqueCurveVariable>().Where(v => v.TorqueBaseSource == $"[{sourceVariable.Name}]").ToList().ForEach(v => v.TorqueBase = floatSourceVariable.Value);
            }
        }
    }
}
