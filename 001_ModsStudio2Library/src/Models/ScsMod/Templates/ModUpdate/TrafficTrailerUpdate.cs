/*
 * Builds a mod-update template that asks the user for one .scs or .zip archive, extracts it into
 * the project root, and then renames traffic semi-trailer definition files from the
 * traffic_storage_semi_trailer naming to traffic_storage_trailer_semi. The ATS and ETS2 factories
 * both start from Default and change only the template base folder.
 */
using System.Collections.Generic;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Templates.ModUpdate
{
    [System.Obsolete("Not needed any more. Kept for reference")]
    public class TrafficTrailerUpdate : ScsTemplate
    {
        [System.Obsolete("Not needed any more. Kept for reference")]
        public static TrafficTrailerUpdate DefaultAts()
        {
            // Default supplies the shared variables and build actions, so the two game variants
            // differ only in the folder set here.
            var result = Default();
            result.TemplateBaseFolder = @"\Data\ModProjects\ATS\Templates\TrafficTrailerUpdate\";
            return result;
        }

        [System.Obsolete("Not needed any more. Kept for reference")]
        public static TrafficTrailerUpdate DefaultEts2()
        {
            var result = Default();
            result.TemplateBaseFolder = @"\Data\ModProjects\ETS2\Templates\TrafficTrailerUpdate\";
            return result;
        }

        public static TrafficTrailerUpdate Default()
        {
            var template = new TrafficTrailerUpdate
            {
                TemplateName = "Traffic trailer 1.38",
                TemplateDescription = "Update traffic trailers to 1.38 standard",
                TemplateGroup = "Mod Updates",
                TemplateImage = null,
                Variables = new VariableList
                {
                    new FileSourceVariable
                    {
                        // This name must stay in step with the {{ModSource}} placeholder in the
                        // extract step below.
                        Name = "ModSource",
                        Text = "Obsolete mod",
                        Group = "basic",
                        AllowedExtensions = new [] {"scs", "zip"},
                        Validators = new List<Validator>
                        {
                            new NotEmptyValidator()
                        }
                    }
                },

                BuildActions = new List<Logic.Action>()
                {
                    new ExtractScsArchive()
                    {
                        // Extraction is listed before the rename, so the rename step acts on the
                        // definition files just unpacked into the root.
                        Paths = new List<STPair>()
                        {
                            new STPair()
                            {
                                // The placeholder names the file variable declared above, which
                                // holds the user's chosen archive.
                                Source = "{{ModSource}}",
                                Target = @"\",
                            }
                        }
                    },
                    new RenameFile()
                    {
                        Paths = new List<string>()
                        {
                            @"\def\vehicle\traffic_storage_semi_trailer.*.sii",
                        },
                        RenameData = new ReplacePair()
                        {
                            SearchFor = "traffic_storage_semi_trailer",
                            ReplaceWith = "traffic_storage_trailer_semi"
                        }
                    },
                    
                }
            };
            // Default itself sets no TemplateBaseFolder; DefaultAts and DefaultEts2 assign it
            // after this returns.
            return template;
        }
    }
}
