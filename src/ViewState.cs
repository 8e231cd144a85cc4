/// <summary>
/// The search a tab last showed: its keyword, whether it was a keyword search (else a tag
/// search), and its status text.
/// </summary>
internal class ViewState
{
	internal string SearchKeyword = string.Empty;

	internal bool IsKeywordSearch = true;

	internal string StatusText = string.Empty;
}
