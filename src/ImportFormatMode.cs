/// <summary>
/// Three import choices: keep source formatting, match default formatting, or plain text.
/// </summary>
internal enum ImportFormatMode
{
    ReserveSourceFormat = 0,
    MatchDefaultFormat = 1,
    PlainText = 2,
}
