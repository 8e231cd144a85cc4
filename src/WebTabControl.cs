/*
 * Shows web pages as tabs. Each tab page holds one WebBrowser as its first child control, and the
 * navigation commands act on the browser of the selected tab. New tabs come from OpenUrlInNewTab
 * or from a page's popup request; they are capped at 32, inserted right after the selected tab,
 * and then selected. A middle click closes a tab by first running OnDeselecting with
 * PlaceholderTabPage so selection moves to a neighbour, then removing the page, whose browser is
 * disposed in OnControlRemoved. ExtractArticle turns the selected page into an ArticleTag that
 * holds a title and formatted text.
 */
using System.Windows.Forms;
using System;
using System.IO;
using System.Text;
using NReadability;
using HtmlAgilityPack;

/// <summary>
/// 实现一个支持多页签的IE内核的WebBrowser自定义控件
/// </summary>
internal class WebTabControl : BrowserTabControlBase
{
    /// <summary>
    /// Raised by the browser's back-availability change and again after every tab selection, where
    /// the sender is the newly current browser (possibly null).
    /// </summary>
    public event System.EventHandler BackStateChanged;
    public event System.EventHandler ForwardStateChanged;
    public event PreviewKeyDownEventHandler PreviewKeyDownForwarded;

    //解决按键响应两次的问题，确保只执行一次
    private bool _previewKeyDownFlag = true;

    /// <summary>
    /// Creates nothing: it only checks the limit, showing a message and returning false once 32 or
    /// more tabs are open. Callers build a tab only after it returns true.
    /// </summary>
    private bool CreateTab()
    {
        if (TabCount >= 32)
        {
            MessageBox.Show("无法打开新的网页，因为已打开的网页数量过多，请关闭一些网页。", "公文写作神器 - 网络搜索", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;//已经打开了很多了
        }
        return true;
    }
    /// <summary>
    /// With no selection SelectedIndex is -1, so the tab goes in at index 0; otherwise it lands
    /// just right of the selected tab, becomes selected, and the control takes focus.
    /// </summary>
    private void InsertTab(TabPage newTab, WebBrowser webBrowser)
    {
        newTab.Controls.Add(webBrowser);
        TabPages.Insert(SelectedIndex + 1, newTab);
        this.SelectedTab = newTab;
        this.Select();
    }

    public WebTabControl()
        : base()
    {
        this.Theme = BrowserTheme.Chrome;
        this.SizeMode = TabSizeMode.Fixed;//设置TabControl有固定的大小
    }

    /// <summary>
    /// 创建新的WebbBrowser。
    /// 避免重复代码。
    /// </summary>
    private WebBrowser CreateWebBrowser()
    {
        // Script error dialogs are suppressed. The handlers attached below route title,
        // back/forward state, key presses and popup requests back into this control.
        ExtendedWebBrowser webBrowser = new ExtendedWebBrowser
                                  {
                                      Dock = DockStyle.Fill,
                                      ScriptErrorsSuppressed = true,
                                  };
        webBrowser.DocumentTitleChanged += new System.EventHandler(webBrowser_DocumentTitleChanged);
        webBrowser.CanGoBackChanged += new System.EventHandler(webBrowser_CanGoBackChanged);
        webBrowser.CanGoForwardChanged += new System.EventHandler(webBrowser_CanGoForwardChanged);
        webBrowser.PreviewKeyDown += new PreviewKeyDownEventHandler(webBrowser_PreviewKeyDown);

        // Popup requests go to WebBrowser_NewWindow, which opens them as tabs here rather than in
        // separate windows.
        webBrowser.NewWindow += new NewWindowHandler(WebBrowser_NewWindow);

        return webBrowser;
    }


    /// <summary>
    /// Returns false and opens nothing when the tab limit is reached. The tab first shows the raw
    /// URL until the title handler replaces it.
    /// </summary>
    internal bool OpenUrlInNewTab(string url)
    {
        if (!CreateTab())
            return false;
        TabPage newTabPage = new TabPage();
        newTabPage.Text = url;

        WebBrowser webBrowser = CreateWebBrowser();

        webBrowser.Navigate(url);

        InsertTab(newTabPage, webBrowser);
        return true;
    }


    /// <summary>
    /// At the limit the popup is cancelled through bCancelFlag. Otherwise the new browser's ActiveX
    /// object is passed back in the event data as the target for the requested page.
    /// </summary>
    private void WebBrowser_NewWindow(object sender, NewWindowEventArgs e)
    {
        if (!CreateTab())
        {
            e.bCancelFlag = true;
            return;
        }
        TabPage newTabPage = new TabPage();
        newTabPage.Text = "正在加载...";

        WebBrowser webBrowser = CreateWebBrowser();
        e.activeXInstance = webBrowser.ActiveXInstance;
        InsertTab(newTabPage, webBrowser);
    }

    private void webBrowser_DocumentTitleChanged(object sender, EventArgs e)
    {
        WebBrowser webBrowser = sender as WebBrowser;
        TabPage tabPage = webBrowser.Parent as TabPage;
        if (webBrowser != null && tabPage != null)
        {
            string currentURL = CurrentURL(webBrowser);
            // A page without a title is labelled with its URL, which is empty when the browser has
            // no Url yet.
            tabPage.Text = string.IsNullOrEmpty(webBrowser.DocumentTitle) ? currentURL : webBrowser.DocumentTitle;
        }
    }

    private void webBrowser_CanGoBackChanged(object sender, EventArgs e)
    {
        this.BackStateChanged(sender, e);
    }
    private void webBrowser_CanGoForwardChanged(object sender, EventArgs e)
    {
        this.ForwardStateChanged(sender, e);
    }

    /// <summary>
    /// Because the flag starts true and flips on every call, the 1st, 3rd, 5th and later odd key
    /// events are forwarded and the events between them are dropped.
    /// </summary>
    private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (_previewKeyDownFlag)
        {
            if (PreviewKeyDownForwarded != null)
                PreviewKeyDownForwarded(sender, e);
        }
        _previewKeyDownFlag = !_previewKeyDownFlag;
    }

