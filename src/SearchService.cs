/*
 * Searches three library tables read through LibraryDatabase.ReadTable: Outlines, Sentences and
 * SentenceStructures. BuildSearchTable splits the query into whitespace-separated keywords and
 * keeps a row only when every keyword matches one of its tags or text fields, with containment
 * counted in either direction. QueryResults looks for rows carrying exactly one given tag. Both
 * fill the columns Type, TypeIndex, Text1, Text2, Tags and Relation. The rows are then merged into
 * a new table whose first column, 序号, numbers them from 1.
 */
#region using

using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text.RegularExpressions;

#endregion

public class SearchService
{
    /// <summary>
    /// Both search methods also accept 4, which gives a table with the columns but no result rows.
    /// Any other value returns null.
    /// </summary>
    public const int SearchAll = 0; //TSS
    public const int SearchOutlines = 1; //T
    public const int SearchSentences = 2; //S
    public const int SearchStructures = 3; //SS

    public static string DataBaseFileName = "DefaultData.gwdb";

    /// <summary>
    ///     搜索关键字的方法
    /// </summary>
    /// <param name="keyWord">关键词</param>
    /// <param name="searchType">搜索的数据库序号</param>
    /// <returns></returns>
    public static DataTable BuildSearchTable(string keyWord, int searchType)
    {
        // Runs of whitespace split the query, so " spring  rain " gives ["spring", "rain"]. An
        // empty or all-whitespace query gives one empty keyword, which every tag contains. Every
        // row of the searched tables then matches with Relation 1.
        var keywords = Regex.Split(keyWord.Trim(), @"\s{1,}");
        var resultTable = new DataTable();
        // TypeIndex sets the order of result kinds: 1 outline, 2 sentence, 3 sentence structure.
        // Relation is 0 when every match came from text fields.
        resultTable.Columns.Add("Type", typeof(string));
        resultTable.Columns.Add("TypeIndex", typeof(int));
        resultTable.Columns.Add("Text1", typeof(string));
        resultTable.Columns.Add("Text2", typeof(string));
        resultTable.Columns.Add("Tags", typeof(string));
        resultTable.Columns.Add("Relation", typeof(int));
        switch (searchType)
        {
            // All three tables are combined, then ordered by kind and, within a kind, with tag
            // matches first.
            case SearchAll:
                resultTable = FindOutlines(keywords, resultTable);
                resultTable = FindSentences(keywords, resultTable);
                resultTable = FindStructures(keywords, resultTable);
                resultTable.DefaultView.Sort = "TypeIndex ASC, Relation DESC";
                // ToTable materializes the sorted view, so the merge below numbers the rows in
                // sorted order.
                resultTable = resultTable.DefaultView.ToTable();
                break;
            case SearchOutlines:
                resultTable = FindOutlines(keywords, resultTable);
                resultTable.DefaultView.Sort = "Relation DESC";
                resultTable = resultTable.DefaultView.ToTable();
                break;
            case SearchSentences:
                resultTable = FindSentences(keywords, resultTable);
                resultTable.DefaultView.Sort = "Relation DESC";
                resultTable = resultTable.DefaultView.ToTable();
                break;
            case SearchStructures:
                resultTable = FindStructures(keywords, resultTable);
                resultTable.DefaultView.Sort = "Relation DESC";
                resultTable = resultTable.DefaultView.ToTable();
                break;
            // The table keeps its columns but gets no rows.
            case 4:
                break;
            default:
                return null;
        }

        // Merging into a table whose only column is the auto-increment 序号 adds the six result
        // columns after it. Each incoming row gets the next number: 1, 2, 3 and so on.
        var newtable = new DataTable();
        var dataColumn = new DataColumn();
        dataColumn.ColumnName = "序号";
        dataColumn.AutoIncrement = true;
        dataColumn.AutoIncrementSeed = 1;
        dataColumn.AutoIncrementStep = 1;
        newtable.Columns.Add(dataColumn);
        newtable.Merge(resultTable);
        return newtable;
    }

