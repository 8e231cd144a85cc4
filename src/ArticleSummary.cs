/// <summary>
/// Holds one AllTags row for an import: Caption is the name, Description the parent, Rank the
/// favourite mark and Count the linked count.
/// </summary>
internal class ArticleSummary
{
	internal string Caption;
	internal string Description;
	internal int Rank;
	internal int Count;
}
