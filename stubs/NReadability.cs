// Stands in for NReadability (the NReadability package, a C# port of Arc90's readability), which is
// not served here. Only what the program calls: NReadabilityTranscoder.Transcode,
// TranscodingInput(html), TranscodingResult.ExtractedTitle / ExtractedContent. The readability
// work is done by the SmartReader package; the content comes back, as NReadability gives it, as an
// HTML page with the article inside div#readInner.
using SmartReader;

namespace NReadability
{
    public class TranscodingInput
    {
        public TranscodingInput(string htmlContent)
        {
            HtmlContent = htmlContent;
        }

        public string HtmlContent { get; private set; }
    }

    public class TranscodingResult
    {
        public string ExtractedTitle { get; internal set; }

        public string ExtractedContent { get; internal set; }
    }

    public class NReadabilityTranscoder
    {
        /// <summary>
        /// The page has no address here; SmartReader only uses it to resolve relative links.
        /// </summary>
        private const string PageUri = "http://localhost/";

        public TranscodingResult Transcode(TranscodingInput transcodingInput)
        {
            SmartReader.Article article = new Reader(PageUri, transcodingInput.HtmlContent).GetArticle();
            return new TranscodingResult
            {
                ExtractedTitle = article.Title,
                ExtractedContent = "<html><body><div id=\"readInner\">" + article.Content + "</div></body></html>",
            };
        }
    }
}
