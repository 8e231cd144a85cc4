/*
 * A user control that puts a toolbar above a tab control of web pages and turns toolbar clicks,
 * Enter in the search box and Ctrl+S or Ctrl+F into searching, navigation, page-text extraction
 * and fullscreen switching. Search either opens the keyword as an address or asks the catalog for
 * search URLs and opens each one in a new tab. Fullscreen moves this control into a new
 * WebBrowserForm and keeps the old parent in OriginalParent; ExitFullScreen moves it back. The
 * IsFullScreen setter swaps the two fullscreen buttons and raises the matching event. Extracted
 * title and text reach the host only through ContentSaved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// 带有工具栏的网页浏览控件
/// 基于System.Windows.Forms.WebBrowser
/// </summary>
public class WebBrowserWithToolStrip : System.Windows.Forms.UserControl
{
	/// <summary>
	/// 控件进入或退出全屏模式后要执行的动作
	/// </summary>
	/// <param name="webBrowserWithToolStrip">切换全屏模式后的WebBrowserWithToolStrip控件</param>
	public delegate void FullScreenHandler(WebBrowserWithToolStrip webBrowserWithToolStrip);

	/// <summary>
	/// 用于跳出全屏模式的事件
	/// </summary>
	public event FullScreenHandler FullScreenEntered = null;

	/// <summary>
	/// 用于返回原界面的事件
	/// </summary>
	public event FullScreenHandler FullScreenExited = null;

	/// <summary>
	/// 正文提取完成（成功或者失败）后的回调方法
	/// </summary>
	/// <param name="webPageTitle">网页标题</param>
	/// <param name="webPageMainText">网页正文</param>
	/// <param name="succeed">是否成功</param>
	public delegate void ContentSavedHandler(string webPageTitle, string webPageMainText, bool succeed);

	/// <summary>
	/// 注册正文提取完成的回调事件
	/// 用于主程序知道提取的正文
	/// </summary>
	public event ContentSavedHandler ContentSaved = null;

	/// <summary>
	/// 进入全屏模式前的父控件
	/// </summary>
	public Control OriginalParent;

	/// <summary>
	/// 全屏模式下显示该控件的窗口
	/// </summary>
	public WebBrowserForm FullScreenWindow;

	/// <summary>
	/// Backing field for IsFullScreen; assign through the property so the buttons and events stay
	/// in step.
	/// </summary>
	private bool m_isFullScreen;

	/// <summary>
	/// Backing field for CurrentEngine, null at start; the setter also copies the value to the
	/// drop-down text and the search button tooltip.
	/// </summary>
	private string m_strSearchEngine;

	/// <summary>
	/// 搜索引擎列表
	/// </summary>
	internal List<string> engineNames;

	/// <summary>
	/// 是否全屏：在另一个窗口中显示该控件
	/// </summary>
	internal bool IsFullScreen
	{
		get
		{
			return m_isFullScreen;
		}
		set
		{
			m_isFullScreen = value;
			// The enter and exit buttons are shown one at a time, so exactly one of them is
			// visible after each assignment.
			toolStripButton_FullScreen.Visible = !value;
			toolStripButton_CloseFullScreen.Visible = value;
			// The event is raised after the field and buttons are updated, so handlers see the new
			// state; an unchanged value still raises it again.
			if (!value)
			{
				// 退全屏
				FullScreenHandler fs = FullScreenExited;
				if (fs != null)
					fs(this);
			}
			else
			{
				// 进全屏
				FullScreenEntered?.Invoke(this);
			}
		}
	}

	/// <summary>
	/// 切换窗体模式
	/// </summary>
	internal void ExitFullScreen()
	{
		// Adding the control to the old parent takes it out of the fullscreen form, so closing
		// that form next does not take this control down with it.
		OriginalParent?.Controls.Add(this);
		IsFullScreen = false;
		FullScreenWindow?.Close();
	}

	/// <summary>
	/// 当前搜索关键字
	/// </summary>
	internal string SearchText
	{
		get
		{
			return toolStripTextBox_WebSearchInputTextBox.Text;
		}
		set
		{
			toolStripTextBox_WebSearchInputTextBox.Text = value;
		}
	}

	/// <summary>
	/// 当前搜索引擎
	/// </summary>
	internal string CurrentEngine
	{
		get
		{
			return m_strSearchEngine;
		}
		set
		{
			m_strSearchEngine = value;
			toolStripDropDownButton_WebSearchType.Text = value;
			toolStripDropDownButton_WebSearch.ToolTipText = value;
		}
	}

	/// <summary>
	/// 网络搜索
	/// </summary>
	/// <param name="engineName">搜索引擎</param>
	/// <param name="keyword">搜索的字符串</param>
	internal void Search(string engineName, string keyword)
	{
		// 检测关键字是否为空
		if (TextValidator.IsEmpty(keyword))
		{
			// For an empty keyword nothing opens; focus goes to the box so the user can type.
			toolStripTextBox_WebSearchInputTextBox.Focus();
			return;
		}
		// 检测是否输入的是URL（不含空白的一个词）
		if (keyword.Contains(".") && keyword.Trim().Split().Length == 1)
		{
			// Example: "news.cn" is one word with a dot and contains ".cn", so it opens directly;
			// "file.txt" falls through to a search. The suffix is matched anywhere, so "a.company"
			// also counts as an address.
			if (keyword.Contains(".com") || keyword.Contains(".cn") || keyword.Contains(".net") || keyword.Contains(".org") || keyword.Contains(".edu") || keyword.Contains(".gov"))
			{
				// 是URL
				webTabControl1.OpenUrlInNewTab(keyword);
				return;
			}
		}
		// One engine name can yield several URLs, each opened in its own tab.
		List<string> searchUrlList = CategoryCatalog.GenerateSearchEngineUrl(engineName, keyword);
		foreach (string searchUrl in searchUrlList)
		{
			if (!String.IsNullOrEmpty(searchUrl))
			{
				// A false result stops the loop, so the remaining URLs are not opened.
				if (!webTabControl1.OpenUrlInNewTab(searchUrl))
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// 网络搜索
	/// </summary>
	/// <param name="keyword">搜索的字符串</param>
	internal void Search(string keyword)
	{
		Search(CurrentEngine, keyword);
	}

	/// <summary>
	/// 网络搜索
	/// </summary>
	/// <param name="keyword">搜索的字符串</param>
	internal void SearchDefault(string keyword)
	{
		// Passes an empty engine name instead of CurrentEngine and leaves the choice to the
		// catalog.
		Search("", keyword);
	}

	/// <summary>
	/// 保存网页正文
	/// </summary>
	internal void SavePageContent()
	{
		ArticleTag content = webTabControl1.ExtractArticle();
		// A null result is reported to the host as (null, null, false).
		if (content == null)
		{
			// 提取失败
			ContentSaved?.Invoke(null, null, false);
			return;
		}
		// Key carries the title and Value the main text, matching the handler's parameter order.
		ContentSaved?.Invoke(content.Key, content.Value, true);
	}

	/// <summary>
	/// CTRL+F用于查找内容
	/// </summary>
	internal void FindInPage()
	{
		var webBrowser = webTabControl1.GetCurrentBrowser();
		if (webBrowser != null)
		{
			var doc = webBrowser.Document;
			if (doc != null)
			{
				// Only when the page lacks focus: it is focused first so that the Ctrl+F sent next
				// reaches the page. A page that already has focus gets nothing here.
				if (doc.Focused == false)
				{
					doc.Focus();
					System.Windows.Forms.SendKeys.Send("^f");
				}
			}
		}
	}

	public WebBrowserWithToolStrip()
	{
		InitializeComponent();
		// The back and forward handlers expect the sender to be a WebBrowser.
		webTabControl1.BackStateChanged += OnUpdateGoBackStatus;
		webTabControl1.ForwardStateChanged += OnUpdateGoForwardStatus;
		webTabControl1.PreviewKeyDownForwarded += OnWebPageKeyDown;
		// The constructor does not run the IsFullScreen setter, so the exit button is hidden here
		// directly for normal mode.
		toolStripButton_CloseFullScreen.Visible = false;
	}

	/// <summary>
	/// 窗体快捷键处理
	/// </summary>
	/// <param name="e"></param>
	internal void HandleShortcut(KeyEventArgs e)
	{
		// Shift and Alt are not checked, so Ctrl+Shift+S also matches; the two shortcuts are
		// tested separately.
		if (e.Control && (e.KeyCode == System.Windows.Forms.Keys.S))
		{//Ctrl+S保存网页正文
			SavePageContent();
			e.SuppressKeyPress = true;
		}
		if (e.Control && (e.KeyCode == System.Windows.Forms.Keys.F))
		{
			FindInPage();
			e.SuppressKeyPress = true;
		}
	}

	/// <summary>
	/// 网页按键处理
	/// </summary>
	/// <param name="e"></param>
	private void OnWebPageKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		// Page keystrokes are wrapped in a KeyEventArgs so they share the toolbar's shortcut
		// logic.
		HandleShortcut(new KeyEventArgs(e.KeyData));
	}

	/// <summary>
	/// 循环：生成搜索引擎列表
	/// </summary>
	private void OnSearchEngineListOpeningCycle(object sender, EventArgs e)
	{
		// The menu is rebuilt on every opening; a null list leaves the old items in place.
		engineNames = CategoryCatalog.GetWebSearchTypeNames();
		if (engineNames != null)
		{
			// The items are copied out first because Clear empties the collection and they still
			// have to be disposed.
			var oldItems = new ToolStripItem[toolStripDropDownButton_WebSearchType.DropDownItems.Count];
			toolStripDropDownButton_WebSearchType.DropDownItems.CopyTo(oldItems, 0);
			toolStripDropDownButton_WebSearchType.DropDownItems.Clear();
			foreach (ToolStripItem oldItem in oldItems)
			{
				// 菜单项的字体是下面为它新建的
				if (oldItem is ToolStripMenuItem)
					oldItem.Font.Dispose();
				// Only menu items get their font disposed, since those fonts are created below;
				// separators own none.
				oldItem.Dispose();
			}
			foreach (string item in engineNames)
			{
				// A null or empty name becomes a separator.
				if (string.IsNullOrEmpty(item))
				{
					// 分隔条
					toolStripDropDownButton_WebSearchType.DropDownItems.Add(new ToolStripSeparator());
					continue;
				}
				ToolStripMenuItem tsmi = new ToolStripMenuItem(item);
				// A regular-weight copy of the bold drop-down font; each item owns it until the
				// next rebuild disposes it.
				tsmi.Font = new System.Drawing.Font(toolStripDropDownButton_WebSearchType.Font, System.Drawing.FontStyle.Regular);
				tsmi.Click += OnSetSearchEngine;
				// The items are new each time, so the check mark comes only from comparing with
				// CurrentEngine.
				if (CurrentEngine == item)
					tsmi.Checked = true;
				toolStripDropDownButton_WebSearchType.DropDownItems.Add(tsmi);
			}
			return;
		}
	}

	/// <summary>
	/// 设置搜索引擎
	/// </summary>
	private void OnSetSearchEngine(object sender, EventArgs e)
	{
		ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
		tsmi.Checked = true;
		// The engine is set first and the search runs at once with the current box text; an empty
		// box only gets focus.
		CurrentEngine = tsmi.Text;
		Search(tsmi.Text, SearchText);
	}

	/// <summary>
	/// 网络搜索按钮被按下
	/// </summary>
	private void OnWebSearchClick(object sender, EventArgs e)
	{
		Search(CurrentEngine, SearchText);
	}

	/// <summary>
	/// 更新后退按钮状态
	/// </summary>
	private void OnUpdateGoBackStatus(object sender, EventArgs e)
	{
		// Events from any other sender type leave the button unchanged.
		WebBrowser wb = sender as WebBrowser;
		if (wb != null)
		{
			toolStripButton_GoBack.Enabled = wb.CanGoBack;
		}
	}

	/// <summary>
	/// 更新前进按钮状态
	/// </summary>
	private void OnUpdateGoForwardStatus(object sender, EventArgs e)
	{
		WebBrowser wb = sender as WebBrowser;
		if (wb != null)
		{
			toolStripButton_GoForward.Enabled = wb.CanGoForward;
		}
	}

	/// <summary>
	/// 网页后退按钮
	/// </summary>
	private void OnControlBackWebPageClick(object sender, EventArgs e)
	{
		webTabControl1.GoBack();
	}

	/// <summary>
	/// 网页前进按钮
	/// </summary>
	private void OnControlForwardWebPageClick(object sender, EventArgs e)
	{
		webTabControl1.GoForward();
	}

	/// <summary>
	/// 停止按钮
	/// </summary>
	private void OnControlStopWebPageLoadingClick(object sender, EventArgs e)
	{
		webTabControl1.StopWebBrowserLoading();
	}

	/// <summary>
	/// 刷新按钮
	/// </summary>
	private void OnControlRefreshWebPageClick(object sender, EventArgs e)
	{
		webTabControl1.RefreshWebPage();
	}

	/// <summary>
	/// 用外部浏览器打开当前网页按钮
	/// </summary>
	private void OnOpenInBrowserClick(object sender, EventArgs e)
	{
		webTabControl1.OpenInExternalBrowser();
	}

	/// <summary>
	/// 设置全屏模式按钮
	/// </summary>
	private void OnSetFullScreenModeClick(object sender, EventArgs e)
	{
		// Saved before the move so ExitFullScreen knows where to return the control.
		OriginalParent = this.Parent;
		WebBrowserForm myFullScreenForm = new WebBrowserForm();
		// A control has one parent, so this removes it from the old parent.
		myFullScreenForm.Controls.Add(this);
		// Runs before FullScreenWindow is assigned and before Show, so FullScreenEntered handlers
		// see the previous FullScreenWindow value and a window not yet shown.
		IsFullScreen = true;
		FullScreenWindow = myFullScreenForm;
		myFullScreenForm.Show();
	}

	/// <summary>
	/// 退出全屏模式按钮
	/// </summary>
	private void OnCloseFullScreenModeClick(object sender, EventArgs e)
	{
		ExitFullScreen();
	}

	/// <summary>
	/// 保存网页正文按钮
	/// </summary>
	private void OnToolStripButton_DownloadClick(object sender, EventArgs e)
	{
		SavePageContent();
	}

	/// <summary>
	/// 搜索框输入完成按回车键
	/// </summary>
	private void OnToolStripTextBox_WebSearchInputTextBoxKeyDown(object sender, KeyEventArgs e)
	{
		// Enter searches with CurrentEngine through the one-argument overload.
		if (e.KeyCode == Keys.Enter)
		{
			Search(SearchText);
		}
	}

	/// <summary>
	/// 清理所有正在使用的资源。
	/// </summary>
	/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region 组件设计器生成的代码

	/// <summary>
	/// Layout: row 0 sizes itself to the toolbar and row 1 gives the tab control all remaining
	/// height. Back and forward start disabled until the tab control reports history.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebBrowserWithToolStrip));
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.toolStrip1 = new System.Windows.Forms.ToolStrip();
		this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
		this.toolStripTextBox_WebSearchInputTextBox = new System.Windows.Forms.ToolStripTextBox();
		this.toolStripDropDownButton_WebSearch = new System.Windows.Forms.ToolStripButton();
		this.toolStripDropDownButton_WebSearchType = new System.Windows.Forms.ToolStripDropDownButton();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripButton_GoBack = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton_GoForward = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton_Stop = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton_Refresh = new System.Windows.Forms.ToolStripButton();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripButton_FullScreen = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton_CloseFullScreen = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton_OpenInBrowser = new System.Windows.Forms.ToolStripButton();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripButton_Download = new System.Windows.Forms.ToolStripButton();
		this.webTabControl1 = new WebTabControl();
		this.tableLayoutPanel1.SuspendLayout();
		this.toolStrip1.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel1
		// 
		this.tableLayoutPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
		this.tableLayoutPanel1.ColumnCount = 1;
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
		this.tableLayoutPanel1.Controls.Add(this.webTabControl1, 0, 1);
		this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
		this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.tableLayoutPanel1.RowCount = 2;
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.Size = new System.Drawing.Size(765, 573);
		this.tableLayoutPanel1.TabIndex = 0;
		// 
		// toolStrip1
		// 
		this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
		this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.toolStripLabel1,
		this.toolStripTextBox_WebSearchInputTextBox,
		this.toolStripDropDownButton_WebSearch,
		this.toolStripDropDownButton_WebSearchType,
		this.toolStripSeparator1,
		this.toolStripButton_GoBack,
		this.toolStripButton_GoForward,
		this.toolStripButton_Stop,
		this.toolStripButton_Refresh,
		this.toolStripSeparator2,
		this.toolStripButton_FullScreen,
		this.toolStripButton_CloseFullScreen,
		this.toolStripButton_OpenInBrowser,
		this.toolStripSeparator3,
		this.toolStripButton_Download});
		this.toolStrip1.Location = new System.Drawing.Point(0, 0);
		this.toolStrip1.Name = "toolStrip1";
		this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
		this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.toolStrip1.Size = new System.Drawing.Size(765, 30);
		this.toolStrip1.TabIndex = 1;
		this.toolStrip1.Text = "toolStrip1";
		// 
		// toolStripLabel1
		// 
		this.toolStripLabel1.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.toolStripLabel1.Name = "toolStripLabel1";
		this.toolStripLabel1.Size = new System.Drawing.Size(95, 27);
		this.toolStripLabel1.Text = "当前搜索关键词:";
		// 
		// toolStripTextBox_WebSearchInputTextBox
		// 
		this.toolStripTextBox_WebSearchInputTextBox.Name = "toolStripTextBox_WebSearchInputTextBox";
		this.toolStripTextBox_WebSearchInputTextBox.Size = new System.Drawing.Size(160, 30);
		this.toolStripTextBox_WebSearchInputTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnToolStripTextBox_WebSearchInputTextBoxKeyDown);
		// 
		// toolStripDropDownButton_WebSearch
		// 
		this.toolStripDropDownButton_WebSearch.AutoSize = false;
		this.toolStripDropDownButton_WebSearch.BackColor = System.Drawing.Color.WhiteSmoke;
		this.toolStripDropDownButton_WebSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripDropDownButton_WebSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
		this.toolStripDropDownButton_WebSearch.ForeColor = System.Drawing.SystemColors.ControlText;
		this.toolStripDropDownButton_WebSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton_WebSearch.Image")));
		this.toolStripDropDownButton_WebSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripDropDownButton_WebSearch.Name = "toolStripDropDownButton_WebSearch";
		this.toolStripDropDownButton_WebSearch.Size = new System.Drawing.Size(27, 27);
		this.toolStripDropDownButton_WebSearch.ToolTipText = "网络搜索";
		this.toolStripDropDownButton_WebSearch.Click += new System.EventHandler(this.OnWebSearchClick);
		// 
		// toolStripDropDownButton_WebSearchType
		// 
		this.toolStripDropDownButton_WebSearchType.BackColor = System.Drawing.Color.WhiteSmoke;
		this.toolStripDropDownButton_WebSearchType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.toolStripDropDownButton_WebSearchType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
		this.toolStripDropDownButton_WebSearchType.ForeColor = System.Drawing.SystemColors.ControlText;
		this.toolStripDropDownButton_WebSearchType.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton_WebSearchType.Image")));
		this.toolStripDropDownButton_WebSearchType.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripDropDownButton_WebSearchType.Name = "toolStripDropDownButton_WebSearchType";
		this.toolStripDropDownButton_WebSearchType.Size = new System.Drawing.Size(69, 27);
		this.toolStripDropDownButton_WebSearchType.Text = "网络搜索";
		this.toolStripDropDownButton_WebSearchType.DropDownOpening += new System.EventHandler(this.OnSearchEngineListOpeningCycle);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.AutoSize = false;
		this.toolStripSeparator1.ForeColor = System.Drawing.Color.LightGray;
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(6, 22);
		// 
		// toolStripButton_GoBack
		// 
		this.toolStripButton_GoBack.AutoSize = false;
		this.toolStripButton_GoBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_GoBack.Enabled = false;
		this.toolStripButton_GoBack.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_GoBack.Image")));
		this.toolStripButton_GoBack.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_GoBack.Name = "toolStripButton_GoBack";
		this.toolStripButton_GoBack.Size = new System.Drawing.Size(27, 27);
		this.toolStripButton_GoBack.Text = "后退";
		this.toolStripButton_GoBack.Click += new System.EventHandler(this.OnControlBackWebPageClick);
		// 
		// toolStripButton_GoForward
		// 
		this.toolStripButton_GoForward.AutoSize = false;
		this.toolStripButton_GoForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_GoForward.Enabled = false;
		this.toolStripButton_GoForward.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_GoForward.Image")));
		this.toolStripButton_GoForward.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_GoForward.Name = "toolStripButton_GoForward";
		this.toolStripButton_GoForward.Size = new System.Drawing.Size(27, 27);
		this.toolStripButton_GoForward.Text = "前进";
		this.toolStripButton_GoForward.Click += new System.EventHandler(this.OnControlForwardWebPageClick);
		// 
		// toolStripButton_Stop
		// 
		this.toolStripButton_Stop.AutoSize = false;
		this.toolStripButton_Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_Stop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Stop.Image")));
		this.toolStripButton_Stop.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_Stop.Name = "toolStripButton_Stop";
		this.toolStripButton_Stop.Size = new System.Drawing.Size(27, 27);
		this.toolStripButton_Stop.Text = "停止加载当前网页";
		this.toolStripButton_Stop.Click += new System.EventHandler(this.OnControlStopWebPageLoadingClick);
		// 
		// toolStripButton_Refresh
		// 
		this.toolStripButton_Refresh.AutoSize = false;
		this.toolStripButton_Refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_Refresh.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Refresh.Image")));
		this.toolStripButton_Refresh.ImageTransparentColor = System.Drawing.Color.White;
		this.toolStripButton_Refresh.Name = "toolStripButton_Refresh";
		this.toolStripButton_Refresh.Size = new System.Drawing.Size(27, 27);
		this.toolStripButton_Refresh.Text = "刷新";
		this.toolStripButton_Refresh.Click += new System.EventHandler(this.OnControlRefreshWebPageClick);
		// 
		// toolStripSeparator2
		// 
		this.toolStripSeparator2.AutoSize = false;
		this.toolStripSeparator2.ForeColor = System.Drawing.Color.LightGray;
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(6, 22);
		// 
		// toolStripButton_FullScreen
		// 
		this.toolStripButton_FullScreen.AutoSize = false;
		this.toolStripButton_FullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_FullScreen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FullScreen.Image")));
		this.toolStripButton_FullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_FullScreen.Name = "toolStripButton_FullScreen";
		this.toolStripButton_FullScreen.Size = new System.Drawing.Size(27, 27);
		this.toolStripButton_FullScreen.Text = "全屏模式";
		this.toolStripButton_FullScreen.Click += new System.EventHandler(this.OnSetFullScreenModeClick);
		// 
		// toolStripButton_CloseFullScreen
		// 
		this.toolStripButton_CloseFullScreen.AutoSize = false;
		this.toolStripButton_CloseFullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_CloseFullScreen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CloseFullScreen.Image")));
		this.toolStripButton_CloseFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_CloseFullScreen.Name = "toolStripButton_CloseFullScreen";
		this.toolStripButton_CloseFullScreen.Size = new System.Drawing.Size(27, 27);
		this.toolStripButton_CloseFullScreen.Text = "退出全屏模式";
		this.toolStripButton_CloseFullScreen.Click += new System.EventHandler(this.OnCloseFullScreenModeClick);
		// 
		// toolStripButton_OpenInBrowser
		// 
		this.toolStripButton_OpenInBrowser.AutoSize = false;
		this.toolStripButton_OpenInBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_OpenInBrowser.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_OpenInBrowser.Image")));
		this.toolStripButton_OpenInBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_OpenInBrowser.Name = "toolStripButton_OpenInBrowser";
		this.toolStripButton_OpenInBrowser.Size = new System.Drawing.Size(27, 27);
		this.toolStripButton_OpenInBrowser.Text = "用外部浏览器打开当前网页";
		this.toolStripButton_OpenInBrowser.Click += new System.EventHandler(this.OnOpenInBrowserClick);
		// 
		// toolStripSeparator3
		// 
		this.toolStripSeparator3.AutoSize = false;
		this.toolStripSeparator3.ForeColor = System.Drawing.Color.LightGray;
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size(6, 22);
		// 
		// toolStripButton_Download
		// 
		this.toolStripButton_Download.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.toolStripButton_Download.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Download.Image")));
		this.toolStripButton_Download.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_Download.Name = "toolStripButton_Download";
		this.toolStripButton_Download.Size = new System.Drawing.Size(100, 27);
		this.toolStripButton_Download.Text = "保存网页正文";
		this.toolStripButton_Download.ToolTipText = "保存网页正文 (Ctrl+S)";
		this.toolStripButton_Download.Click += new System.EventHandler(this.OnToolStripButton_DownloadClick);
		// 
		// webTabControl1
		// 
		this.webTabControl1.Theme = BrowserTheme.Chrome;
		this.webTabControl1.StyleProvider.BorderColor = System.Drawing.Color.LightGray;
		this.webTabControl1.StyleProvider.BorderColorHot = System.Drawing.Color.LightGray;
		this.webTabControl1.StyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(127, 157, 185);
		this.webTabControl1.StyleProvider.CloserColor = System.Drawing.Color.DarkGray;
		this.webTabControl1.StyleProvider.CloserColorActive = System.Drawing.Color.White;
		this.webTabControl1.StyleProvider.FocusTrack = false;
		this.webTabControl1.StyleProvider.HotTrack = true;
		this.webTabControl1.StyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.webTabControl1.StyleProvider.Opacity = 1F;
		this.webTabControl1.StyleProvider.Overlap = 16;
		this.webTabControl1.StyleProvider.Padding = new System.Drawing.Point(7, 5);
		this.webTabControl1.StyleProvider.Radius = 16;
		this.webTabControl1.StyleProvider.ShowTabCloser = true;
		this.webTabControl1.StyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
		this.webTabControl1.StyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
		this.webTabControl1.StyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
		this.webTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.webTabControl1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
		this.webTabControl1.HotTrackEnabled = true;
		this.webTabControl1.ItemSize = new System.Drawing.Size(160, 22);
		this.webTabControl1.Location = new System.Drawing.Point(0, 30);
		this.webTabControl1.Margin = new System.Windows.Forms.Padding(0);
		this.webTabControl1.Name = "webTabControl1";
		this.webTabControl1.SelectedIndex = 0;
		this.webTabControl1.Size = new System.Drawing.Size(765, 543);
		this.webTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
		this.webTabControl1.TabIndex = 0;
		// 
		// WebBrowserWithToolStrip
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanel1);
		this.Name = "WebBrowserWithToolStrip";
		this.Size = new System.Drawing.Size(765, 573);
		this.tableLayoutPanel1.ResumeLayout(false);
		this.tableLayoutPanel1.PerformLayout();
		this.toolStrip1.ResumeLayout(false);
		this.toolStrip1.PerformLayout();
		this.ResumeLayout(false);
	}

	#endregion

	/// <summary>
	/// InitializeComponent never assigns this, so the null check in Dispose skips it.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	private WebTabControl webTabControl1;
	private System.Windows.Forms.ToolStrip toolStrip1;
	private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_WebSearchType;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
	private System.Windows.Forms.ToolStripButton toolStripButton_GoBack;
	private System.Windows.Forms.ToolStripButton toolStripButton_GoForward;
	private System.Windows.Forms.ToolStripButton toolStripButton_Stop;
	private System.Windows.Forms.ToolStripButton toolStripButton_Refresh;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
	private System.Windows.Forms.ToolStripButton toolStripButton_FullScreen;
	private System.Windows.Forms.ToolStripButton toolStripButton_OpenInBrowser;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
	private System.Windows.Forms.ToolStripButton toolStripButton_Download;
	private System.Windows.Forms.ToolStripButton toolStripButton_CloseFullScreen;
	private System.Windows.Forms.ToolStripLabel toolStripLabel1;
	private System.Windows.Forms.ToolStripTextBox toolStripTextBox_WebSearchInputTextBox;
	private System.Windows.Forms.ToolStripButton toolStripDropDownButton_WebSearch;
}