    /// <summary>
    /// Tabs whose text contains ExtendPaneString can never be selected; the base handler is skipped
    /// for them, so no Selecting notification follows.
    /// </summary>
    protected override void OnSelecting(TabControlCancelEventArgs e)
    {
        if (GetTabText(e.TabPageIndex).Contains(ExtendPaneString))
        {
            e.Cancel = true;//取消扩展居住视图区域选项卡选择
        }
        else
        {
            base.OnSelecting(e);
        }
    }

    protected override void OnSelected(TabControlEventArgs e)
    {
        // Both state events are re-raised for the newly selected browser so listeners can refresh
        // back/forward buttons for that tab.
        base.OnSelected(e);

        if (BackStateChanged != null)
        {
            BackStateChanged(GetCurrentBrowser(), e);
        }
        if (ForwardStateChanged != null)
            ForwardStateChanged(GetCurrentBrowser(), e);

        this.Select();//焦点移动到控件上
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
        // Only a page whose first child is a WebBrowser has it disposed; empty pages and pages
        // with other content pass straight to the base.
        if (e.Control.Controls.Count > 0 && e.Control.Controls[0] is WebBrowser)
        {
            (e.Control.Controls[0] as WebBrowser).Dispose();
        }
        base.OnControlRemoved(e);
    }


