/*
 * Runs the main window: it opens a library file from the startup argument, a saved setting, a
 * dialog or a dropped file, then searches the open library by keyword or by tag. Results go to one
 * grid tab per item type, an article list tab, or a web panel. Typed keywords are deferred through
 * a one-shot timer and run against the selected tab, while tag searches come from the tag tree,
 * the tag filter list and a favourites list. Each tab keeps a ViewState with its last keyword,
 * mode and status text, so switching tabs reruns a query only when something changed. Window
 * placement and recent files are saved on close, and a timer with a randomised interval calls
 * RefreshService.Check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GongWen_PC.DataModel;

public partial class MainForm : Form, IMessageFilter
{
  /// <summary>
  /// Set to true as soon as OnFormClosing starts, so other code can tell the window is shutting
  /// down.
  /// </summary>
  internal bool Exiting;
  private OptionsForm OptionsDialog;
  private AboutForm AboutDialog;
  private HelpForm HelpDialog;
  /// <summary>
  /// Tab index picked through the scope menu, from 0 to 5; SearchCurrentTab searches that tab, not
  /// the one on screen.
  /// </summary>
  private int searchCategory;
  private bool IsLibraryOpen;
  /// <summary>
  /// True while results come from typed keywords and false after a tag search; it picks the search
  /// call and the wording of the status message.
  /// </summary>
  private bool isKeywordSearch = true;
  /// <summary>
  /// The keyword or tag of the last search, compared with each tab's ViewState to decide whether
  /// that tab must query again.
  /// </summary>
  private string currentKeyword = "";
  /// <summary>
  /// Caption of the tag-tree node last right-clicked, used by the show and hide favourite commands
  /// of the node menu.
  /// </summary>
  private string rightClickedTagName = "";
  /// <summary>
  /// Fires every five to six minutes to call RefreshService.Check; the constructor and each tick
  /// set a new random interval.
  /// </summary>
  private System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer();
  /// <summary>
  /// Static so that other code can reach the five result grids; the constructor fills it in tab
  /// order 0 to 4.
  /// </summary>
  internal static DataGridView[] GridViews;
  private string webSearchType = string.Empty;
  /// <summary>
  /// Half the width of the screen the form starts on, taken once in the constructor.
  /// </summary>
  private int GridMinWidth;
  /// <summary>
  /// One ViewState per tab page, indexed like MainTabs, holding the keyword, mode and status text
  /// of that tab's last search.
  /// </summary>
  private ViewState[] pageSets;
  /// <summary>
  /// Raised around tab changes made by code, so OnTabSelected does not run RestoreTabResults on top
  /// of the caller's own search.
  /// </summary>
  private bool isTabSwitching;
  /// <summary>
  /// Set by OnKeyDown for the space bar and cleared by OnSearchTextChanged, so typing a space
  /// between keywords starts no search.
  /// </summary>
  private bool isSpaceDown;
  /// <summary>
  /// One-shot timer with a 1 ms interval; starting it pushes RunPendingSearch to a later tick of
  /// the message loop.
  /// </summary>
  private System.Windows.Forms.Timer searchDelayTimer = new System.Windows.Forms.Timer();
  private TreeNode DragHoverNode;
  private DateTime DragHoverStart;
  private TimeSpan DragHoverElapsed;
  private string EditOriginalText;
  private TreeNode SelectedTagNode;
  private MainForm.TagAction TagEditMode;
  /// <summary>
  /// -1 stands for no current item; ShowDatabaseInfo resets it to -1 whenever a library is opened.
  /// </summary>
  private int CurrentItemId = -1;
  private DataRowView CurrentRowView;
  private string tagNameBeforeRename = string.Empty;
  private const int MaxTitleLength = 11;
  private const string EllipsisText = "...";

  private IContainer components;
  private MenuStrip mainMenu;
  private ToolStripMenuItem fileMenuItem;
  private ToolStripMenuItem editMenuItem;
  private ToolStripMenuItem viewMenuItem;
  private ToolStripMenuItem toolsMenuItem;
  private ToolStripSeparator fileMenuSeparator;
  private ToolStripMenuItem newDatabaseMenuItem;
  private ToolStripMenuItem openDatabaseMenuItem;
  private ToolStripMenuItem closeDatabaseMenuItem;
  private ToolStripSeparator openSeparator;
  private ToolStripMenuItem importMenuItem;
  private ToolStripMenuItem exportMenuItem;
  private ToolStripMenuItem backupMenuItem;
  private ToolStripSeparator editSeparator;
  private ToolStripMenuItem copyMenuItem;
  private ToolStripMenuItem pasteMenuItem;
  private ToolStripMenuItem deleteMenuItem;
  private ToolStripSeparator toolsSeparator;
  private ToolStripMenuItem optionsMenuItem;
  private PlaceholderTextBox searchBox;
  private ToolStrip toolStrip;
  private ToolStripButton searchButton;
  private ToolStripDropDownButton searchCategoryButton;
  private ToolStripMenuItem recentMenuItem;
  private ToolStripMenuItem pinMenuItem;
  private ToolStripMenuItem helpMenuItem;
  private SplitContainer mainSplitter;
  private TabControl MainTabs;
  private TabPage localTab;
  private TabPage outlinesTab;
  private Button searchScopeButton;
  private TabPage sentencesTab;
  private TabPage sentenceStructuresTab;
  private TabPage articlesTab;
  private ToolStripButton toolbarButton;
  private DataGridView AllTypesGrid;
  private SplitContainer sideSplitter;
  private TreeView TagTree;
  private FocusLossFilterListBox ArticleListBox;
  private ContextMenuStrip folderContextMenu;
  private ToolStripMenuItem newFolderMenuItem;
  private ToolStripMenuItem titleScopeMenuItem;
  private ToolStripMenuItem fullTextScopeMenuItem;
  private ToolStripMenuItem categoryScopeMenuItem;
  private ToolStripMenuItem customScopeMenuItem;
  private Button scopeMenuButton;
  private ToolStripMenuItem renameMenuItem;
  private ToolStripSeparator folderSeparator;
  private ToolStripMenuItem moveUpMenuItem;
  private ToolStripMenuItem moveDownMenuItem;
  private ToolStripMenuItem sortMenuItem;
  private ToolStripMenuItem collapseMenuItem;
  private ToolStripMenuItem expandMenuItem;
  private ContextMenuStrip nodeContextMenu;
  private ToolStripMenuItem showMenuItem;
  private ToolStripMenuItem hideMenuItem;
  private ListView ItemListView;
  private ContextMenuStrip ItemContextMenu;
  private ToolStripMenuItem listRemoveMenuItem;
  private StatusStrip statusBar;
  private ToolStripStatusLabel statusLabel;
  private ToolStripMenuItem tagItemMenu;
  private PlaceholderTextBox tagSearchBox;
  private ListView TagListView;
  private ContextMenuStrip GridContextMenu;
  private ToolStripMenuItem tagAddMenuItem;
  private ToolStripMenuItem EditMenuItem;
  private ToolStripMenuItem tagRenameMenuItem;
  private TabPage wordsTab;
  private ToolStripMenuItem showFolderMenuItem;
  private ToolStripMenuItem hideFolderMenuItem;
  private ToolStripMenuItem deleteFolderMenuItem;
  private ToolStripSeparator nodeSeparator;
  private ToolStripMenuItem titleMenuItem;
  private ToolStripMenuItem fullTextMenuItem;
  private ToolStripSeparator listSeparator;
  private ToolStripSeparator categorySeparator;
  private ToolStripMenuItem favoriteMenuItem;
  private DataGridView outlinesGrid;
  private DataGridView sentencesGrid;
  private DataGridView sentenceStructuresGrid;
  private DataGridView wordsGrid;
  private Button CategoryButton;
  private Button CategoryMenuButton;
  private ContextMenuStrip CategoryContextMenu;
  private ToolStripMenuItem cutMenuItem;
  private ToolStripMenuItem copyTextMenuItem;
  private ToolStripMenuItem pasteTextMenuItem;
  private ToolStripMenuItem selectAllMenuItem;
  private ToolStripMenuItem clearMenuItem;
  private ToolStripSeparator editContextSeparator;
  private TableLayoutPanel searchLayout;
  private TextBox TitleBox;
  private LinkLabel helpLinkLabel;
  private ToolStripMenuItem linkMenuItem;
  private ArticleEditor EditorPanel;
  private TextBox TagsBox;
  private ContextMenuStrip ArticleContextMenu;
  private ToolStripMenuItem undoMenuItem;
  private ToolStripMenuItem redoMenuItem;
  private ToolStripMenuItem cutItem;
  private ToolStripMenuItem copyItem;
  private ToolStripMenuItem pasteItem;
  private ToolStripMenuItem deleteTextMenuItem;
  private ToolStripMenuItem selectAllItem;
  private ToolStripMenuItem insertMenuItem;
  private LinkLabel hintLinkLabel;
  private ToolStripSeparator hintSeparator;
  private ToolStripMenuItem findMenuItem;
  private ContextMenuStrip statusContextMenu;
  private ToolStripMenuItem copyPathMenuItem;
  private ToolStripMenuItem openFolderMenuItem;
  private ToolStripMenuItem refreshMenuItem;
  private ToolStripMenuItem deleteNodeItem;
  private ToolStripMenuItem closeMenuItem;
  private ToolStripSeparator statusSeparator;
  private ToolTip toolTip;
  private ToolStripMenuItem aboutMenuItem;
  private ToolStripDropDownButton databaseMenuButton;
  private ToolStripSeparator databaseSeparator;
  private ToolStripButton saveButton;
  private ToolStripSeparator toolbarSeparator;
  private ToolStripSeparator helpSeparator;
  private ToolStripButton helpButton;
  private ToolStripStatusLabel databaseLabel;
  private ToolStripStatusLabel pathLabel;
  private TableLayoutPanel bottomLayout;
  private TableLayoutPanel rightLayout;
  private ToolStripMenuItem dataMenuItem;
  private ToolStripMenuItem importDataMenuItem;
  private ToolStripMenuItem exportDataMenuItem;
  private ToolStripMenuItem sortDataMenuItem;
  private ToolStripMenuItem filterMenuItem;
  private DataGridViewTextBoxColumn titleColumn;
  private DataGridViewTextBoxColumn sourceColumn;
  private DataGridViewTextBoxColumn dateColumn;
  private DataGridViewTextBoxColumn authorColumn;
  private RichTextBoxColumn titleFilter;
  private RichTextBoxColumn sourceFilter;
  private RichTextBoxColumn dateFilter;
  private DataGridViewTextBoxColumn pathColumn;
  private ToolStripMenuItem TagMenuItem;
  private ToolStripSeparator TagMenuSeparator;
  private DataGridViewTextBoxColumn numberColumn;
  private DataGridViewTextBoxColumn nameColumn;
  private DataGridViewTextBoxColumn typeColumn;
  private DataGridViewTextBoxColumn sizeColumn;
  private RichTextBoxColumn numberFilter;
  private RichTextBoxColumn nameFilter;
  private RichTextBoxColumn typeFilter;
  private DataGridViewTextBoxColumn modifiedColumn;
  private DataGridViewTextBoxColumn createdColumn;
  private DataGridViewTextBoxColumn lengthColumn;
  private DataGridViewTextBoxColumn countColumn;
  private DataGridViewTextBoxColumn noteColumn;
  private RichTextBoxColumn modifiedFilter;
  private RichTextBoxColumn createdFilter;
  private RichTextBoxColumn lengthFilter;
  private DataGridViewTextBoxColumn fileColumn;
  private DataGridViewTextBoxColumn lineColumn;
  private DataGridViewTextBoxColumn positionColumn;
  private DataGridViewTextBoxColumn valueColumn;
  private DataGridViewTextBoxColumn extraColumn;
  private RichTextBoxColumn valueFilter;
  private RichTextBoxColumn extraFilter;
  private RichTextBoxColumn lineFilter;
  private DataGridViewTextBoxColumn wordColumn;
  private DataGridViewTextBoxColumn phraseColumn;
  private DataGridViewTextBoxColumn keyColumn;
  private DataGridViewTextBoxColumn linkColumn;
  private DataGridViewTextBoxColumn markColumn;
  private RichTextBoxColumn wordFilter;
  private RichTextBoxColumn phraseFilter;
  private RichTextBoxColumn keyFilter;
  private DataGridViewTextBoxColumn linkCountColumn;
  private ToolStripMenuItem showAllMenuItem;
  private ToolStripMenuItem hideAllMenuItem;
  private ToolStripMenuItem resetMenuItem;
  private ToolStripMenuItem saveLayoutMenuItem;
  private ToolStripMenuItem loadLayoutMenuItem;
  private ToolStripMenuItem lockMenuItem;
  private TabPage webTab;
  private WebBrowserWithToolStrip WebBrowserPanel;
  private LinkLabel hintLink;
  private ToolStripMenuItem DeleteMenuItem;
  private ToolStripSeparator webSeparator;
  private ImageList iconList;
  private SplitContainer webSplitter;
  private GroupBox filterGroup;
  private GroupBox detailGroup;
  private ToolStripMenuItem previewMenuItem;
  private ToolStripMenuItem printMenuItem;
  private ToolStripMenuItem zoomInMenuItem;
  private ToolStripMenuItem zoomOutMenuItem;
  private ToolStripMenuItem fitMenuItem;
  private ToolStripMenuItem rotateMenuItem;
  private ToolStripMenuItem flipMenuItem;
  private ToolStripMenuItem cropMenuItem;
  private ToolStripMenuItem newOutlineMenuItem;
  private ToolStripMenuItem resizeMenuItem;
  private ToolStripMenuItem colorMenuItem;
  private ToolStripMenuItem grayMenuItem;
  private ToolStripMenuItem invertMenuItem;
  private ToolStripMenuItem sharpenMenuItem;
  private ToolStripMenuItem blurMenuItem;
  private ToolStripSeparator blurSeparator;
  private ToolStripButton printButton;

  /// <summary>
  /// Despite the name, this opens the library as a side effect. It returns true only when the path
  /// is non-empty, the file exists relative to the startup folder, the extension is .gwdb in any
  /// letter case, and LibraryDatabase.OpenLibrary succeeds.
  /// </summary>
  private bool IsDatabaseFile(string path) {
    if (!TextValidator.IsEmpty(path) && PathHelper.FileExistsFromStartup(path)) {
      string extension = Path.GetExtension(path);
      if (!".gwdb".Equals(extension, StringComparison.OrdinalIgnoreCase))
        return false;
      return LibraryDatabase.OpenLibrary(path);
    }
    return false;
  }

  /// <summary>
  /// Handles a .gwsp file by merging it into the open library. It returns true only when the merge
  /// was started; a missing file, another extension, or no open library gives false, and the last
  /// case also shows a warning.
  /// </summary>
  private bool TryOpenSearchPackage(string path) {
    if (!TextValidator.IsEmpty(path) && PathHelper.FileExistsFromStartup(path)) {
      string extension = Path.GetExtension(path);
      if (".gwsp".Equals(extension, StringComparison.OrdinalIgnoreCase)) {
        if (!this.IsLibraryOpen) {
          this.WarnNoLibraryOpen();
          return false;
        }
        this.MergeLibrary(path);
        return true;
      }
      return false;
    }
    return false;
  }

  /// <summary>
  /// Same extension checks as the two methods above: a .gwdb file replaces the open library, a
  /// .gwsp file is merged, or a warning is shown when no library is open, and any other file is
  /// ignored.
  /// </summary>
  internal void OpenDroppedFile(string path) {
    if (!TextValidator.IsEmpty(path) && PathHelper.FileExistsFromStartup(path)) {
      string extension = Path.GetExtension(path);
      if (".gwdb".Equals(extension, StringComparison.OrdinalIgnoreCase)) {
        this.OpenLibrary(path);
        return;
      }
      if (".gwsp".Equals(extension, StringComparison.OrdinalIgnoreCase)) {
        if (this.IsLibraryOpen)
          this.MergeLibrary(path);
        else
          this.WarnNoLibraryOpen();
      }
    }
  }

  /// <summary>
  /// The chosen web search engine name; SearchWithDefaultEngine passes it to
  /// CategoryCatalog.ExecuteWebSearch.
  /// </summary>
  internal string WebSearchType {
    get {
      return this.webSearchType;
    }
    set {
      // An empty name or one missing from the catalogue falls back to the first entry of
      // WebSearchTypesList, so the field is never left unknown to the catalogue, provided the list
      // is not empty.
      if (!TextValidator.IsEmpty(value) && CategoryCatalog.GetWebSearchTypeNames().IndexOf(value) != -1)
        this.webSearchType = value;
      else
        this.webSearchType = CategoryCatalog.WebSearchTypesList[0].Name;
    }
  }

  /// <summary>
  /// The dialogs are built before InitializeComponent, and the handlers are hooked after it,
  /// because they need the designer's controls.
  /// </summary>
  public MainForm() {
    this.OptionsDialog = new OptionsForm();
    this.OptionsDialog.StartPosition = FormStartPosition.CenterScreen;
    this.AboutDialog = new AboutForm();
    this.AboutDialog.StartPosition = FormStartPosition.CenterScreen;
    this.HelpDialog = new HelpForm();
    this.HelpDialog.StartPosition = FormStartPosition.CenterScreen;
    InitializeComponent();
    statusBar.Renderer = new StatusLabelRenderer();
    // OpenedTemplates gets its references to the main controls here, once, right after they exist.
    OpenedTemplates.Initialize(this, MainTabs, AllTypesGrid, ArticleListBox, TagTree, TitleBox, TagsBox, EditorPanel);
    this.GridMinWidth = Screen.FromControl(this).Bounds.Width / 2;
    this.searchBox.ShowPlaceholderAlways = true;
    this.searchBox.Placeholder = " 在这里输入关键词，多个关键词请用空格分隔";
    this.tagSearchBox.ShowPlaceholderAlways = true;
    this.tagSearchBox.Placeholder = " 查找标签";
    this.KeyPreview = true;
    this.KeyDown += new System.Windows.Forms.KeyEventHandler(HandleShortcutKeys);
    this.EditorPanel.ContentBox.Validated += new System.EventHandler(SaveContentBody);
    this.EditorPanel.ContentBox.Enter += new System.EventHandler(OnContentBoxEnter);
    this.TagsBox.MouseHover += new System.EventHandler(HighlightTagsBoxBorder);
    this.TagsBox.MouseLeave += new System.EventHandler(ResetTagsBoxBorder);
    // Static event: the repository calls back into this form from any thread that changes its
    // cache.
    ArticleRepository.Changed += new ArticleRepository.ChangedHandler(OnRepositoryChanged);
    this.WebBrowserPanel.ContentSaved += new WebBrowserWithToolStrip.ContentSavedHandler(OnWebArticleDownloaded);
    this.WebBrowserPanel.FullScreenEntered += new WebBrowserWithToolStrip.FullScreenHandler(Browser_EnterFullScreen);
    this.WebBrowserPanel.FullScreenExited += new WebBrowserWithToolStrip.FullScreenHandler(Browser_ExitFullScreen);
    // 1 ms is the shortest interval a Windows Forms timer accepts, so the search runs on the next
    // timer tick, after the current text-change event has finished.
    this.searchDelayTimer.Interval = 1;
    this.searchDelayTimer.Tick += new System.EventHandler(OnSearchDelayTick);
    // One ViewState per tab page, so the indices used later (0 to 6) match SelectedIndex directly.
    this.pageSets = new ViewState[this.MainTabs.TabCount];
    for (int i = 0; i < this.MainTabs.TabCount; i++) {
      this.pageSets[i] = new ViewState();
    }
    Random random = new Random();
    // Random.Next includes the lower bound and excludes the upper, so the first check comes
    // between 301 and just under 360 seconds after start.
    this.refreshTimer.Interval = random.Next(301 * 1000, 360 * 1000);
    this.refreshTimer.Tick += new System.EventHandler(OnRefreshTick);
    if (this.ArticleListBox != null) {
      // The list box carries the article detail controls in its Tag, in this order, for code that
      // reads them back from the control.
      this.ArticleListBox.Tag = new object[] {
                  this.helpLinkLabel,
                  this.TitleBox,
                  this.TagsBox,
                  this.EditorPanel
              };
    }
    // Registers this form's IMessageFilter with the application message loop.
    Application.AddMessageFilter(this);
    // The order here must match the tab order, because GridViews[MainTabs.SelectedIndex] is used
    // to find the grid of the current tab.
    MainForm.GridViews = new DataGridView[5] {
      this.AllTypesGrid,
      this.outlinesGrid,
      this.sentencesGrid,
      this.sentenceStructuresGrid,
      this.wordsGrid
    };
    this.ImeMode = ImeMode.OnHalf;
    ControlHelper.SetImeModeRecursive(this.Controls, ImeMode.OnHalf);
    foreach (DataGridView dataGridView in MainForm.GridViews) {
      dataGridView.AutoGenerateColumns = false;
      dataGridView.ImeMode = ImeMode.OnHalf;
      // DoubleBuffered is protected on Control, so it is set through reflection to reduce flicker
      // while the grids repaint.
      typeof(Control).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, (Binder) null, dataGridView, new object[1] {
        true
      });
    }
    // Restores the saved window position, size and state. Minimized is restored as neither normal
    // nor maximized, so the window keeps the designer's state and position.
    AppSettings.SetWindowState(this);
    if (AppSettings.Current.DefaultWindowState == FormWindowState.Normal) {
      this.WindowState = FormWindowState.Normal;
      // The designer centres the window; the saved place holds only with a manual start position.
      this.StartPosition = FormStartPosition.Manual;
      this.Location = AppSettings.Current.DefaultWindowLocation;
      this.Size = AppSettings.Current.DefaultWindowSize;
    } else {
      // Under any state other than Normal or Maximized, the constructor ends here with nothing
      // more to do.
      if (AppSettings.Current.DefaultWindowState != FormWindowState.Maximized)
        return;
      this.WindowState = FormWindowState.Maximized;
    }
  }

  /// <summary>
  /// Brings the UI in line with a newly opened library: title, path label and database menus, then
  /// all old results and inputs are cleared. Tags are reloaded into the favourites list, the tag
  /// tree and the search box auto-complete.
  /// </summary>
  private void ShowDatabaseInfo() {
    string name = Path.GetFileNameWithoutExtension(LibraryDatabase.DatabasePath);
    this.Text = "公文写作神器  -  " + name;
    this.pathLabel.Text = name;
    this.pathLabel.ToolTipText = PathHelper.GetFullPathFromStartup(LibraryDatabase.DatabasePath);
    this.RefreshDatabaseMenu();
    this.databaseMenuButton.Enabled = true;
    // Long library names are shortened to 18 characters on the toolbar button; the full path stays
    // in the path label tooltip.
    this.databaseMenuButton.Text = TextValidator.Truncate(name, 18);
    this.currentKeyword = "";
    this.rightClickedTagName = "";
    this.CurrentRowView = null;
    this.CurrentItemId = -1;
    // Results of the old library are unbound before the new data loads, so no grid keeps showing
    // rows from the previous file.
    this.ClearGridSources();
    this.ResetSearchInputs();
    this.ClearTagResults();
    List<string> keywords = DataService.QueryDistinctTags();
    UiHelper.FillListView(this.ItemListView, DataService.GetSearchTypes());
    UiHelper.LoadTagTree(this.TagTree, null);
    // Assumes LoadTagTree leaves at least one root node; Nodes[0] throws on an empty tree.
    this.TagTree.Nodes[0].Expand();
    this.searchBox.AutoCompleteCustomSource.Clear();
    this.searchBox.AutoCompleteCustomSource.AddRange(keywords.ToArray());
    // Fills the repository cache in the background; OnRepositoryChanged clears the tab caches when
    // it changes.
    ArticleRepository.LoadCacheAsync();
    // The search box text is kept, so any keyword still typed is searched again against the new
    // library on the next tick.
    this.searchDelayTimer.Start();
  }

  /// <summary>
  /// Grids whose DataSource is already null are skipped, so only bound grids get an unbind.
  /// </summary>
  private void ClearGridSources() {
    foreach (DataGridView dataGridView in MainForm.GridViews) {
      if (dataGridView.DataSource != null)
        dataGridView.DataSource = null;
    }
  }

  /// <summary>
  /// Besides clearing the article list and its three editors, this disables them until an article
  /// is selected again.
  /// </summary>
  private void ResetSearchInputs() {
    this.ArticleListBox.DataSource = null;
    this.TitleBox.Clear();
    this.TagsBox.Clear();
    this.EditorPanel.ContentBox.Clear();
    this.TitleBox.Enabled = false;
    this.TagsBox.Enabled = false;
    this.EditorPanel.Enabled = false;
  }

  private void ClearTagResults() {
    this.tagSearchBox.Clear();
    this.TagListView.Clear();
  }

  /// <summary>
  /// Startup order: settings and recent files are read first, because the fallback open below
  /// depends on OpenDataBaseType and the saved paths.
  /// </summary>
  private void OnFormLoad(object sender, EventArgs e) {
    AppSettings.ReadXmlSetting();
    RecentFiles.Load();
    // A .gwdb file given on the command line wins over the setting; a .gwsp argument fails here
    // and is handled in OnFormShown.
    this.IsLibraryOpen = this.IsDatabaseFile(Program.StartupArgument);
    if (!this.IsLibraryOpen) {
      if (AppSettings.Current.OpenDataBaseType == OpenDataBaseType.LastOpenDataBase)
        this.IsLibraryOpen = LibraryDatabase.OpenLibrary(AppSettings.Current.LastOpenDataBasePath);
      else if (AppSettings.Current.OpenDataBaseType == OpenDataBaseType.OpenDefaultDataBase)
        this.IsLibraryOpen = LibraryDatabase.OpenLibrary(AppSettings.Current.DefaultDataBasePath);
    }
    this.TitleBox.Enabled = false;
    this.TagsBox.Enabled = false;
    this.EditorPanel.Enabled = false;
    // Without a library the window shows placeholder texts and disables the database menu button,
    // since there is nothing to list.
    if (!this.IsLibraryOpen) {
      this.Text = "公文写作神器";
      this.databaseMenuButton.Text = "(未打开任何素材库)";
      this.databaseMenuButton.Enabled = false;
      this.pathLabel.Text = "当前未打开任何素材库";
      this.pathLabel.ToolTipText = "当前未打开任何素材库";
    } else
      this.ShowDatabaseInfo();
    this.ActivateWindow();
  }

  /// <summary>
  /// Setting TopMost and clearing it again brings the window to the front above other windows
  /// without leaving it always on top.
  /// </summary>
  internal void ActivateWindow() {
    this.TopMost = true;
    this.Activate();
    this.TopMost = false;
  }

  private void OnFormShown(object sender, EventArgs e) {
    this.TagTree.SelectedNode = null;
    // This runs once, when the form is first shown, so the open-library dialog appears at start
    // while no library is open, or always under ChooseWhenLaunch.
    if (!this.IsLibraryOpen || AppSettings.Current.OpenDataBaseType == OpenDataBaseType.ChooseWhenLaunch)
      this.ShowOpenLibraryDialog();
    // The first refresh check runs at once, and the timer then repeats it.
    RefreshService.Check();
    this.refreshTimer.Start();
    this.CloseLoadingForm();
    this.searchBox.Select();
    // Runs last, after the library dialog, so a .gwsp startup argument can merge into whichever
    // library ended up open.
    this.TryOpenSearchPackage(Program.StartupArgument);
  }

  /// <summary>
  /// The startup dialog is closed through Invoke so that Close runs on the thread that owns it.
  /// The reference is then cleared so later calls skip this step.
  /// </summary>
  internal void CloseLoadingForm() {
    if (ControlHelper.IsControlReady(Program.StartupDialog)) {
      // Close is called through Invoke so that it runs on the startup dialog's thread, not on the
      // main form's thread.
      Program.StartupDialog.Invoke(new Action(Program.StartupDialog.Close));
      Program.StartupDialog = null;
    }
  }

  /// <summary>
  /// Fills the recent-library entries of the File menu and of the toolbar drop-down from
  /// RecentFiles.Paths, as their DropDownOpening handlers do, so both tick the library now open.
  /// </summary>
  private void RefreshDatabaseMenu() {
    // Called directly with EventArgs.Empty, as if the menus were being opened, so their contents
    // are rebuilt before the user opens them.
    this.FileMenu_DropDownOpening(this.fileMenuItem, EventArgs.Empty);
    this.DatabaseMenuButton_DropDownOpening(this.databaseMenuButton, EventArgs.Empty);
  }

  /// <summary>
  /// ArticleRepository raises Changed after each change to its cache, from the background load
  /// too. The remembered search of every library tab is dropped, so RestoreTabResults (on a tab
  /// switch, or on activation after DetailForm set UnitsAdded) queries again instead of reusing results
  /// from before the change. The web tab does not show library results and keeps its state. Only
  /// plain fields are touched, so this is safe on the worker thread.
  /// </summary>
  private void OnRepositoryChanged() {
    for (int i = 0; i < this.pageSets.Length; i++) {
      // (int) ItemKind.Web is the web tab index, so this test skips that tab.
      if (i != (int) ItemKind.Web)
        this.pageSets[i].SearchKeyword = string.Empty;
    }
  }

  /// <summary>
  /// A new interval is drawn on each tick, between 302 and just under 361 seconds, so the checks
  /// never fall into a fixed rhythm.
  /// </summary>
  private void OnRefreshTick(object sender, EventArgs e) {
    RefreshService.Check();
    Random random = new Random();
    this.refreshTimer.Interval = random.Next(302 * 1000, 361 * 1000);
  }

  private void OnFormClosing(object sender, FormClosingEventArgs e) {
    this.Exiting = true;
    // The location saved next is the current one even when maximized, while the size comes from
    // RestoreBounds in that case, so a later normal start gets the normal size.
    AppSettings.Current.DefaultWindowState = this.WindowState;
    AppSettings.Current.DefaultWindowLocation = this.Location;
    if (this.WindowState == FormWindowState.Normal)
      AppSettings.Current.DefaultWindowSize = this.Size;
    else
      AppSettings.Current.DefaultWindowSize = this.RestoreBounds.Size;
    // Settings are not written while minimized, but recent files are always saved.
    if (this.WindowState != FormWindowState.Minimized)
      AppSettings.SaveXmlSetting();
    RecentFiles.Save();
    // Detaches OnArticleSelected, so changes to the article list while the form is being torn down
    // no longer run it.
    this.ArticleListBox.SelectedIndexChanged -= new EventHandler(this.OnArticleSelected);
  }

  /// <summary>
  /// Tab indices 0 to 4 are the local result tabs, one per entry in GridViews. Index 5 is the article
  /// tab and index 6 is the web tab.
  /// </summary>
  private bool IsLocalTabSelected() => this.MainTabs.SelectedIndex < 5;

  /// <summary>
  /// ItemKind values are used as tab indices throughout, so this compares against the article tab.
  /// </summary>
  private bool IsArticleTabSelected() => this.MainTabs.SelectedIndex == (int) ItemKind.Articles;

  /// <summary>
  /// True when the search box holds text that TextValidator.IsEmpty does not count as empty.
  /// </summary>
  private bool HasKeyword => !TextValidator.IsEmpty(this.searchBox.Text);

  /// <summary>
  /// Runs from the one-shot delay timer. On the web tab it only puts the keyword into the panel's
  /// search box without searching; any other tab gets a full SearchTab.
  /// </summary>
  private void RunPendingSearch() {
    if (!this.HasKeyword)
      return;
    if (this.MainTabs.SelectedIndex == (int) ItemKind.Web) {
      this.isKeywordSearch = true;
      this.currentKeyword = this.searchBox.Text;
      this.WebBrowserPanel.SearchText = this.currentKeyword;
    } else
      this.SearchTab(this.MainTabs.SelectedIndex);
  }

  /// <summary>
  /// Runs a keyword search on the given tab and records the result in that tab's ViewState. For
  /// example, SearchTab(2) with "a b" selects tab 2, searches, and stores "a b", keyword mode and
  /// the resulting status text in pageSets[2].
  /// </summary>
  private void SearchTab(int page) {
    this.isKeywordSearch = true;
    // isKeywordSearch is set before this check, so a search with no library open still switches
    // the form back to keyword mode.
    if (!this.IsLibraryOpen)
      return;
    this.currentKeyword = this.searchBox.Text;
    // isTabSwitching stops OnTabSelected from rerunning RestoreTabResults while this method
    // changes tabs itself. It must be reset after the search, or later user tab switches would
    // never restore results.
    this.isTabSwitching = true;
    this.MainTabs.SelectTab(page);
    string[] keywords = TextValidator.SplitKeywords(this.currentKeyword);
    // Math.Max keeps the index at 0 for a one-element split; the last keyword becomes the term the
    // editor uses for its search.
    this.EditorPanel.SearchTerm = keywords[Math.Max(0, keywords.Length - 1)];
    DataTable queryResults = new DataTable();
    // SearchUnitsMatched fills two tables: its return value and the out table are passed to
    // ShowSearchMessage as its second and third arguments.
    this.ShowSearchMessage((ItemKind) page, ArticleRepository.SearchUnitsMatched(this.currentKeyword, (ItemKind) page, out queryResults), queryResults);
    this.searchBox.Focus();
    this.isTabSwitching = false;
    // Storing keyword, mode and status makes a later return to this tab a cache hit in
    // RestoreTabResults.
    this.pageSets[page].SearchKeyword = this.currentKeyword;
    this.pageSets[page].IsKeywordSearch = this.isKeywordSearch;
    this.pageSets[page].StatusText = this.statusLabel.Text;
  }

  /// <summary>
  /// Searches the tab picked by the scope menu, not the selected one; an empty box only moves the
  /// focus to it for typing.
  /// </summary>
  private void SearchCurrentTab() {
    if (TextValidator.IsEmpty(this.searchBox.Text)) {
      this.isKeywordSearch = true;
      this.searchBox.Focus();
    } else
      this.SearchTab(this.searchCategory);
  }

  /// <summary>
  /// Called on user tab switches. When the keyword and mode match what the tab already holds, only
  /// its status text is restored; otherwise the tab queries again with the current keyword and
  /// mode.
  /// </summary>
  private void RestoreTabResults(int page) {
    if (!this.IsLibraryOpen)
      return;
    // With no keyword there is nothing to restore, and the tab keeps whatever it shows.
    if (TextValidator.IsEmpty(this.currentKeyword))
      return;
    if (this.currentKeyword == this.pageSets[page].SearchKeyword) {
      // The web tab only shows the web panel, so a cache hit there just clears the status line.
      if (page == (int) ItemKind.Web) {
        this.statusLabel.Text = string.Empty;
        return;
      }
      if (this.isKeywordSearch == this.pageSets[page].IsKeywordSearch) {
        this.statusLabel.Text = this.pageSets[page].StatusText;
        return;
      }
    }
    bool wasKeywordSearch = this.isKeywordSearch;
    // The web page is always queried in keyword mode; the user's mode is put back after the call
    // so a later tag-mode tab is not changed.
    if (page == (int) ItemKind.Web)
      this.isKeywordSearch = true;
    // Only keyword mode gets a second table for the out parameter. Tag mode passes null, matching
    // what SearchTag passes to ShowSearchMessage.
    DataTable dataSource = this.isKeywordSearch ? new DataTable() : (DataTable) null;
    this.ShowSearchMessage((ItemKind) page, ArticleRepository.SearchUnits(this.currentKeyword, (ItemKind) page, this.isKeywordSearch, out dataSource), dataSource);
    if (page == (int) ItemKind.Web)
      this.isKeywordSearch = wasKeywordSearch;
    // The stored mode is the restored one, so a web tab entry records the mode active before the
    // switch, not the forced keyword mode.
    this.pageSets[page].SearchKeyword = this.currentKeyword;
    this.pageSets[page].IsKeywordSearch = this.isKeywordSearch;
    this.pageSets[page].StatusText = this.statusLabel.Text;
  }

  /// <summary>
  /// Switches the form to tag mode and searches the given tag on the selected tab, or on the first
  /// tab when the web tab is showing, then records the result in that tab's ViewState.
  /// </summary>
  private void SearchTag(string tagName) {
    if (string.Empty.Equals(tagName))
      return;
    this.isKeywordSearch = false;
    this.currentKeyword = tagName;
    // Tag results can't be shown in the web tab, so a tag click made there moves to the first tab.
    // The move is flagged so OnTabSelected does not restore old results on top.
    if (this.MainTabs.SelectedIndex == (int) ItemKind.Web) {
      this.isTabSwitching = true;
      this.MainTabs.SelectTab((int) ItemKind.All);
      this.isTabSwitching = false;
    }
    // Tells the editor panel to select a word before the results are bound.
    this.EditorPanel.SelectWord();
    this.ShowSearchMessage((ItemKind) this.MainTabs.SelectedIndex, ArticleRepository.SearchByTag(this.currentKeyword, (ItemKind) this.MainTabs.SelectedIndex), null);
    this.pageSets[this.MainTabs.SelectedIndex].SearchKeyword = this.currentKeyword;
    this.pageSets[this.MainTabs.SelectedIndex].IsKeywordSearch = this.isKeywordSearch;
    this.pageSets[this.MainTabs.SelectedIndex].StatusText = this.statusLabel.Text;
  }

  /// <summary>
  /// Binds the results into the grid, list or web panel of resultPage through UiHelper.BindView,
  /// then sets the status line and hint link from whether anything was found.
  /// </summary>
  private void ShowSearchMessage(
    ItemKind resultPage,
    DataTable resultOfKeyWord,
    DataTable resultOfKeyWordExceptExportedData) {
    // The third table is null in tag mode, as SearchTag and RestoreTabResults pass it.
    bool found = UiHelper.BindView(this.isKeywordSearch, this.currentKeyword, resultPage, MainForm.GridViews, this.ArticleListBox, resultOfKeyWord, resultOfKeyWordExceptExportedData, this.WebBrowserPanel);
    string searchSubject = this.isKeywordSearch ? "您输入的关键词" : "您点击的标签";
    // On the first tab an empty keyword result also shows a link offering a web search for the
    // trimmed box text, with Enter as the shortcut; tag searches get the message without the link.
    if (resultPage == ItemKind.All) {
      if (found) {
        this.statusLabel.Text = string.Empty;
        this.hintLinkLabel.Visible = false;
        return;
      }
      this.statusLabel.Text = searchSubject + "暂无本地匹配结果，请转到\"网络搜索\"选项卡继续搜索";
      if (this.isKeywordSearch)
      {
        this.hintLinkLabel.Text = string.Format("网络搜索 \"{0}\"\n快捷键: Enter（回车）", this.searchBox.Text.Trim());
        this.hintLinkLabel.Visible = true;
        return;
      }
      this.hintLinkLabel.Visible = false;
    }
    else if (resultPage == ItemKind.Web)
      this.statusLabel.Text = string.Empty;
    else if (!found)
      this.statusLabel.Text = string.Format(searchSubject + "在\"{0}\"中暂无本地匹配结果，请转到其他选项卡继续搜索", ArticleRepository.TypeLabel((Article) resultPage));
    else
      this.statusLabel.Text = string.Empty;
  }

  /// <summary>
  /// Ctrl+Enter sends the keyword to the external web search engine; plain Enter searches inside
  /// the web tab.
  /// </summary>
  private void OnKeyDown(object sender, KeyEventArgs e) {
    if (e.KeyCode == Keys.Return) {
      if (e.Control) {
        this.SearchWithDefaultEngine();
      } else {
        // Plain Enter goes on only when KeyStateReader reports a negative value for the Return
        // key; otherwise the key press is ignored.
        if (KeyStateReader.GetAsyncKeyState(Keys.Return) >= 0)
          return;
        this.SearchInWebPanel();
      }
    } else {
      if (e.KeyCode != Keys.Space)
        return;
      // Marks the coming TextChanged as caused by a space, so OnSearchTextChanged skips the search
      // for that change.
      this.isSpaceDown = true;
    }
  }

  private void OnSearchFocusIn(object sender, EventArgs e) {
  }

  private void OnSearchFocusOut(object sender, EventArgs e) {
  }

  /// <summary>
  /// An empty box clears the selected tab's results and its ViewState at once; a non-empty box
  /// starts the delay timer so the search runs on a later tick. A change caused by a space does
  /// neither.
  /// </summary>
  private void OnSearchTextChanged(object sender, EventArgs e) {
    if (!this.isSpaceDown) {
      if (!this.HasKeyword) {
        this.isKeywordSearch = true;
        this.currentKeyword = string.Empty;
        switch (this.MainTabs.SelectedIndex) {
          case (int) ItemKind.Articles:
            // The article tab clears and disables its list and editors instead of unbinding a
            // grid.
            this.ResetSearchInputs();
            break;
          case (int) ItemKind.Web:
            this.WebBrowserPanel.SearchText = string.Empty;
            break;
          default:
            this.hintLinkLabel.Visible = false;
            // Only tabs 0 to 4 reach this branch, so SelectedIndex is always a valid index into
            // GridViews here.
            if (MainForm.GridViews[this.MainTabs.SelectedIndex].DataSource != null) {
              MainForm.GridViews[this.MainTabs.SelectedIndex].DataSource = null;
              break;
            }
            break;
        }
        // Clearing the stored keyword makes a later return to this tab query again instead of
        // reusing the old results.
        this.pageSets[this.MainTabs.SelectedIndex].SearchKeyword = string.Empty;
        this.pageSets[this.MainTabs.SelectedIndex].IsKeywordSearch = this.isKeywordSearch;
        this.pageSets[this.MainTabs.SelectedIndex].StatusText = string.Empty;
        this.statusLabel.Text = string.Empty;
      } else
        this.searchDelayTimer.Start();
    }
    // Cleared after every text change, so only the change right after the space key press is
    // skipped.
    this.isSpaceDown = false;
  }

  private void OnSearchDelayTick(object sender, EventArgs e) {
    try {
      this.RunPendingSearch();
    } finally {
      this.searchDelayTimer.Stop();
    }
  }

  private void OnShowSettingsClick(object sender, EventArgs e) {
    using (SettingsForm settingsForm = new SettingsForm()) {
      settingsForm.StartPosition = FormStartPosition.CenterScreen;
      settingsForm.ShowDialog();
    }
  }

  private void OnSearchClick(object sender, EventArgs e) => this.SearchCurrentTab();

  private void OnWebSearchClick(object sender, EventArgs e) => this.SearchWithDefaultEngine();

  /// <summary>
  /// Switches to the web tab as a flagged, code-made switch, brings a full-screen browser window
  /// forward when one is open, and runs the search in the embedded panel; with no keyword it only
  /// focuses the search box.
  /// </summary>
  private void SearchInWebPanel() {
    this.isKeywordSearch = true;
    if (this.HasKeyword) {
      this.isTabSwitching = true;
      this.MainTabs.SelectTab((int) ItemKind.Web);
      this.isTabSwitching = false;
      if (ControlHelper.IsControlReady(this.WebBrowserPanel.FullScreenWindow))
        this.WebBrowserPanel.FullScreenWindow.Activate();
      this.currentKeyword = this.searchBox.Text;
      this.WebBrowserPanel.SearchText = this.currentKeyword;
      this.WebBrowserPanel.Search(this.currentKeyword);
      // The web tab's ViewState is written directly, because this path does not go through
      // ShowSearchMessage.
      this.pageSets[(int) ItemKind.Web].SearchKeyword = this.currentKeyword;
      this.pageSets[(int) ItemKind.Web].IsKeywordSearch = true;
      this.pageSets[(int) ItemKind.Web].StatusText = string.Empty;
      this.statusLabel.Text = string.Empty;
    } else
      this.searchBox.Focus();
  }

  /// <summary>
  /// Sends the keyword to the engine named by WebSearchType outside the form; no tab or ViewState
  /// changes.
  /// </summary>
  private void SearchWithDefaultEngine() {
    this.isKeywordSearch = true;
    if (this.HasKeyword) {
      this.currentKeyword = this.searchBox.Text;
      CategoryCatalog.ExecuteWebSearch(this.WebSearchType, this.currentKeyword);
    } else
      this.searchBox.Focus();
  }

  /// <summary>
  /// The negative x offset shifts the menu left by half its width, and y = button height places it
  /// just below the scope button.
  /// </summary>
  private void OnScopeMenuClick(object sender, EventArgs e) => this.folderContextMenu.Show(this.scopeMenuButton, new Point(-this.folderContextMenu.Width / 2, this.scopeMenuButton.Height));

  /// <summary>
  /// Each scope handler sets the button caption and a tab index, from 0 for all local results up to
  /// 5, then searches that tab at once.
  /// </summary>
  private void OnLocalScopeClick(object sender, EventArgs e) {
    this.searchScopeButton.Text = "本地检索";
    this.searchCategory = 0;
    this.SearchCurrentTab();
  }

  private void OnTitleScopeClick(object sender, EventArgs e) {
    this.searchScopeButton.Text = this.titleScopeMenuItem.Text;
    this.searchCategory = 1;
    this.SearchCurrentTab();
  }

  private void OnFullTextScopeClick(object sender, EventArgs e) {
    this.searchScopeButton.Text = this.fullTextScopeMenuItem.Text;
    this.searchCategory = 2;
    this.SearchCurrentTab();
  }

  private void OnCategoryScopeClick(object sender, EventArgs e) {
    this.searchScopeButton.Text = this.categoryScopeMenuItem.Text;
    this.searchCategory = 3;
    this.SearchCurrentTab();
  }

  /// <summary>
  /// Index 4 is the words tab, the last grid in GridViews.
  /// </summary>
  private void OnOptionScopeClick(object sender, EventArgs e) {
    this.searchScopeButton.Text = this.titleMenuItem.Text;
    this.searchCategory = 4;
    this.SearchCurrentTab();
  }

  private void OnFileScopeClick(object sender, EventArgs e) {
    this.searchScopeButton.Text = this.customScopeMenuItem.Text;
    this.searchCategory = 5;
    this.SearchCurrentTab();
  }

  /// <summary>
  /// The favourites list holds search words from DataService.GetSearchTypes; selecting one runs a
  /// tag search for its text.
  /// </summary>
  private void OnFavoriteTagSelected(object sender, ListViewItemSelectionChangedEventArgs e) {
    if (this.ItemListView.SelectedItems.Count <= 0)
      return;
    this.SearchTag(e.Item.Text);
  }

  private void OnFavoriteTagsSelectedIndexChanged(object sender, EventArgs e) {
  }

  private void OnFavoriteTagsLeave(object sender, EventArgs e) {
  }

  private void OnFavoriteTagsClick(object sender, MouseEventArgs e) {
    if (this.ItemListView.SelectedItems.Count <= 0)
      return;
    this.SearchTag(this.ItemListView.SelectedItems[0].Text);
  }

  /// <summary>
  /// Removes the first selected favourite from the data service and refills the list, so the list
  /// matches what is stored.
  /// </summary>
  private void OnRemoveFavoriteTagClick(object sender, EventArgs e) {
    if (this.ItemListView.SelectedItems.Count <= 0)
      return;
    DataService.DelSearchWord(this.ItemListView.SelectedItems[0].Text);
    UiHelper.FillListView(this.ItemListView, DataService.GetSearchTypes());
  }

  /// <summary>
  /// Every node's Tag must hold an ArticleSummary, because the cast runs before the mouse button is
  /// checked. A right click sets up the node menu for that node; a left click searches only on a
  /// node that is already selected.
  /// </summary>
  private void OnTreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
    if (e.Node == null)
      return;
    ArticleSummary summary = (ArticleSummary) e.Node.Tag;
    if (e.Button == MouseButtons.Right) {
      // Right-click does not select the node, so the caption is kept here for the menu commands
      // that follow.
      this.rightClickedTagName = summary.Caption;
      if (e.Node.Parent != null) {
        this.showFolderMenuItem.Visible = true;
        this.showAllMenuItem.Visible = true;
        // A tag already in the favourites offers only Hide, and any other tag offers only Show.
        if (DataService.IsSearchWord(this.rightClickedTagName))
        {
          this.showMenuItem.Visible = false;
          this.hideMenuItem.Visible = true;
        }
        else
        {
          this.showMenuItem.Visible = true;
          this.hideMenuItem.Visible = false;
        }
        // Only a node without child nodes offers the delete folder command.
        if (e.Node.Nodes.Count > 0)
          this.deleteFolderMenuItem.Visible = false;
        else
          this.deleteFolderMenuItem.Visible = true;
      } else
      {
        // The root node has no parent and gets none of the show, hide or delete commands.
        this.showMenuItem.Visible = false;
        this.hideMenuItem.Visible = false;
        this.showAllMenuItem.Visible = false;
        this.showFolderMenuItem.Visible = false;
        this.deleteFolderMenuItem.Visible = false;
      }
      e.Node.ContextMenuStrip = this.nodeContextMenu;
    }
    else
    {
      // A left click on a node that is not yet selected does nothing here.
      if (e.Button != MouseButtons.Left || !e.Node.IsSelected)
        return;
      // Left-click searches by Name, while the right-click path above uses the summary Caption.
      this.SearchTag(e.Node.Name);
    }
  }

  private void OnTreeNodeActivated(object sender, TreeViewEventArgs e) {
    // Skips the search while the node's label is being edited.
    if (e.Node.IsEditing)
      return;
    this.SearchTag(e.Node.Name);
  }

  private void OnTagTreeLeave(object sender, EventArgs e) {
  }

  /// <summary>
  /// Adds the right-clicked tag to the favourites and refills the list, so Show and Hide in the
  /// node menu swap on the next right click.
  /// </summary>
  private void OnShowTagClick(object sender, EventArgs e) {
    DataService.AddSearchWord(this.rightClickedTagName);
    UiHelper.FillListView(this.ItemListView, DataService.GetSearchTypes());
  }

  private void OnHideTagClick(object sender, EventArgs e) {
    DataService.DelSearchWord(this.rightClickedTagName);
    UiHelper.FillListView(this.ItemListView, DataService.GetSearchTypes());
  }

  /// <summary>
  /// Code-made tab switches raise isTabSwitching, so only switches by the user restore or rerun a
  /// tab's results.
  /// </summary>
  private void OnTabSelected(object sender, TabControlEventArgs e) {
    if (!this.isTabSwitching)
      this.RestoreTabResults(e.TabPageIndex);
  }

  private void OnNewOutlineClick(object sender, EventArgs e) {
    this.OpenEditor(0);
  }

  private void OnNewSentenceClick(object sender, EventArgs e) {
    this.OpenEditor(1);
  }

  private void OnNewSentenceStructureClick(object sender, EventArgs e) {
    this.OpenEditor(2);
  }

  private void OnNewArticleClick(object sender, EventArgs e) {
    this.OpenEditor(4);
  }

  /// <summary>
  /// The index is passed through as DetailForm's InitialTabIndex, not as a MainTabs index; the
  /// empty strings leave the new item's title, content and tags blank.
  /// </summary>
  private void OpenEditor(int tabIndex) {
    this.OpenEditor(tabIndex, string.Empty, string.Empty, string.Empty);
  }

  private void OpenEditor(int tabIndex, string tags) {
    this.OpenEditor(tabIndex, string.Empty, string.Empty, tags);
  }

  private void OpenEditor(
    int tabIndex,
    string title,
    string content,
    string tags) {
    // Without an open library the detail form is not created and only the warning is shown.
    if (!this.IsLibraryOpen) {
      this.WarnNoLibraryOpen();
      return;
    }
    var detailForm = new DetailForm();
    detailForm.StartPosition = FormStartPosition.CenterScreen;
    detailForm.InitialTabIndex = tabIndex;
    detailForm.InitialTitle = title;
    detailForm.InitialContent = content;
    detailForm.InitialTags = tags;
    // Shown without a modal loop, so the main window stays usable while the item is edited.
    detailForm.Show();
  }

  /// <summary>
  /// Any text swaps the tag tree for a flat list of matching tags, filled only when a library is
  /// open; an empty box shows the tree again.
  /// </summary>
  private void OnTagSearchTextChanged(object sender, EventArgs e) {
    if (!string.IsNullOrEmpty(this.tagSearchBox.Text)) {
      this.TagListView.Visible = true;
      this.TagTree.Visible = false;
      if (this.IsLibraryOpen)
        UiHelper.FillListView(this.TagListView, DataService.QueryTags(this.tagSearchBox.Text));
    } else {
      this.TagListView.Visible = false;
      this.TagTree.Visible = true;
    }
  }

  private void OnTagSearchBoxEnter(object sender, EventArgs e) {
  }

  private void OnTagSearchBoxLeave(object sender, EventArgs e) {
  }

  /// <summary>
  /// Only a left-button drag starts a move; the dragged TreeNode itself is the drag data.
  /// </summary>
  private void OnTagTreeItemDrag(object sender, ItemDragEventArgs e) {
    if (e.Button != MouseButtons.Left)
      return;
    this.DoDragDrop(e.Item, DragDropEffects.Move);
  }
}
