/*
 * Declares an empty marker attribute whose meaning is only its presence.
 */
using System;

namespace ModsStudio2Library.Models.Attributes
{
    public class ProFeatureAttribute : Attribute
    { 
    }
}
