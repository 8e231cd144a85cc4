using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// A WebBrowser that raises NewWindow when a page asks for a new window, with the IE event's
/// target (ppDisp) and Cancel flag, so the window can be opened in a browser of our own.
/// </summary>
public class ExtendedWebBrowser : WebBrowser
{
    private AxHost.ConnectionPointCookie cookie;
    private WebBrowserEventSink eventSink;

    /// <summary>
    /// Raised for DWebBrowserEvents2.NewWindow2.
    /// </summary>
    public new event NewWindowHandler NewWindow;

    protected virtual void OnNewWindow(NewWindowEventArgs e)
    {
        if (NewWindow != null)
            NewWindow(this, e);
    }

    /// <summary>
    /// Connects the sink to the browser's DWebBrowserEvents2 when the ActiveX control is made.
    /// </summary>
    protected override void CreateSink()
    {
        base.CreateSink();
        eventSink = new WebBrowserEventSink(this);
        cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, eventSink, typeof(DWebBrowserEvents2));
    }

    protected override void DetachSink()
    {
        if (cookie != null)
        {
            cookie.Disconnect();
            cookie = null;
        }
        base.DetachSink();
    }

    /// <summary>
    /// Receives NewWindow2 from the browser and hands the handlers' answer back to it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class WebBrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
    {
        private readonly ExtendedWebBrowser browser;

        public WebBrowserEventSink(ExtendedWebBrowser browser)
        {
            this.browser = browser;
        }

        public void NewWindow2(ref object ppDisp, ref bool Cancel)
        {
            NewWindowEventArgs e = new NewWindowEventArgs(ppDisp, Cancel);
            browser.OnNewWindow(e);
            ppDisp = e.activeXInstance;
            Cancel = e.bCancelFlag;
        }
    }

    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents2
    {
        [DispId(251)]
        void NewWindow2([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp, [In, Out] ref bool Cancel);
    }
}