    /// <summary>
    ///     关键词搜索方法，查找词句
    /// </summary>
    /// <param name="keywords">关键词素组</param>
    /// <param name="resultTable">返回表格</param>
    /// <returns></returns>
    private static DataTable FindSentences(string[] keywords, DataTable resultTable)
    {
        // A keyword counts when it matches a tag through MatchesAnyTag, or else when it and the
        // Text field contain one another. Each keyword adds at most one, so reaching
        // keywords.Length means every keyword matched. With no tag hits, keywords "spring" and
        // "rain" against Text "spring rain falls" count 2 and the row is kept. Against "spring
        // wind" they count 1, and the row is skipped.
        var sentencesReader = LibraryDatabase.ReadTable("Sentences");
        int totalNumber;
        var tagMatched = false;

        while (sentencesReader.Read())
        {
            totalNumber = 0;
            tagMatched = false;

            for (var j = 0; j < keywords.Length; j++)
            {
                if (MatchesAnyTag(keywords[j], sentencesReader["Tags"].ToString()))
                {
                    totalNumber++;
                    // Relation becomes 1 when any keyword matched a tag. Example: keywords "a b"
                    // where only "a" hits a tag give Relation 1.
                    tagMatched = true;
                }
                else
                {
                    // Containment is tested both ways, so a keyword that holds the whole Text also
                    // counts. An empty Text therefore matches any keyword, because every string
                    // contains the empty string.
                    if (sentencesReader["Text"].ToString().Contains(keywords[j]) ||
                        keywords[j].Contains(sentencesReader["Text"].ToString())) totalNumber++;
                }
            }

            if (totalNumber < keywords.Length) continue;

            // Sentence rows have no heading, so Text1 gets the fixed placeholder "无" and the
            // sentence goes in Text2.
            if (tagMatched)
                resultTable.Rows.Add("词句", 2, "无", sentencesReader["Text"], sentencesReader["Tags"], 1);
            else
                resultTable.Rows.Add("词句", 2, "无", sentencesReader["Text"], sentencesReader["Tags"], 0);
        }

        sentencesReader.Close();

        return resultTable;
    }

    /// <summary>
    ///     关键词搜索方法，查找提纲
    /// </summary>
    /// <param name="keywords"></param>
    /// <param name="resultTable"></param>
    /// <returns></returns>
    private static DataTable FindOutlines(string[] keywords, DataTable resultTable)
    {
        // Uses the same scoring as FindSentences, but a keyword with no tag match may be found in
        // either the Words or the Text field, again with containment tested both ways. Matching
        // rows put Words in Text1 and Text in Text2.
        var outlineReader = LibraryDatabase.ReadTable("Outlines");
        int totalNumber;
        var tagMatched = false;
        while (outlineReader.Read())
        {
            totalNumber = 0;
            tagMatched = false;
            for (var j = 0; j < keywords.Length; j++)
            {
                if (MatchesAnyTag(keywords[j], outlineReader["Tags"].ToString()))
                {
                    totalNumber++;
                    tagMatched = true;
                }
                else
                {
                    if (outlineReader["Words"].ToString().Contains(keywords[j]) ||
                        keywords[j].Contains(outlineReader["Words"].ToString()) ||
                        outlineReader["Text"].ToString().Contains(keywords[j]) ||
                        keywords[j].Contains(outlineReader["Text"].ToString()))
                        totalNumber++;
                }
            }

            if (totalNumber < keywords.Length) continue;

            if (!tagMatched)
                resultTable.Rows.Add("提纲", 1, outlineReader["Words"], outlineReader["Text"],
                    outlineReader["Tags"], 0);
            else
                resultTable.Rows.Add("提纲", 1, outlineReader["Words"], outlineReader["Text"],
                    outlineReader["Tags"], 1);
        }

        outlineReader.Close();
        return resultTable;
    }

