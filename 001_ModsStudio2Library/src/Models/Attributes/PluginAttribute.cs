/*
 * Declares two empty marker attributes whose meaning is only their presence.
 */
using System;

namespace ModsStudio2Library.Models.Attributes
{
    public class ForceModLockAttribute : Attribute
    {
    }

    public class ForceSingleInstanceAttribute : Attribute
    {
    }
}
