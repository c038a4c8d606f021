using ModsStudio2Library.Logic.Actions;
using ModsStudio2Library.Logic.ScsMod.Actions;
using ModsStudio2Library.Models;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic
{
    /// <summary>
    /// Represents an action that can be applied to a <see cref="Template"/>.
    /// </summary>
    [XmlInclude(typeof(CreateDirectory))]
    [XmlInclude(typeof(DeleteDirectory))]
    [XmlInclude(typeof(CopyFile))]
    [XmlInclude(typeof(DeleteFile))]
    [XmlInclude(typeof(UpdateTextVariables))]
    [XmlInclude(typeof(ImportImage))]
    [XmlInclude(typeof(GenerateImageFile))]
    [XmlInclude(typeof(WriteTextFile))]
    [XmlInclude(typeof(ReplaceFileText))]
    [XmlInclude(typeof(AppendTextFile))]
    [XmlInclude(typeof(PrependTextFile))]
    [XmlInclude(typeof(ExtractArchive))]
    [XmlInclude(typeof(RenameFile))]
    [XmlInclude(typeof(ProcessArrayValues))]
    [XmlInclude(typeof(ConditionalAction))]
    [XmlInclude(typeof(PathExistConditionalAction))]
    [XmlInclude(typeof(ExtractScsArchive))]
    [XmlInclude(typeof(GenerateTobjFile))]
    [XmlInclude(typeof(ModifyTobjFile))]
    [XmlInclude(typeof(ProcessSuitableImages))]
    [XmlInclude(typeof(ModifyPmdMaterials))]
    [XmlInclude(typeof(NextPmdLook))]
    [XmlInclude(typeof(CleanPmdLooks))]
    [XmlInclude(typeof(ProcessCargoTypeValues))]
    [XmlInclude(typeof(ProcessCargoPredefinedValues))]
    [XmlInclude(typeof(ProcessSlaveTrailerName))]
    [XmlInclude(typeof(ProcessEscortTypeValues))]
    [XmlInclude(typeof(ProcessAddonSlotPatternValues))]
    [XmlInclude(typeof(ProcessTruckInternalNamesValues))]
    [XmlInclude(typeof(ProcessMudflapModelIndex))]
    [XmlInclude(typeof(ProcessTruckCabinVariantsValues))]
    [XmlInclude(typeof(ProcessTrailerHookVariantsValues))]
    [XmlInclude(typeof(ExtractTrailerChassisConfiguration))]
    [XmlInclude(typeof(ProcessTruckWindscreenTypeValues))]
    public class Action
    {
        /// <summary>
        /// do the action that is assigned to the class, The action will be done on <paramref name="template" />
        /// </summary>
        /// <param name="template">The template</param>
        public virtual void Execute(Template template)
        {
        }
    }
}
