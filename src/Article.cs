/// <summary>
/// Numbered material kinds from one: outline, sentence, sentence structure, word, article.
/// </summary>
internal enum Article
{
    Outline = 1,
    Sentence = 2,
    SentenceStructure = 3,
    Word = 4,
    Article = 5,
}
