/*
 * Contract for objects that expose a view location as a Uri.
 */
using System;

namespace ModsStudio2Library.Models;

public interface IViewOptions
{
    Uri View { get; }
}
