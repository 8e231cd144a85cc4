using System.Windows.Forms;

/// <summary>
/// Full-screen window that shows the web tab (WebBrowserWithToolStrip) while it is in full-screen
/// mode.
/// </summary>
public class WebBrowserForm : Form
{
    public WebBrowserForm()
    {
        this.Text = "公文写作神器 - 网络搜索";
        this.FormBorderStyle = FormBorderStyle.None;
        this.WindowState = FormWindowState.Maximized;
    }

    /// <summary>
    /// A window closed while it still shows the web tab (Alt+F4) hands the tab back to its
    /// original parent first, so closing the window does not dispose it.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);
        foreach (Control control in this.Controls)
        {
            WebBrowserWithToolStrip browser = control as WebBrowserWithToolStrip;
            if (browser != null && browser.IsFullScreen)
            {
                browser.OriginalParent?.Controls.Add(browser);
                browser.IsFullScreen = false;
                break;
            }
        }
    }
}
