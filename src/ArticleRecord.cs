/// <summary>
/// Carries one article's kind, title, tag text, content, a second text and its data together in one
/// object.
/// </summary>
internal class ArticleRecord
{
	internal Article Article;

	internal string Title;

	internal string Tags;

	internal string Content;

	internal string TagText;

	internal byte[] Data;

	internal ArticleRecord(Article article, string title, string tags, string content, string summary, byte[] data)
	{
		this.Article = article;
		this.Title = title;
		this.Tags = tags;
		this.Content = content;
		// TagText is filled from the constructor's summary argument.
		this.TagText = summary;
		this.Data = data;
	}
}
