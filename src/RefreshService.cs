/// <summary>
/// MainForm calls Check when it is first shown and again on a timer every five to six minutes.
/// </summary>
internal static class RefreshService
{
    /// <summary>
    /// Does nothing: no caller passes it anything or reads a result or state from it, so there is
    /// nothing in the program for it to check.
    /// </summary>
    internal static void Check()
    {
    }
}
