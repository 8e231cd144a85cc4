/// <summary>
/// Same numbering as Article for kinds one to five, plus All (0) and Web (6).
/// </summary>
internal enum ItemKind
{
    All = 0,
    Outlines = 1,
    Sentences = 2,
    SentenceStructures = 3,
    Words = 4,
    Articles = 5,
    Web = 6,
}