    /// <summary>
    ///     关键词搜索方法，查找句式
    /// </summary>
    /// <param name="keywords"></param>
    /// <param name="resultTable"></param>
    /// <returns></returns>
    private static DataTable FindStructures(string[] keywords, DataTable resultTable)
    {
        // Uses the same scoring over the Text and Examples fields. Matching rows put Text in Text1
        // and Examples in Text2.
        var structureReader = LibraryDatabase.ReadTable("SentenceStructures");
        int totalNumber;
        var tagMatched = false;

        while (structureReader.Read())
        {
            totalNumber = 0;
            tagMatched = false;
            for (var j = 0; j < keywords.Length; j++)
            {
                if (MatchesAnyTag(keywords[j], structureReader["Tags"].ToString()))
                {
                    totalNumber++;
                    tagMatched = true;
                }
                else
                {
                    if (structureReader["Text"].ToString().Contains(keywords[j]) ||
                        keywords[j].Contains(structureReader["Text"].ToString()) ||
                        structureReader["Examples"].ToString().Contains(keywords[j]) ||
                        keywords[j].Contains(structureReader["Examples"].ToString())) totalNumber++;
                }
            }

            if (totalNumber < keywords.Length) continue;

            if (!tagMatched)
                resultTable.Rows.Add("句式", 3, structureReader["Text"],
                    structureReader["Examples"], structureReader["Tags"], 0);
            else
                resultTable.Rows.Add("句式", 3, structureReader["Text"],
                    structureReader["Examples"], structureReader["Tags"], 1);
        }

        structureReader.Close();

        return resultTable;
    }

    public static DataTable QueryResults(int tagUid, int searchType)
    {
        var tagName = DataService.GetTagName(tagUid);
        // The int overload gets a keyword from DataService.GetTagName(tagUid) and runs the exact-tag search
        // only when TextValidator.IsEmpty rejects it; otherwise it returns a table with no columns.
        if (!TextValidator.IsEmpty(tagName)) return QueryResults(tagName, searchType);
        return new DataTable();
    }

    /// <summary>
    /// A row is returned only when keyWord equals one of its "；"-separated tags. Text fields are
    /// never looked at, so every returned row gets Relation 1.
    /// </summary>
    public static DataTable QueryResults(string keyWord, int searchType)
    {
        var resultTable = new DataTable();
        resultTable.Columns.Add("Type", typeof(string));
        resultTable.Columns.Add("TypeIndex", typeof(int));
        resultTable.Columns.Add("Text1", typeof(string));
        resultTable.Columns.Add("Text2", typeof(string));
        resultTable.Columns.Add("Tags", typeof(string));
        resultTable.Columns.Add("Relation", typeof(int));
        switch (searchType)
        {
            case SearchAll:
            {
                var reader = LibraryDatabase.ReadTable("Outlines");
                while (reader.Read())
                {
                    // Unlike BuildSearchTable, keyWord is neither trimmed nor split, so "spring
                    // rain" only matches a tag that is exactly "spring rain".
                    if (EqualsAnyTag(keyWord, reader["Tags"].ToString()))
                        resultTable.Rows.Add("提纲", 1, reader["Words"], reader["Text"], reader["Tags"], 1);
                }

                // Each table's reader is closed before the next one is read.
                reader.Close();
                reader = LibraryDatabase.ReadTable("Sentences");
                while (reader.Read())
                {
                    if (EqualsAnyTag(keyWord, reader["Tags"].ToString()))
                        resultTable.Rows.Add("词句", 2, "无", reader["Text"], reader["Tags"], 1);
                }

                reader.Close();
                reader = LibraryDatabase.ReadTable("SentenceStructures");
                while (reader.Read())
                {
                    if (EqualsAnyTag(keyWord, reader["Tags"].ToString()))
                        resultTable.Rows.Add("句式", 3, reader["Text"], reader["Examples"], reader["Tags"], 1);
                }

                reader.Close();
                break;
            }
            case SearchOutlines:
            {
                var reader = LibraryDatabase.ReadTable("Outlines");
                while (reader.Read())
                {
                    if (EqualsAnyTag(keyWord, reader["Tags"].ToString()))
                        resultTable.Rows.Add("提纲", 1, reader["Words"], reader["Text"], reader["Tags"], 1);
                }

                reader.Close();
                break;
            }
            case SearchSentences:
            {
                var reader = LibraryDatabase.ReadTable("Sentences");
                while (reader.Read())
                {
                    if (EqualsAnyTag(keyWord, reader["Tags"].ToString()))
                        resultTable.Rows.Add("词句", 2, "无", reader["Text"], reader["Tags"], 1);
                }

                reader.Close();
                break;
            }
            case SearchStructures:
            {
                var reader = LibraryDatabase.ReadTable("SentenceStructures");
                while (reader.Read())
                {
                    if (EqualsAnyTag(keyWord, reader["Tags"].ToString()))
                        resultTable.Rows.Add("句式", 3, reader["Text"], reader["Examples"], reader["Tags"], 1);
                }

                reader.Close();
                break;
            }
            case 4:
                break;
            default: return null;
        }

        resultTable.DefaultView.Sort = "TypeIndex ASC, Relation DESC";
        // As in BuildSearchTable, the auto-increment 序号 column comes first and the result columns
        // are merged after it.
        var newtable = new DataTable();
        var dataColumn = new DataColumn();
        dataColumn.ColumnName = "序号";
        dataColumn.AutoIncrement = true;
        dataColumn.AutoIncrementSeed = 1;
        dataColumn.AutoIncrementStep = 1;
        newtable.Columns.Add(dataColumn);
        newtable.Merge(resultTable);
        return newtable;
    }

