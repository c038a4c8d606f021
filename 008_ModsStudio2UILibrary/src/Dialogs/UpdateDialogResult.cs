/*
 * Lists the outcomes an update dialog can return, including None.
 */
namespace ModsStudio2UILibrary.Dialogs;

public enum UpdateDialogResult { None, SkipVersion, Update }
