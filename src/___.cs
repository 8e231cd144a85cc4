using System.Windows.Forms;

internal class ParagraphStyle
{
	internal string FontName;

	internal string FontSize;

	private string lineSpacing;

	internal string LineSpacing
	{
		get
		{
			return this.lineSpacing;
		}
		set
		{
			// Maps the Chinese display names to numeric multipliers; any other value leaves the
			// stored spacing unchanged.
			if (value == "单倍行距")
			{
				this.lineSpacing = "1";
				return;
			}
			if (!(value == "1.5 倍行距"))
			{
				if (value == "2 倍行距")
				{
					this.lineSpacing = "2";
				}
				return;
			}
			this.lineSpacing = "1.5";
		}
	}
}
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
		this.TagText = summary;
		this.Data = data;
	}
}
/// <summary>
/// Defaults mean an empty search, enabled state and no remembered path until set.
/// </summary>
internal class ViewState
{
	internal string SearchKeyword = string.Empty;

	internal bool IsEnabled = true;

	internal string LastPath = string.Empty;
}
