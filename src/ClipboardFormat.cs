/// <summary>
/// Two clipboard formats, RTF and HTML, numbered one and two.
/// </summary>
internal enum ClipboardFormat
{
    RTF = 1,
    HTML = 2,
}
