/*
 * Exercises the library storage layer directly: LibraryDatabase for opening, upgrading, importing,
 * exporting, copying and backing up files, ArticleRepository for items, tag counts and keyword
 * search, DataService for the tag tree and favourite tags, and SearchService for the older
 * per-kind tables. Most tests start from OpenNew, which opens a fresh temporary library and
 * reloads the cache, because Row and several repository queries read UnitCache rather than the
 * file. TagCount reads AllTags.Linked_Count, so the expected numbers trace how each add, edit,
 * delete, merge and export moves a count. RemovingBackups removes the backup files an operation
 * leaves in the documents folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The library data layer on real library files: made by CreateLibraryFile in a temporary folder,
/// opened by OpenLibrary, with the cache loaded the way the main window loads it.
/// </summary>
[Collection("Library")]
public class LibraryTests
{
    /// <summary>
    /// Backups are made under the user's documents folder; the tests only list and delete what
    /// appears there.
    /// </summary>
    private static readonly string BackupFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "公文写作神器素材库", "备份素材库");

    /// <summary>
    /// Runs once before the class is first used, and only sets a window when no other test has
    /// already done so.
    /// </summary>
    static LibraryTests()
    {
        // OpenLibrary closes the main window's loading form on a refusal, as in the program.
        if (Program.MainForm == null)
        {
            Program.MainForm = new MainForm();
        }
    }

    private static string OpenNew(string name = "test")
    {
        // The returned path is the file that is now open, as the first test checks against
        // DatabasePath.
        var path = TempLibrary.Open(name);
        LoadCache();
        return path;
    }

    private static void LoadCache()
    {
        // The load runs on the library worker; WaitForWorker blocks until it finishes, so the
        // following Row and UnitCache reads see every row.
        ArticleRepository.LoadCacheAsync();
        LibraryDatabase.WaitForWorker();
    }

    private static void Add(Article kind, string text1, string text2, string tags)
    {
        // No rich text is passed; the assertion makes a refused add fail the test at once.
        Assert.True(ArticleRepository.AddUnit(kind, text1, text2, tags, null));
    }

    private static DataRow Row(string text1)
    {
        // Single throws when no row or several rows have the title, so each test keeps its titles
        // unique.
        return ArticleRepository.UnitCache.Rows.Cast<DataRow>().Single(r => r["Text1"].ToString() == text1);
    }

    /// <summary>
    /// The tag's Linked_Count, or -1 when AllTags has no such tag.
    /// </summary>
    private static int TagCount(string tag)
    {
        var value = LibraryDatabase.ScalarStatement(new QueryInfo("SELECT Linked_Count FROM AllTags WHERE Name = @name", new[] { new SQLiteParameter("@name", tag) }));
        return value == null ? -1 : Convert.ToInt32(value);
    }

    /// <summary>
    /// Uses a connection of its own on the file, outside the open library, to shape a file before
    /// it is opened or imported.
    /// </summary>
    private static void RunOn(string path, params string[] sqls)
    {
        using (var connection = LibraryDatabase.CreateConnection(path))
        {
            connection.Open();
            foreach (var sql in sqls)
            {
                new SQLiteCommand(sql, connection).ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Runs action, then deletes the backups it made (copying the first to keepCopyAs if given).
    /// </summary>
    private static List<string> RemovingBackups(Action action, string keepCopyAs = null)
    {
        // Files present beforehand are remembered by full path; whatever is new afterwards counts
        // as made by the action.
        var before = Directory.Exists(BackupFolder) ? Directory.GetFiles(BackupFolder) : new string[0];
        var made = new List<string>();
        try
        {
            action();
        }
        finally
        {
            // Inside finally, so backups are removed even when the action throws; with no backup
            // folder the list stays empty.
            made = Directory.Exists(BackupFolder) ? Directory.GetFiles(BackupFolder).Except(before).ToList() : made;
            // Only the first new backup is copied, for tests that want to reopen it later.
            if (keepCopyAs != null && made.Count > 0) File.Copy(made[0], keepCopyAs);
            made.ForEach(File.Delete);
        }
        return made;
    }

    /// <summary>
    /// Whether the upgrade's progress window, which runs on its own thread, is gone within five seconds.
    /// </summary>
    private static bool ProgressWindowClosed()
    {
        // Polls up to 100 times, 50 ms apart, about five seconds in all.
        for (int i = 0; i < 100 && Application.OpenForms.OfType<ProgressForm>().Any(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return !Application.OpenForms.OfType<ProgressForm>().Any();
    }

    // ---- create and open ----

    [Fact]
    public void CreatedLibraryOpensAtCurrentVersionAndIsRecordedAndLocked()
    {
        var path = OpenNew();
        Assert.Equal(2, LibraryDatabase.UserVersion);
        Assert.Equal(path, LibraryDatabase.DatabasePath);
        Assert.Equal(path, AppSettings.Current.LastOpenDataBasePath);
        Assert.Equal(path, RecentFiles.Paths[0]);
        // FileShare.None fails with IOException because the open library holds the file.
        Assert.Throws<IOException>(() => File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose());

        // Reopening the same file must not trip over its own lock; opening another releases it.
        Assert.True(LibraryDatabase.OpenLibrary(path));
        OpenNew("other");
        // Succeeds now that opening the other library released the first file.
        File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }

    [Fact]
    public void FileThatIsNotALibraryIsRefusedAndTheOpenOneKept()
    {
        var path = OpenNew();
        // A plain text file given the library extension, so only its content marks it as not a
        // library.
        var bad = Path.Combine(Path.GetDirectoryName(path), "bad.gwdb");
        File.WriteAllText(bad, "这不是素材库");

        bool opened = true;
        var messages = Dialogs.Answer(DialogResult.OK, () => opened = LibraryDatabase.OpenLibrary(bad));

        Assert.False(opened);
        Assert.Contains("不是一个素材库文件", Assert.Single(messages));
        // The library that was open before stays open and, as the add below shows, still writable.
        Assert.Equal(path, LibraryDatabase.DatabasePath);
        Add(Article.Sentence, "仍然可用", "", "");
    }

    [Fact]
    public void LibraryOfANewerVersionIsRefused()
    {
        var path = OpenNew();
        var newer = TempLibrary.Create("newer");
        // One version above the current 2, the version a new library opens at.
        RunOn(newer, "PRAGMA user_version = 3");

        bool opened = true;
        var messages = Dialogs.Answer(DialogResult.OK, () => opened = LibraryDatabase.OpenLibrary(newer));

        Assert.False(opened);
        Assert.Contains("高版本", Assert.Single(messages));
        Assert.Equal(path, LibraryDatabase.DatabasePath);
        // The refused file did not change the version of the library that stays open.
        Assert.Equal(2, LibraryDatabase.UserVersion);
    }

    [Fact]
    public void VersionZeroLibraryIsBackedUpAndUpgradedOnOpen()
    {
        var path = TempLibrary.Create("old");
        const string rtf = @"{\rtf1\ansi\ansicpg936{\fonttbl{\f0\fnil \'cb\'ce\'cc\'e5;}}\f0 \'d6\'d0\'ce\'c4\par \u20840?\u25991?\par}";
        // Rebuilds the items table without the later GUID and RichText columns and marks the file
        // as version 0.
        RunOn(path,
            "DROP TABLE GongWenUnits",
            "CREATE TABLE GongWenUnits (UID INTEGER PRIMARY KEY AUTOINCREMENT, Type INTEGER, Text1 TEXT, Text2 TEXT, Tags TEXT)",
            "INSERT INTO GongWenUnits (Type, Text1, Text2, Tags) VALUES (5, '范文', '" + rtf.Replace("'", "''") + "', '公文')",
            "INSERT INTO GongWenUnits (Type, Text1, Text2, Tags) VALUES (2, '句子', '', '公文')",
            "PRAGMA user_version = 0");

        // Opening makes exactly one backup before upgrading.
        var backups = RemovingBackups(() => Assert.True(LibraryDatabase.OpenLibrary(path)));
        LoadCache();

        Assert.Single(backups);
        Assert.Equal(2, LibraryDatabase.UserVersion);
        var article = Row("范文");
        // After the upgrade Text2 holds plain text, and RichText holds the original RTF
        // compressed; decompressing it and reading it as UTF-8 gives back the same string.
        Assert.Equal("中文\n全文", article["Text2"]);
        Assert.Equal(rtf, Encoding.UTF8.GetString(BlobCodec.Decompress(ArticleRepository.GetRichText(Convert.ToInt32(article["UID"])))));
        // Every row gets its own GUID.
        Assert.True(Guid.TryParse(article["GUID"].ToString(), out _));
        // An empty Text2 on a non-article row stays empty.
        Assert.Equal("", Row("句子")["Text2"]);
        Assert.NotEqual(article["GUID"], Row("句子")["GUID"]);
        Assert.True(ProgressWindowClosed());
    }

    [Fact]
    public void AnUpgradeWhoseRowUpdatesFailIsNotStampedAndIsTriedAgain()
    {
        // A version 0 file that has a GUID column already: the new columns roll back together, so
        // RichText is missing and the row updates fail, opened or imported.
        Func<string, string> oldLibrary = name =>
        {
            var file = TempLibrary.Create(name);
            RunOn(file,
                "DROP TABLE GongWenUnits",
                "CREATE TABLE GongWenUnits (UID INTEGER PRIMARY KEY AUTOINCREMENT, Type INTEGER, Text1 TEXT, Text2 TEXT, Tags TEXT, GUID TEXT)",
                "INSERT INTO GongWenUnits (Type, Text1, Text2, Tags) VALUES (5, '范文', '{\\rtf1 正文}', '公文')",
                "PRAGMA user_version = 0");
            return file;
        };
        var opened = oldLibrary("opened");
        var imported = oldLibrary("imported");

        // OpenLibrary still returns true, but a message names RichText and the version stays 0, so
        // the next open tries the upgrade again.
        var messages = Dialogs.Answer(DialogResult.OK, () => RemovingBackups(() => Assert.True(LibraryDatabase.OpenLibrary(opened))));
        Assert.Contains(messages, m => m.Contains("RichText"));
        Assert.Equal(0, LibraryDatabase.UserVersion);
        Assert.True(ProgressWindowClosed());

        // Import needs a library to merge into, so a target is opened first.
        OpenNew("target");
        messages = Dialogs.Answer(DialogResult.OK, () => RemovingBackups(() => LibraryDatabase.ImportLibrary(imported)));
        Assert.Contains(messages, m => m.Contains("RichText"));
        using (var connection = LibraryDatabase.CreateConnection(imported))
        {
            connection.Open();
            Assert.Equal(0L, new SQLiteCommand("PRAGMA user_version", connection).ExecuteScalar());
        }
        Assert.True(ProgressWindowClosed());
    }

    // ---- items ----

    [Fact]
    public void AnItemOfEachKindIsStoredWithItsTagsCounted()
    {
        var path = OpenNew();
        foreach (Article kind in Enum.GetValues(typeof(Article)))
        {
            // Each item lists 公文 twice, which tests that a repeated tag is stored and counted only
            // once.
            Add(kind, "标题" + (int)kind, "正文" + (int)kind, "公文；公文；类别" + (int)kind);
        }

        // Reading the file again shows what was written, not only the cache.
        Assert.True(LibraryDatabase.OpenLibrary(path));
        LoadCache();
        // One row per Article value; five are expected.
        Assert.Equal(5, ArticleRepository.UnitCache.Rows.Count);
        foreach (Article kind in Enum.GetValues(typeof(Article)))
        {
            var row = Row("标题" + (int)kind);
            Assert.Equal((long)kind, Convert.ToInt64(row["Type"]));
            Assert.Equal("正文" + (int)kind, row["Text2"]);
            // The repeated 公文 is collapsed in the stored tags.
            Assert.Equal("公文；类别" + (int)kind, row["Tags"]);
            Assert.Equal(1, TagCount("类别" + (int)kind));
        }
        // Five items each link 公文 once, although each wrote it twice.
        Assert.Equal(5, TagCount("公文"));
        // The article list waits for a load that is under way.
        ArticleRepository.LoadCacheAsync();
        // Only the article kind, whose value is 5, is listed.
        Assert.Equal("标题5", Assert.Single(ArticleRepository.GetArticles().Rows.Cast<DataRow>())["Text1"]);
    }

    /// <summary>
    /// Outlines and sentences are the same item when their titles are equal, sentence patterns and
    /// collocations when title and text are, full texts when their bodies are; another kind never is.
    /// </summary>
    [Theory]
    [InlineData((int)Article.Outline, "标题", "另一个正文", true)]
    [InlineData((int)Article.Sentence, "标题", "另一个正文", true)]
    [InlineData((int)Article.SentenceStructure, "标题", "另一个正文", false)]
    [InlineData((int)Article.SentenceStructure, "标题", "正文", true)]
    [InlineData((int)Article.Word, "标题", "另一个正文", false)]
    [InlineData((int)Article.Word, "标题", "正文", true)]
    [InlineData((int)Article.Article, "另一个标题", "正文", true)]
    [InlineData((int)Article.Article, "标题", "另一个正文", false)]
    public void DuplicatesAreRefusedByTheRuleOfTheirKind(int type, string text1, string text2, bool duplicate)
    {
        var kind = (Article)type;
        OpenNew();
        Add(kind, "标题", "正文", "甲");
        // A second item of another kind with the new texts; it must never block the add below,
        // since duplicates are judged within one kind.
        Add(kind == Article.Sentence ? Article.Outline : Article.Sentence, text1, text2, "甲");

        // AddUnit returns false for a duplicate. For example, a sentence pattern with the same
        // title but another text is not one, so the add succeeds.
        Assert.Equal(!duplicate, ArticleRepository.AddUnit(kind, text1, text2, "甲；乙", null));
        // A refused add changes no count: 甲 stays at 2 from the two set-up items and 乙 is never
        // created (-1); an accepted add makes them 3 and 1.
        Assert.Equal(duplicate ? 2 : 3, TagCount("甲"));
        Assert.Equal(duplicate ? -1 : 1, TagCount("乙"));
    }

    [Fact]
    public void EditingTextsAndTagsAndDeletingKeepTheCountsRight()
    {
        OpenNew();
        Add(Article.Outline, "标题", "正文", "甲；乙");
        Add(Article.Outline, "别的", "正文", "乙");
        int uid = Convert.ToInt32(Row("标题")["UID"]);

        ArticleRepository.UpdateText1("标题", "新标题", uid);
        ArticleRepository.UpdateText2("正文", "新正文", uid);
        // Returns the new tag string and the tags it added and removed, worked out by comparing
        // old and new.
        var tags = ArticleRepository.UpdateTags("甲；乙", "乙；丙", uid, out var added, out var removed);

        Assert.Equal("乙；丙", tags);
        Assert.Equal(new[] { "丙" }, added);
        Assert.Equal(new[] { "甲" }, removed);
        // 甲 drops to 0 but its row stays, since TagCount gives 0 rather than -1; 乙 stays at 2 and
        // 丙 is 1.
        Assert.Equal(new[] { 0, 2, 1 }, new[] { TagCount("甲"), TagCount("乙"), TagCount("丙") });
        LoadCache();
        var row = Row("新标题");
        Assert.Equal("新正文", row["Text2"]);
        Assert.Equal("乙；丙", row["Tags"]);

        // DeleteUnit returns the deleted item's tags and lowers each of their counts by one.
        Assert.Equal("乙；丙", ArticleRepository.DeleteUnit(uid));
        Assert.Equal(new[] { 0, 1, 0 }, new[] { TagCount("甲"), TagCount("乙"), TagCount("丙") });
        LoadCache();
        Assert.Single(ArticleRepository.UnitCache.Rows);

        // A count already at zero (out of step with the items) does not go below it.
        LibraryDatabase.ExecuteSql("UPDATE AllTags SET Linked_Count = 0 WHERE Name = '乙'");
        ArticleRepository.DeleteUnit(Convert.ToInt32(Row("别的")["UID"]));
        // The count of 乙 stays at 0 rather than going to -1.
        Assert.Equal(0, TagCount("乙"));
    }

    [Fact]
    public void SavingARichTextStoresItsPlainTextAndTheRtfWhenModified()
    {
        OpenNew();
        Add(Article.Article, "范文", "旧的正文", "");
        int uid = Convert.ToInt32(Row("范文")["UID"]);
        var document = new RichTextDocument { ContentText = "新的正文" };
        document.Modified = false;
        // An unmodified document is not written, so the old text stays.
        ArticleRepository.SaveRichText(document, uid);
        Assert.Equal("旧的正文", ArticleRepository.GetSecondText(uid));

        document.Modified = true;
        ArticleRepository.SaveRichText(document, uid);
        Assert.Equal("新的正文", ArticleRepository.GetSecondText(uid));
        // The cache row is updated as well, without a reload.
        Assert.Equal("新的正文", Row("范文")["Text2"]);
        var loaded = new RichTextDocument();
        loaded.LoadFromBytes(ArticleRepository.GetRichText(uid));
        // The stored rich text reads back with the new plain text.
        Assert.Equal("新的正文", loaded.PlainText);
    }

    // ---- search ----

    /// <summary>
    /// Levels: 4 exact tag (or exact collocation title), 3 long hit, 2 partial tag, 1 short full-text
    /// title hit, 0 short hit; -1 means no row.
    /// </summary>
    [Theory]
    [InlineData((int)Article.Sentence, "全面加强党的建设", "", "党建", "党建", 4)]
    [InlineData((int)Article.Sentence, "全面加强党的建设", "", "党建", "加强党的", 3)]
    [InlineData((int)Article.Sentence, "全面加强党的建设", "", "党建", "党建工作", 2)]
    [InlineData((int)Article.Sentence, "全面加强党的建设", "", "党建", "建设", 0)]
    [InlineData((int)Article.Sentence, "全面加强党的建设", "", "党建", "改革", -1)]
    [InlineData((int)Article.Word, "贯彻落实", "精神", "", "贯彻落实", 4)]
    [InlineData((int)Article.Word, "贯彻落实", "精神", "", "贯彻落实会议", 0)]
    [InlineData((int)Article.Article, "关于召开会议的通知", "正文", "", "会议的通知", 3)]
    [InlineData((int)Article.Article, "关于召开会议的通知", "正文", "", "会议", 1)]
    [InlineData((int)Article.Outline, "提纲", "一、统一思想", "", "统", 0)]
    public void KeywordHitsAreRankedByLevel(int type, string text1, string text2, string tags, string keyword, int relation)
    {
        OpenNew();
        Add((Article)type, text1, text2, tags);

        // The highlight table is not needed here.
        var result = ArticleRepository.SearchUnitsMatched(keyword, ItemKind.All, out _);

        if (relation < 0)
        {
            Assert.Empty(result.Rows);
        }
        else
        {
            Assert.Equal(relation, Convert.ToInt32(Assert.Single(result.Rows.Cast<DataRow>())["Relation"]));
        }
    }

    [Fact]
    public void SeveralKeywordsIntersectAndResultsComeRankedWithTheirHighlights()
    {
        OpenNew();
        Add(Article.Sentence, "加强党的建设", "", "党建；会议");
        Add(Article.Sentence, "会议精神", "", "会议");
        Add(Article.Sentence, "党建工作", "", "党建");
        Add(Article.Sentence, "开好会议", "", "议程");

        // The double space gives two keywords, not an empty third one; only the first sentence has
        // both, 党建 as a tag and 会议 as a tag.
        var both = ArticleRepository.SearchUnitsMatched("党建  会议", ItemKind.Sentences, out var highlights);
        Assert.Equal("加强党的建设", Assert.Single(both.Rows.Cast<DataRow>())["Text1"]);
        // The highlights hold one row per result plus a last row, with UID 0, that carries the
        // keyword list.
        Assert.Equal(2, highlights.Rows.Count);
        Assert.Equal(0, highlights.Rows[1]["UID"]);
        Assert.Equal(new[] { "党建", "会议" }, (List<string>)highlights.Rows[1]["Text1"]);

        // Equal levels fall back to the newest first; the numbering follows the order.
        var meeting = ArticleRepository.SearchUnitsMatched("会议", ItemKind.All, out highlights);
        // 会议精神 and 加强党的建设 both have the exact tag 会议; the later-added 会议精神 comes first, and 开好会议,
        // a short text hit only, comes last.
        Assert.Equal(new[] { "会议精神", "加强党的建设", "开好会议" }, meeting.Rows.Cast<DataRow>().Select(r => r["Text1"].ToString()));
        Assert.Equal(new[] { 1, 2, 3 }, meeting.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["序号"])));
        // Highlight rows line up with result rows, so the same index gives the same UID.
        Assert.Equal(meeting.Rows[2]["UID"], highlights.Rows[2]["UID"]);

        // A keyword holding a whole stored sentence keeps that sentence to highlight.
        ArticleRepository.SearchUnitsMatched("开好会议并部署", ItemKind.All, out highlights);
        Assert.Equal(new[] { "开好会议" }, (List<string>)highlights.Rows[0]["Text1"]);
    }

    [Fact]
    public void FullTextHitsShowAnAbstractAroundTheHit()
    {
        OpenNew();
        // 100 characters, the four-character hit at index 100, then 200 more: 304 characters in
        // all.
        string body = new string('甲', 100) + "工作部署" + new string('乙', 200);
        Add(Article.Article, "范文", body, "");
        bool showAbstract = AppSettings.Current.ShowArticleAbstract;
        try
        {
            AppSettings.Current.ShowArticleAbstract = true;
            // The abstract starts 26 characters before the hit and runs 80 characters, index 74 to
            // 153, between ellipses.
            Assert.Equal("..." + body.Substring(74, 80) + "...(双击查看全文)", ArticleRepository.SearchUnitsMatched("工作部署", ItemKind.All, out _).Rows[0]["Text2"]);
            // A hit in the title only shows the first 80 characters of the body.
            Assert.Equal(body.Substring(0, 80) + "...(双击查看全文)", ArticleRepository.SearchUnitsMatched("范文", ItemKind.All, out _).Rows[0]["Text2"]);
            // Searching articles alone leaves Text2 empty.
            Assert.Equal("", ArticleRepository.SearchUnitsMatched("工作部署", ItemKind.Articles, out _).Rows[0]["Text2"]);
            AppSettings.Current.ShowArticleAbstract = false;
            Assert.Equal("\n(双击查看内容)\n", ArticleRepository.SearchUnitsMatched("工作部署", ItemKind.All, out _).Rows[0]["Text2"]);
        }
        finally
        {
            // AppSettings.Current is shared with other tests, so the setting is restored even when
            // an assertion fails.
            AppSettings.Current.ShowArticleAbstract = showAbstract;
        }
    }

    [Fact]
    public void SearchByTagFindsTheTaggedItemsOfEachKind()
    {
        OpenNew();
        foreach (Article kind in Enum.GetValues(typeof(Article)))
        {
            Add(kind, "有标签" + (int)kind, "正文" + (int)kind, "其他；公文");
            // The added "。" keeps the two bodies apart, since articles are duplicates when their
            // bodies are equal.
            Add(kind, "无标签" + (int)kind, "正文" + (int)kind + "。", "其他");
        }

        foreach (Article kind in Enum.GetValues(typeof(Article)))
        {
            // Casting each Article value to ItemKind selects that kind alone.
            var row = Assert.Single(ArticleRepository.SearchByTag("公文", (ItemKind)kind).Rows.Cast<DataRow>());
            Assert.Equal("有标签" + (int)kind, row["Text1"]);
        }
        var all = ArticleRepository.SearchByTag("公文", ItemKind.All);
        // Across all kinds, results come ordered by type, from articles (5) down to outlines (1).
        Assert.Equal(new[] { 5, 4, 3, 2, 1 }, all.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["TypeIndex"])));
    }

    [Theory]
    [InlineData("会议", "会议", true)]
    [InlineData("会议；公文", "会议", true)]
    [InlineData("公文；会议", "会议", true)]
    [InlineData("公文；会议；党建", "会议", true)]
    [InlineData("公文；会议", "会", false)]
    [InlineData("会议纪要；公文", "会议", false)]
    [InlineData("公文；全体会议", "会议", false)]
    public void SearchByTagMatchesWholeTagsOnly(string tags, string tag, bool found)
    {
        OpenNew();
        Add(Article.Sentence, "句子", "", tags);

        // Tags are matched whole between ；separators: 会 does not find 会议, and neither 会议纪要 nor
        // 全体会议 match 会议.
        Assert.Equal(found ? 1 : 0, ArticleRepository.SearchByTag(tag, ItemKind.All).Rows.Count);
    }

    // ---- tags ----

    [Fact]
    public void TagsAreCreatedMovedAndShownAsATree()
    {
        OpenNew();
        Assert.True(DataService.CreateTag("父", ""));
        Assert.True(DataService.CreateTag("子", "父"));
        // A name already in use is refused, even under another parent.
        Assert.False(DataService.CreateTag("子", ""));
        Add(Article.Sentence, "句子", "", "子");

        var tree = new TreeView();
        // Top-level tags sit under a single root node; a node's text is the name, two spaces and
        // the linked count in brackets, and its Tag holds the parent name as Description.
        UiHelper.LoadTagTree(tree, null);
        var child = tree.Nodes[0].Nodes["父"].Nodes["子"];
        Assert.Equal("子  (1)", child.Text);
        Assert.Equal("父", ((ArticleSummary)child.Tag).Description);

        DataService.MoveTag("子", "");
        // Moving a tag to the empty parent makes it top-level, so the first parent has no children
        // left.
        Assert.Equal(new[] { "父", "子" }, DataService.GetChildTags("").Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
        Assert.Empty(DataService.GetChildTags("父").Rows);
    }

    [Fact]
    public void RenamingATagRenamesItEverywhereAndDeletingItLeavesTheItems()
    {
        OpenNew();
        DataService.CreateTag("父", "");
        DataService.CreateTag("子", "父");
        DataService.CreateTag("孙", "子");
        Add(Article.Sentence, "句子", "", "子；其他");

        // Renaming onto a tag that already exists is refused.
        Assert.False(DataService.RenameTag("子", "其他"));
        Assert.True(DataService.RenameTag("子", "孩子"));
        Assert.Equal("孩子；其他", Row("句子")["Tags"]);
        Assert.Equal(1, TagCount("孩子"));
        // The child keeps its place under the renamed tag, and the old name is gone from AllTags.
        Assert.Equal("孩子", DataService.GetParentTag("孙"));
        Assert.Equal(-1, TagCount("子"));

        Assert.True(DataService.DeleteTag("孩子"));
        Assert.Equal(-1, TagCount("孩子"));
        // The child of a deleted tag moves up to the deleted tag's parent.
        Assert.Equal("父", DataService.GetParentTag("孙"));
        // Deleting a tag changes the file, not the cache, so the cache is reloaded before the item
        // is read.
        LoadCache();
        Assert.Equal("其他", Row("句子")["Tags"]);
    }

    [Fact]
    public void FavouriteTagsMakeTheSideListAndTagsFilterByText()
    {
        OpenNew();
        Add(Article.Sentence, "句子", "", "会议；会议纪要；公文");

        DataService.AddSearchWord("会议纪要");
        DataService.AddSearchWord("公文");
        // Favourite tags come back in the order they were added.
        Assert.Equal(new[] { "会议纪要", "公文" }, DataService.GetSearchTypes());
        Assert.True(DataService.IsSearchWord("公文"));
        DataService.DelSearchWord("公文");
        Assert.False(DataService.IsSearchWord("公文"));
        Assert.Equal(new[] { "会议纪要" }, DataService.GetSearchTypes());

        // QueryTags matches on a part of the name, so 公文 is left out.
        Assert.Equal(new[] { "会议", "会议纪要" }, DataService.QueryTags("会议"));
        Assert.Equal(new[] { "会议", "会议纪要", "公文" }, DataService.QueryDistinctTags());
    }

    // ---- merge, export, backup ----

    [Theory]
    [InlineData(".gwdb")]
    [InlineData(".gwsp")]
    public void MergingSkipsDuplicatesAndMergesTagsAndCounts(string extension)
    {
        var source = OpenNew("source");
        Add(Article.Sentence, "共有的句子", "", "甲");
        Add(Article.Sentence, "新的句子", "", "甲；乙");
        DataService.CreateTag("父", "");
        DataService.MoveTag("乙", "父");
        DataService.AddSearchWord("父");
        var package = Path.ChangeExtension(source, extension);
        // For .gwdb the package is the source file itself; for .gwsp it is a copy under the other
        // extension.
        if (package != source) File.Copy(source, package);

        OpenNew("target");
        Add(Article.Sentence, "共有的句子", "", "甲；丙");
        bool merged = false;
        var backups = RemovingBackups(() =>
        {
            // The package is locked as an open library would be, to check that import works on a
            // locked file.
            LibraryDatabase.LockDatabaseFile(package);
            try { merged = LibraryDatabase.ImportLibrary(package); }
            finally { LibraryDatabase.UnlockDatabaseFile(package); }
        });

        Assert.True(merged);
        // The target is backed up once before the merge.
        Assert.Single(backups);
        LoadCache();
        // 共有的句子 is not copied twice; only the new sentence is added.
        Assert.Equal(new[] { "共有的句子", "新的句子" }, ArticleRepository.UnitCache.Rows.Cast<DataRow>().Select(r => r["Text1"].ToString()));
        // 甲 is 2: the target's own plus the new sentence, since the skipped duplicate adds
        // nothing; 乙 and 丙 are 1 each and the parent 父 has no items.
        Assert.Equal(new[] { 2, 1, 1, 0 }, new[] { TagCount("甲"), TagCount("乙"), TagCount("丙"), TagCount("父") });
        // The source's tag tree and favourite tags come across with the items.
        Assert.Equal("父", DataService.GetParentTag("乙"));
        Assert.True(DataService.IsSearchWord("父"));
    }

    [Fact]
    public void ATagIsExportedWithItsItemsAndAncestorTags()
    {
        var path = OpenNew();
        DataService.CreateTag("祖", "");
        DataService.CreateTag("父", "祖");
        DataService.CreateTag("子", "父");
        Add(Article.Sentence, "带子标签", "", "子；其他");
        Add(Article.Sentence, "不带", "", "其他");
        var guid = Row("带子标签")["GUID"];
        var export = Path.Combine(Path.GetDirectoryName(path), "export.gwdb");

        LibraryDatabase.ExportTaggedLibrary(export, "子");

        Assert.True(LibraryDatabase.OpenLibrary(export));
        LoadCache();
        // Only the item carrying 子 is exported, and it keeps its GUID.
        Assert.Equal(guid, Assert.Single(ArticleRepository.UnitCache.Rows.Cast<DataRow>())["GUID"]);
        // The item's other tag 其他 comes along with count 1; the ancestors 父 and 祖 are present with
        // 0.
        Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { TagCount("子"), TagCount("其他"), TagCount("父"), TagCount("祖") });
        Assert.Equal("父", DataService.GetParentTag("子"));
        Assert.Equal("祖", DataService.GetParentTag("父"));
    }

    [Fact]
    public void ATagWithoutItemsIsExportedAloneWithItsAncestors()
    {
        var path = OpenNew();
        DataService.CreateTag("父", "");
        DataService.CreateTag("空", "父");
        Add(Article.Sentence, "句子", "", "其他");
        var export = Path.Combine(Path.GetDirectoryName(path), "export.gwdb");

        LibraryDatabase.ExportTaggedLibrary(export, "空");

        Assert.True(LibraryDatabase.OpenLibrary(export));
        LoadCache();
        Assert.Empty(ArticleRepository.UnitCache.Rows);
        // With no items to export, only the tag and its ancestor reach the file; 其他 does not.
        Assert.Equal(new[] { "空", "父" }, DataService.QueryDistinctTags());
        Assert.Equal(new[] { 0, 0 }, new[] { TagCount("空"), TagCount("父") });
    }

    [Fact]
    public void CopiesAndBackupsOpenAsTheSameLibraryAndVacuumKeepsIt()
    {
        var path = OpenNew();
        Add(Article.Sentence, "句子", "", "甲");
        var copy = Path.Combine(Path.GetDirectoryName(path), "copy.gwdb");
        LibraryDatabase.CopyLibraryTo(copy);
        var backupCopy = Path.Combine(Path.GetDirectoryName(path), "backup.gwdb");
        // The one backup made is kept as backup.gwdb before it is deleted from the backup folder.
        var backups = RemovingBackups(LibraryDatabase.BackupLibrary, backupCopy);
        Assert.Single(backups);
        LibraryDatabase.Vacuum();

        // The original file is opened last, after vacuum, so every form of the library is checked
        // to hold the same item and count.
        foreach (var file in new[] { copy, backupCopy, path })
        {
            Assert.True(LibraryDatabase.OpenLibrary(file));
            LoadCache();
            Assert.Equal("句子", Assert.Single(ArticleRepository.UnitCache.Rows.Cast<DataRow>())["Text1"]);
            Assert.Equal(1, TagCount("甲"));
        }
    }

    // ---- SearchService ----

    [Fact]
    public void SearchServiceSearchesTheOldTablesOfTheOpenLibrary()
    {
        OpenNew();
        // Older per-kind tables are created by hand in the open library for SearchService to
        // search.
        LibraryDatabase.ExecuteSql("CREATE TABLE Outlines (UID INTEGER PRIMARY KEY, Words TEXT, Text TEXT, Tags TEXT)");
        LibraryDatabase.ExecuteSql("CREATE TABLE Sentences (UID INTEGER PRIMARY KEY, Text TEXT, Tags TEXT)");
        LibraryDatabase.ExecuteSql("CREATE TABLE SentenceStructures (UID INTEGER PRIMARY KEY, Text TEXT, Examples TEXT, Tags TEXT)");
        LibraryDatabase.ExecuteSql("INSERT INTO Sentences (Text, Tags) VALUES ('加强党的建设', '党建')");
        LibraryDatabase.ExecuteSql("INSERT INTO Outlines (Words, Text, Tags) VALUES ('会议', '一、会议议程', '会议；党建')");
        LibraryDatabase.ExecuteSql("INSERT INTO SentenceStructures (Text, Examples, Tags) VALUES ('既要又要', '例句', '句式')");
        // A row without tags is found by its text only.
        LibraryDatabase.ExecuteSql("INSERT INTO Sentences (Text, Tags) VALUES ('无关的句子', '')");

        var found = SearchService.BuildSearchTable("党建", SearchService.SearchAll);
        // The sentence, type 1, and the outline, type 2, both carry 党建; the sentence-pattern row
        // does not.
        Assert.Equal(new[] { 1, 2 }, found.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["TypeIndex"])));
        Assert.Equal(1, Convert.ToInt32(found.Rows[0]["序号"]));
        Assert.Single(SearchService.BuildSearchTable("既要", SearchService.SearchStructures).Rows);

        Assert.Equal(2, SearchService.QueryResults("党建", SearchService.SearchAll).Rows.Count);
        // QueryResults matches whole tags, so 党 finds nothing.
        Assert.Empty(SearchService.QueryResults("党", SearchService.SearchAll).Rows);
        DataService.CreateTag("会议", "");
        // 会议 is the only top-level tag in this library, so row 0 is its UID.
        int uid = Convert.ToInt32(DataService.GetChildTags("").Rows[0]["UID"]);
        Assert.Equal("一、会议议程", Assert.Single(SearchService.QueryResults(uid, SearchService.SearchOutlines).Rows.Cast<DataRow>())["Text2"]);
        // An unknown tag id gives a table with no columns at all, not just no rows.
        Assert.Empty(SearchService.QueryResults(uid + 1, SearchService.SearchOutlines).Columns);
    }
}
