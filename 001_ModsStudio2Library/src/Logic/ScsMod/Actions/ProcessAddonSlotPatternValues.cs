/*
 * Runs the nested BuildActions once for each selected, enabled addon slot pattern. Before each run
 * it adds ADDONSLOTPATTERN, ADDONSLOTPATTERNWITHDOT and DECALNAMESUFFIX, and it removes them
 * afterward. Nothing happens unless AddonSlotPattern is a ListItemArrayVariable and Truck is a
 * ListItemVariable with a non-blank value. Patterns apply only when the selected truck option's
 * Hookup child is "set_glass". Any other truck gets a single run with all three values empty.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using System.Collections.Generic;

namespace ModsStudio2Library.Logic.ScsMod.Actions
{
    public class ProcessAddonSlotPatternValues: Action
    {
        public List<Action> BuildActions;
        public override void Execute(Template template)
        {
            Variable addonSlotPatternVariable = template.Variables.FindVariable("AddonSlotPattern");
            Variable truckVariable = template.Variables.FindVariable("Truck");


            if (addonSlotPatternVariable is ListItemArrayVariable listItemArrayVariable)
            {
                if (truckVariable is ListItemVariable truckListVariable)
                {
                    if (string.IsNullOrWhiteSpace(truckListVariable.Value))
                    {
                        // A blank truck selection runs no actions at all, unlike a non-glass
                        // truck, which still gets one run.
                        return;
                    }

                    // check for "set_glass" in "hookup" child variable of truckValue
                    bool isGlassHookup = false;
                    foreach (ListItemVariable truckOption in truckListVariable.PredefinedValues)
                    {
                        if (truckOption.Value == truckListVariable.GetValue().ToString())
                        {
                            // The first option matching the selected value decides. The loop stops
                            // there whether or not its hookup is "set_glass".
                            if (truckOption.ChildVariables.FindVariable("Hookup") is StringVariable hookupStringVariable && hookupStringVariable.GetValue().ToString() == "set_glass")
                            {
                                isGlassHookup = true;
                            }
                            break;
                        }
                    }

                    // fallback to no-alteration path
                    if (!isGlassHookup)
                    {
                        // Empty values let templates that reference these names still resolve,
                        // with nothing inserted.
                        StringVariable addonSlotPatternStringVariable = new StringVariable { Name = "ADDONSLOTPATTERN", Value = "" };
                        StringVariable addonSlotPatternWithDotStringVariable = new StringVariable { Name = "ADDONSLOTPATTERNWITHDOT", Value = "" };
                        StringVariable decalNameSuffixStringVariable = new StringVariable { Name = "DECALNAMESUFFIX", Value = "" };

                        template.Variables.Add(addonSlotPatternStringVariable);
                        template.Variables.Add(addonSlotPatternWithDotStringVariable);
                        template.Variables.Add(decalNameSuffixStringVariable);
                        foreach (Action action in BuildActions)
                        {
                            action.Execute(template);
                        }
                        template.Variables.Remove(addonSlotPatternStringVariable);
                        template.Variables.Remove(addonSlotPatternWithDotStringVariable);
                        template.Variables.Remove(decalNameSuffixStringVariable);

                        return;
                    }

                    //
                    // addonSlotPatternProcessedList contains not-default add on slot patterns - iterate only over these
                    //

                    List<Variable> addonSlotPatternProcessedList = new List<Variable>();

                    // Only selected entries matching an enabled predefined option are kept, in
                    // selection order. With none kept, BuildActions never run for a glass-hookup
                    // truck.
                    foreach (var addonPatternListVariable in listItemArrayVariable.Value)
                    {
                        if (addonPatternListVariable is Variable variable)
                        {
                            foreach (ListItemVariable listOption in listItemArrayVariable.PredefinedValues)
                            {
                                // The loop does not stop at a match, so two enabled options with
                                // the same value add the variable twice.
                                if (listOption.Value == variable.GetValue().ToString() && listOption.IsEnabled)
                                {
                                    addonSlotPatternProcessedList.Add(variable);
                                }
                            }
                        }
                    }

                    //Run output files actions using default addon pattern values, also iterate over addon pattern variables
                    foreach (Variable addonSlotPattern in addonSlotPatternProcessedList)
                    {
                        string addonPat = addonSlotPattern.GetValue().ToString();
                        // For pattern "roof" the three values are "_roof", ".roof" and " + "
                        // followed by the option's Text. The pattern "default" leaves all three
                        // empty.
                        StringVariable addonSlotPatternStringVariable = new StringVariable { Name = "ADDONSLOTPATTERN", Value = (addonPat == "default") ? "" : "_" + addonPat };
                        StringVariable addonSlotPatternWithDotStringVariable = new StringVariable { Name = "ADDONSLOTPATTERNWITHDOT", Value = (addonPat == "default") ? "" : "." + addonPat };
                        StringVariable decalNameSuffixStringVariable = new StringVariable { Name = "DECALNAMESUFFIX", Value = (addonPat == "default") ? "" : " + " + addonSlotPattern.Text };

                        template.Variables.Add(addonSlotPatternStringVariable);
                        template.Variables.Add(addonSlotPatternWithDotStringVariable);
                        template.Variables.Add(decalNameSuffixStringVariable);
                        foreach (Action action in BuildActions)
                        {
                            action.Execute(template);
                        }
                        // These removals are skipped if a nested action throws.
                        template.Variables.Remove(addonSlotPatternStringVariable);
                        template.Variables.Remove(addonSlotPatternWithDotStringVariable);
                        template.Variables.Remove(decalNameSuffixStringVariable);
                    }
                }
            }
        }
    }
}