    /// <summary>
    /// A tab being closed is deselected with PlaceholderTabPage in the event data; any other
    /// deselection (a new selection, which also raises this) is left to the base.
    /// </summary>
    protected override void OnDeselecting(TabControlCancelEventArgs e)
    {
        if (e.TabPage == PlaceholderTabPage && e.TabPageIndex == SelectedIndex)//如果是关闭选中选项卡，先选择其他选项卡
        {
            base.OnDeselecting(e);

            // Example: closing selected tab 0 of 3 selects tab 1; closing tab 2 selects tab 1.
            // Closing the only tab leaves the selection unchanged.
            if (e.TabPageIndex - 1 < 0)
            {//选择右边
                if (e.TabPageIndex + 1 < TabCount)
                {
                    this.SelectedIndex = e.TabPageIndex + 1;
                }
            }
            else//选择左边
            {
                this.SelectedIndex = e.TabPageIndex - 1;
            }
        }
        else
        {
            base.OnDeselecting(e);
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button == MouseButtons.Middle)//鼠标中键按下
        {
            for (int i = 0; i < TabCount; i++)//关闭被点击的选项卡
            {
                if (GetTabRect(i).Contains(e.Location))
                {
                    // The synthetic event data carries PlaceholderTabPage and index i.
                    // OnDeselecting therefore treats it as a close and moves selection away, but
                    // only when i is the selected tab.
                    TabControlCancelEventArgs tce = new TabControlCancelEventArgs(PlaceholderTabPage, i, false, TabControlAction.Deselecting);
                    OnDeselecting(tce);
                    // Removing the page raises OnControlRemoved, which disposes the page's
                    // browser.
                    this.TabPages.RemoveAt(i);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Returns null when no tab is selected, the tab has no child controls, or its first control is
    /// not a WebBrowser.
    /// </summary>
    internal WebBrowser GetCurrentBrowser()
    {
        if (this.SelectedTab != null)
        {
            if (this.SelectedTab.Controls.Count > 0)
            {
                return this.SelectedTab.Controls[0] as WebBrowser;
            }
            else
                return null;
        }
        else
            return null;
    }
    private string CurrentURL(WebBrowser webBrowser)
    {
        if (webBrowser.Url != null)
            return webBrowser.Url.ToString();
        else
            return string.Empty;
    }

    private string CurrentURL()
    {
        WebBrowser webBrowser = GetCurrentBrowser();
        if (webBrowser != null)
            return CurrentURL(webBrowser);
        else
            return string.Empty;
    }

    /// <summary>
    /// GoBack, GoForward, StopWebBrowserLoading and RefreshWebPage all act on the selected tab's
    /// browser and do nothing when there is none.
    /// </summary>
    internal void GoBack()
    {
        WebBrowser webBrowser = GetCurrentBrowser();
        if (webBrowser != null)
        {
            webBrowser.GoBack();
        }
    }

    internal void GoForward()
    {
        WebBrowser webBrowser = GetCurrentBrowser();
        if (webBrowser != null)
        {
            webBrowser.GoForward();
        }
    }

    internal void StopWebBrowserLoading()
    {
        WebBrowser webBrowser = GetCurrentBrowser();
        if (webBrowser != null)
        {
            webBrowser.Stop();
        }
    }

    /// <summary>
    /// Process.Start hands the URL to the shell, so the system's default handler opens it. Nothing
    /// happens when there is no current URL.
    /// </summary>
    internal void OpenInExternalBrowser()
    {
        string url = CurrentURL();
        if (!string.IsNullOrEmpty(url))
        {
            System.Diagnostics.Process.Start(url);
        }
    }
    /// <summary>
    /// 刷新网页
    /// </summary>
    internal void RefreshWebPage()
    {
        WebBrowser webBrowser = GetCurrentBrowser();
        if (webBrowser != null)
        {
            webBrowser.Refresh();
        }
    }

    /// <summary>
    /// Returns null when there is no browser, when the decoded HTML is empty, or when any step
    /// throws. Otherwise Key holds the extracted title and Value holds the formatted body text.
    /// </summary>
    internal ArticleTag ExtractArticle()
    {
        try
        {
            //创建公文通格式的临时写作素材
            ArticleTag webSearchEntry = new ArticleTag();


            WebBrowser webBrowser = this.GetCurrentBrowser();
            if (webBrowser == null)
                return null;
            string url = webBrowser.Url == null ? null : webBrowser.Url.ToString();
            // Pages on these two hosts are handed to ArticleExtractor, WeChat by URL and xuexi.cn
            // by the live body HTML; every other page is parsed from its raw document bytes below.
            if (url.StartsWith("https://mp.weixin.qq.com"))
                return ArticleExtractor.ExtractWeChatArticle(url);
            if (url.StartsWith("https://www.xuexi.cn"))
                return ArticleExtractor.ExtractReadableArticle(webBrowser.Document.Body.InnerHtml);
            // The whole document stream is read into a buffer sized by its length, and the decoder
            // follows the declared encoding: gb2312 as itself, gbk through GB18030 (which covers
            // GBK), anything else as UTF-8.
            Stream docStream = webBrowser.DocumentStream;
            byte[] bytes = new byte[docStream.Length];
            docStream.Read(bytes, 0, (int)docStream.Length);
            string encoding = webBrowser.Document.Encoding.ToLower();
            Encoding decodingType = Encoding.UTF8;
            if (encoding.Contains("gb2312"))
            {
                decodingType = Encoding.GetEncoding("gb2312");
            }
            else if (encoding.Contains("gbk"))
            {
                decodingType = Encoding.GetEncoding("GB18030");
            }
            string html = decodingType.GetString(bytes);
            if (string.IsNullOrEmpty(html))
                return null;


            // Readability yields a title and wrapped content. Only the div with id readInner is
            // kept as the article body, and Value becomes empty when that div or the document node
            // is absent.
            NReadabilityTranscoder transcoder = new NReadabilityTranscoder();
            TranscodingInput input = new TranscodingInput(html);
            TranscodingResult readResult = transcoder.Transcode(input);

            webSearchEntry.Key = readResult.ExtractedTitle;

            webSearchEntry.Value = readResult.ExtractedContent;

            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(webSearchEntry.Value);
            if (doc.DocumentNode != null)
            {
                HtmlNode readabilityNode = doc.DocumentNode.SelectSingleNode("//div[@id='readInner']");
                if (readabilityNode != null)
                    webSearchEntry.Value = ArticleExtractor.ExtractFormattedText(readabilityNode); //选择读取部分
                else
                    webSearchEntry.Value = String.Empty;
            }
            else
                webSearchEntry.Value = String.Empty;

            return webSearchEntry;

        }
        catch
        {
            return null;
        }
    }
}
