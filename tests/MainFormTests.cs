/*
 * Drives the main window through the same startup steps the program uses, inside each test. Each
 * test builds one or more libraries in their own temporary folders. It writes the settings to disk
 * and reads them back, then makes and shows the window. After that it invokes handlers and menu
 * items by name through reflection and checks the title, tag tree, grids, open templates and tag
 * rows. While an action runs, a 50 ms timer answers the modal windows it opens. Dispose stops the
 * window's timers, closes the window, clears the startup argument and open templates, and deletes
 * backup files that the test created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GongWen_PC.DataModel;
using Xunit;

/// <summary>
/// The main window as Program starts it (settings and recent list read, MainForm made and shown:
/// Load opens the library, Shown merges a pack or asks for a library), driven through the handlers
/// its designer wires, on libraries made in a temporary folder.
/// </summary>
[Collection("Library")]
public class MainFormTests : IDisposable
{
    /// <summary>
    /// Backups go to a subfolder under the user's Personal (documents) folder, so this path is
    /// shared with real use and with every test.
    /// </summary>
    private static readonly string BackupFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "公文写作神器素材库", "备份素材库");

    /// <summary>
    /// xUnit creates a new instance for each test, so this holds the backup files that existed
    /// before the current test ran. Dispose deletes only the files that are not in this snapshot.
    /// </summary>
    private readonly string[] backups = Directory.Exists(BackupFolder) ? Directory.GetFiles(BackupFolder) : new string[0];

    private MainForm form;

    /// <summary>
    /// Runs once before any test, so Program.MainForm is already non-null when MakeLibrary adds
    /// items and the repository raises events.
    /// </summary>
    static MainFormTests()
    {
        // ArticleRepository raises Changed on every added item; the window listens to it.
        if (Program.MainForm == null)
        {
            Program.MainForm = new MainForm();
        }
    }

    /// <summary>
    /// xUnit calls this after every test, whether it passed or failed. The form is null if the test
    /// never reached Start.
    /// </summary>
    public void Dispose()
    {
        if (this.form != null)
        {
            // The window's own timers are not components, so they are stopped here.
            Get<Timer>("searchDelayTimer").Stop();
            Get<Timer>("refreshTimer").Stop();
            // The window registers itself as a message filter. Unless it is removed, a disposed
            // form would keep receiving application messages in the next test.
            Application.RemoveMessageFilter(this.form);
            this.form.Dispose();
        }
        Program.StartupArgument = null;
        OpenedTemplates.CloseAllTemplates();
        // Merging and compressing back the library up first; those copies are removed.
        if (Directory.Exists(BackupFolder))
        {
            // Example: if the folder held a.bak before the test and the test added b.bak, only
            // b.bak is deleted.
            foreach (var file in Directory.GetFiles(BackupFolder).Except(this.backups))
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// A library file (.gwdb or .gwsp) in a temporary folder holding sentences, each given as
    /// "text|tags"; it is left open and in the saved recent list.
    /// </summary>
    private static string MakeLibrary(string fileName, params string[] sentences)
    {
        // A fresh GUID folder for each library lets tests reuse file names such as 工作.gwdb without
        // colliding.
        var folder = Path.Combine(Path.GetTempPath(), "gw-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, fileName);
        LibraryDatabase.CreateLibraryFile(path);
        // Opening the file makes it the current library, so the cache load and the AddUnit calls
        // below act on it. It stays open until Start opens another library.
        Assert.True(LibraryDatabase.OpenLibrary(path));
        ArticleRepository.LoadCacheAsync();
        // Waiting for the worker makes the cache load finish before any item is added.
        LibraryDatabase.WaitForWorker();
        foreach (var sentence in sentences)
        {
            // Each sentence must contain '|', or parts[1] throws. For example, "严肃工作纪律|会议；通知"
            // gives the text 严肃工作纪律 and the tag string 会议；通知, which the tag tree shows as two
            // tags.
            var parts = sentence.Split('|');
            Assert.True(ArticleRepository.AddUnit(Article.Sentence, parts[0], string.Empty, parts[1], null));
        }
        // Saves the recent list with this library in it. The recent-menu test relies on both
        // libraries it made being listed.
        RecentFiles.Save();
        return path;
    }

    /// <summary>
    /// Does what Program.Main does after the startup dialog, with these settings written to the
    /// settings file first.
    /// </summary>
    private MainForm Start(string argument, Action<Setting> settings)
    {
        // The settings object is built from defaults plus the test's changes, then written to
        // disk. ReadXmlSetting then loads it back, so the window sees exactly what a fresh process
        // would read.
        AppSettings.Current = new Setting();
        settings(AppSettings.Current);
        AppSettings.SaveXmlSetting();
        Program.StartupArgument = argument;
        // A new process has no additions pending from another test's editor or import.
        MainForm.UnitsAdded = false;
        // Reading happens after the argument and flag are set, in the same order as program
        // startup, before the window is created.
        AppSettings.ReadXmlSetting();
        RecentFiles.Load();
        this.form = Program.MainForm = new MainForm();
        this.form.Show();
        // Show raises Load and Shown. Pumping lets Shown's queued work and the library worker
        // finish before the test inspects anything.
        Pump();
        return this.form;
    }

    /// <summary>
    /// Twenty DoEvents rounds let chained posted messages run; then the library worker is awaited.
    /// Work that takes more rounds than that may still be pending.
    /// </summary>
    private static void Pump()
    {
        for (int i = 0; i < 20; i++)
        {
            Application.DoEvents();
        }
        LibraryDatabase.WaitForWorker();
    }

    /// <summary>
    /// Runs action; every modal window it opens (message boxes too) is passed to handle, which
    /// closes it. Returns the windows' titles in order.
    /// </summary>
    private static List<string> OnModal(Action<Form> handle, Action action)
    {
        var titles = new List<string>();
        var handled = new HashSet<Form>();
        // A Windows Forms timer ticks on the UI thread. A modal loop keeps pumping messages, so
        // this timer fires while ShowDialog or a message box blocks the action.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // The list is copied first because closing a modal changes Application.OpenForms
            // during the loop.
            foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                // Add returns false for a form already handled, so a dialog still closing across
                // several ticks is handled and titled once.
                if (handled.Add(modal))
                {
                    titles.Add(modal.Text);
                    handle(modal);
                }
            }
            // Forms that became hidden are dropped, so if the same form instance is shown modally
            // again, it is handled again.
            handled.RemoveWhere(f => !f.Visible);
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return titles;
    }

    /// <summary>
    /// Setting DialogResult on a modal form closes it with that result, so every modal the action
    /// opens is closed with the given answer.
    /// </summary>
    private static List<string> Answer(DialogResult answer, Action action)
    {
        return OnModal(f => f.DialogResult = answer, action);
    }

    /// <summary>
    /// GetField returns null for an unknown name, so a misspelled field fails here with a
    /// NullReferenceException rather than an assertion message.
    /// </summary>
    private T Get<T>(string field)
    {
        return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
    }

    private void Call(string method, params object[] args)
    {
        // Overloads are matched by name and parameter count only. Single throws if none or more
        // than one matches, and exceptions from the handler come back wrapped in
        // TargetInvocationException.
        typeof(MainForm).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(this.form, args);
    }

    private void Click(string item)
    {
        // PerformClick raises the item's Click as a user click would, and the pump lets its
        // follow-up work finish.
        Get<ToolStripItem>(item).PerformClick();
        Pump();
    }

    private TreeNode Node(string tag)
    {
        // Find with true searches every level by node Name. Single fails if the tag appears zero
        // times or more than once.
        return Get<TreeView>("TagTree").Nodes.Find(tag, true).Single();
    }

    private List<string> GridTexts(int grid)
    {
        var table = (DataTable)MainForm.GridViews[grid].DataSource;
        // A grid with no data source yields an empty list. A data source that is not a DataTable
        // makes the cast throw.
        return table == null ? new List<string>() : table.Rows.Cast<DataRow>().Select(r => r["Text1"].ToString()).ToList();
    }

    private static object TagColumn(string tag, string column)
    {
        // The column name is pasted into the SQL while the tag name is passed as a parameter. The
        // deleted-tag test expects null when no AllTags row has the name.
        return LibraryDatabase.ScalarStatement(new QueryInfo("SELECT " + column + " FROM AllTags WHERE Name = @name", new[] { new SQLiteParameter("@name", tag) }));
    }

    [Fact]
    public void LibraryGivenAsArgumentOpensWithItsTagTreeAndFindsItemsByKeyword()
    {
        var other = MakeLibrary("其他.gwdb");
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议；通知", "做好安全生产|安全");
        // The argument wins over the setting that names the other library. The title ends in the
        // opened file's name without its extension.
        Start(library, s =>
        {
            s.OpenDataBaseType = OpenDataBaseType.LastOpenDataBase;
            s.LastOpenDataBasePath = other;
        });

        Assert.Equal("公文写作神器  -  工作", this.form.Text);
        var root = Get<TreeView>("TagTree").Nodes.Cast<TreeNode>().Single();
        // One root node holds the tags in the order they were added. 会议 and 通知 come from the first
        // item and 安全 from the second.
        Assert.Equal(new[] { "会议", "通知", "安全" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
        Get<TextBox>("searchBox").Text = "纪律";
        Get<Button>("searchScopeButton").PerformClick();
        Pump();
        Assert.Equal(new[] { "严肃工作纪律" }, GridTexts(0));
    }

    [Theory]
    [InlineData(OpenDataBaseType.LastOpenDataBase, "上次")]
    [InlineData(OpenDataBaseType.OpenDefaultDataBase, "默认")]
    public void WithoutArgumentTheLibraryTheSettingsNameOpens(OpenDataBaseType type, string expected)
    {
        var last = MakeLibrary("上次.gwdb");
        var preset = MakeLibrary("默认.gwdb");
        // No argument is given, so the open type alone chooses between the last path and the
        // default path.
        Start(null, s =>
        {
            s.OpenDataBaseType = type;
            s.LastOpenDataBasePath = last;
            s.DefaultDataBasePath = preset;
        });

        Assert.Equal("公文写作神器  -  " + expected, this.form.Text);
    }

    [Fact]
    public void PackGivenAsArgumentMergesIntoTheOpenedLibrary()
    {
        var pack = MakeLibrary("扩充包.gwsp", "加强党的建设|党建");
        var library = MakeLibrary("主库.gwdb", "严肃工作纪律|会议");
        // Start runs inside Answer, so the two modals raised during Shown for the pack are closed
        // with OK. The titles are checked in order.
        List<string> titles = Answer(DialogResult.OK, () => Start(pack, s =>
        {
            s.OpenDataBaseType = OpenDataBaseType.LastOpenDataBase;
            s.LastOpenDataBasePath = library;
        }));

        Assert.Equal(new[] { "导入素材库", "提示" }, titles);
        Assert.Equal("公文写作神器  -  主库", this.form.Text);
        Assert.NotNull(Node("党建"));
        // The pack's item must now be in the unit cache of the library named in the settings, not
        // in the pack's own file.
        Assert.Contains("加强党的建设", ArticleRepository.UnitCache.Rows.Cast<DataRow>().Select(r => r["Text1"].ToString()));
    }

    [Theory]
    [InlineData(new[] { "a.gwdb" }, DragDropEffects.Move)]
    [InlineData(new[] { "a.gwsp" }, DragDropEffects.Copy)]
    [InlineData(new[] { "a.docx", "b.doc" }, DragDropEffects.Copy)]
    [InlineData(new[] { "a.docx", "b.gwdb" }, DragDropEffects.None)]
    [InlineData(new[] { "a.gwsp", "b.gwsp" }, DragDropEffects.None)]
    public void FilesDraggedOverTheWindowAreAcceptedByKind(string[] files, DragDropEffects effect)
    {
        Start(MakeLibrary("工作.gwdb"), s => { });
        // Cases: one .gwdb gives Move, one .gwsp gives Copy, only documents give Copy, and a
        // document mixed with a library, or two packs, give None.
        var drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);

        // The handler reads the dropped file list from the data object and sets drag.Effect, which
        // is checked below.
        Call("UpdateFileDragEffect", this.form, drag);

        Assert.Equal(effect, drag.Effect);
    }

    [Fact]
    public void APackDroppedOnTheWindowMergesIntoTheLibrary()
    {
        var pack = MakeLibrary("扩充包.gwsp", "加强党的建设|党建");
        Start(MakeLibrary("主库.gwdb"), s => { });
        var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { pack }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);

        var titles = Answer(DialogResult.OK, () =>
        {
            // Pumping inside the action keeps the answering timer running while the merge work
            // started by the drop completes.
            Call("HandleFileDrop", this.form, drop);
            Pump();
        });

        Assert.Equal(new[] { "导入素材库", "提示" }, titles);
        Assert.NotNull(Node("党建"));
    }

    [Fact]
    public void WithNothingToOpenItAsksForALibraryAndMergesNoPack()
    {
        var pack = MakeLibrary("扩充包.gwsp", "加强党的建设|党建");
        // With ChooseWhenLaunch and a pack as argument, the open dialog is answered Cancel. A
        // prompt follows, and no library ends up open.
        List<string> titles = Answer(DialogResult.Cancel, () => Start(pack, s => s.OpenDataBaseType = OpenDataBaseType.ChooseWhenLaunch));

        Assert.Equal(new[] { "打开素材库", "提示" }, titles);
        Assert.Equal("公文写作神器", this.form.Text);
        // With no library open, the title stays bare and the library toolbar menu is disabled.
        Assert.False(Get<ToolStripDropDownButton>("databaseMenuButton").Enabled);
    }

    [Fact]
    public void RecentLibraryMenusListTheLibrariesAndOpenTheOneClicked()
    {
        var other = MakeLibrary("其他.gwdb");
        var library = MakeLibrary("当前.gwdb");
        Start(library, s => { });

        // Both the File menu and the toolbar drop-down list the saved recent libraries, with the
        // current one checked.
        var fileItems = Get<ToolStripMenuItem>("fileMenuItem").DropDownItems.OfType<ToolStripMenuItem>().ToList();
        var toolbarItems = Get<ToolStripDropDownButton>("databaseMenuButton").DropDownItems.OfType<ToolStripMenuItem>().ToList();
        foreach (var items in new[] { fileItems, toolbarItems })
        {
            Assert.True(items.Single(i => i.Text == "当前").Checked);
            Assert.False(items.Single(i => i.Text == "其他").Checked);
        }
        Assert.Equal("退出", fileItems.Last().Text);
        // Clicking the unchecked entry opens that library, which shows in the title.
        toolbarItems.Single(i => i.Text == "其他").PerformClick();
        Pump();
        Assert.Equal("公文写作神器  -  其他", this.form.Text);
    }

    [Fact]
    public void ATabShownAgainAfterTheLibraryChangedIsQueriedAfresh()
    {
        Start(MakeLibrary("工作.gwdb", "严肃工作纪律|会议"), s => { });
        // Selecting the tag loads its items into grid 0 before the library changes.
        Get<TreeView>("TagTree").SelectedNode = Node("会议");
        Pump();

        // The item is added behind the grid's back. Only leaving the tab and coming back is
        // expected to reload it.
        Assert.True(ArticleRepository.AddUnit(Article.Sentence, "纪律严明", string.Empty, "会议", null));
        Get<TabControl>("MainTabs").SelectTab(1);
        Get<TabControl>("MainTabs").SelectTab(0);
        Pump();

        // Row order is not relied on. Sorting by length puts 纪律严明 (four characters) before 严肃工作纪律
        // (six).
        Assert.Equal(new[] { "纪律严明", "严肃工作纪律" }, GridTexts(0).OrderBy(t => t.Length));
    }

    [Fact]
    public void DeletingAResultRowRemovesThatRowAndItsItemOnly()
    {
        var library = MakeLibrary("工作.gwdb", "纪律一|甲", "纪律二|乙", "纪律三|甲");
        Start(library, s => { });
        // The text change only starts the delay timer. The loop below pumps until its tick has run
        // the search.
        Get<TextBox>("searchBox").Text = "纪律";
        // The typed keyword is searched on the delay timer's tick, which stops the timer.
        while (Get<Timer>("searchDelayTimer").Enabled)
        {
            Pump();
        }
        var grid = MainForm.GridViews[0];
        Func<List<string>> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem)["Text1"].ToString()).ToList();
        // All three items contain 纪律. The row at index 1 is the one deleted, so the other two are
        // expected to remain in their order.
        var expected = rows();
        string deleted = expected[1];
        expected.RemoveAt(1);
        // Making a cell of row 1 current chooses the row that the clicked item acts on.
        grid.CurrentCell = grid.Rows[1].Cells[2];

        // The click's message boxes are answered OK, and the row and its item are expected to be
        // gone from both the grid and the unit cache.
        Dialogs.Answer(DialogResult.OK, () => Click("tagRenameMenuItem"));

        Assert.Equal(expected, rows());
        Assert.Equal(expected.OrderBy(t => t), ArticleRepository.UnitCache.Rows.Cast<DataRow>().Select(r => r["Text1"].ToString()).OrderBy(t => t));
    }

    [Fact]
    public void SelectingATagShowsItsItemsAndTheFilterListsMatchingTags()
    {
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议", "做好安全生产|安全；会议安排");
        Start(library, s => { });

        Get<TreeView>("TagTree").SelectedNode = Node("安全");
        Pump();
        Assert.Equal(new[] { "做好安全生产" }, GridTexts(0));
        var filter = Get<TextBox>("tagSearchBox");
        // Typing in the filter swaps the tree for a list of tags containing the text. 会议 matches
        // both 会议 and 会议安排, while 安全 is left out.
        filter.Text = "会议";
        Assert.Equal(new[] { "会议", "会议安排" }, Get<ListView>("TagListView").Items.Cast<ListViewItem>().Select(i => i.Text));
        Assert.False(Get<TreeView>("TagTree").Visible);
        filter.Text = string.Empty;
        Assert.True(Get<TreeView>("TagTree").Visible);
    }

    [Theory]
    [InlineData("下级", null)]
    [InlineData("甲；乙", "标签名称不能包含；")]
    [InlineData("安全", "已存在同名标签")]
    public void ANewChildTagIsCreatedUnderTheNodeUnlessTheNameIsRefused(string name, string refusal)
    {
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议", "做好安全生产|安全");
        Start(library, s => { });

        // The tag node is set directly because the clicked item acts on the node stored in this
        // field, and no right-click is simulated here.
        this.form.GetType().GetField("SelectedTagNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.form, Node("会议"));
        // The click is expected to add one child with an empty name under the node, which Single
        // then takes.
        Click("hideFolderMenuItem");
        var child = Node("会议").Nodes.Cast<TreeNode>().Single();
        // Cases: a plain name is accepted, a name containing '；' is refused, and the existing name
        // 安全 is refused. Each refusal is one message box answered OK.
        var messages = Dialogs.Answer(DialogResult.OK, () => Call("ApplyTagLabelEdit", Get<TreeView>("TagTree"), new NodeLabelEditEventArgs(child, name)));

        if (refusal == null)
        {
            Assert.Empty(messages);
            Assert.Equal(name, child.Name);
            Assert.Equal("会议", TagColumn(name, "ParentTag"));
        }
        else
        {
            Assert.Equal(new[] { refusal }, messages);
            // On refusal, the node keeps its empty name.
            Assert.Equal(string.Empty, child.Name);
        }
    }

    [Fact]
    public void AMatchedTagRenamedInPlaceIsRenamedInTheTreeAndTheItems()
    {
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议；通知");
        Start(library, s => { });
        // The prefix 会 matches 会议 only, so item 0 of the filtered list is that tag.
        Get<TextBox>("tagSearchBox").Text = "会";
        var list = Get<ListView>("TagListView");
        list.Items[0].Selected = true;
        // Two open templates hold the tag in different positions, so the rename must replace it
        // wherever it stands in the tag string.
        OpenedTemplates.OpenTemplate(1, "范文一", "会议；通知", "", "");
        OpenedTemplates.OpenTemplate(2, "范文二", "通知；会议", "", "");

        Click("refreshMenuItem");
        // Renaming 会议 to 大会 must update both templates, the tree node and the item's tag string,
        // leaving 通知 in place.
        Call("TagListView_AfterLabelEdit", list, new LabelEditEventArgs(0, "大会"));

        Assert.Equal(new[] { "大会；通知", "通知；大会" }, OpenedTemplates.Templates.Select(t => t.Tags));
        Assert.Equal("大会", Node("大会").Name);
        Assert.Empty(Get<TreeView>("TagTree").Nodes.Find("会议", true));
        Assert.Equal("大会；通知", ArticleRepository.UnitCache.Rows[0]["Tags"]);
    }

    [Fact]
    public void ADeletedTagLeavesTreeLibraryAndItems()
    {
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议；通知");
        Start(library, s => { });
        // The node is set directly, as in the child-tag test, so the delete item acts on 会议.
        this.form.GetType().GetField("SelectedTagNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.form, Node("会议"));
        OpenedTemplates.OpenTemplate(1, "范文一", "会议；通知", "", "");
        OpenedTemplates.OpenTemplate(2, "范文二", "通知；会议", "", "");

        Dialogs.Answer(DialogResult.OK, () => Click("deleteFolderMenuItem"));

        // Removing 会议 from 会议；通知 and from 通知；会议 leaves 通知 in each, with no stray separator.
        Assert.Equal(new[] { "通知", "通知" }, OpenedTemplates.Templates.Select(t => t.Tags));
        Assert.Empty(Get<TreeView>("TagTree").Nodes.Find("会议", true));
        Assert.Null(TagColumn("会议", "Name"));
        Assert.Equal("通知", ArticleRepository.UnitCache.Rows[0]["Tags"]);
    }

    [Theory]
    [InlineData("通知", "安全", "安全")]
    [InlineData("会议", "安全", "")]
    public void ATagDroppedOnAnotherMovesUnderItButNeverUnderItsOwnChild(string dragged, string target, string parent)
    {
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议；通知", "做好安全生产|安全");
        Start(library, s => { });
        var tree = Get<TreeView>("TagTree");
        // First 安全 is moved under 会议, so 安全 becomes a child of 会议 for the cases below.
        this.Call("TagTreeDragDrop", tree, Drop(tree, Node("安全"), Node("会议")));
        Assert.Equal("会议", TagColumn("安全", "ParentTag"));

        // Cases: 通知 dropped on 安全 moves under it. 会议 dropped on 安全, its own child, keeps an empty
        // parent and stays under the root node.
        this.Call("TagTreeDragDrop", tree, Drop(tree, Node(dragged), Node(target)));

        Assert.Equal(parent, TagColumn(dragged, "ParentTag"));
        Assert.Equal(parent == string.Empty ? tree.Nodes[0] : Node(parent), Node(dragged).Parent);
    }

    private static DragEventArgs Drop(TreeView tree, TreeNode dragged, TreeNode target)
    {
        // The point is 2 pixels inside the target's left edge at its vertical middle, converted to
        // screen coordinates because DragEventArgs carries screen coordinates.
        var point = tree.PointToScreen(new Point(target.Bounds.X + 2, target.Bounds.Y + target.Bounds.Height / 2));
        return new DragEventArgs(new DataObject(dragged), 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move);
    }

    [Fact]
    public void AFavouriteTagIsListedUntilItIsCancelled()
    {
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议；通知");
        Start(library, s => { });
        var favourites = Get<ListView>("ItemListView");
        // A right-click on 通知 makes it the node that the context-menu items below act on.
        Call("OnTreeNodeMouseClick", Get<TreeView>("TagTree"), new TreeNodeMouseClickEventArgs(Node("通知"), MouseButtons.Right, 1, 0, 0));

        // The show item adds the tag to the favourites list and the hide item removes it, leaving
        // the list empty.
        Click("showMenuItem");
        Assert.Equal(new[] { "通知" }, favourites.Items.Cast<ListViewItem>().Select(i => i.Text));
        Click("hideMenuItem");
        Assert.Empty(favourites.Items);
    }

    [Theory]
    [InlineData("printMenuItem", 0)]
    [InlineData("zoomInMenuItem", 1)]
    [InlineData("zoomOutMenuItem", 2)]
    [InlineData("fitMenuItem", 3)]
    [InlineData("rotateMenuItem", 4)]
    [InlineData("newOutlineMenuItem", 0)]
    [InlineData("sharpenMenuItem", 4)]
    public void NewItemMenusOfATagOpenTheEditorOnTheirKindWithTheTag(string item, int kind)
    {
        var library = MakeLibrary("工作.gwdb", "严肃工作纪律|会议");
        Start(library, s => { });
        this.form.GetType().GetField("SelectedTagNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.form, Node("会议"));

        // Each item is expected to open one editor on the tab index given for it, with the tag
        // prefilled. The editor is closed afterwards so no DetailForm stays open.
        Click(item);

        var editor = Application.OpenForms.OfType<DetailForm>().Single();
        Assert.Equal(kind, editor.InitialTabIndex);
        Assert.Equal("会议", editor.InitialTags);
        editor.Close();
    }

    [Theory]
    [InlineData("deleteMenuItem", "微信公众号")]
    [InlineData("favoriteMenuItem", "微信公众号")]
    [InlineData("searchButton", "微信公众号")]
    [InlineData("optionsMenuItem", "关于")]
    [InlineData("backupMenuItem", "下载素材库扩充包")]
    [InlineData("helpButton", "下载素材库扩充包")]
    [InlineData("databaseLabel", "下载素材库扩充包")]
    [InlineData("copyMenuItem", "选项")]
    public void HelpAndToolsItemsShowTheirDialogs(string item, string title)
    {
        Start(MakeLibrary("工作.gwdb"), s => { });

        // Each item is expected to open exactly one modal with the given title, which is answered
        // Cancel.
        Assert.Equal(new[] { title }, Answer(DialogResult.Cancel, () => Click(item)));
    }

    [Fact]
    public void OptionsAreSavedAndTheResultFontAndSearchEngineAreApplied()
    {
        Start(MakeLibrary("工作.gwdb"), s => { });

        var engines = new List<string>();
        // The options dialog is filled in and saved from the tick handler while it is showing
        // modally. The engine names are captured before the selection changes.
        OnModal(f =>
        {
            var options = (SettingsForm)f;
            engines = options.webSearchTypeBox.Items.Cast<string>().ToList();
            options.defaultDbBox.Text = "每次启动软件时询问";
            options.fontSizeBox.Text = "12";
            options.webSearchTypeBox.SelectedItem = "搜索全网";
            options.saveButton.PerformClick();
        }, () => Click("copyMenuItem"));

        // Reading the file again checks what was written to disk, not just the in-memory settings.
        AppSettings.ReadXmlSetting();
        Assert.Equal(OpenDataBaseType.ChooseWhenLaunch, AppSettings.Current.OpenDataBaseType);
        Assert.Equal(12f, AppSettings.Current.DefaultFontSize);
        Assert.Equal("搜索全网", AppSettings.Current.DefaultWebSearchTypeName);
        Assert.All(MainForm.GridViews, g => Assert.Equal(12f, g.DefaultCellStyle.Font.Size));
        // The dialog lists every catalogue engine name except the empty one.
        Assert.Equal(CategoryCatalog.GetWebSearchTypeNames().Where(n => n != ""), engines);
        Assert.Equal("搜索全网", Get<Button>("CategoryButton").Text);
        Assert.Equal("搜索全网", Get<WebBrowserWithToolStrip>("WebBrowserPanel").CurrentEngine);
        Assert.Equal("搜索全网", this.form.WebSearchType);
    }

    [Fact]
    public void OptionsAreSavedWhenTheStoredSearchEngineIsNotListed()
    {
        // The stored engine name is empty and so cannot be selected in the list. Saving must still
        // succeed and keep the empty name.
        Start(MakeLibrary("工作.gwdb"), s => s.DefaultWebSearchTypeName = "");

        OnModal(f =>
        {
            var options = (SettingsForm)f;
            options.defaultDbBox.Text = "每次启动软件时询问";
            options.fontSizeBox.Text = "12";
            options.saveButton.PerformClick();
        }, () => Click("copyMenuItem"));

        AppSettings.ReadXmlSetting();
        Assert.Equal(12f, AppSettings.Current.DefaultFontSize);
        Assert.Equal("", AppSettings.Current.DefaultWebSearchTypeName);
    }

    [Fact]
    public void TheSettingsSearchEngineIsTheEngineButtonsAtStart()
    {
        // The engine from the settings file is applied at start to the button, the browser panel
        // and the form.
        Start(MakeLibrary("工作.gwdb"), s => s.DefaultWebSearchTypeName = "搜索求是网");

        Assert.Equal("搜索求是网", Get<Button>("CategoryButton").Text);
        Assert.Equal("搜索求是网", Get<WebBrowserWithToolStrip>("WebBrowserPanel").CurrentEngine);
        Assert.Equal("搜索求是网", this.form.WebSearchType);
    }

    [Fact]
    public void AboutShowsTheVersionNumberAlone()
    {
        Start(MakeLibrary("工作.gwdb"), s => { });
        string version = null;

        OnModal(f =>
        {
            // The label starting with 版本 must hold only the version, for example 版本 1.2.3, as the
            // pattern below also requires.
            version = f.Controls.OfType<Label>().Single(l => l.Text.StartsWith("版本")).Text;
            f.DialogResult = DialogResult.OK;
        }, () => Click("optionsMenuItem"));

        Assert.Equal("版本 " + typeof(AboutForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, version);
        Assert.Matches(@"^版本 \d+(\.\d+)+$", version);
    }

    [Fact]
    public void ANewDefaultLibraryChosenInOptionsOpensWhenAsked()
    {
        var preset = MakeLibrary("默认.gwdb");
        Start(MakeLibrary("工作.gwdb"), s => { });

        var titles = OnModal(f =>
        {
            if (f is SettingsForm)
            {
                var options = (SettingsForm)f;
                options.defaultDbBox.Text = preset;
                // Saving asks a question, which is answered on a later tick.
                options.BeginInvoke(new Action(options.saveButton.PerformClick));
            }
            else
            {
                f.DialogResult = DialogResult.Yes;
            }
        }, () => Click("copyMenuItem"));
        // The default library is expected to open once the window is activated, so activation is
        // invoked directly.
        Call("OnFormActivated", this.form, EventArgs.Empty);

        Assert.Equal(new[] { "选项", "提示" }, titles);
        Assert.Equal("公文写作神器  -  默认", this.form.Text);
    }

    [Fact]
    public void WindowBoundsAreRestoredAtStartAndSavedAtExit()
    {
        Start(MakeLibrary("工作.gwdb"), s =>
        {
            s.DefaultWindowLocation = new Point(30, 40);
            s.DefaultWindowSize = new Size(900, 600);
        });
        // The saved location and size are applied when the window is shown.
        Assert.Equal(new Rectangle(30, 40, 900, 600), this.form.Bounds);

        this.form.Bounds = new Rectangle(50, 60, 800, 500);
        // Closing writes the current bounds and the Normal state to the settings file.
        this.form.Close();

        AppSettings.ReadXmlSetting();
        Assert.Equal(new Point(50, 60), AppSettings.Current.DefaultWindowLocation);
        Assert.Equal(new Size(800, 500), AppSettings.Current.DefaultWindowSize);
        Assert.Equal(FormWindowState.Normal, AppSettings.Current.DefaultWindowState);
    }

    [Fact]
    public void EnterInTheSearchBoxStartsTheWebSearch()
    {
        Start(MakeLibrary("工作.gwdb"), s => { });
        Get<TextBox>("searchBox").Text = "安全生产";

        // Return in the search box is expected to switch the main tabs to index 6 and give the
        // search text to the browser panel.
        Call("OnKeyDown", Get<TextBox>("searchBox"), new KeyEventArgs(Keys.Return));

        Assert.Equal(6, Get<TabControl>("MainTabs").SelectedIndex);
        Assert.Equal("安全生产", Get<WebBrowserWithToolStrip>("WebBrowserPanel").SearchText);
    }

    [Fact]
    public void TheWheelOverAGridScrollsIt()
    {
        // Sixty matching items make the grid taller than its view, so it has room to scroll.
        var library = MakeLibrary("工作.gwdb", Enumerable.Range(1, 60).Select(i => "第" + i + "条纪律要求|纪律").ToArray());
        Start(library, s => { });
        // Scrolling the grid before it has rows fits none.
        Call("OnGridScroll", MainForm.GridViews[0], new ScrollEventArgs(ScrollEventType.SmallIncrement, 0));
        Get<TextBox>("searchBox").Text = "纪律";
        Get<Button>("searchScopeButton").PerformClick();
        Pump();
        var grid = MainForm.GridViews[0];
        var center = grid.PointToScreen(new Point(grid.Width / 2, grid.Height / 2));

        // The grid must be the topmost window at its centre, or the posted message would not match
        // what a real pointer there would hit.
        Assert.Equal(grid.Handle, KeyStateReader.WindowFromPoint(center));
        // The posted message carries -120 in the upper 16 bits of its first parameter. The pump
        // lets it be handled, and the grid is expected to show a later first row.
        Assert.True(KeyStateReader.PostMessage(grid.Handle, 522, new IntPtr(-120 << 16), IntPtr.Zero));
        Pump();

        Assert.True(grid.FirstDisplayedScrollingRowIndex > 0);
    }

    [Fact]
    public void CompressingTheLibraryBacksItUpFirst()
    {
        Start(MakeLibrary("工作.gwdb"), s => { });

        // Two message boxes, a confirmation and a success notice, are answered OK. The backup made
        // before compressing is deleted in Dispose.
        var messages = Dialogs.Answer(DialogResult.OK, () => Click("aboutMenuItem"));

        Assert.Equal(new[] { "确认压缩当前的素材库文件吗？", "素材库文件压缩成功！" }, messages);
    }
}
