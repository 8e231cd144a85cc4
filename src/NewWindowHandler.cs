/// <summary>
/// Handler shape for ExtendedWebBrowser.NewWindow; a handler may cancel the window or supply the
/// browser that receives it.
/// </summary>
public delegate void NewWindowHandler(object sender, NewWindowEventArgs e);
