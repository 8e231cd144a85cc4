/*
 * Checks the embedded web tab, the search-engine URL catalog, the main window's web-search entry
 * points and the HTML text extraction against fixed expectations. Private fields and protected
 * methods are reached by reflection through Field and CallProtected. WebTab hosts the browser
 * control in a shown form. StartMainWindow and CloseMainWindow bring up and tear down the whole
 * main window on a new temporary library. PageServer serves fixed HTML over loopback for the
 * download cases. Settings and the main window are static and shared, so tests that change
 * AppSettings either restore it or replace it. Any message box raised along the way is closed
 * through Dialogs.Answer, so the call that raised it can return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GongWen_PC.Tests
{
    /// <summary>
    /// The web tab (search, tabs, full screen, saving the page text) and the text extraction.
    /// Mono's WebBrowser has no engine: pages stay blank, so Url and Document stay null.
    /// </summary>
    [Collection("Library")]
    public class WebTests
    {
        /// <summary>
        /// GetField with these flags only finds fields declared on the runtime type of owner, not
        /// private fields of its base classes. A wrong name makes GetField return null and the call
        /// throw, and a wrong T makes the cast throw.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// The overload is picked from the runtime types of args, so a KeyEventArgs selects
        /// OnKeyDown(KeyEventArgs). declaringType decides where the lookup starts, and Invoke
        /// dispatches virtually, so the most derived override runs.
        /// </summary>
        private static object CallProtected(object owner, Type declaringType, string name, params object[] args)
        {
            return declaringType.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
        }

        /// <summary>
        /// The web tab as the main window holds it: shown in a form, so tabs have their sizes.
        /// </summary>
        private sealed class WebTab : IDisposable
        {
            /// <summary>
            /// The fixed size gives the tab strip room to lay out its tabs.
            /// </summary>
            internal readonly Form Window = new Form { Width = 900, Height = 600 };
            internal readonly WebBrowserWithToolStrip Browser = new WebBrowserWithToolStrip { Dock = DockStyle.Fill };

            internal WebTab()
            {
                Window.Controls.Add(Browser);
                // Showing the form and pumping messages creates the handles and runs layout, so
                // GetTabRect returns real rectangles.
                Window.Show();
                Application.DoEvents();
            }

            internal WebTabControl Tabs => Field<WebTabControl>(Browser, "webTabControl1");

            /// <summary>
            /// The blank pages never supply a title, so these captions are what the assertions
            /// compare with the addresses that were opened.
            /// </summary>
            internal List<string> TabTexts => Tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToList();

            internal ToolStripItem Item(string name) => Field<ToolStripItem>(Browser, name);

            /// <summary>
            /// Any full-screen window is closed first. The full-screen test shows that closing it
            /// puts the browser back into Window, so disposing Window then takes the browser with
            /// it.
            /// </summary>
            public void Dispose()
            {
                Browser.FullScreenWindow?.Close();
                Window.Close();
                Window.Dispose();
            }
        }

        /// <summary>
        /// The engines the program names (the Options list and the main window's engine menu), ""
        /// for each separator.
        /// </summary>
        private static readonly string[] EngineMenu =
        {
            "搜索全网", "", "搜索重要讲话(标题)", "搜索重要讲话(内容)", "搜索政府网站", "搜索政策文件(标题)", "搜索政策文件(正文)",
            "搜索人民网", "搜索评论文章", "搜索新华网", "搜索求是网", "搜索半月谈", "搜索百度新闻", "搜索微信文章", "", "多渠道搜索",
        };

        // ---- the web tab ----

        [Fact]
        public void EnterWithMultiChannelSearchOpensOneTabPerChannelWithKeywordEncoded()
        {
            using (var tab = new WebTab())
            {
                tab.Browser.CurrentEngine = "多渠道搜索";
                tab.Browser.SearchText = "公文 写作";
                var searchBox = (ToolStripTextBox)tab.Item("toolStripTextBox_WebSearchInputTextBox");
                // Simulates pressing Enter in the search box by calling its protected OnKeyDown
                // handler directly.
                CallProtected(searchBox, typeof(ToolStripTextBox), "OnKeyDown", new KeyEventArgs(Keys.Enter));

                // The UTF-8 percent-encoding of the keyword, with the space written as %20 rather
                // than '+'.
                string encoded = "%E5%85%AC%E6%96%87%20%E5%86%99%E4%BD%9C";
                // The tabs open in the same order as the URLs the catalog produces for the engine.
                Assert.Equal(CategoryCatalog.GenerateSearchEngineUrl("多渠道搜索", "公文 写作"), tab.TabTexts);
                // Six distinct addresses means each channel got its own tab and none was opened
                // twice.
                Assert.Equal(6, tab.TabTexts.Distinct().Count());
                Assert.Contains("https://www.baidu.com/s?wd=site%3Agov.cn%20" + encoded, tab.TabTexts);
                Assert.All(tab.TabTexts, url => Assert.EndsWith(encoded, url));
            }
        }

        /// <summary>
        /// Cases: an address-like keyword opens as typed, an empty keyword opens no tab, and any
        /// other keyword opens one site-restricted search on the selected engine's domain, with the
        /// keyword encoded.
        /// </summary>
        [Theory]
        [InlineData("www.gov.cn", new[] { "www.gov.cn" })]
        [InlineData("", new string[0])]
        [InlineData("新华", new[] { "https://www.baidu.com/s?wd=site%3Axinhuanet.com%20%E6%96%B0%E5%8D%8E" })]
        public void SearchButtonOpensAddressesDirectlyAndNothingForEmptyKeyword(string keyword, string[] expectedTabs)
        {
            using (var tab = new WebTab())
            {
                tab.Browser.CurrentEngine = "搜索新华网";
                tab.Browser.SearchText = keyword;
                // PerformClick on the drop-down button fires its click, which runs the search; it
                // does not open the menu.
                tab.Item("toolStripDropDownButton_WebSearch").PerformClick();
                Assert.Equal(expectedTabs, tab.TabTexts);
            }
        }

        [Fact]
        public void EngineMenuListsCatalogWithSeparatorsAndPickingOneSearchesWithIt()
        {
            using (var tab = new WebTab())
            {
                var engineButton = (ToolStripDropDownButton)tab.Item("toolStripDropDownButton_WebSearchType");
                tab.Browser.CurrentEngine = "搜索政府网站";
                tab.Browser.SearchText = "公文";
                // The menu is opened before its items are read, so the list checked is the one a
                // user sees.
                engineButton.ShowDropDown();
                List<string> shown = engineButton.DropDownItems.Cast<ToolStripItem>()
                    .Select(i => i is ToolStripSeparator ? "" : i.Text).ToList();
                Assert.Equal(EngineMenu, shown);
                // The separators are kept as "" in shown, so an index in shown is also the index
                // into DropDownItems.
                Assert.True(((ToolStripMenuItem)engineButton.DropDownItems[shown.IndexOf("搜索政府网站")]).Checked);

                // Picking an engine both switches CurrentEngine and searches the current text with
                // it, which gives the single tab below.
                engineButton.DropDownItems[shown.IndexOf("搜索微信文章")].PerformClick();
                engineButton.HideDropDown();
                Assert.Equal("搜索微信文章", tab.Browser.CurrentEngine);
                Assert.Equal(new[] { "https://weixin.sogou.com/weixin?type=2&query=%E5%85%AC%E6%96%87" }, tab.TabTexts);
            }
        }

        /// <summary>
        /// The message both refusal paths raise.
        /// </summary>
        private const string TooManyTabs = "无法打开新的网页，因为已打开的网页数量过多，请关闭一些网页。";

        [Fact]
        public void AtMost32TabsAndPagesAskingForNewWindowsAreCancelledThere()
        {
            using (var tab = new WebTab())
            {
                // Thirty-two tabs open, and each call returns true.
                for (int i = 0; i < 32; i++)
                    Assert.True(tab.Tabs.OpenUrlInNewTab("http://127.0.0.1/" + i));

                bool opened = true;
                // Answering OK closes the modal box, so the call returns and its result can be
                // captured. The 33rd tab is refused and the call returns false.
                Assert.Equal(new[] { TooManyTabs }, Dialogs.Answer(DialogResult.OK, () => opened = tab.Tabs.OpenUrlInNewTab("http://127.0.0.1/33")));
                Assert.False(opened);

                // A page's request for a new window, as the browser's event sink receives it.
                var page = (ExtendedWebBrowser)tab.Tabs.GetCurrentBrowser();
                // A sink is built directly so NewWindow2 can be called the way the browser engine
                // would call it.
                var sink = new ExtendedWebBrowser.WebBrowserEventSink(page);
                object target = null;
                bool cancel = false;
                Assert.Equal(new[] { TooManyTabs }, Dialogs.Answer(DialogResult.OK, () => sink.NewWindow2(ref target, ref cancel)));
                // cancel comes back true, so the page's own new window is suppressed as well, and
                // the count stays at 32.
                Assert.True(cancel);
                Assert.Equal(32, tab.Tabs.TabCount);
            }
        }

        /// <summary>
        /// Arguments are the clicked index, the selection before the click, and the expected
        /// selected caption. For (1, 2, "c"), c stays selected after b is removed.
        /// </summary>
        [Theory]
        [InlineData(2, 2, "b")] // closing the selected last tab selects its left neighbour
        [InlineData(0, 0, "b")] // closing the selected first tab selects its right neighbour
        [InlineData(1, 2, "c")] // closing another tab keeps the selection
        public void MiddleClickClosesTheClickedTab(int clicked, int selected, string selectedAfter)
        {
            using (var tab = new WebTab())
            {
                foreach (string url in new[] { "a", "b", "c" })
                    tab.Tabs.OpenUrlInNewTab(url);
                Assert.Equal(new[] { "a", "b", "c" }, tab.TabTexts);
                tab.Tabs.SelectedIndex = selected;
                Application.DoEvents();

                // Clicks the middle of the tab's rectangle, which only has a real size because
                // WebTab laid the control out.
                var rect = tab.Tabs.GetTabRect(clicked);
                var click = new MouseEventArgs(MouseButtons.Middle, 1, rect.Left + rect.Width / 2, rect.Top + rect.Height / 2, 0);
                CallProtected(tab.Tabs, typeof(WebTabControl), "OnMouseDown", click);

                Assert.Equal(2, tab.Tabs.TabCount);
                Assert.DoesNotContain(new[] { "a", "b", "c" }[clicked], tab.TabTexts);
                Assert.Equal(selectedAfter, tab.Tabs.SelectedTab.Text);
            }
        }

        /// <summary>
        /// Every button is clicked once with no tab and once with a blank tab; none of the clicks
        /// may throw or add a tab.
        /// </summary>
        [Fact]
        public void NavigationButtonsAndOutsideBrowserWorkOnTheBlankPageAndWithNoTab()
        {
            using (var tab = new WebTab())
            {
                string[] buttons = { "toolStripButton_GoBack", "toolStripButton_GoForward", "toolStripButton_Stop",
                                     "toolStripButton_Refresh", "toolStripButton_OpenInBrowser" };
                foreach (string name in buttons)
                    tab.Item(name).PerformClick();
                tab.Tabs.OpenUrlInNewTab("http://127.0.0.1/");
                foreach (string name in buttons)
                    tab.Item(name).PerformClick();
                // The blank page can go neither back nor forward.
                Assert.False(tab.Item("toolStripButton_GoBack").Enabled);
                Assert.False(tab.Item("toolStripButton_GoForward").Enabled);
                Assert.Single(tab.TabTexts);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FullScreenMovesTabIntoItsOwnWindowAndBack(bool leaveByButton)
        {
            using (var tab = new WebTab())
            {
                var events = new List<string>();
                tab.Browser.FullScreenEntered += b => events.Add("entered");
                tab.Browser.FullScreenExited += b => events.Add("exited");
                // Search gives the control one tab to carry into the full-screen window.
                tab.Browser.Search("搜索全网", "公文");

                tab.Item("toolStripButton_FullScreen").PerformClick();
                WebBrowserForm fullScreen = tab.Browser.FullScreenWindow;
                // The browser control itself is reparented into the full-screen window rather than
                // copied.
                Assert.Same(fullScreen, tab.Browser.Parent);
                Assert.False(tab.Item("toolStripButton_FullScreen").Available);
                Assert.True(tab.Item("toolStripButton_CloseFullScreen").Available);

                if (leaveByButton)
                    tab.Item("toolStripButton_CloseFullScreen").PerformClick();
                else
                    fullScreen.Close(); // Alt+F4 on the full-screen window

                // After either way out, the control is back in the main form, is still alive, and
                // has kept its single tab. The full-screen window has been disposed.
                Assert.Same(tab.Window, tab.Browser.Parent);
                Assert.False(tab.Browser.IsDisposed);
                Assert.True(fullScreen.IsDisposed);
                Assert.Single(tab.TabTexts);
                Assert.True(tab.Item("toolStripButton_FullScreen").Available);
                // Each event fires exactly once, in this order.
                Assert.Equal(new[] { "entered", "exited" }, events);
            }
        }

        // ---- searching with the settings' default engine and in the outside browser ----

        [Theory]
        [InlineData("搜索求是网", "搜索百度新闻", "https://www.baidu.com/s?wd=site%3Aqstheory.cn%20a%26b")]
        [InlineData(null, "搜索百度新闻", "https://www.baidu.com/s?tn=news&wd=a%26b")]
        [InlineData("没有这个引擎", "搜索百度新闻", "https://www.baidu.com/s?tn=news&wd=a%26b")]
        [InlineData("", "没有这个引擎", "https://www.baidu.com/s?wd=a%26b")]
        public void EmptyOrUnknownEngineFallsBackToSettingsDefaultThenToFirst(string engine, string defaultEngine, string firstUrl)
        {
            // AppSettings.Current is shared by every test, so the default is restored in finally
            // even when an assertion throws.
            string saved = AppSettings.Current.DefaultWebSearchTypeName;
            try
            {
                AppSettings.Current.DefaultWebSearchTypeName = defaultEngine;
                // Only the first URL is compared; that is enough to show which engine was chosen.
                Assert.Equal(firstUrl, CategoryCatalog.GenerateSearchEngineUrl(engine, "a&b")[0]);
            }
            finally
            {
                AppSettings.Current.DefaultWebSearchTypeName = saved;
            }
        }

        /// <summary>
        /// The main window as Program starts it on a new library, which then gets these sentences.
        /// </summary>
        private static MainForm StartMainWindow(params string[] sentences)
        {
            // A fresh Setting is saved so that the main window starts from default settings, whose
            // default engine the later assertions rely on.
            AppSettings.Current = new GongWen_PC.DataModel.Setting();
            AppSettings.SaveXmlSetting();
            // StartupArgument names the library the new main window opens, here a new empty one.
            Program.StartupArgument = TempLibrary.Create();
            MainForm main = Program.MainForm = new MainForm();
            main.Show();
            Pump();
            foreach (string sentence in sentences)
                Assert.True(ArticleRepository.AddUnit(Article.Sentence, sentence, string.Empty, "测试", null));
            return main;
        }

        private static void CloseMainWindow(MainForm main)
        {
            // The timers are stopped before closing, so neither fires against a disposed form. The
            // form is also removed as a message filter, because the application keeps its filters
            // after a form closes.
            Field<System.Windows.Forms.Timer>(main, "searchDelayTimer").Stop();
            Field<System.Windows.Forms.Timer>(main, "refreshTimer").Stop();
            Application.RemoveMessageFilter(main);
            main.Close();
            main.Dispose();
            // Cleared so a later main window does not open this library again.
            Program.StartupArgument = null;
        }

        private static void Pump()
        {
            // Twenty passes let posted messages and zero-delay work run. WaitForWorker then blocks
            // until the library's background work is done.
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            LibraryDatabase.WaitForWorker();
        }

        [Fact]
        public void CtrlEnterAndCategoryMenuSearchTheKeywordInTheOutsideBrowser()
        {
            // xdg-open hands URLs to $BROWSER when no desktop is running.
            string dir = Path.Combine(Path.GetTempPath(), "webtests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string log = Path.Combine(dir, "opened.txt");
            string browser = Path.Combine(dir, "browser.sh");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            MainForm main = StartMainWindow();
            try
            {
                // Polls at most 100 times at 100 ms, about ten seconds, until the log has count
                // lines. It returns them sorted, because the launches may finish in any order.
                Func<int, string[]> opened = count =>
                {
                    for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++)
                        Thread.Sleep(100);
                    return File.ReadAllLines(log).OrderBy(u => u).ToArray();
                };
                var searchBox = Field<TextBox>(main, "searchBox");
                searchBox.Text = "公文";
                // Calls the main window's two-argument key handler with the search box as sender,
                // as a Ctrl+Enter press in that box would.
                typeof(MainForm).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(KeyEventArgs) }, null)
                    .Invoke(main, new object[] { searchBox, new KeyEventArgs(Keys.Control | Keys.Return) });
                // No engine picked yet: the settings' default, 搜索政府网站, which the button reads.
                Assert.Equal("搜索政府网站", Field<Button>(main, "CategoryButton").Text);
                Assert.Equal(new[] { "https://www.baidu.com/s?wd=site%3Agov.cn%20%E5%85%AC%E6%96%87" }, opened(1));

                // Opening the category menu, then picking an item, both sets the button's engine
                // and launches a search with it. That is the second URL in the log.
                Field<Button>(main, "CategoryMenuButton").PerformClick();
                var menu = Field<ContextMenuStrip>(main, "CategoryContextMenu");
                Assert.Equal(EngineMenu, menu.Items.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "" : i.Text));
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "搜索人民网").PerformClick();
                menu.Close();
                Assert.Equal("搜索人民网", Field<Button>(main, "CategoryButton").Text);
                Assert.Contains("https://www.baidu.com/s?wd=site%3Apeople.com.cn%20%E5%85%AC%E6%96%87", opened(2));
            }
            finally
            {
                // The environment variable is cleared and the folder deleted even when an
                // assertion throws, so later tests are unaffected.
                CloseMainWindow(main);
                Environment.SetEnvironmentVariable("BROWSER", null);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GridCellSearchOnTheWebOpensTheWebTabWithTheSettingsDefaultEngine()
        {
            MainForm main = StartMainWindow("加强安全生产工作");
            try
            {
                Field<TextBox>(main, "searchBox").Text = "安全生产";
                // The scope button runs the search; Pump waits until the result rows are in the
                // grid.
                Field<Button>(main, "searchScopeButton").PerformClick();
                Pump();
                var tabs = Field<TabControl>(main, "MainTabs");
                // GridViews is indexed by main tab, so the selected tab's grid holds the result
                // rows.
                DataGridView grid = MainForm.GridViews[tabs.SelectedIndex];
                // The current cell is the one holding the stored sentence; its value becomes the
                // search keyword.
                grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => "加强安全生产工作".Equals(c.Value));

                Field<ToolStripItem>(main, "DeleteMenuItem").PerformClick(); // "百度搜索..." on the grid menu

                // Index 6 is the web tab, which the menu item switches to.
                Assert.Equal(6, tabs.SelectedIndex);
                var webTab = Field<WebBrowserWithToolStrip>(main, "WebBrowserPanel");
                Assert.Equal(CategoryCatalog.GenerateSearchEngineUrl("搜索政府网站", "加强安全生产工作"),
                             Field<WebTabControl>(webTab, "webTabControl1").TabPages.Cast<TabPage>().Select(p => p.Text));
            }
            finally
            {
                CloseMainWindow(main);
            }
        }

        // ---- saving the page text ----

        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void CtrlSOrDownloadButtonReportsFailureWhenPageHasNoText(bool withTab, bool byShortcut)
        {
            using (var tab = new WebTab())
            {
                // Records each ContentSaved raise as (title, text, ok).
                var saved = new List<Tuple<string, string, bool>>();
                tab.Browser.ContentSaved += (title, text, ok) => saved.Add(Tuple.Create(title, text, ok));
                if (withTab)
                    tab.Browser.Search("搜索全网", "公文");
                var keys = new KeyEventArgs(Keys.Control | Keys.S);
                if (byShortcut)
                    tab.Browser.HandleShortcut(keys);
                else
                    tab.Item("toolStripButton_Download").PerformClick();
                // Mono's blank page has no address and no document to take text from.
                Assert.Equal(new[] { Tuple.Create((string)null, (string)null, false) }, saved);
                // Only the shortcut path receives the key arguments, and it marks the key as
                // handled. The button path leaves them untouched.
                Assert.Equal(byShortcut, keys.SuppressKeyPress);
            }
        }

        [Fact]
        public void SavedPageTextReachesTheMainWindowWhichOpensTheArticleEditor()
        {
            MainForm main = StartMainWindow();
            try
            {
                // The web tab must be selected for Ctrl+S on the main window to reach it.
                Field<TabControl>(main, "MainTabs").SelectedIndex = 6;
                var webTab = Field<WebBrowserWithToolStrip>(main, "WebBrowserPanel");
                webTab.Search("搜索全网", "公文");
                var ctrlS = new KeyEventArgs(Keys.Control | Keys.S);
                // The failed save shows a message box; it is answered so OnKeyDown returns.
                List<string> messages = Dialogs.Answer(DialogResult.OK,
                    () => CallProtected(main, typeof(Control), "OnKeyDown", ctrlS));
                Assert.Equal(new[] { "网页正文下载失败！请手动复制粘贴网页，或检查网页状态及网络连接！" }, messages);

                // A page whose text was taken (Mono's blank pages have none).
                var contentSaved = (Delegate)typeof(WebBrowserWithToolStrip).GetField("ContentSaved", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(webTab);
                contentSaved.DynamicInvoke("关于做好工作的通知", "第一段。", true);
                // Exactly one editor is open, filled from the title and text that were passed
                // along.
                DetailForm editor = Application.OpenForms.OfType<DetailForm>().Single();
                Assert.Equal(4, editor.InitialTabIndex);
                Assert.Equal("关于做好工作的通知", editor.InitialTitle);
                Assert.Equal("第一段。", editor.InitialContent);
                editor.Dispose();
            }
            finally
            {
                CloseMainWindow(main);
            }
        }

        // ---- text extraction ----

        private const string ArticleBody =
            "<p>第一段　落实<b>责任</b>，<span>强化</span>担当。</p>" +
            "<p>第二段&nbsp;&nbsp;持续推进各项工作落到实处，确保取得实效，切实提高工作质量和水平。</p>" +
            "<p>第三段 做好总结，形成长效机制，推动工作再上新台阶，不断开创新局面。</p>";

        /// <summary>
        /// Both layouts yield the title. Only the class-marked layout also puts the title at the
        /// start of the text.
        /// </summary>
        [Theory]
        [InlineData("render-detail-titles", "class", true)]
        [InlineData("Cd1smadng91s00", "id", false)]
        public void ReadableArticleTakesTitleAndMainTextOfBothLayouts(string marker, string attribute, bool titleInText)
        {
            // A navigation link, a title with surrounding spaces and CR/LF, and the body repeated
            // twice inside an article div.
            string html = "<html><head><title>网站</title></head><body><div class='nav'><a href='/'>首页</a></div>" +
                          "<div " + attribute + "='" + marker + "'>\n 关于做好工作的通知\r\n</div>" +
                          "<div class='article'>" + ArticleBody + ArticleBody + "</div></body></html>";

            ArticleTag article = ArticleExtractor.ExtractReadableArticle(html);

            // The title's surrounding whitespace and line breaks are trimmed away.
            Assert.Equal("关于做好工作的通知", article.Key);
            Assert.Equal(titleInText, article.Value.StartsWith("关于做好工作的通知\n"));
            // Inline tags are dropped and their text joined.
            Assert.Contains("第一段 落实责任，强化担当。", article.Value); // the ideographic space is collapsed too
            // Two &nbsp; entities stay as two spaces instead of being collapsed.
            Assert.Contains("第二段  持续推进", article.Value);
            Assert.DoesNotContain("首页", article.Value);
        }

        [Theory]
        [InlineData("<div class='other'>标题</div>")]
        [InlineData("<div class='render-detail-titles'> \n </div>")]
        public void ReadableArticleIsNullWithoutItsTitle(string titleDiv)
        {
            // With no marked title, or one that is only whitespace, no article is returned at all,
            // even though the body text is present.
            Assert.Null(ArticleExtractor.ExtractReadableArticle("<html><body>" + titleDiv + ArticleBody + "</body></html>"));
        }

        [Fact]
        public void PlainAndFormattedTextFollowTheBlockAndWhitespaceRules()
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            // Whitespace runs and inline spans, script and style content, an indented paragraph,
            // one with a bottom margin, and a paragraph with a <br> and an &nbsp;.
            doc.LoadHtml("<div>  标题 \n <span>一</span> <span>二</span><script>var x;</script><style>p{}</style></div>" +
                         "<p style='TEXT-INDENT: 2em'>缩进段</p><p style='margin-bottom:1em'>段后</p><p>末段<br>换行&nbsp;空格</p>");

            // In plain text the whitespace runs collapse to "标题 一 二" and the script and style text
            // is gone. The indented paragraph gets four leading spaces and a blank line after it.
            // <br> becomes a line break and &nbsp; a space. NewLine is swapped in so the
            // expectation holds on any platform.
            Assert.Equal("标题 一 二\r\n    缩进段\r\n\r\n段后\r\n末段\r\n换行 空格\r\n".Replace("\r\n", Environment.NewLine),
                         ArticleExtractor.ExtractPlainText(doc.DocumentNode));
            // Formatted text puts a blank line between every block and adds no indent.
            Assert.Equal("标题 一 二\r\n\r\n缩进段\r\n\r\n段后\r\n\r\n末段\r\n换行 空格\r\n".Replace("\r\n", Environment.NewLine),
                         ArticleExtractor.ExtractFormattedText(doc.DocumentNode));
        }

        /// <summary>
        /// Serves fixed pages on 127.0.0.1 until disposed.
        /// </summary>
        private sealed class PageServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            internal readonly string BaseUrl;

            internal PageServer(Dictionary<string, string> pages)
            {
                // Binding to port 0 lets the system pick a free port; the probe is then stopped so
                // HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                BaseUrl = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(BaseUrl);
                listener.Start();
                // A background thread, so it cannot keep the process alive. It answers one request
                // at a time.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext context = listener.GetContext();
                            string page;
                            // Paths not in pages get a 404 with an empty body.
                            pages.TryGetValue(context.Request.Url.AbsolutePath, out page);
                            context.Response.StatusCode = page == null ? 404 : 200;
                            byte[] bytes = Encoding.UTF8.GetBytes(page ?? "");
                            context.Response.ContentType = "text/html; charset=utf-8";
                            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // listener stopped
                    }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Closing the listener makes the blocked GetContext throw, which ends the serving
            /// thread through the catch.
            /// </summary>
            public void Dispose()
            {
                listener.Close();
            }
        }

        /// <summary>
        /// A page with a padded multi-line title, a meta line, and a content block holding an
        /// indented paragraph, a section of spans and a script.
        /// </summary>
        private const string WeChatPage =
            "<html><head><title>\n微信公众号文章\n</title></head><body>" +
            "<h2 class='rich_media_title' id='activity-name'>\n    关于加强学习的\r\n意见  \n</h2>" +
            "<div id='meta'>作者 公众号</div>" +
            "<div class='rich_media_content' id='js_content'><p style='text-indent: 2em;'>一、总体要求</p>" +
            "<section><span>坚持</span><span>问题导向</span></section><script>alert(1)</script></div></body></html>";

        [Fact]
        public void WeChatAndPlainPagesAreDownloadedAndTheirTextTaken()
        {
            var pages = new Dictionary<string, string> { { "/s/article", WeChatPage } };
            using (var server = new PageServer(pages))
            {
                ArticleTag weChat = ArticleExtractor.ExtractWeChatArticle(server.BaseUrl + "s/article");
                // In the WeChat layout every whitespace run inside the title, line breaks
                // included, is removed rather than replaced by a space.
                Assert.Equal("关于加强学习的意见", weChat.Key);
                // The indented paragraph gets four spaces, the section's spans join into one line,
                // and the script is left out.
                Assert.Equal("    一、总体要求" + Environment.NewLine + "坚持问题导向" + Environment.NewLine, weChat.Value);

                ArticleTag plain = ArticleExtractor.FetchArticleFromUrl(server.BaseUrl + "s/article");
                // The generic fetch takes the <title> element, trimmed, instead of the heading.
                Assert.Equal("微信公众号文章", plain.Key);
                // The generic fetch keeps the heading and meta in the text, with the heading's
                // inner whitespace collapsed to one space.
                Assert.StartsWith("关于加强学习的 意见" + Environment.NewLine + "作者 公众号" + Environment.NewLine, plain.Value);
                Assert.Contains("坚持问题导向", plain.Value);
            }
        }

        [Theory]
        [InlineData("s/missing", false)] // 404: the download fails
        [InlineData("s/notitle", true)]
        [InlineData("s/notext", true)]
        public void WeChatArticleIsNullWhenPageOrItsPartsAreMissing(string path, bool fetchable)
        {
            // Each page breaks exactly one part the WeChat extractor needs: the title id or the
            // content id.
            var pages = new Dictionary<string, string>
            {
                { "/s/notitle", WeChatPage.Replace("activity-name", "other-name") },
                { "/s/notext", WeChatPage.Replace("js_content", "other_content") },
            };
            using (var server = new PageServer(pages))
            {
                // The WeChat extractor returns null in every case. The generic fetch returns null
                // only when the download itself fails with a 404.
                Assert.Null(ArticleExtractor.ExtractWeChatArticle(server.BaseUrl + path));
                Assert.Equal(fetchable, ArticleExtractor.FetchArticleFromUrl(server.BaseUrl + path) != null);
            }
        }
    }
}
