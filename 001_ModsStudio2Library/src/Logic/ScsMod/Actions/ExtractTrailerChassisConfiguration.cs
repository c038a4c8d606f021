/*
 * Picks one trailer chassis configuration and publishes its fields as temporary template
 * variables. It runs the nested BuildActions with those variables, then removes them. Nothing
 * happens unless ChassisType is a ScsTrailerChassisVariable and TrailerModel is a StringVariable.
 * When the chassis variable is enabled, the default depends on whether the model ships a 3-axle
 * SUI file. The user's choice replaces it only with a valid activation and an enabled matching
 * option. When the chassis variable is disabled, the configuration named "default" is used.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ModsStudio2Library.Utils;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class ExtractTrailerChassisConfiguration : Action
    {
        public List<Action> BuildActions;

        public override void Execute(Template template)
        {
            Variable chassisVariable = template.Variables.FindVariable("ChassisType");
            Variable trailerModelVariable = template.Variables.FindVariable("TrailerModel");

            if (chassisVariable is ScsTrailerChassisVariable scsTrailerChassisVariable && trailerModelVariable is StringVariable)
            {
                ScsTrailerChassisVariable.ChassisConfiguration selectedChassisConfiguration = null;
                string trailerModel = trailerModelVariable.GetValue().ToString();

                if (scsTrailerChassisVariable.IsEnabled) //Use value from ui
                {
                    //First determine defaults based on trailer model
                    string ch3ax = template.Variables.ProcessVariables("{{TrailerModel}}\\trailer_3ax.sui");
                    // The SUI file is looked up in the template folder, not the build directory.
                    string ch3axPath = FileUtils.LocalPath(template.Variables.GetString("Env.ApplicationDirectory") + template.TemplateBaseFolder + ch3ax);
                    // A model that has trailer_3ax.sui defaults to ch_3ax, and any other model
                    // defaults to ch_2ax_r.
                    string defaultChassisVariant =  File.Exists(ch3axPath) ? "ch_3ax" : "ch_2ax_r";
                    selectedChassisConfiguration = scsTrailerChassisVariable.GetChassisConfiguration(defaultChassisVariant);

                    BooleanVariable isActivationValid = template.Variables.FindVariable("Env.ActivationValid") as BooleanVariable;

                    // A missing or false Env.ActivationValid flag keeps the model-based default,
                    // whatever the UI shows.
                    if (isActivationValid != null && isActivationValid.Value)
                    {
                        foreach (ListItemVariable item in scsTrailerChassisVariable.PredefinedValues)
                        {
                            // The first option whose value matches the current selection decides.
                            // A disabled option leaves the default in place.
                            if (item.Value == scsTrailerChassisVariable.GetValue().ToString() && item.IsEnabled)
                            {
                                selectedChassisConfiguration = scsTrailerChassisVariable.GetChassisConfiguration(item.Value);
                                break;
                            }
                        }
                    }
                }
                else //Use fixed default value
                {
                    selectedChassisConfiguration = scsTrailerChassisVariable.GetChassisConfiguration("default");
                }

                // An unknown name yields no configuration; then no variables are added and
                // BuildActions do not run.
                if (selectedChassisConfiguration != null)
                {
                    StringVariable trailerModelStringVariable = new StringVariable { Name = "TRAILERMODEL", Value = selectedChassisConfiguration.model };

                    StringVariable chassisTypeStringVariable = new StringVariable { Name = "CHASSISTYPE", Value = selectedChassisConfiguration.variant };
                    StringVariable chassisShadowVariable = new StringVariable { Name = "CHASSISSHADOW", Value = selectedChassisConfiguration.shadow };

                    IEnumerable<int> enumerable = Enumerable.Range(0, 4);
                    // Each pass takes bit x of the liftable mask by dividing by 1, 2, 4 or 8 and
                    // testing the remainder mod 2. With an integer mask of 5 (binary 0101), axles
                    // 1 to 4 become "true", "false", "true", "false".
                    List<StringVariable> chassisLiftableStringVariables = enumerable.Select(x => new StringVariable { Name = $"CHASSISLIFTABLEAXLE{x + 1}", Value = ((selectedChassisConfiguration.axlesLiftableMask / Convert.ToInt16(Math.Pow(2, x))) % 2 > 0).ToString().ToLowerInvariant() }).ToList();
                    // The steerable mask is decoded the same way into CHASSISSTEERABLEAXLE1 to
                    // CHASSISSTEERABLEAXLE4.
                    List<StringVariable> chassisSteerableStringVariables = enumerable.Select(x => new StringVariable { Name = $"CHASSISSTEERABLEAXLE{x + 1}", Value = ((selectedChassisConfiguration.axlesSteerableMask / Convert.ToInt16(Math.Pow(2, x))) % 2 > 0).ToString().ToLowerInvariant() }).ToList();

                    StringVariable chassisFileSuffix = new StringVariable { Name = "CHASSISFILESUFFIX", Value = selectedChassisConfiguration.fileSuffix };

                    template.Variables.Add(trailerModelStringVariable);

                    template.Variables.Add(chassisTypeStringVariable);
                    template.Variables.Add(chassisShadowVariable);

                    foreach (StringVariable variable in chassisLiftableStringVariables)
                    {
                        template.Variables.Add(variable);
                    }

                    foreach (StringVariable variable in chassisSteerableStringVariables)
                    {
                        template.Variables.Add(variable);
                    }

                    template.Variables.Add(chassisFileSuffix);

                    // Nested actions share this template, so they see the added variables through
                    // ProcessVariables.
                    foreach (Action action in BuildActions)
                    {
                        action.Execute(template);
                    }

                    // Removal uses the same instances that were added. An exception from a nested
                    // action skips this cleanup.
                    template.Variables.Remove(trailerModelStringVariable);

                    template.Variables.Remove(chassisTypeStringVariable);
                    template.Variables.Remove(chassisShadowVariable);

                    foreach (StringVariable variable in chassisLiftableStringVariables)
                    {
                        template.Variables.Remove(variable);
                    }

                    foreach (StringVariable variable in chassisSteerableStringVariables)
                    {
                        template.Variables.Remove(variable);
                    }

                    template.Variables.Remove(chassisFileSuffix);
                }
            }
        }
    }
}
