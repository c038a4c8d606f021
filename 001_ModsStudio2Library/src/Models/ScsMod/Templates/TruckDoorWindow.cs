/*
 * Defines the ETS2 truck door-window template, which puts a user-supplied decal texture on the
 * door windows of one of two Scania cabins. The user picks a truck and a decal image. The build
 * actions then create the cabin folder, copy the truck's prepared files, rewrite the cabin model's
 * material references to a texture named after the truck, and import the decal with its .tobj.
 * Child variables of the chosen truck supply both the internal folder name and the model file
 * name.
 */
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Files.ScsMod;

namespace ModsStudio2Library.Models.ScsMod.Templates
{
    public class TruckDoorWindow : ScsTemplate
    {
        public static TruckDoorWindow DefaultEts2()
        {
            var template = new TruckDoorWindow();
            template.TemplateName = "Truck door window";
            template.TemplateDescription = "Create truck door windows with decals";
            template.TemplateGroup = "Truck Technology";
            template.TemplateImage = null;
            template.TemplateBaseFolder = "\\Data\\ModProjects\\ETS2\\Templates\\TruckDoorWindow\\";
            template.TemplateDisplayPattern = "[[Door Window |]] {{Truck}}";

            var variables = new VariableList();
                // Each entry's Value is the folder name that {{Truck}} expands to, and its
                // children are read as {{Truck.InternalName}} and {{Truck.PmdFile}}. Both Scania
                // entries share the internal name scania_2016, so they write into the same
                // vehicle\truck\scania_2016 folder and differ only in the .pmd file:
                // win_open_r.pmd or win_open_s.pmd.
                var truck = new ListItemVariable
                {
                    Group = "Truck",
                    Name = "Truck",
                    Text = "Select truck",
                    PredefinedValues = new ListItemVariable[]
                    {
                        new ListItemVariable
                        {
                            Group = "SCS Software",
                            Text = "Scania R 2016",
                            Value = "scs_scania_2016_r",
                            ChildVariables =
                            [
                                new StringVariable { Name = "InternalName", Value = "scania_2016" },
                                new StringVariable { Name = "PmdFile", Value = "win_open_r.pmd" }
                            ]
                        },
                        new ListItemVariable
                        {
                            Group = "SCS Software",
                            Text = "Scania S 2016",
                            Value = "scs_scania_2016_s",
                            ChildVariables =
                            [
                                new StringVariable { Name = "InternalName", Value = "scania_2016" },
                                new StringVariable { Name = "PmdFile", Value = "win_open_s.pmd" }
                            ]
                        }
                    },
                    Validators = [new NotEmptyValidator { AdviceMessage = "Please select a value." }]
                };
                variables.Add(truck);
                // The decal must be non-empty and pass NPOTValidator, here without the IsIcon
                // setting used for icons.
                variables.Add(new ScsImageSourceVariable
                {
                    Name = "WindowsSkin",
                    Text = "Windows decal",
                    Group = "image",
                    Validators = [new NotEmptyValidator(), new NPOTValidator()]
                });
            template.Variables = variables;

            template.BuildActions =
            [
                new CreateDirectory
                {
                    Paths = [
                        "vehicle\\truck\\{{Truck.InternalName}}\\cabin\\"
                    ]
                },
                new CopyFile
                {
                    Paths =
                    [
                        new()
                        {
                            // Copies the whole folder named by the selected Value, for example
                            // scs_scania_2016_r\, to the mod root. ModifyPmdMaterials then edits
                            // the chosen .pmd, using materials from that same folder. It changes
                            // /ms2_skin.tobj to /scania_2016_wd.tobj and deletes the processed
                            // .mat files. The decal is imported as scania_2016_wd.dds with a
                            // matching .tobj, so the replaced reference points at it.
                            From = "{{Truck}}\\",
                            To = "\\"
                        }
                    ]
                },
                new ModifyPmdMaterials
                {
                    FilePath = "vehicle\\truck\\{{Truck.InternalName}}\\cabin\\{{Truck.PmdFile}}",
                    MaterialsPath = "{{Truck}}\\",
                    DeleteProcessedMatFiles = true,
                    ReplaceData = new ()
                    {
                        SearchFor = "/ms2_skin.tobj",
                        ReplaceWith = "/{{Truck.InternalName}}_wd.tobj"
                    }
                },
                new ImportImage
                {
                    Source = "{{WindowsSkin}}",
                    Destination = "vehicle\\truck\\{{Truck.InternalName}}\\{{Truck.InternalName}}_wd.dds",
                    OutputFormat = ScsImageFormats.SkinFormat
                },
                new GenerateTobjFile
                {
                    FileName = "vehicle\\truck\\{{Truck.InternalName}}\\{{Truck.InternalName}}_wd.tobj",
                    Content = "/vehicle/truck/{{Truck.InternalName}}/{{Truck.InternalName}}_wd.dds",
                    TobjType = TOBJType.TruckSkin
                }
            ];

            return template;
        }
    }
}
