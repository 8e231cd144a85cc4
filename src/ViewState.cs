/// <summary>
/// Defaults mean an empty search, enabled state and no remembered path until set.
/// </summary>
internal class ViewState
{
	internal string SearchKeyword = string.Empty;

	internal bool IsEnabled = true;

	internal string LastPath = string.Empty;
}