    /// <summary>
    ///     判断关键词keyword与以“；”分隔的标签tagText中的任一标签是否相互包含
    /// </summary>
    /// <param name="keyword"></param>
    /// <param name="tagText"></param>
    /// <returns></returns>
    private static bool MatchesAnyTag(string keyword, string tagText)
    {
        // Tags are split only on the full-width semicolon "；". An empty field or a trailing
        // separator leaves an empty tag, which is skipped: every keyword contains it.
        var strings = Regex.Split(tagText, "；");
        var i = 0;
        while (i < strings.Length)
        {
            // Either direction counts. Keyword "early spring" matches tag "spring" through the
            // first test, and keyword "spring" matches tag "spring rain" through the second.
            if (strings[i].Length > 0 && keyword.Contains(strings[i]))
                return true;
            if (strings[i].Contains(keyword))
                return true;
            i++;
        }

        return false;
    }

    /// <summary>
    ///     判断关键词keyword是否等于以“；”分隔的标签tagText中的任一标签
    /// </summary>
    /// <param name="keyword"></param>
    /// <param name="tagText"></param>
    /// <returns></returns>
    private static bool EqualsAnyTag(string keyword, string tagText)
    {
        // Each tag is compared with case-sensitive ordinal equality. A Tags field that is empty or
        // ends with "；" yields an empty tag, which an empty keyword equals.
        var strings = Regex.Split(tagText, "；");
        var i = 0;
        while (i < strings.Length)
        {
            if (keyword.Equals(strings[i]))
                return true;

            i++;
        }

        return false;
    }

    internal static string TrimValue(string keyWord) => keyWord.Trim();

    internal static string[] SplitByPattern(string keyWord, string pattern) => Regex.Split(keyWord, pattern);

    internal static DataTable CreateDataTable() => new DataTable();

    internal static DataColumnCollection GetColumns(DataTable resultTable) => resultTable.Columns;

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

    internal static DataColumn AddColumn(DataColumnCollection columns, string name, Type type) => columns.Add(name, type);

    internal static DataView GetDefaultView(DataTable resultTable) => resultTable.DefaultView;

    internal static void SetSort(DataView view, string sort) => view.Sort = sort;

    internal static DataTable ToTable(DataView view) => view.ToTable();

    internal static DataColumn CreateColumn() => new DataColumn();

    internal static void SetColumnName(DataColumn dataColumn, string name) => dataColumn.ColumnName = name;

    internal static void SetAutoIncrement(DataColumn dataColumn, bool value) => dataColumn.AutoIncrement = value;

    internal static void SetAutoIncrementSeed(DataColumn dataColumn, long seed) => dataColumn.AutoIncrementSeed = seed;

    internal static void SetAutoIncrementStep(DataColumn dataColumn, long step) => dataColumn.AutoIncrementStep = step;

    internal static void AddColumnObject(DataColumnCollection columns, DataColumn dataColumn) => columns.Add(dataColumn);

    internal static void MergeTables(DataTable newtable, DataTable resultTable) => newtable.Merge(resultTable);

    internal static object GetReaderValue(DbDataReader reader, string name) => reader[name];

    internal static string ObjectToText(object value) => value.ToString();

    internal static bool ContainsValue(string text, string value) => text.Contains(value);

    internal static DataRowCollection GetRows(DataTable resultTable) => resultTable.Rows;

    internal static DataRow AddRow(DataRowCollection rows, object[] values) => rows.Add(values);

    internal static bool ReadNext(DbDataReader reader) => reader.Read();

    internal static void CloseReader(DbDataReader reader) => reader.Close();

    internal static bool EqualsValue(string text, string value) => text.Equals(value);
}
