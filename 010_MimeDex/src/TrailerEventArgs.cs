using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;

/// <summary>
/// Class defining data emitted by OnTrailerChange Hook.
/// </summary>

public class TrailerEventArgs : EventArgs {
  /// <summary>
  /// Starts false, since new() on a bool yields its default value.
  /// </summary>
  public bool TrailerAttached { get; set; } = new();

  public TrailerEventArgs() {

  }
}
