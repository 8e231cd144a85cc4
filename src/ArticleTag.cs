/// <summary>
/// Holds one pair of strings, a key and its value.
/// </summary>
internal class ArticleTag
{
	internal string Key;
	internal string Value;
}
