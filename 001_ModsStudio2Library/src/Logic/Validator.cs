using ModsStudio2Library.Logic.Validators;
using ModsStudio2Library.Logic.ScsMod.Validators;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ModsStudio2Library.Logic
{
    /// <summary>
    /// Balances the inner workings of a validator class, that handles error checking for things such as emptiness, length and number ranges.
    /// </summary>
    [XmlInclude(typeof(NotEmptyValidator))]
    [XmlInclude(typeof(RegexValidator))]
    [XmlInclude(typeof(NPOTValidator))]
    [XmlInclude(typeof(LengthValidator))]
    [XmlInclude(typeof(NumberRangeValidator))]
    [XmlInclude(typeof(ImageFormatValidator))]
    [XmlInclude(typeof(ImageSizeValidator))]
    [XmlInclude(typeof(ImageTransparencyValidator))]
    [XmlInclude(typeof(ItemCountValidator))]
    [XmlInclude(typeof(SameGroupValidator))]
    [XmlInclude(typeof(ScsSuitableImageArrayValidator))]
    [XmlInclude(typeof(DuplicatedValueValidator))]
    [XmlInclude(typeof(ScsValidStringValidator))]
    public class Validator
    {
        /// <summary>
        /// Gets or sets a message that advices on how to correct the input.
        /// </summary>
        public string AdviceMessage { get; set; }

        /// <summary>
        /// Gets or sets an message that tells the user the error that is ocurring.
        /// </summary>
        [XmlIgnore]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Validator has an error
        /// </summary>
        [XmlIgnore]
        public bool HasError { get; set; }

        /// <summary>
        /// Each subclass must override this; the list extension calls it on every element and the
        /// base throws.
        /// </summary>
        public virtual Validator Duplicate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Whether or not the validator should be updated when source values change
        /// </summary>
        /// <returns>NeedsUpdate</returns>
        public virtual bool NeedsUpdate()
        {
            // By default a validator has no source to follow, so it never asks for updates.
            return false;
        }

        /// <summary>
        /// Whether or not this validator uses the following source
        /// </summary>
        /// <param name="sourceName">The source name</param>
        /// <returns>Whether or not this validator uses the following source</returns>
        public virtual bool TestSourceName(string sourceName)
        {
            // Paired with NeedsUpdate and UpdateSource: only validators that read another variable
            // answer true.
            return false;
        }

        /// <summary>
        /// Updates the source list
        /// </summary>
        /// <param name="sourceVariables">Source variables list</param>
        public virtual void UpdateSource(VariableList sourceVariables)
        {
        }

        /// <summary>
        /// The method to put the validation code in
        /// </summary>
        /// <param name="variable">The variable to validate</param>
        public virtual void Validate(Variable variable)
        {
            // The base has no rule to check, so every concrete validator must override this.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Disposes the validator
        /// </summary>
        public virtual void Dispose()
        {
            // Override this if you need to
        }
    }

    /// <summary>
    /// Extensions for copying validator lists held by variables.
    /// </summary>
    public static class ValidatorListExtensions
    {

        /// <summary>
        /// Duplicates the validators in the List
        /// </summary>
        /// <param name="validators">The validator list</param>
        /// <returns>The duplicated validator list</returns>
        public static List<Validator> Duplicate(this List<Validator> validators)
        {
            // A null list stays null rather than becoming empty, so callers can tell "no
            // validators" from "none set".
            if (validators == null) return null;

            // Any validator that does not override Duplicate makes the whole copy throw.
            return validators.Select(v => v.Duplicate()).ToList();
        }
    }
}
