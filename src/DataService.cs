using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

/// <summary>
/// Tags of the open library. They live in table AllTags (Name, ParentTag, IsFavoriteTag,
/// Linked_Count): ParentTag holds the parent's name ('' at the top), IsFavoriteTag 1 puts the tag
/// in the side list, Linked_Count is the number of items carrying the tag. An item's tags are one
/// text joined with the full-width "；".
/// </summary>
internal static class DataService
{
    /// <summary>
    /// Splits a tag text on "；"; empty pieces are dropped, so "" gives no tag.
    /// </summary>
    internal static string[] SplitTags(string tagText)
    {
        return tagText.Split(new[] { LibraryConstants.ListSeparator }, StringSplitOptions.RemoveEmptyEntries);
    }

    internal static string JoinTags(IEnumerable<string> tags)
    {
        return string.Join(LibraryConstants.ListSeparator, tags);
    }

    /// <summary>
    /// mode 0 drops tag from the tag text, mode 1 puts newTag in its place.
    /// </summary>
    internal static string ReplaceTag(string tagText, string tag, string newTag, int mode)
    {
        var tags = SplitTags(tagText).ToList();
        if (mode == 0)
        {
            tags.RemoveAll(t => t == tag);
        }
        else
        {
            tags = tags.Select(t => t == tag ? newTag : t).ToList();
        }
        return JoinTags(tags);
    }

    /// <summary>
    /// The parent's name, or "" for a top tag or a tag not in AllTags.
    /// </summary>
    internal static string GetParentTag(string tag)
    {
        var parent = LibraryDatabase.ScalarStatement(new QueryInfo("SELECT ParentTag FROM AllTags WHERE Name = @name", new[] { new SQLiteParameter("@name", tag) }));
        return parent == null ? string.Empty : parent.ToString();
    }

    private static bool TagExists(string tag)
    {
        return Convert.ToInt32(LibraryDatabase.ScalarStatement(new QueryInfo("SELECT count(*) FROM AllTags WHERE Name = @name", new[] { new SQLiteParameter("@name", tag) }))) > 0;
    }

    /// <summary>
    /// Each tag's count goes up by one; a tag not yet in AllTags is added at the top first.
    /// </summary>
    internal static void IncreaseTagCounts(string[] tags)
    {
        var commands = new List<QueryInfo>();
        foreach (var tag in tags)
        {
            commands.Add(new QueryInfo("INSERT OR IGNORE INTO AllTags (Name) VALUES (@name)", new[] { new SQLiteParameter("@name", tag) }));
            commands.Add(new QueryInfo("UPDATE AllTags SET Linked_Count = Linked_Count + 1 WHERE Name = @name", new[] { new SQLiteParameter("@name", tag) }));
        }
        LibraryDatabase.ExecuteBatch(commands);
    }

    internal static void DecreaseTagCounts(string tagText)
    {
        DecreaseTagCounts(SplitTags(tagText));
    }

    /// <summary>
    /// Each tag's count goes down by one, never below zero; the tag itself stays.
    /// </summary>
    internal static void DecreaseTagCounts(string[] tags)
    {
        var commands = new List<QueryInfo>();
        foreach (var tag in tags)
        {
            commands.Add(new QueryInfo("UPDATE AllTags SET Linked_Count = Linked_Count - 1 WHERE Name = @name AND Linked_Count > 0", new[] { new SQLiteParameter("@name", tag) }));
        }
        LibraryDatabase.ExecuteBatch(commands);
    }

    /// <summary>
    /// Returns false, changing nothing, when a tag of that name exists.
    /// </summary>
    internal static bool CreateTag(string tag, string parentTag)
    {
        if (TagExists(tag))
        {
            return false;
        }
        LibraryDatabase.ExecuteStatement(new QueryInfo("INSERT INTO AllTags (Name, ParentTag) VALUES (@name, @parent)", new[] { new SQLiteParameter("@name", tag), new SQLiteParameter("@parent", parentTag) }));
        return true;
    }

    /// <summary>
    /// Renames the tag, its children's parent name and the tag in every item. Returns false,
    /// changing nothing, when newTag exists.
    /// </summary>
    internal static bool RenameTag(string tag, string newTag)
    {
        if (TagExists(newTag))
        {
            return false;
        }
        LibraryDatabase.ExecuteBatch(new List<QueryInfo>
        {
            new QueryInfo("UPDATE AllTags SET Name = @newName WHERE Name = @name", new[] { new SQLiteParameter("@newName", newTag), new SQLiteParameter("@name", tag) }),
            new QueryInfo("UPDATE AllTags SET ParentTag = @newName WHERE ParentTag = @name", new[] { new SQLiteParameter("@newName", newTag), new SQLiteParameter("@name", tag) })
        });
        ArticleRepository.RenameTag(tag, newTag);
        return true;
    }

    /// <summary>
    /// Removes the tag from every item (the items stay) and from AllTags; its children move up
    /// to its parent.
    /// </summary>
    internal static bool DeleteTag(string tag)
    {
        string parentTag = GetParentTag(tag);
        ArticleRepository.RemoveTag(tag);
        return LibraryDatabase.ExecuteBatch(new List<QueryInfo>
        {
            new QueryInfo("UPDATE AllTags SET ParentTag = @parent WHERE ParentTag = @name", new[] { new SQLiteParameter("@parent", parentTag), new SQLiteParameter("@name", tag) }),
            new QueryInfo("DELETE FROM AllTags WHERE Name = @name", new[] { new SQLiteParameter("@name", tag) })
        });
    }

