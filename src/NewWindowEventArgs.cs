using System;

/// <summary>
/// Data of ExtendedWebBrowser.NewWindow: a handler sets bCancelFlag to stop the new window, or
/// sets activeXInstance to the browser that is to show the new page.
/// </summary>
public class NewWindowEventArgs : EventArgs
{
    public bool bCancelFlag;
    public object activeXInstance;

    public NewWindowEventArgs(object activeXInstance, bool bCancelFlag)
    {
        this.activeXInstance = activeXInstance;
        this.bCancelFlag = bCancelFlag;
    }
}
