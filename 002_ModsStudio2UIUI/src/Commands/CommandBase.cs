/*
 * Lets command classes raise CanExecuteChanged on demand, so bound controls re-query CanExecute.
 */
using System;

namespace ModsStudio2UI.UI.Commands;

public class CommandBase
{
    public event EventHandler CanExecuteChanged;

    public void RaiseCanExecuteChanged()
    {
        if (CanExecuteChanged != null)
            CanExecuteChanged(this, EventArgs.Empty);
    }
}
