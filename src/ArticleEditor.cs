using System;
using System.Windows.Forms;

/// <summary>
/// The editor of an article's rich content: one RichTextDocument filling the control, and the
/// search term the user looked for, which Ctrl+F finds in the content.
/// </summary>
public class ArticleEditor : UserControl
{
	/// <summary>
	/// The box holding the content; leaving it is what saves the content.
	/// </summary>
	public RichTextDocument ContentBox { get; private set; }

	/// <summary>
	/// The term the content was looked up by: the last keyword of a keyword search.
	/// </summary>
	public string SearchTerm { get; set; } = "";

	public bool IsReadOnly
	{
		get
		{
			return ContentBox.ReadOnly;
		}
		set
		{
			ContentBox.ReadOnly = value;
		}
	}

	internal bool HasSearchTerm
	{
		get
		{
			return !string.IsNullOrEmpty(SearchTerm);
		}
	}

	public ArticleEditor()
	{
		ContentBox = new RichTextDocument();
		ContentBox.Dock = DockStyle.Fill;
		ContentBox.BorderStyle = BorderStyle.None;
		ContentBox.HideSelection = false;
		Controls.Add(ContentBox);
	}

	/// <summary>
	/// Selects the first place of the term in the content and scrolls to it.
	/// </summary>
	public void SelectWord()
	{
		SelectNextWord(0);
	}

	/// <summary>
	/// Ctrl+F: puts the focus in the content and selects the next place of the term after the
	/// selection, starting over from the top after the last one.
	/// </summary>
	public void DoFindAction()
	{
		ContentBox.Focus();
		if (!SelectNextWord(ContentBox.SelectionStart + ContentBox.SelectionLength))
		{
			SelectNextWord(0);
		}
	}

	private bool SelectNextWord(int start)
	{
		if (!HasSearchTerm || start > ContentBox.TextLength)
		{
			return false;
		}
		int index = ContentBox.Text.IndexOf(SearchTerm, start, StringComparison.Ordinal);
		if (index < 0)
		{
			return false;
		}
		ContentBox.Select(index, SearchTerm.Length);
		ContentBox.ScrollToCaret();
		return true;
	}
}