    /// <summary>
    /// Puts the tag under newParentTag ("" is the top).
    /// </summary>
    internal static void MoveTag(string tag, string newParentTag)
    {
        LibraryDatabase.ExecuteStatement(new QueryInfo("UPDATE AllTags SET ParentTag = @parent WHERE Name = @name", new[] { new SQLiteParameter("@parent", newParentTag), new SQLiteParameter("@name", tag) }));
    }

    /// <summary>
    /// The AllTags rows directly under parentTag ("" gives the top tags), for the tag tree.
    /// </summary>
    internal static DataTable GetChildTags(string parentTag)
    {
        return LibraryDatabase.QueryStatementTable(new QueryInfo("SELECT * FROM AllTags WHERE ParentTag = @parent ORDER BY UID", new[] { new SQLiteParameter("@parent", parentTag) }));
    }

    /// <summary>
    /// The names of the tags whose name contains filter.
    /// </summary>
    internal static List<string> QueryTags(string filter)
    {
        return ReadNames(new QueryInfo("SELECT Name FROM AllTags WHERE instr(Name, @filter) > 0 ORDER BY UID", new[] { new SQLiteParameter("@filter", filter) }));
    }

    /// <summary>
    /// Every tag name, for autocomplete.
    /// </summary>
    internal static List<string> QueryDistinctTags()
    {
        return ReadNames(new QueryInfo("SELECT Name FROM AllTags ORDER BY UID", new SQLiteParameter[0]));
    }

    /// <summary>
    /// The favourite tags shown in the side list.
    /// </summary>
    internal static List<string> GetSearchTypes()
    {
        return ReadNames(new QueryInfo("SELECT Name FROM AllTags WHERE IsFavoriteTag = 1 ORDER BY UID", new SQLiteParameter[0]));
    }

    internal static void AddSearchWord(string tag)
    {
        SetFavorite(tag, 1);
    }

    internal static void DelSearchWord(string tag)
    {
        SetFavorite(tag, 0);
    }

    internal static bool IsSearchWord(string tag)
    {
        return Convert.ToInt32(LibraryDatabase.ScalarStatement(new QueryInfo("SELECT count(*) FROM AllTags WHERE Name = @name AND IsFavoriteTag = 1", new[] { new SQLiteParameter("@name", tag) }))) > 0;
    }

    private static void SetFavorite(string tag, int favorite)
    {
        LibraryDatabase.ExecuteStatement(new QueryInfo("UPDATE AllTags SET IsFavoriteTag = @favorite WHERE Name = @name", new[] { new SQLiteParameter("@favorite", favorite), new SQLiteParameter("@name", tag) }));
    }

    /// <summary>
    /// The name of the tag whose UID is uid, or "" when there is none.
    /// </summary>
    internal static string GetTagName(int uid)
    {
        var name = LibraryDatabase.ScalarStatement(new QueryInfo("SELECT Name FROM AllTags WHERE UID = @uid", new[] { new SQLiteParameter("@uid", uid) }));
        return name == null ? string.Empty : name.ToString();
    }

    /// <summary>
    /// Adds to newTags, with count 0, the imported tags that neither the open library nor newTags
    /// hold (such as parents no imported item carries), keeping their parent and favourite mark,
    /// so the imported tree comes along whole.
    /// </summary>
    internal static void MergeTagInfo(DataTable tagInfo, DataTable allTags, List<ArticleSummary> newTags)
    {
        if (tagInfo == null)
        {
            return;
        }
        for (int row = 0; row < tagInfo.Rows.Count; row++)
        {
            string name = tagInfo.Rows[row]["Name"].ToString();
            if (allTags.Rows.Cast<DataRow>().Any(r => name.Equals(r["Name"])) || newTags.Any(t => name.Equals(t.Caption)))
            {
                continue;
            }
            newTags.Add(new ArticleSummary
            {
                Caption = name,
                Description = tagInfo.Rows[row]["ParentTag"].ToString(),
                Rank = Convert.ToInt32(tagInfo.Rows[row]["IsFavoriteTag"]),
                Count = 0
            });
        }
    }

    /// <summary>
    /// One AllTags insert per summary: Caption is the name, Description the parent, Rank the
    /// favourite mark and Count the linked count.
    /// </summary>
    internal static List<QueryInfo> BuildTagInserts(List<ArticleSummary> summaries)
    {
        var commands = new List<QueryInfo>();
        foreach (var summary in summaries)
        {
            commands.Add(new QueryInfo("INSERT INTO AllTags (Name, ParentTag, IsFavoriteTag, Linked_Count) VALUES (@name, @parent, @favorite, @count)", new[]
            {
                new SQLiteParameter("@name", summary.Caption),
                new SQLiteParameter("@parent", summary.Description),
                new SQLiteParameter("@favorite", summary.Rank),
                new SQLiteParameter("@count", summary.Count)
            }));
        }
        return commands;
    }

    private static List<string> ReadNames(QueryInfo query)
    {
        return LibraryDatabase.QueryStatementTable(query).Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).ToList();
    }
}
