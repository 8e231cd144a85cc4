/*
 * Drives the main window, the add-materials dialog and article windows through reflection on their
 * private fields and protected handlers, each test against a new library that OpenMain opens.
 * Field reads a private field by name and Call invokes the first method matching a name and
 * argument count, so renaming a control or handler breaks these tests at run time, not at compile
 * time. Edit replays the enter, validate and validated steps that saving on leave relies on.
 * Dispose closes article windows, the dialog and the main window, and stops its timers and message
 * filter, so the next test in the serialized "Library" collection starts clean.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Editing: the add-materials dialog, the articles tab and article windows of the main window, and
/// the highlighted result grids, on a new library opened by the main window.
/// </summary>
[Collection("Library")]
public class EditingTests : IDisposable
{
    /// <summary>
    /// Takes in private and protected instance members, so designer fields and protected On...
    /// handlers can be reached.
    /// </summary>
    private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Set only by OpenMain; stays null when a test never opens the main window, and Dispose then
    /// skips all window clean-up.
    /// </summary>
    private MainForm main;

    /// <summary>
    /// Set by OpenDetail; Dispose checks IsDisposed because a test may already have closed the
    /// dialog itself.
    /// </summary>
    private DetailForm detail;

    public void Dispose()
    {
        // Article windows go first, so none outlives the main window that is disposed below.
        OpenedTemplates.CloseAllTemplates();
        if (this.detail != null && !this.detail.IsDisposed)
        {
            this.detail.Close();
        }
        if (this.main != null)
        {
            // The window filters every message of the application and its timers are not
            // components, so both are stopped here.
            Field<Timer>(this.main, "searchDelayTimer").Stop();
            Field<Timer>(this.main, "refreshTimer").Stop();
            // Without this the disposed window would stay in the application's filter list and
            // keep receiving messages during later tests.
            Application.RemoveMessageFilter(this.main);
            this.main.Dispose();
        }
    }

    private static T Field<T>(object owner, string name)
    {
        // GetField returns null for an unknown name, so a misspelt or renamed field shows up here
        // as a NullReferenceException.
        return (T)owner.GetType().GetField(name, Members).GetValue(owner);
    }

    private static object Call(object owner, string name, params object[] args)
    {
        // Overloads are told apart only by parameter count, not by parameter types; First throws
        // InvalidOperationException when nothing matches. For example, Call(main,
        // "HandleShortcutKeys", main, ctrlF) picks the two-parameter method of that name.
        return owner.GetType().GetMethods(Members).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(owner, args);
    }

    /// <summary>
    /// Raises what focus entering and then leaving the box raises.
    /// </summary>
    private static void Edit(Control box, Action change)
    {
        // The change runs after OnEnter and before validation, as typing does while the box has
        // focus.
        Call(box, "OnEnter", EventArgs.Empty);
        change();
        Call(box, "OnValidating", new CancelEventArgs());
        Call(box, "OnValidated", EventArgs.Empty);
    }

    /// <summary>
    /// A main window with a new library opened through its own OpenLibrary, cache loaded.
    /// </summary>
    private MainForm OpenMain()
    {
        // The field, which Dispose uses, and Program.MainForm both point to the new window.
        this.main = Program.MainForm = new MainForm();
        // WaitForWorker blocks until the cache load started by opening has finished, so searches
        // and Unit lookups see every row.
        Call(this.main, "OpenLibrary", TempLibrary.Create());
        LibraryDatabase.WaitForWorker();
        return this.main;
    }

    private static byte[] RichText(string text)
    {
        using (var document = new RichTextDocument())
        {
            // The first two characters are made bold so the stored bytes carry real formatting,
            // and round trips test more than plain text.
            document.ContentText = text;
            document.Select(0, 2);
            document.SelectionFont = new Font(document.Font, FontStyle.Bold);
            return document.CompressRichText();
        }
    }

    private static string StoredText(int uid)
    {
        using (var document = new RichTextDocument())
        {
            // Reads the stored rich text rather than the editor, so assertions check what was
            // actually persisted.
            document.LoadFromBytes(ArticleRepository.GetRichText(uid));
            return document.Text;
        }
    }

    private static DataRow Unit(string text1)
    {
        // Returns null when no row has this Text1, which is how deletions are checked; throws if
        // two rows share the title.
        return ArticleRepository.UnitCache.Rows.Cast<DataRow>().SingleOrDefault(r => r["Text1"].ToString() == text1);
    }

    /// <summary>
    /// Opens the dialog as MainForm.OpenEditor does.
    /// </summary>
    private DetailForm OpenDetail(int tab, string title, string content, string tags)
    {
        // InitialTabIndex 0 to 4 selects the tab whose add button the theory below presses.
        var form = this.detail = new DetailForm();
        form.InitialTabIndex = tab;
        form.InitialTitle = title;
        form.InitialContent = content;
        form.InitialTags = tags;
        form.Show();
        // Lets the dialog's pending show and load messages run before the test touches its
        // controls.
        Application.DoEvents();
        return form;
    }

    private static int YellowPixels(Control control)
    {
        // Renders the control offscreen and counts pixels that are exactly Color.Yellow; a
        // highlight painted in any other shade counts zero.
        using (var image = new Bitmap(control.Width, control.Height))
        {
            control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
            int count = 0;
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (image.GetPixel(x, y).ToArgb() == Color.Yellow.ToArgb()) count++;
            return count;
        }
    }

    /// <summary>
    /// An article in the articles tab: found by a keyword search on tab 5 and selected in the list.
    /// </summary>
    private MainForm MainWithSelectedArticle(string title, string content, string tags)
    {
        var main = OpenMain();
        // The content holds 会议 twice, so the keyword search below finds this article; the
        // assertion shows it is selected at index 0.
        Assert.True(ArticleRepository.AddUnit(Article.Article, title, content, tags, RichText(content)));
        Field<TextBox>(main, "searchBox").Text = "会议";
        Call(main, "SearchTab", 5);
        Assert.Equal(0, Field<ListBox>(main, "ArticleListBox").SelectedIndex);
        return main;
    }

    /// <summary>
    /// Each row gives the tab, the box to fill, its text, an optional second box and text, the add
    /// button and the status label; the stored Type is expected to be the tab plus one, so tab 0
    /// gives 1 and tab 4 gives 5.
    /// </summary>
    [Theory]
    [InlineData(0, "textBox_Outline", "一、提高认识", "textBox_RelatedWords", "统一思想", "button_AddOutline", "label_SaveStatus1")]
    [InlineData(1, "textBox_Sentence", "会议要求，各单位要高度重视。", null, null, "button_AddSentence", "label_SaveStatus2")]
    [InlineData(2, "textBox_SentenceStructure", "既要……又要……", "textBox_Examples", "既要抓发展，又要保安全", "button_AddSentenceStructure", "label_SaveStatus3")]
    [InlineData(3, "textBox_Word", "提高", "textBox_Word2", "认识", "button_AddWord", "label_SaveStatus4")]
    [InlineData(4, "textBox_ArticleTitle", "关于召开会议的通知", null, "各单位：\n定于下周召开会议。", "button_AddArticle", "label_SaveStatus5")]
    public void DetailFormAddsEachKindAndItsTagsReachTheTree(int tab, string firstBox, string first, string secondBox, string second, string button, string status)
    {
        var main = OpenMain();
        // A downloaded web article comes with title and text; the other kinds are typed.
        var form = OpenDetail(tab, tab == 4 ? first : "", tab == 4 ? second : "", "公文；新增标签");
        if (tab != 4)
        {
            // Tabs 1 and 4 have no second box; for tab 4 the second value is the article body
            // passed in through InitialContent.
            Field<TextBox>(form, firstBox).Text = first;
            if (secondBox != null) Field<TextBox>(form, secondBox).Text = second;
        }
        Field<Button>(form, button).PerformClick();

        Assert.Equal("新增成功！", Field<Label>(form, status).Text);
        // A successful add empties the first box, so the next item can be typed straight away.
        Assert.Equal("", Field<TextBox>(form, firstBox).Text);
        DataRow unit = Unit(first);
        Assert.Equal(tab + 1, Convert.ToInt32(unit["Type"]));
        // Tags are stored exactly as given, full-width semicolon separator included.
        Assert.Equal("公文；新增标签", unit["Tags"]);
        if (tab == 4)
        {
            Assert.Equal(second, StoredText(Convert.ToInt32(unit["UID"])));
        }
        // The dialog reports to the main window through two statics: the UnitsAdded flag and the
        // PendingTags list, which holds the new tag.
        Assert.True(MainForm.UnitsAdded);
        Assert.Contains("新增标签", MainForm.PendingTags);
        // The main window takes the pending tags into its tree when it is activated again.
        Call(main, "OnFormActivated", main, EventArgs.Empty);
        Assert.NotEmpty(Field<TreeView>(main, "TagTree").Nodes.Find("新增标签", true));
        // Taking in the pending tags on activation clears the flag again.
        Assert.False(MainForm.UnitsAdded);
        form.Close();
    }

    /// <summary>
    /// Rows: empty text gives a content error and no message box; 90 copies of a 7-character
    /// outline, 630 characters, gives a message and moves the text to tab 4; an existing outline
    /// gives the duplicate message; empty tags give a tag error; 101 copies of a 6-character tag
    /// give the too-many-tags error.
    /// </summary>
    [Theory]
    [InlineData("", 1, "公文", 1, "请输入内容！", "", null, 0)]
    [InlineData("很长的提纲内容", 90, "公文", 1, "", "", "输入的内容过多，请保存为“范文”类型素材的“内容”部分", 4)]
    [InlineData("已有的提纲", 1, "公文", 1, "", "", "素材库中已存在相同内容的素材", 0)]
    [InlineData("新的提纲", 1, "", 1, "", "请至少输入一个标签", null, 0)]
    [InlineData("新的提纲", 1, "很长的标签；", 101, "", "输入的标签过多，请减少标签数量", null, 0)]
    public void DetailFormRefusesEmptyTooLongAndDuplicateInput(string text, int textCopies, string tags, int tagCopies, string contentError, string tagError, string message, int tabAfter)
    {
        var main = OpenMain();
        // Stored up front for the duplicate row; it also ensures the tag 公文 exists.
        Assert.True(ArticleRepository.AddUnit(Article.Outline, "已有的提纲", "", "公文", null));
        // Counted after the set-up add, so any input that was accepted would show as one more row.
        int units = ArticleRepository.UnitCache.Rows.Count;
        var form = OpenDetail(0, "", "", string.Concat(Enumerable.Repeat(tags, tagCopies)));
        string content = string.Concat(Enumerable.Repeat(text, textCopies));
        Field<TextBox>(form, "textBox_Outline").Text = content;

        // Answers every message box with OK and returns the texts shown; an empty list means no
        // box appeared.
        var messages = Dialogs.Answer(DialogResult.OK, () => Field<Button>(form, "button_AddOutline").PerformClick());

        // No refusal adds a row, not even the over-long text, which is only moved to the article
        // tab.
        Assert.Equal(units, ArticleRepository.UnitCache.Rows.Count);
        Assert.Equal(message == null ? new string[0] : new[] { message }, messages);
        Assert.Equal(contentError, Field<ErrorProvider>(form, "errorProvider_Outline").GetError(Field<Label>(form, "label_Outline")));
        Assert.Equal(tagError, Field<ErrorProvider>(form, "errorProvider_Tags1").GetError(Field<Label>(form, "label_Tags1")));
        // The status label stays empty on every refusal, unlike the "新增成功！" of a successful add.
        Assert.Equal("", Field<Label>(form, "label_SaveStatus1").Text);
        // Too long a text is moved into a new full article.
        Assert.Equal(tabAfter, Field<TabControl>(form, "tabControl_Add").SelectedIndex);
        if (tabAfter == 4)
        {
            // The moved text arrives unchanged in the article content editor.
            Assert.Equal(content, Field<ArticleEditor>(form, "richTextBox_ArticleContent").ContentBox.Text);
        }
        form.Close();
    }

    [Fact]
    public void ArticlesTabEditsTitleTagsAndContentFindsAndDeletes()
    {
        var main = MainWithSelectedArticle("会议通知", "各单位：\n定于下周召开会议。", "公文；通知");
        var editor = Field<ArticleEditor>(main, "EditorPanel");
        var title = Field<TextBox>(main, "TitleBox");
        var tags = Field<TextBox>(main, "TagsBox");
        Assert.Equal("会议通知", title.Text);
        Assert.Equal("公文；通知", tags.Text);
        Assert.Equal("各单位：\n定于下周召开会议。", editor.ContentBox.Text);
        // Taken before the title edit, because Unit finds rows by their current title.
        int uid = Convert.ToInt32(Unit("会议通知")["UID"]);

        // Each Edit saves on validation; the assertions below read the cache and storage, not the
        // boxes.
        Edit(title, () => title.Text = "会议通知（修订）");
        Edit(tags, () => tags.Text = "公文；会议");
        Edit(editor.ContentBox, () =>
        {
            // Putting the caret at the end and replacing the empty selection appends the new line
            // the way typing would.
            editor.ContentBox.Select(editor.ContentBox.TextLength, 0);
            editor.ContentBox.SelectedText = "\n会议地点另行通知。";
        });
        DataRow unit = Unit("会议通知（修订）");
        Assert.Equal("公文；会议", unit["Tags"]);
        Assert.Equal("各单位：\n定于下周召开会议。\n会议地点另行通知。", StoredText(uid));
        // The plain second text is kept in step with the rich text by the same single content
        // edit.
        Assert.Equal("各单位：\n定于下周召开会议。\n会议地点另行通知。", ArticleRepository.GetSecondText(uid));

        // Ctrl+F finds the searched keyword, the next one on each press.
        editor.ContentBox.Select(0, 0);
        // The first 会议 starts at 11 (各单位：, the newline and 定于下周召开 make 11 characters); the next
        // press finds the one at 15, after 会议。 and the second newline.
        var ctrlF = new KeyEventArgs(Keys.Control | Keys.F);
        Call(main, "HandleShortcutKeys", main, ctrlF);
        // SuppressKeyPress being set shows the shortcut consumed the key.
        Assert.True(ctrlF.SuppressKeyPress);
        Assert.Equal(11, editor.ContentBox.SelectionStart);
        Call(main, "HandleShortcutKeys", main, new KeyEventArgs(Keys.Control | Keys.F));
        Assert.Equal(15, editor.ContentBox.SelectionStart);
        Assert.Equal("会议", editor.ContentBox.SelectedText);

        // Answering OK to the confirmation deletes the row and leaves the editor empty and
        // disabled.
        var messages = Dialogs.Answer(DialogResult.OK, () => Call(main, "DeleteSelectedArticle", main, EventArgs.Empty));
        Assert.Equal(new[] { "确认删除当前选中的范文吗？" }, messages);
        Assert.Null(Unit("会议通知（修订）"));
        Assert.Equal("", editor.ContentBox.Text);
        Assert.False(editor.Enabled);
    }

    [Fact]
    public void ArticleWindowEditsFollowInTheMainWindow()
    {
        var main = MainWithSelectedArticle("会议通知", "定于下周召开会议。", "公文");
        Call(main, "OpenInNewWindow");
        // Single also asserts that exactly one article window was registered.
        ArticleForm form = OpenedTemplates.Templates.Single();
        var view = Field<ArticleView>(form, "articleView");
        var content = Field<ArticleEditor>(view, "articleEditor").ContentBox;
        Assert.Equal("会议通知 - 公文写作神器", form.Text);
        Assert.Equal("定于下周召开会议。", content.Text);
        // The window takes over the main window's search keyword 会议.
        Assert.Equal("会议", view.SearchTerm);

        // Reads a tag's Linked_Count straight from AllTags; a missing tag gives null, which
        // Convert.ToInt32 turns into 0.
        Func<string, int> count = tag => Convert.ToInt32(LibraryDatabase.ScalarStatement(new QueryInfo("SELECT Linked_Count FROM AllTags WHERE Name = @name",
            new[] { new System.Data.SQLite.SQLiteParameter("@name", tag) })));
        var viewTitle = Field<TextBox>(view, "titleTextBox");
        var viewTags = Field<TextBox>(view, "tagsTextBox");
        var mainTags = Field<TextBox>(main, "TagsBox");
        // Mono's Close validates every box, also those never entered: nothing changed, nothing counts.
        Call(viewTags, "OnValidated", EventArgs.Empty);
        Call(mainTags, "OnValidated", EventArgs.Empty);
        // Still 1, from the article itself: validation without an edit changed no count.
        Assert.Equal(1, count("公文"));
        Edit(viewTitle, () => viewTitle.Text = "会议通知（修订）");
        Edit(viewTags, () => viewTags.Text = "公文；窗口标签");
        // Validated again without a new edit, as the window's Deactivate or either window's close
        // can, counts the tag once.
        Call(viewTags, "OnValidated", EventArgs.Empty);
        Call(mainTags, "OnValidated", EventArgs.Empty);
        // The new tag is counted once even though both boxes were validated again after the edit.
        Assert.Equal(1, count("窗口标签"));
        Edit(content, () =>
        {
            content.Select(content.TextLength, 0);
            content.SelectedText = "请准时参加。";
        });

        // After a title edit the window text is the bare new title, without the suffix it opened
        // with.
        Assert.Equal("会议通知（修订）", form.Text);
        Assert.Equal("会议通知（修订）", Field<TextBox>(main, "TitleBox").Text);
        Assert.Equal("公文；窗口标签", mainTags.Text);
        Assert.NotEmpty(Field<TreeView>(main, "TagTree").Nodes.Find("窗口标签", true));
        // The content typed in the window reaches the main window's editor and, below, storage.
        Assert.Equal("定于下周召开会议。请准时参加。", Field<ArticleEditor>(main, "EditorPanel").ContentBox.Text);
        int uid = Convert.ToInt32(Unit("会议通知（修订）")["UID"]);
        Assert.Equal("定于下周召开会议。请准时参加。", StoredText(uid));

        form.Close();
        // Closing the window removes it from OpenedTemplates.
        Assert.Empty(OpenedTemplates.Templates);
    }

    [Fact]
    public void TheFirstArticleFoundSelectsTheWordJustSearched()
    {
        var main = MainWithSelectedArticle("会议通知", "定于下周召开会议。", "公文");
        Field<TextBox>(main, "searchBox").Text = "下周";
        // Searching again finds the same article, and its editor selects the first occurrence of
        // the new keyword.
        Call(main, "SearchTab", 5);

        Assert.Equal("下周", Field<ArticleEditor>(main, "EditorPanel").ContentBox.SelectedText);
    }

    [Fact]
    public void ResultGridHighlightsKeywordsAndFitsRowsToText()
    {
        var main = OpenMain();
        Assert.True(ArticleRepository.AddUnit(Article.Sentence, "短句会议", "", "公文", null));
        // 8 copies of a 27-character sentence, 216 characters, long enough to wrap onto many lines
        // in the grid cell.
        string longText = string.Concat(Enumerable.Repeat("会议要求各单位认真学习贯彻会议精神，结合实际抓好落实。", 8));
        Assert.True(ArticleRepository.AddUnit(Article.Sentence, longText, "", "公文", null));
        Field<TextBox>(main, "searchBox").Text = "会议";
        Call(main, "SearchTab", 0);
        var grid = Field<DataGridView>(main, "AllTypesGrid");
        // Both sentences contain 会议, so there are two result rows.
        Assert.Equal(2, grid.Rows.Count);
        Call(main, "AutoFitRow", 0);
        Call(main, "AutoFitRow", 1);

        // Rows are found by their text in column 4 rather than by index, since results come in
        // ranked order.
        DataGridViewRow shortRow = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[4].Value.ToString() == "短句会议");
        DataGridViewRow longRow = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[4].Value.ToString() == longText);
        Assert.IsType<HighlightingTextCell>(longRow.Cells[4]);
        // The long row must be taller by more than two text lines; the failure message shows both
        // heights.
        Assert.True(longRow.Height > shortRow.Height + 2 * shortRow.Cells[4].InheritedStyle.Font.Height, longRow.Height + " / " + shortRow.Height);
        Assert.True(YellowPixels(grid) > 0);
    }

    [Theory]
    [InlineData("关于印发《会议纪要》的通知")]
    [InlineData("面积×10平方米·AB段，café")]
    [InlineData("系数α＝0.5，β…“引号”—①")]
    [InlineData("表情😀与文字")]
    [InlineData("第一段\n第二段\n")]
    public void FormattedChineseTextReadsBackTheSameFromStorage(string text)
    {
        // Round trip through the stored bytes, with the first two characters bold; the rows cover
        // punctuation, symbols, Latin accents, an emoji outside the Basic Multilingual Plane and
        // trailing newlines.
        using (var document = new RichTextDocument())
        {
            document.LoadFromBytes(RichText(text));
            Assert.Equal(text, document.Text);
        }
    }

    /// <summary>
    /// The cell text contains 会议 and 通知 but not 讲话. A DBNull row (the third case) shows no
    /// highlight even though the search keyword 通知 is in the text, while an empty list (the second
    /// case) still lets the search keyword show; a selected cell shows none.
    /// </summary>
    [Theory]
    [InlineData("会议", "", false, true)]
    [InlineData("", "通知", false, true)]
    [InlineData(null, "通知", false, false)]
    [InlineData("讲话", "", false, false)]
    [InlineData("会议", "", true, false)]
    public void CellsHighlightTheirOwnAndTheSearchKeywordsUnlessSelected(string rowKeywords, string searchKeywords, bool selected, bool highlighted)
    {
        // The grid's Tag holds a table laid out like the grid: one row of matched texts per result
        // row, and a last row whose column 4 holds the search keywords.
        var table = new DataTable();
        for (int i = 0; i < 5; i++) table.Columns.Add("c" + i, typeof(object));
        // Keywords are split on single spaces with empty entries dropped and stored as a
        // List<string>; null becomes DBNull.
        table.Rows.Add(null, null, null, null, rowKeywords == null ? (object)DBNull.Value : rowKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList());
        table.Rows.Add(null, null, null, null, searchKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList());
        using (var form = new Form())
        {
            // Tag carries the keyword table the cell painter reads; Height 50 leaves room for the
            // painted text.
            var grid = new DataGridView { Size = new Size(600, 120), AllowUserToAddRows = false, Tag = table, RowTemplate = { Height = 50 } };
            for (int i = 0; i < 4; i++) grid.Columns.Add("c" + i, "c" + i);
            // Column 4 is the highlighting column, lining up with column 4 of the keyword table.
            grid.Columns.Add(new RichTextBoxColumn { Width = 300 });
            form.Controls.Add(grid);
            grid.Rows.Add(1, "", "", "", "关于召开会议的通知");
            // Clears any default selection, so only the theory's selected flag decides whether the
            // cell is selected.
            grid.ClearSelection();
            grid.Rows[0].Cells[4].Selected = selected;
            Assert.Equal(highlighted, YellowPixels(grid) > 0);
        }
    }
}
