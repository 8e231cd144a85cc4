/// <summary>
/// Three source selectors for a charset lookup: charset, code page, font signature.
/// </summary>
internal enum CharsetInfo
{
    TCI_SRCCHARSET = 1,
    TCI_SRCCODEPAGE = 2,
    TCI_SRCFONTSIG = 3,
}
