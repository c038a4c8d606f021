/*
 * Runs the nested build actions once per enabled cargo type selected for the truck, or once with
 * empty cargo values when the truck model does not accept cargo. Each pass publishes three
 * variables, CARGOTYPE, CARGOTYPEWITHPREFIX and TRAFFICFILE, and removes them afterwards.
 * TRAFFICFILE is chosen among four configured paths by police status and by whether the type is
 * "none". When ratio sharing is on and more than one type is selected, the float spawn ratio is
 * divided among the passes and restored at the end.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;

namespace ModsStudio2Library.Logic.ScsMod.Actions;

/// <summary>
///     Represents an action that processes cargo type values and executes build actions for each cargo type.
/// </summary>
public class ProcessCargoTypeValues : Action
{
    public List<Action> BuildActions = null!;
    public string DefaultTrafficFile = "";
    public string CargoTrafficFile = "";
    public string PoliceTrafficFile = "";
    public string PoliceTrafficCargoFile = "";
    public string CargoTypePrefix = "";
    public string PoliceCarVariableName = "PoliceCar";
    public string RatioVariableName = "SpawnRatio";
    public string ShareSpawnRatioVariableName = "";
    public string VariableName = null!;
    public string ModelVariableName = null!;
    public List<string> ModelVariableValidCargoValues = null!;
    public List<string> ModelVariableValidPoliceValues = null!;

    public override void Execute(Template template)
    {
        Variable? variable = template.Variables.FindVariable(VariableName);
        Variable? truckModel = template.Variables.FindVariable(ModelVariableName);

        if (variable is not ListItemArrayVariable types) return;
        if (truckModel is not StringVariable truckModelVariant) return;

        if (string.IsNullOrWhiteSpace(truckModelVariant.Value)) return;

        bool isPoliceCar = false;
        // A model counts as a police car only if it appears in the police list and the named
        // boolean variable is true. Otherwise isPoliceCar stays false.
        if (ModelVariableValidPoliceValues.Contains(truckModelVariant.Value))
        {
            if (template.Variables.FindVariable(PoliceCarVariableName) is BooleanVariable policeVariant)
            {
                isPoliceCar = policeVariant.Value;
            }
        }

        // Models outside the valid cargo list run the build actions exactly once. The cargo
        // variables are set to empty strings, and the traffic file is either the police file or
        // the default file.
        if (!ModelVariableValidCargoValues.Contains(truckModelVariant.Value))
        {
            //model is invalid
            //we don't need to process cargo types here

            StringVariable typeVariant = new StringVariable()
            {
                Name = "CARGOTYPE",
                Value = ""
            };
            StringVariable typePrefixedVariant = new StringVariable()
            {
                Name = "CARGOTYPEWITHPREFIX",
                Value = ""
            };
            StringVariable trafficFileVariant = new StringVariable()
            {
                Name = "TRAFFICFILE",
                Value = isPoliceCar ? 
                    template.Variables.ProcessVariables(PoliceTrafficFile) : 
                    template.Variables.ProcessVariables(DefaultTrafficFile)
            };
            template.Variables.Add(typeVariant);
            template.Variables.Add(typePrefixedVariant);
            template.Variables.Add(trafficFileVariant);

            foreach (Action action in BuildActions)
            {
                action.Execute(template);
            }

            template.Variables.Remove(typeVariant);
            template.Variables.Remove(typePrefixedVariant);
            template.Variables.Remove(trafficFileVariant);
            return;
        }


        //model is valid, process cargo types
        List<Variable?> selectedTypes = [];

        // A chosen value is kept only if some predefined entry has the same value and is enabled,
        // so disabled types are skipped even when they were selected.
        foreach (ListItemVariable o in types.Value)
        {
            if (o is not Variable chosen) continue;
            foreach (ListItemVariable t in types.PredefinedValues)
            {
                if (t.Value == chosen.GetValue().ToString() && t.IsEnabled)
                {
                    selectedTypes.Add(chosen);
                }
            }
        }
        
        Variable? originalRatio = null;
        // Sharing applies only when the share flag exists, is true, and more than one type is
        // selected. For example, a ratio of 1.0 with four types gives 0.25 in each pass. A
        // duplicate keeps the original value for restoring.
        if(!string.IsNullOrWhiteSpace(ShareSpawnRatioVariableName))
        {
            if(template.Variables.FindVariable(ShareSpawnRatioVariableName) is BooleanVariable shareRatio && shareRatio.Value
                   && selectedTypes.Count > 1)
            {
                Variable? spawnRatio = template.Variables.FindVariable(RatioVariableName);
                if(spawnRatio is FloatVariable spawnRatioVariant)
                {
                    originalRatio = spawnRatio.Duplicate();
                    spawnRatioVariant.SetValue(spawnRatioVariant.Value / selectedTypes.Count);
                }
            }
        }

        foreach (Variable? o in selectedTypes)
        {
            // The type string drives both the prefix and the traffic file. A "none" type gets an
            // empty prefixed name, so a prefix "c_" with a type "x" gives "c_x", while "none"
            // gives "".
            string cargoType = o.GetValue().ToString();
            
            Variable cargo = o.Duplicate();
            cargo.Name = "CARGOTYPE";
            StringVariable cargoPrefixed = new StringVariable()
            {
                Name = "CARGOTYPEWITHPREFIX",
                Value = cargoType == "none" ? "" : CargoTypePrefix + cargoType,
            };
            // The paths are processed before this pass's variables are added, so placeholders in
            // them see the template as it was before CARGOTYPE was added.
            StringVariable trafficFileVariant = new StringVariable()
            {
                Name = "TRAFFICFILE",
                Value = cargoType == "none" ? 
                    isPoliceCar ? 
                        template.Variables.ProcessVariables(PoliceTrafficFile) : 
                        template.Variables.ProcessVariables(DefaultTrafficFile) :
                    isPoliceCar ?
                        template.Variables.ProcessVariables(PoliceTrafficCargoFile) :
                        template.Variables.ProcessVariables(CargoTrafficFile)
            };
            template.Variables.Add(cargo);
            template.Variables.Add(cargoPrefixed);
            template.Variables.Add(trafficFileVariant);

            foreach (Action action in BuildActions)
            {
                action.Execute(template);
            }

            template.Variables.Remove(cargo);
            template.Variables.Remove(cargoPrefixed);
            template.Variables.Remove(trafficFileVariant);
        }
        
        // The spawn ratio is restored only if it was divided, by copying the saved value back into
        // the live variable.
        if (originalRatio is not null)
        {
            if (template.Variables.FindVariable(RatioVariableName) is FloatVariable spawnRatio)
            {
                spawnRatio.SetValue(originalRatio.GetValue());
            }
        }
    }
}
