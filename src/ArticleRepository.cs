/*
 * Keeps an in-memory DataTable copy of the GongWenUnits SQLite table and serves keyword and tag
 * searches, listings and edits from it. A static constructor hooks LoadCacheWork onto
 * LibraryDatabase.Worker, so LoadCacheAsync refills UnitCache on a background thread. Every method
 * that reads or patches UnitCache first calls LibraryDatabase.WaitForWorker, so a running load
 * finishes before the cache is touched. Searches only scan UnitCache and return sorted copies
 * headed by an auto-numbered 序号 column, and SearchUnitsMatched also returns a highlight table in
 * the same order. Most edits send their SQL, patch the matching UnitCache row by UID and raise
 * Changed so views can refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal static class ArticleRepository {
    // 全局引用的常量（也是SQLite数据库的表名和字段名）
    internal const string UnitsTable = "GongWenUnits";
    internal const string ArticlesName = "Articles";
    /// <summary>
    /// Column names below are formatted directly into SQL text and are also the DataTable column
    /// names that UnitCache rows are read and written by.
    /// </summary>
    internal const string UidColumn = "UID";
    internal const string TypeColumn = "Type";
    internal const string Text1Column = "Text1";
    internal const string TagsColumn = "Tags";
    internal const string RichTextUidColumn = "RichText_UID";
    internal const string GuidColumn = "GUID";
    internal const string InLinkColumn = "InLink";
    internal const string OutLinkColumn = "OutLink";
    internal const string Text2Column = "Text2";
    internal const string RichTextColumn = "RichText";
    /// <summary>
    /// Column order matters: AllColumns is the select list that fills UnitCache, and AddUnit adds
    /// cache rows by position in this same order. The RichText blob is left out of the cache and
    /// fetched per unit by GetRichText; only the reader methods use the list that includes
    /// RichText.
    /// </summary>
    internal const string AllColumnsWithRichText = "UID,Type,Text1,Text2,Tags,GUID,InLink,OutLink,RichText";
    internal const string AllColumns = "UID,Type,Text1,Text2,Tags,GUID,InLink,OutLink";
    internal const string RichTextName = "RichText";
    internal const string UnitUidColumn = "Unit_UID";
    internal const string RichTypeColumn = "RichType";
    internal const string ContentColumn = "Content";

    // 全局变量
    internal static DataTable UnitCache = new DataTable();

    // 全局事件
    public static event ChangedHandler Changed;

    /// <summary>
    /// 类别编程转汉字（显示类别）
    /// </summary>
    /// <param name="kind">类别编程</param>
    /// <returns></returns>
    internal static string TypeLabel(Article kind) {
        // Maps the stored type code to the label shown in the Type column of result tables; any
        // value outside the five cases yields an empty string.
        switch (kind) {
            case Article.Outline:
                return "提纲";
            case Article.Sentence:
                return "词句";
            case Article.SentenceStructure:
                return "句式";
            case Article.Word:
                return "搭配";
            case Article.Article:
                return "全文";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Runs once before the class is first used and attaches LoadCacheWork to the shared
    /// LibraryDatabase.Worker, so every run of that worker refills UnitCache and LoadCacheAsync
    /// only has to start it.
    /// </summary>
    static ArticleRepository() {
        // 此BGW可以用来用作当前视图无需排序的情况下，全库异步加载数据到全局DataTable
        LibraryDatabase.Worker.DoWork += LoadCacheWork;
    }

    /// <summary>
    /// 不使用异步加载筛选结果的情况下，预先加载全部数据到DataTable，用于快速刷新显示界面
    /// </summary>
    internal static void LoadCacheAsync() {
        // WaitForWorker lets a load already in progress finish first, and the IsBusy check then
        // keeps RunWorkerAsync from being called on a busy BackgroundWorker, which throws
        // InvalidOperationException.
        LibraryDatabase.WaitForWorker();
        if (!LibraryDatabase.Worker.IsBusy) {
            LibraryDatabase.Worker.RunWorkerAsync();
        }
    }

    /// <summary>
    /// 加载数据库到全局DataTable
    /// </summary>
    /// <remarks>需要在后台线程运行</remarks>
    private static void LoadCacheWork(object sender, DoWorkEventArgs args) {
        // The cache instance is cleared rather than replaced, so every reference to UnitCache
        // keeps pointing at the refilled table; Fill then adds one row per stored unit with the
        // AllColumns columns, creating those columns on the first load.
        if (UnitCache != null) {
            UnitCache.Clear();
        }
        using (var connection = LibraryDatabase.CreateConnection(LibraryDatabase.DatabasePath)) {
            connection.Open();
            var adapter = new System.Data.SQLite.SQLiteDataAdapter(string.Format("select {0} from {1}", AllColumns, UnitsTable), connection);
            adapter.Fill(UnitCache);
            connection.Close();
        }
        // This runs inside the BackgroundWorker's DoWork, so handlers of a load-triggered Changed
        // run on the worker thread rather than the UI thread.
        Changed.Invoke();
    }

    /// <summary>
    /// 查询库中全部数据，返回结果集
    /// </summary>
    internal static System.Data.SQLite.SQLiteDataReader ReadAllUnits() {
        // The reader includes the RichText blob, unlike UnitCache, and comes straight from SQLite
        // rather than from the cache.
        return LibraryDatabase.ReadColumns(UnitsTable, AllColumnsWithRichText);
    }

    /// <summary>
    /// 查询库中指定类别的全部数据，返回结果集
    /// </summary>
    internal static System.Data.SQLite.SQLiteDataReader ReadUnitsByType(ItemKind kind) {
        // Compares the stored Type with the integer value of kind, so it returns rows whose code
        // equals that value.
        return LibraryDatabase.ReadColumnsWhere(UnitsTable, AllColumnsWithRichText, string.Format("{0} = {1}", TypeColumn, (int)kind));
    }

    /// <summary>
    /// Schema of every result table: Type holds the label from TypeLabel, TypeIndex keeps the raw
    /// type code, and Relation holds the MatchLevel value used for ranking. Rows are added as
    /// object arrays by position, so this column order must match those arrays in
    /// SearchUnitsMatched, SearchByTag and GetArticles.
    /// </summary>
    private static DataTable NewResultTable() {
        return new DataTable {
            Columns = { { UidColumn, typeof(int) }, { TypeColumn, typeof(string) }, { "TypeIndex", typeof(int) }, { Text1Column, typeof(string) }, { Text2Column, typeof(string) }, { TagsColumn, typeof(string) }, { "Relation", typeof(int) }, { InLinkColumn, typeof(string) }, { OutLinkColumn, typeof(string) } }
        };
    }

    /// <summary>
    /// Same column layout as NewResultTable so each highlight row lines up with its result row, but
    /// Text1, Text2 and Tags hold lists of stored titles, second texts and tags to highlight.
    /// </summary>
    private static DataTable NewHighlightTable() {
        return new DataTable {
            Columns = { { UidColumn, typeof(int) }, { TypeColumn, typeof(string) }, { "TypeIndex", typeof(int) }, { Text1Column, typeof(List<string>) }, { Text2Column, typeof(List<string>) }, { TagsColumn, typeof(List<string>) }, { "Relation", typeof(int) }, { InLinkColumn, typeof(string) }, { OutLinkColumn, typeof(string) } }
        };
    }

    /// <summary>
    /// 根据给定的多关键词字符串搜索所有内容，返回结果集
    /// </summary>
    /// <param name="keywordText">搜索内容，可以包含多个关键词，用空格分割，搜索内容为所有关键词的交集</param>
    /// <param name="kind">指定搜索的类别</param>
    /// <param name="sortByRelation">是否按关键词数量排序</param>
    /// <param name="highlightTable">搜索到的关键词数组（从大到小）</param>
    /// <returns></returns>
    /// <remarks>注意：只是搜索全局DataTable中的记录，并不查询SQLite数据库，所以如果要刷新显示，
    /// 则必须应用更改到DataTable的背景线程执行完毕后，再调用，具体可以参考主界面中响应 全局DataSet修改事件 中代码</remarks>
    internal static DataTable SearchUnits(string keywordText, ItemKind kind, bool sortByRelation, out DataTable highlightTable) {
        // Relation ranking uses the multi-keyword scan; otherwise the whole input is treated as
        // one tag for SearchByTag and no highlight table is produced, so callers receive null for
        // it.
        if (sortByRelation) {
            return SearchUnitsMatched(keywordText, kind, out highlightTable);
        }
        highlightTable = null;
        return SearchByTag(keywordText, kind);
    }

    internal static DataTable SearchUnitsMatched(string keywordText, ItemKind kind, out DataTable highlightTable) {
        // If splitting yields no keywords, keywordCount is 0, so matchedCount >= keywordCount
        // holds for every row of the requested kind and each one is returned with Relation -1
        // (NotMatch).
        string[] keywords = TextValidator.SplitKeywords(keywordText);
        // Keyword lengths are computed once here because the inner loop compares them for every
        // cached row.
        int[] keywordLengths = new int[keywords.Length];
        int keywordCount = keywords.Length;
        for (int i = 0; i < keywords.Length; i++) {
            keywordLengths[i] = keywords[i].Length;
        }

        DataTable resultTable = NewResultTable(), highlightRows = NewHighlightTable();
        LibraryDatabase.WaitForWorker();
        bool allKinds = kind == ItemKind.All;
        // Each cached row of the requested kind, or of any kind for ItemKind.All, is tested
        // against every keyword; it is kept only when all keywords match, and its Relation is the
        // best MatchLevel any keyword reached.
        for (int row = 0; row < UnitCache.Rows.Count; row++) {
            var type = (Article)Convert.ToInt32(UnitCache.Rows[row]["Type"]);
            if (allKinds || (int)type == (int)kind) {
                string text1 = UnitCache.Rows[row][Text1Column].ToString();
                string text2 = UnitCache.Rows[row][Text2Column].ToString();
                int matchedCount = 0;
                // level is reassigned for each keyword, while bestLevel keeps the maximum across
                // all keywords of this row.
                MatchLevel level = MatchLevel.NotMatch, bestLevel = MatchLevel.NotMatch;
                // Stays -1 unless an Article row finds a keyword in Text2; BuildAbstract then
                // starts at character 0 because Math.Max(0, -41) is 0.
                int position = -1;
                // These lists feed the highlight row; they gather stored titles, texts and tags
                // found by the reverse containment checks (arguments swapped) and by an exact Word
                // title.
                var matchedTitles = new List<string>();
                var matchedTexts = new List<string>();
                var matchedTags = new List<string>();
                for (int k = 0; k < keywordCount; k++) {
                    // Tags are checked first; an exact tag match counts the keyword at once and
                    // skips every text check for it.
                    level = MatchTags(keywords[k], keywordLengths[k], UnitCache.Rows[row][TagsColumn].ToString(), ref matchedTags);
                    if (level != MatchLevel.TagsFullMatch) {
                        MatchLevel textLevel = MatchLevel.NotMatch;
                        switch (type) {
                            case Article.Outline:
                                // Outline: a hit in Text2 ranks LongMatch once the keyword has 2
                                // or more characters, while a hit only in Text1 needs 4 or more;
                                // e.g. a 3-character keyword found only in Text1 gives Match (0).
                                if (TextValidator.ContainsKeyword(text2, keywords[k])) {
                                    // Short keywords still match but rank low.
                                    textLevel = keywordLengths[k] <= 1 ? MatchLevel.Match : MatchLevel.LongMatch;
                                }
                                // Text1 is consulted only when Text2 has not already produced
                                // LongMatch, so a strong Text2 hit is never lowered.
                                if (textLevel < MatchLevel.LongMatch && TextValidator.ContainsKeyword(text1, keywords[k])) {
                                    textLevel = keywordLengths[k] <= 3 ? MatchLevel.Match : MatchLevel.LongMatch;
                                }
                                break;
                            case Article.Sentence:
                                // Sentence: a keyword found in Text1 ranks LongMatch at 3 or more
                                // characters. Otherwise the swapped check tests the sentence
                                // against the keyword; on a hit the sentence is recorded for
                                // highlighting and ranks by its own length, e.g. a 2-character
                                // sentence gives Match.
                                if (!TextValidator.ContainsKeyword(text1, keywords[k])) {
                                    if (TextValidator.ContainsKeyword(keywords[k], text1)) {
                                        matchedTitles.Add(text1);
                                        textLevel = text1.Length > 2 ? MatchLevel.LongMatch : MatchLevel.Match;
                                    }
                                } else {
                                    textLevel = keywordLengths[k] > 2 ? MatchLevel.LongMatch : MatchLevel.Match;
                                }
                                break;
                            case Article.SentenceStructure:
                                // Text2 and Text1 use the same rule, LongMatch for keywords of 4
                                // or more characters and Match otherwise, and Text1 is skipped
                                // once Text2 reached LongMatch.
                                if (TextValidator.ContainsKeyword(text2, keywords[k])) {
                                    textLevel = keywordLengths[k] > 3 ? MatchLevel.LongMatch : MatchLevel.Match;
                                }
                                if (textLevel < MatchLevel.LongMatch && TextValidator.ContainsKeyword(text1, keywords[k])) {
                                    textLevel = keywordLengths[k] > 3 ? MatchLevel.LongMatch : MatchLevel.Match;
                                }
                                break;
                            case Article.Word:
                                // Word: a title equal to the keyword ranks as high as an exact
                                // tag. Otherwise Text2 is checked both ways, and Text1 only while
                                // the level is still below LongMatch.
                                if (text1 == keywords[k]) {
                                    matchedTitles.Add(text1);
                                    textLevel = MatchLevel.TagsFullMatch;
                                } else {
                                    if (TextValidator.ContainsKeyword(text2, keywords[k])) {
                                        textLevel = keywordLengths[k] <= 2 ? MatchLevel.Match : MatchLevel.LongMatch;
                                    } else if (TextValidator.ContainsKeyword(keywords[k], text2)) {
                                        matchedTexts.Add(text2);
                                        textLevel = text2.Length > 2 ? MatchLevel.LongMatch : MatchLevel.Match;
                                    }
                                    if (textLevel < MatchLevel.LongMatch) {
                                        if (TextValidator.ContainsKeyword(keywords[k], text1)) {
                                            matchedTitles.Add(text1);
                                            // A keyword at most one character longer than the
                                            // title ranks LongMatch: keyword "ABC" (3) over title
                                            // "AB" (2) gives 3 - 2 = 1 < 2, while a 5-character
                                            // keyword over a 2-character title gives 3 and only
                                            // Match.
                                            textLevel = keywordLengths[k] - text1.Length < 2 ? MatchLevel.LongMatch : MatchLevel.Match;
                                        } else if (TextValidator.ContainsKeyword(text1, keywords[k])) {
                                            // Here the title holds the keyword: a 5-character
                                            // title with a 2-character keyword differs by 3, so
                                            // only Match, while a difference under 2 gives
                                            // LongMatch.
                                            textLevel = text1.Length - keywordLengths[k] >= 2 ? MatchLevel.Match : MatchLevel.LongMatch;
                                        }
                                    }
                                }
                                break;
                            case Article.Article:
                                // Article: Text1 is collected as a title and Text2 is abstracted
                                // for display. A Text2 hit sets position for the abstract; a Text1
                                // hit ranks TagsFullMatch when equal, else LongMatch for 4+
                                // characters or TitleMatch; the swapped Text1 check ranks by
                                // length difference.
                                if (!TextValidator.ContainsKeyword(text1, keywords[k])) {
                                    if (!TextValidator.ContainsKeyword(text2, keywords[k], out position)) {
                                        if (TextValidator.ContainsKeyword(keywords[k], text1)) {
                                            matchedTitles.Add(text1);
                                            textLevel = keywordLengths[k] - text1.Length < 2 ? MatchLevel.LongMatch : MatchLevel.TitleMatch;
                                        }
                                    } else {
                                        // Shifts position past the keyword plus 10 characters
                                        // before BuildAbstract starts its window 40 characters
                                        // back: if ContainsKeyword reports 100 for a 2-character
                                        // keyword, position becomes 112 and the abstract starts at
                                        // 72.
                                        position = position + keywordLengths[k] + 10;
                                        textLevel = keywordLengths[k] > 4 ? MatchLevel.LongMatch : MatchLevel.Match;
                                    }
                                } else if (text1 == keywords[k]) {
                                    textLevel = MatchLevel.TagsFullMatch;
                                } else {
                                    textLevel = keywordLengths[k] > 3 ? MatchLevel.LongMatch : MatchLevel.TitleMatch;
                                }
                                break;
                        }
                        // The keyword keeps the better of its tag level and text level, so a
                        // partial tag match alone is enough to count it.
                        level = textLevel > level ? textLevel : level;
                        // A keyword that matched neither tags nor text ends the loop early;
                        // matchedCount then stays below keywordCount and the row is dropped.
                        if (level == MatchLevel.NotMatch) {
                            break;
                        }
                        matchedCount++;
                    } else {
                        matchedCount++;
                    }
                    if (level > bestLevel) {
                        bestLevel = level;
                    }
                }
                // All keywords must match, e.g. with three keywords a row that matched only two is
                // not returned.
                if (matchedCount >= keywordCount) {
                    // Values follow the NewResultTable column order; FormatSecondText replaces
                    // Text2 with an abstract, placeholder or empty string depending on type and
                    // view.
                    object[] resultRow = {
                        UnitCache.Rows[row][UidColumn],
                        TypeLabel(type),
                        UnitCache.Rows[row][TypeColumn],
                        text1,
                        FormatSecondText(text2, (int)type, kind, position),
                        UnitCache.Rows[row][TagsColumn],
                        (int)bestLevel,
                        UnitCache.Rows[row][InLinkColumn],
                        UnitCache.Rows[row][OutLinkColumn]
                    };
                    resultTable.Rows.Add(resultRow);

                    // The highlight row carries the same UID and Relation as the result row, so
                    // sorting both tables by Relation then UID keeps them in the same order.
                    object[] highlightRow = {
                        UnitCache.Rows[row][UidColumn],
                        string.Empty,
                        UnitCache.Rows[row][TypeColumn],
                        matchedTitles,
                        matchedTexts,
                        matchedTags,
                        (int)bestLevel,
                        string.Empty,
                        string.Empty
                    };
                    highlightRows.Rows.Add(highlightRow);
                }
            }
        }
        // DefaultView.Sort plus ToTable produces a sorted copy: highest Relation first, and ties
        // put the larger UID first.
        resultTable.DefaultView.Sort = "Relation DESC, UID DESC";
        resultTable = resultTable.DefaultView.ToTable();
        // Merging into a table that already holds the auto-increment 序号 column appends the result
        // columns after it and numbers the merged rows 1, 2, 3 in sorted order.
        DataTable numbered = new DataTable();
        DataColumn indexColumn = new DataColumn();
        indexColumn.ColumnName = "序号";
        indexColumn.AutoIncrement = true;
        indexColumn.AutoIncrementSeed = 1L;
        indexColumn.AutoIncrementStep = 1L;
        numbered.Columns.Add(indexColumn);
        numbered.Merge(resultTable);
        highlightRows.DefaultView.Sort = "Relation DESC, UID DESC";
        highlightRows = highlightRows.DefaultView.ToTable();
        // This keyword row is added after sorting, so it sits last in the highlight table and
        // carries the full keyword list in its Text1 column.
        object[] keywordRow = { 0, string.Empty, 0, new List<string>(keywords), new List<string>(), new List<string>(), 0, string.Empty, string.Empty };
        highlightRows.Rows.Add(keywordRow);
        highlightTable = new DataTable();
        DataColumn highlightIndexColumn = new DataColumn();
        highlightIndexColumn.ColumnName = "序号";
        highlightIndexColumn.AutoIncrement = true;
        highlightIndexColumn.AutoIncrementSeed = 1L;
        highlightIndexColumn.AutoIncrementStep = 1L;
        highlightTable.Columns.Add(highlightIndexColumn);
        highlightTable.Merge(highlightRows);
        // Both tables number their rows the same way, so highlight row N belongs to result row N,
        // and the highlight table has one extra final row for the keywords.
        return numbered;
    }

    private static string BuildAbstract(string text, int position) {
        // Takes a window of up to 80 characters starting 40 before position, adding "..." where
        // text is cut on either side. Example: length 200, position 112 gives start 72, both
        // ellipses and characters 72 to 151. The window is then passed through CleanText and a
        // double-click hint is appended.
        int start = Math.Max(0, position - 40);
        string prefix = start > 0 ? "..." : string.Empty, suffix = start + 80 < text.Length ? "..." : string.Empty;
        return TextValidator.CleanText(prefix + text.Substring(start, Math.Min(80, text.Length - start)).Trim() + suffix) + "(双击查看全文)";
    }

    private static string FormatSecondText(string text, int type, ItemKind kind, int position) {
        // In the articles-only view the second column stays empty; elsewhere only Article rows are
        // shortened, to an abstract when ShowArticleAbstract is on or otherwise to a fixed
        // placeholder, while other types show Text2 unchanged.
        if (kind == ItemKind.Articles) {
            return string.Empty;
        }
        if (type != (int)Article.Article) {
            return text;
        }
        if (AppSettings.Current.ShowArticleAbstract) {
            return BuildAbstract(text, position);
        }
        return "\n(双击查看内容)\n";
    }

    internal static byte[] GetRichText(int uid) {
        // A null scalar yields a one-byte array instead of null; any other value that is not a
        // byte[] becomes null through the as cast.
        object value = LibraryDatabase.ScalarSql(string.Format("select {0} from {1} where {2} = {3}", RichTextColumn, UnitsTable, UidColumn, uid));
        if (value == null) {
            return new byte[1];
        }
        return value as byte[];
    }

    internal static string GetSecondText(int uid) {
        // Reads Text2 from SQLite, not from the cache; a null scalar becomes an empty string.
        object value = LibraryDatabase.ScalarSql(string.Format("select {0} from {1} where {2} = {3}", Text2Column, UnitsTable, UidColumn, uid));
        if (value == null) {
            return string.Empty;
        }
        return value.ToString();
    }

    /// <summary>
    /// 根据Tags中分离出来的单个标签在全局DataTable中搜索符合条件（结果必须包含该标签）的记录，返回结果集
    /// </summary>
    /// <param name="tag">标签字符串</param>
    /// <param name="kind">指定搜索的类别</param>
    /// <returns></returns>
    /// <remarks>注意：只是搜索全局DataTable中的记录，并不查询SQLite数据库，所以如果要刷新显示，
    /// 则必须应用更改到DataTable的背景线程执行完毕后，再调用，具体可以参考主界面中响应 全局DataSet修改事件 中代码</remarks>
    internal static DataTable SearchByTag(string tag, ItemKind kind) {
        DataTable result = NewResultTable();
        bool allKinds = kind == ItemKind.All;
        LibraryDatabase.WaitForWorker();
        for (int row = 0; row < UnitCache.Rows.Count; row++) {
            int type = Convert.ToInt32(UnitCache.Rows[row]["Type"]);
            if (!allKinds && type != (int)kind) {
                continue;
            }
            string tags = UnitCache.Rows[row][TagsColumn].ToString();
            // Contains is a quick filter, and the second test requires the tag as a whole element
            // of a list separated by full-width semicolons. With tags "AB；ABC", tag "AB" matches
            // through StartsWith, while "A" passes Contains but none of the four forms and is left
            // out.
            if (tags.Contains(tag)) {
                if (tags == tag || tags.Contains("；" + tag + "；") || tags.StartsWith(tag + "；") || tags.EndsWith("；" + tag)) {
                    // Every hit is ranked TagsFullMatch and the abstract position is -1, so
                    // Article abstracts start at the beginning of Text2.
                    object[] array = { UnitCache.Rows[row][UidColumn], TypeLabel((Article)type), UnitCache.Rows[row][TypeColumn], UnitCache.Rows[row][Text1Column], FormatSecondText(UnitCache.Rows[row][Text2Column].ToString(), type, kind, -1), UnitCache.Rows[row][TagsColumn], MatchLevel.TagsFullMatch, UnitCache.Rows[row][InLinkColumn], UnitCache.Rows[row][OutLinkColumn] };
                    result.Rows.Add(array);
                }
            }
        }
        // All rows share one Relation, so only UID orders them, larger first, before numbering
        // from 1 as in SearchUnitsMatched.
        result.DefaultView.Sort = "UID DESC";
        result = result.DefaultView.ToTable();
        DataTable numbered = new DataTable();
        DataColumn indexColumn = new DataColumn();
        indexColumn.ColumnName = "序号";
        indexColumn.AutoIncrement = true;
        indexColumn.AutoIncrementSeed = 1L;
        indexColumn.AutoIncrementStep = 1L;
        numbered.Columns.Add(indexColumn);
        numbered.Merge(result);
        return numbered;
    }

    /// <summary>
    /// 关键词与标签进行匹配运算的函数
    /// </summary>
    /// <param name="keyword">将搜索的关键词</param>
    /// <param name="keywordLength">该关键词字符串的长度，为提高速度从调用处提前计算好传入，而不是反复计算</param>
    /// <param name="tagText">单个记录的标签字符串</param>
    /// <param name="matchedTags">如果标签中存在匹配但不完全匹配的标签，则存储搜索词，用于结果高亮，此参数为调用后存储匹配结果的引用</param>
    /// <returns></returns>
    private static MatchLevel MatchTags(string keyword, int keywordLength, string tagText, ref List<string> matchedTags) {
        // An exact tag returns TagsFullMatch at once, even if earlier tags already added entries
        // to matchedTags. Otherwise each tag is tested both ways and the best level kept: a tag
        // found within the keyword is recorded and ranks LongMatch at 4+ characters; a keyword
        // found within a tag ranks LongMatch when the keyword has 4+ characters.
        string[] tags = DataService.SplitTags(tagText);
        MatchLevel best = MatchLevel.NotMatch;
        bool keywordIsLong = keywordLength > 3;
        MatchLevel level = MatchLevel.NotMatch;
        int index = 0;
        while (index < tags.Length) {
            level = MatchLevel.NotMatch;
            bool tagIsLong = tags[index].Length > 3;
            if (keyword == tags[index]) {
                return MatchLevel.TagsFullMatch;
            }
            if (TextValidator.ContainsKeyword(keyword, tags[index])) {
                matchedTags.Add(tags[index]);
                level = (tagIsLong ? MatchLevel.LongMatch : MatchLevel.TagsMatch);
            } else if (TextValidator.ContainsKeyword(tags[index], keyword)) {
                level = (keywordIsLong ? MatchLevel.LongMatch : MatchLevel.TagsMatch);
            }
            if (level > best) {
                best = level;
            }
            index++;
        }
        return best;
    }

    private static string GetTags(int uid) {
        // Reads the stored Tags column straight from SQLite rather than from the cache; DeleteUnit
        // calls it before the row is deleted.
        return LibraryDatabase.ScalarSql(string.Format("SELECT {0} FROM {1} WHERE {2}={3}", TagsColumn, UnitsTable, UidColumn, uid)).ToString();
    }

    internal static DataTable GetArticles() {
        // Lists type 5 rows only, each with relation 1, newest UID first. Waits for any background
        // load, as the other readers of UnitCache do.
        LibraryDatabase.WaitForWorker();
        DataTable result = NewResultTable();
        for (int row = 0; row < UnitCache.Rows.Count; row++) {
            var type = Convert.ToInt32(UnitCache.Rows[row]["Type"]);
            if (type != (int)Article.Article) {
                continue;
            }
            // ItemKind.Articles makes FormatSecondText return an empty string, so Text2 is blank
            // in this listing.
            object[] array = { UnitCache.Rows[row][UidColumn], TypeLabel((Article)type), UnitCache.Rows[row][TypeColumn], UnitCache.Rows[row][Text1Column], FormatSecondText(UnitCache.Rows[row][Text2Column].ToString(), type, ItemKind.Articles, -1), UnitCache.Rows[row][TagsColumn], 1, UnitCache.Rows[row][InLinkColumn], UnitCache.Rows[row][OutLinkColumn] };
            result.Rows.Add(array);
        }
        result.DefaultView.Sort = "UID DESC";
        result = result.DefaultView.ToTable();
        DataTable numbered = new DataTable();
        DataColumn indexColumn = new DataColumn();
        indexColumn.ColumnName = "序号";
        indexColumn.AutoIncrement = true;
        indexColumn.AutoIncrementSeed = 1L;
        indexColumn.AutoIncrementStep = 1L;
        numbered.Columns.Add(indexColumn);
        numbered.Merge(result);
        return numbered;
    }

    /// <summary>
    /// 添加一条新记录到数据库，并且修改全局DataTable
    /// </summary>
    /// <returns>
    /// 如果数据库中已有相同内容记录，则返回false，不做任何修改；
    /// 如果添加成功，写入了数据库，则返回true
    /// </returns>
    internal static bool AddUnit(Article kind, string text1, string text2, string tags, byte[] richText) {
        // Duplicate tags are dropped before storing and counting, so each distinct tag's count
        // rises once; e.g. tags A, B, A become A, B.
        string[] tagList = DataService.SplitTags(tags).Distinct().ToArray();
        LibraryDatabase.WaitForWorker();
        // The duplicate check runs on the cache with the four-argument ContainsUnit rules; on a
        // duplicate nothing is written and Changed is not raised.
        if (!ContainsUnit(kind, text1, text2, UnitCache)) {
            string tagText = DataService.JoinTags(tagList);
            string guid = Guid.NewGuid().ToString();
            int rowId = LibraryDatabase.InsertAndGetId(BuildInsertCommand((int)kind, guid, text1, text2, tagText, richText), UnitsTable);
            DataService.IncreaseTagCounts(tagList);
            // The inserted row's rowid is selected back and stored as the cache row's UID, the key
            // that DeleteUnit and the update methods search for.
            int uid = Convert.ToInt32(LibraryDatabase.ScalarStatement(new QueryInfo(string.Format("select {0} from {1} where {0}=@rowid", "rowid", UnitsTable), new[] { new System.Data.SQLite.SQLiteParameter("@rowid", rowId) })));
            // Values are positional in AllColumns order: UID, Type, Text1, Text2, Tags, GUID, then
            // empty InLink and OutLink; the rich text stays only in SQLite.
            UnitCache.Rows.Add(uid, (int)kind, text1, text2, tagText, guid, string.Empty, string.Empty);
            Changed.Invoke();
            return true;
        }
        return false;
    }

    internal static bool AddUnit(ArticleRecord record) {
        // Forwards the record's Article, Tags, Content, TagText and Data as kind, text1, text2,
        // tags and rich text, in that order.
        return AddUnit(record.Article, record.Tags, record.Content, record.TagText, record.Data);
    }

    /// <summary>
    /// A row with the same GUID counts as present whatever its type; otherwise the per-type rules
    /// of the four-argument overload apply, and kinds outside the five cases match only by GUID.
    /// </summary>
    private static bool ContainsUnit(Article kind, string guid, string text1, string text2, DataTable table) {
        for (int row = 0; row < table.Rows.Count; row++) {
            if (guid == table.Rows[row][GuidColumn].ToString()) {
                return true;
            }
            switch (kind) {
                case Article.Outline:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text1 != table.Rows[row][Text1Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.Sentence:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn])) {
                        continue;
                    }
                    if (text1 != table.Rows[row][Text1Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.SentenceStructure:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text1 != table.Rows[row][Text1Column].ToString()) {
                        continue;
                    }
                    if (text2 != table.Rows[row][Text2Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.Word:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text1 != table.Rows[row][Text1Column].ToString()) {
                        continue;
                    }
                    if (text2 != table.Rows[row][Text2Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.Article:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text2 != table.Rows[row][Text2Column].ToString()) {
                        continue;
                    }
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Per-type duplicate rules, always with equal type: Outline and Sentence compare Text1,
    /// SentenceStructure and Word compare Text1 and Text2, Article compares Text2 only. Any other
    /// kind never matches and returns false after scanning every row.
    /// </summary>
    private static bool ContainsUnit(Article kind, string text1, string text2, DataTable table) {
        for (int row = 0; row < table.Rows.Count; row++) {
            switch (kind) {
                case Article.Outline:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text1 != table.Rows[row][Text1Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.Sentence:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn])) {
                        continue;
                    }
                    if (text1 != table.Rows[row][Text1Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.SentenceStructure:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text1 != table.Rows[row][Text1Column].ToString() || text2 != table.Rows[row][Text2Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.Word:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text1 != table.Rows[row][Text1Column].ToString() || text2 != table.Rows[row][Text2Column].ToString()) {
                        continue;
                    }
                    return true;
                case Article.Article:
                    if (kind != (Article)Convert.ToInt32(table.Rows[row][TypeColumn]) || text2 != table.Rows[row][Text2Column].ToString()) {
                        continue;
                    }
                    return true;
            }
        }
        return false;
    }

    private static void ImportRecord(ArticleRecord record, DataTable tagInfo, DataTable units, DataTable allTags, List<QueryInfo> commands, List<ArticleSummary> newTags) {
        // Records already in the cache are skipped entirely, so neither an insert nor a tag count
        // change is queued for them.
        if (ContainsUnit(record.Article, record.Title, record.Tags, record.Content, units)) {
            return;
        }
        commands.Add(BuildInsertCommand((int)record.Article, record.Title, record.Tags, record.Content, record.TagText, record.Data));
        string[] tags = DataService.SplitTags(record.TagText);
        int index = 0;
        while (index < tags.Length) {
            string tag = tags[index];
            // Each tag starts as a summary with Count 1; Description and Rank come from the first
            // tagInfo row whose Name equals the tag, read from ParentTag and IsFavoriteTag.
            ArticleSummary summary = new ArticleSummary();
            summary.Caption = tag;
            summary.Description = string.Empty;
            summary.Rank = 0;
            summary.Count = 1;
            if (tagInfo != null) {
                for (int row = 0; row < tagInfo.Rows.Count; row++) {
                    if (tag.Equals(tagInfo.Rows[row]["Name"])) {
                        summary.Description = tagInfo.Rows[row]["ParentTag"].ToString();
                        summary.Rank = Convert.ToInt32(tagInfo.Rows[row]["IsFavoriteTag"]);
                        break;
                    }
                }
            }
            bool alreadyNew = false, alreadyStored = false;
            // A tag already queued as new in this import only has its pending count raised, e.g. a
            // new tag on three imported records ends with Count 3.
            foreach (var existing in newTags) {
                if (summary.Caption.Equals(existing.Caption)) {
                    newTags[newTags.IndexOf(existing)].Count++;
                    alreadyNew = true;
                    break;
                }
            }
            if (alreadyNew) {
                index++;
                continue;
            }
            // A tag already in AllTags gets Linked_Count raised in the in-memory row and an UPDATE
            // with the new absolute value; a tag stored at 5 and seen twice queues updates to 6
            // then 7, and run in order they leave 7.
            for (int row = 0; row < allTags.Rows.Count; row++) {
                if (summary.Caption.Equals(allTags.Rows[row]["Name"])) {
                    int linkedCount = Convert.ToInt32(allTags.Rows[row]["Linked_Count"]) + 1;
                    allTags.Rows[row]["Linked_Count"] = linkedCount;
                    var update = new QueryInfo();
                    update.CommandText = string.Format("UPDATE {0} SET {1} = {2} WHERE {3}= @existTagName", "AllTags", "Linked_Count", linkedCount, "Name");
                    update.SQLiteParameterList = new[] { new System.Data.SQLite.SQLiteParameter("@existTagName", summary.Caption) };
                    commands.Add(update);
                    alreadyStored = true;
                    break;
                }
            }
            // Only tags found in neither list are queued as new; SyncUnits later turns newTags
            // into insert statements.
            if (!alreadyNew && !alreadyStored) {
                newTags.Add(summary);
            }
            index++;
        }
    }

    internal static bool SyncUnits(DataTable importTable, DataTable tagInfo) {
        LibraryDatabase.WaitForWorker();
        // AllTags is loaded once so ImportRecord can raise counts in memory across all rows; units
        // is the same UnitCache instance, not a copy.
        DataTable units = UnitCache, allTags = LibraryDatabase.QueryTable(string.Format("SELECT * FROM {0}", "AllTags"));
        List<QueryInfo> commands = new List<QueryInfo>();
        List<ArticleSummary> newTags = new List<ArticleSummary>();
        // One command list collects every unit insert and tag update for the whole import.
        for (int row = 0; row < importTable.Rows.Count; row++) {
            ImportRecord(new ArticleRecord((Article)Convert.ToInt32(importTable.Rows[row][TypeColumn]), importTable.Rows[row][GuidColumn].ToString(), importTable.Rows[row][Text1Column].ToString(), importTable.Rows[row][Text2Column].ToString(), importTable.Rows[row][TagsColumn].ToString(), importTable.Rows[row][RichTextColumn] as byte[]), tagInfo, units, allTags, commands, newTags);
        }
        // Tag info is merged and the new-tag inserts are appended after all unit commands, then
        // everything runs through one ExecuteBatch call whose result is returned.
        DataService.MergeTagInfo(tagInfo, allTags, newTags);
        commands.AddRange(DataService.BuildTagInserts(newTags));
        return LibraryDatabase.ExecuteBatch(commands);
    }

    internal static QueryInfo BuildInsertCommand(int type, string guid, string text1, string text2, string tags, byte[] richText) {
        QueryInfo command = new QueryInfo();
        // UID is not in the column list, so SQLite assigns it and AddUnit reads it back by rowid;
        // all values are bound as parameters, with the rich text typed as Binary.
        command.CommandText = string.Format("insert into {0} ({1},{2},{3},{4},{5},{6}) values (@type,@text1,@text2,@tags,@guid,@richtextcompressed)", UnitsTable, TypeColumn, Text1Column, Text2Column, TagsColumn, GuidColumn, RichTextColumn);
        command.SQLiteParameterList = new[] {
            new System.Data.SQLite.SQLiteParameter("@type", type),
            new System.Data.SQLite.SQLiteParameter("@text1", text1),
            new System.Data.SQLite.SQLiteParameter("@text2", text2),
            new System.Data.SQLite.SQLiteParameter("@tags", tags),
            new System.Data.SQLite.SQLiteParameter("@guid", guid),
            new System.Data.SQLite.SQLiteParameter("@richtextcompressed", System.Data.DbType.Binary) { Value = richText }
        };
        return command;
    }

    internal static bool IsLongText(string text) {
        // Long means more than 30 lines or more than 600 characters; e.g. 20 lines of 40
        // characters is 800 characters and counts as long.
        return TextValidator.CountLines(text) > 30 || text.Length > 600;
    }

    internal static string DeleteUnit(int uid) {
        // Tags must be read before the DELETE since GetTags queries the stored row. Their counts
        // are lowered, the row is deleted, the first cache row with that UID is dropped, and the
        // removed tag text is returned; with no such cache row only Changed is raised.
        string tags = GetTags(uid);
        DataService.DecreaseTagCounts(tags);
        LibraryDatabase.ExecuteSql(string.Format("DELETE FROM {0} WHERE {1} = {2}", UnitsTable, UidColumn, uid));
        LibraryDatabase.WaitForWorker();
        int row = 0;
        while (row < UnitCache.Rows.Count) {
            if (Convert.ToInt32(UnitCache.Rows[row][UidColumn]) == uid) {
                break;
            }
            row++;
        }
        if (row < UnitCache.Rows.Count) {
            UnitCache.Rows.RemoveAt(row);
        }
        Changed.Invoke();
        return tags;
    }

    internal static void UpdateText1(string oldText, string newText, int uid) {
        // An unchanged title writes nothing and does not raise Changed.
        if (oldText == newText) {
            return;
        }
        // SQLite is updated first, then the cache row with this UID is patched after any load
        // finishes; a UID missing from the cache leaves the cache as it is.
        LibraryDatabase.ExecuteStatement(BuildUpdateCommand(Text1Column, newText, uid));
        LibraryDatabase.WaitForWorker();
        int row = 0;
        while (row < UnitCache.Rows.Count) {
            if (Convert.ToInt32(UnitCache.Rows[row][UidColumn]) == uid) {
                break;
            }
            row++;
        }
        if (row < UnitCache.Rows.Count) {
            UnitCache.Rows[row][Text1Column] = newText;
        }
        Changed.Invoke();
    }

    internal static void UpdateText2(string oldText, string newText, int uid) {
        // Same flow as UpdateText1 but for Text2; equal strings write nothing and raise no
        // Changed.
        if (oldText == newText) {
            return;
        }
        LibraryDatabase.ExecuteStatement(BuildUpdateCommand(Text2Column, newText, uid));
        LibraryDatabase.WaitForWorker();
        int row = 0;
        while (row < UnitCache.Rows.Count) {
            if (Convert.ToInt32(UnitCache.Rows[row][UidColumn]) == uid) {
                break;
            }
            row++;
        }
        if (row < UnitCache.Rows.Count) {
            UnitCache.Rows[row][Text2Column] = newText;
        }
        Changed.Invoke();
    }

    internal static void SaveRichText(RichTextDocument document, int uid) {
        // Nothing is saved unless Modified is set. Otherwise the plain text goes to Text2 and the
        // compressed rich text to RichText in one batch, while the cache gets only the plain text,
        // since it has no RichText column.
        if (document.Modified) {
            List<QueryInfo> commands = new List<QueryInfo>();
            commands.Add(BuildUpdateCommand(Text2Column, document.PlainText, uid));
            LibraryDatabase.WaitForWorker();
            int row = 0;
            while (row < UnitCache.Rows.Count) {
                if (Convert.ToInt32(UnitCache.Rows[row][UidColumn]) == uid) {
                    break;
                }
                row++;
            }
            if (row < UnitCache.Rows.Count) {
                UnitCache.Rows[row][Text2Column] = document.PlainText;
            }
            QueryInfo richCommand = new QueryInfo();
            richCommand.CommandText = string.Format("UPDATE {0} SET {1} = @richtextCompressed WHERE {2} = {3}", UnitsTable, RichTextColumn, UidColumn, uid);
            richCommand.SQLiteParameterList = new[] {
                new System.Data.SQLite.SQLiteParameter("@richtextCompressed", System.Data.DbType.Binary) {
                    Value = document.CompressRichText()
                }
            };
            commands.Add(richCommand);
            if (commands.Count > 0) {
                LibraryDatabase.ExecuteBatch(commands);
            }
            Changed.Invoke();
        }
    }

    internal static string UpdateTags(string oldTags, string newTags, int uid, out List<string> addedTags, out List<string> removedTags) {
        // Equal strings short-circuit with empty added and removed lists and no writes.
        if (oldTags == newTags) {
            addedTags = new List<string>();
            removedTags = new List<string>();
            return newTags;
        }
        var oldList = DataService.SplitTags(oldTags).ToList();
        var newList = DataService.SplitTags(newTags);
        // Set differences drive the count changes: old A, B and new B, C yield added [C] and
        // removed [A], so only C rises and only A falls while B is untouched.
        addedTags = newList.Except(oldList).ToList();
        removedTags = oldList.Except(newList).ToList();
        DataService.IncreaseTagCounts(addedTags.ToArray());
        DataService.DecreaseTagCounts(removedTags.ToArray());
        // The joined new list, not the newTags argument as passed, is what gets stored, patched
        // into the cache and returned.
        string tagText = DataService.JoinTags(newList);
        LibraryDatabase.ExecuteStatement(BuildUpdateCommand(TagsColumn, tagText, uid));
        LibraryDatabase.WaitForWorker();
        int row = 0;
        while (row < UnitCache.Rows.Count) {
            if (Convert.ToInt32(UnitCache.Rows[row][UidColumn]) == uid) {
                break;
            }
            row++;
        }
        if (row < UnitCache.Rows.Count) {
            UnitCache.Rows[row][TagsColumn] = tagText;
        }
        Changed.Invoke();
        return tagText;
    }

    private static QueryInfo BuildUpdateCommand(string column, string newValue, int uid) {
        QueryInfo command = new QueryInfo();
        // Column name and UID are formatted into the SQL text and only the new value is a
        // parameter; every caller here passes one of the column constants.
        command.CommandText = string.Format("UPDATE {0} SET {1} = @newString WHERE {2} = {3}", UnitsTable, column, UidColumn, uid);
        command.SQLiteParameterList = new[] { new System.Data.SQLite.SQLiteParameter("@newString", newValue) };
        return command;
    }

    internal static void RemoveTag(string tag) {
        // Mode 0 goes to DataService.ReplaceTag along with an empty replacement.
        ChangeTag(tag, string.Empty, 0);
    }

    internal static void RenameTag(string tag, string newTag) {
        // Mode 1 goes to DataService.ReplaceTag along with the new name.
        ChangeTag(tag, newTag, 1);
    }

    private static void ChangeTag(string tag, string newTag, int mode) {
        var commands = new List<QueryInfo>();
        LibraryDatabase.WaitForWorker();
        // Every cached row whose tag list has an element equal to tag gets one UPDATE built from
        // ReplaceTag's result and its cache value replaced, and the inner loop stops so each row
        // is handled once.
        for (int row = 0; row < UnitCache.Rows.Count; row++) {
            string[] tags = DataService.SplitTags(UnitCache.Rows[row][TagsColumn].ToString());
            int index = 0;
            while (index < tags.Length) {
                if (tags[index] == tag) {
                    string tagText = DataService.ReplaceTag(UnitCache.Rows[row][TagsColumn].ToString(), tag, newTag, mode);
                    QueryInfo command = new QueryInfo();
                    command.CommandText = string.Format("UPDATE {0} SET {1} = @newTags WHERE {2}={3}", UnitsTable, TagsColumn, UidColumn, UnitCache.Rows[row][UidColumn]);
                    command.SQLiteParameterList = new[] { new System.Data.SQLite.SQLiteParameter("@newTags", tagText) };
                    commands.Add(command);
                    UnitCache.Rows[row][TagsColumn] = tagText;
                    break;
                }
                index++;
            }
        }
        // All row updates run in one batch after the cache has already been changed, and Changed
        // is raised even when no row held the tag.
        LibraryDatabase.ExecuteBatch(commands);
        Changed.Invoke();
    }

    /// <summary>
    /// Signature of Changed: it carries no details, so handlers learn nothing about which rows
    /// changed.
    /// </summary>
    public delegate void ChangedHandler();

    /// <summary>
    /// Larger values rank higher, and NotMatch is -1 so it sorts below every match.
    /// </summary>
    private enum MatchLevel {
        /// <summary>
        /// Exact tag matches and exact Word or Article title matches share this top rank.
        /// </summary>
        TagsFullMatch = 4,
        LongMatch = 3,
        TagsMatch = 2,
        TitleMatch = 1,
        /// <summary>
        /// Match is 0, so a test such as textLevel &lt; LongMatch is true for Match, TitleMatch and
        /// TagsMatch alike.
        /// </summary>
        Match = 0,
        NotMatch = -1
    }
}
