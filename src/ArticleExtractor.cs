/*
 * Downloads web pages and turns their HTML into plain-text articles, each returned as an
 * ArticleTag whose Key holds the title and whose Value holds the body text. The three entry points
 * load HTML into an HtmlAgilityPack document, pick the title and body nodes by XPath, and pass the
 * body to one of two recursive walkers. ExtractReadableArticle first runs the page through the
 * NReadability transcoder and walks that output instead. Both walkers pass one WhitespaceState by
 * reference through every recursive call and into AppendChars, so whitespace collapses across node
 * boundaries. The one-line members at the end each wrap a single expression.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using NReadability;

#endregion

/// <summary>
///     text / content /  body
/// </summary>
internal static class ArticleExtractor
{
    /// <summary>
    /// The walkers descend into these elements without adding line breaks, so their text stays on
    /// the current line. Any other element name that is not in SkippedTags, including the node a
    /// caller passes in, is treated as a block. "script" is also listed in SkippedTags, which is
    /// checked first, so script content is still dropped.
    /// </summary>
    private static readonly HashSet<string> InlineTags = new HashSet<string>
    {
        "b", "big", "i", "small", "tt", "abbr", "acronym", "cite", "code", "dfn", "em", "kbd", "strong",
        "samp", "var", "a", "bdo", "br", "img", "map", "object", "q", "script", "span", "sub", "sup", "button",
        "input", "label", "select", "textarea"
    };

    /// <summary>
    ///     标记为不要处理的标记
    /// </summary>
    private static readonly HashSet<string> SkippedTags = new HashSet<string>
    {
        "script", "style"
    };

    /// <summary>
    ///     @param url 需要访问的url地址
    ///     @param encoding 获取数据的编码格式
    /// </summary>
    internal static string DownloadText(string url, Encoding encoding)
    {
        // Fetches the raw bytes and decodes them with the encoding the caller passes in, whatever
        // charset the server or the page declares. Any exception during the download is caught and
        // turned into a null return, and both callers in this class check for that null.
        using (var web = CreateWebClient())
        {
            byte[] streams;
            try
            {
                streams = DownloadBytes(web, url);
            }
            catch
            {
                return null;
            }

            return DecodeBytes(encoding, streams); //直接使用指定的编码类型
        }
    }

    /// <summary>
    /// Takes the title from the page's &lt;title&gt; element and the text from &lt;body&gt;, with
    /// the page decoded as UTF-8. A failed download or an unparsed document returns null. A missing
    /// title or body element only leaves Key or Value empty.
    /// </summary>
    internal static ArticleTag FetchArticleFromUrl(string URL)
    {
        var result = new ArticleTag();
        var HTML = DownloadText(URL, GetUtf8Encoding());
        if (HTML == null) return null;
        var htmdoc = CreateHtmlDocument();
        LoadHtmlText(htmdoc, HTML);
        if (GetDocumentNode(htmdoc) != null)
        {
            var tlenode = SelectNode(GetDocumentNode(htmdoc), "//title");
            var title = tlenode != null ? GetInnerText(tlenode) : string.Empty; // 捕获文章标题
            // Line breaks inside the title are deleted, not replaced by spaces, so "Part
            // one\r\nPart two" becomes "Part onePart two". Outer whitespace is then trimmed.
            title = ReplaceByPattern(title, @"[\n\r]", "").Trim();
            result.Key = title;
            var texnode = SelectNode(GetDocumentNode(htmdoc), "//body");
            result.Value = texnode != null ? ExtractPlainText(texnode) : string.Empty; // 捕获文章内容
            return result;
        }

        return null;
    }

    /// <summary>
    /// Works on HTML the caller already has. The title comes from one of two fixed div selectors,
    /// chosen by whether the raw HTML contains the text render-detail-titles anywhere, not only in
    /// a class attribute. The body comes from running the whole HTML through NReadability. Returns
    /// null when the title div is missing or its text is empty after cleanup. When the title is
    /// found but the body div is not, Value is an empty string.
    /// </summary>
    internal static ArticleTag ExtractReadableArticle(string html)
    {
        var result = new ArticleTag();
        var htmdoc = CreateHtmlDocument();
        LoadHtmlText(htmdoc, html);
        if (GetDocumentNode(htmdoc) != null)
        {
            string titlePath;
            bool repeatTitle;
            // repeatTitle records which layout matched. Only the render-detail-titles layout gets
            // the title put in front of the body text.
            if (ContainsText(html, "render-detail-titles"))
            {
                titlePath = "//div[@class='render-detail-titles']";
                repeatTitle = true;
            }
            else
            {
                titlePath = "//div[@id='Cd1smadng91s00']";
                repeatTitle = false;
            }

            // SelectSingleNode returns the first match, so only the first matching div supplies
            // the title.
            var tlenode = SelectNode(GetDocumentNode(htmdoc), titlePath);
            if (tlenode != null)
            {
                var title = GetInnerText(tlenode);
                title = ReplaceByPattern(title, @"[\n\r]", "").Trim(); // 捕获文章标题
                // A title made only of line breaks and spaces also ends up empty here, and the
                // page is rejected.
                if (GetTextLength(title) == 0) return null;
                result.Key = title;

                var transcoder = CreateTranscoder();
                // The transcoder gets the original HTML string, not the parsed document, so it
                // parses the page on its own.
                var transcodingInput = CreateTranscodingInput(html);
                var transcodingResult = RunTranscode(transcoder, transcodingInput);

                // This value is parsed as HTML just below, and every branch after this point
                // overwrites Value.
                result.Value = transcodingResult.ExtractedContent;

                // A fresh document is needed because the transcoder output is a separate HTML
                // string. The original document is not used after this.
                htmdoc = new HtmlDocument();
                LoadHtmlText(htmdoc, result.Value);
                if (GetDocumentNode(htmdoc) != null)
                {
                    // The body is taken only from a div with id readInner in the transcoder
                    // output. Without that div, Value becomes empty rather than holding the raw
                    // output.
                    var texnode = SelectNode(GetDocumentNode(htmdoc), "//div[@id='readInner']");
                    if (texnode != null)
                    {
                        // With repeatTitle, the body starts with the title and a "\n" line feed.
                        // The walker's own line ends come from AppendLine and use
                        // Environment.NewLine.
                        var titleText = repeatTitle ? title + "\n" : string.Empty;
                        result.Value = ConcatText(titleText, ExtractFormattedText(texnode)); // 捕获文章内容
                    }
                    else
                    {
                        result.Value = string.Empty;
                    }
                }
                else
                {
                    result.Value = string.Empty;
                }

                return result;
            }

            return null;
        }

        return null;
    }

    /// <summary>
    /// Reads a page whose title sits in h2#activity-name and whose content sits in div#js_content,
    /// decoded as UTF-8. Unlike FetchArticleFromUrl, any missing piece returns null rather than a
    /// partial result, including a title that is empty after cleanup or a missing content div.
    /// </summary>
    internal static ArticleTag ExtractWeChatArticle(string URL)
    {
        var result = new ArticleTag();
        var HTML = DownloadText(URL, GetUtf8Encoding());
        if (HTML != null)
        {
            var htmdoc = CreateHtmlDocument();
            LoadHtmlText(htmdoc, HTML);
            if (GetDocumentNode(htmdoc) == null) return null;

            var tlenode = SelectNode(GetDocumentNode(htmdoc), "//h2[@id='activity-name']");
            if (tlenode == null) return null;

            var title = GetInnerText(tlenode);
            title = ReplaceByPattern(title, @"[\n\r]", "").Trim(); // 捕获文章标题
            if (GetTextLength(title) == 0) return null;

            result.Key = title;

            var texnode = SelectNode(GetDocumentNode(htmdoc), "//div[@id='js_content']");

            if (texnode == null) return null;

            result.Value = ExtractPlainText(texnode); // 捕获文章内容

            return result;
        }

        return null;
    }

    /// <summary>
    /// Wraps the single node in an array so it is processed like any child. The node itself, not
    /// only its children, goes through the block handling, so output that has visible text normally
    /// ends with a line break.
    /// </summary>
    internal static string ExtractPlainText(HtmlNode node)
    {
        var sb = CreateStringBuilder();
        var state = WhitespaceState.StartLine; // 默认是一行的开始

        AppendPlainNodes(sb, ref state, new[] { node });
        return ObjectToText(sb);
    }

    /// <summary>
    /// Text nodes go through entity decoding and AppendChars, and &lt;br&gt; forces a line break.
    /// SkippedTags are dropped together with their children, inline elements are walked in place,
    /// and any other element is framed by line breaks. state is passed by ref, so whitespace still
    /// pending at the end of one node affects the first character of the next: "a " followed by
    /// &lt;b&gt;c&lt;/b&gt; renders "a c".
    /// </summary>
    private static void AppendPlainNodes(StringBuilder sb, ref WhitespaceState state, IEnumerable<HtmlNode> hnc)
    {
        // 按HTMLNode的先后顺序遍历节点
        foreach (var hn in hnc)
            if (hn is HtmlTextNode)
            {
                // 文本节点，input it
                var htn = (HtmlTextNode) hn;

                var text = GetNodeText(htn);

                // Entities are decoded before whitespace handling, so &nbsp; arrives as U+00A0 and
                // AppendChars keeps it as a visible space.
                AppendChars(sb, ref state, ToCharArray(DecodeEntities(text)));
            }
            else
            {
                // 标签节点
                var tag = ToLowerText(GetNodeName(hn));
                // Tag names are lowercased first, so <BR> and <br> are treated alike. The break is
                // written even at the start of a line, so consecutive <br> tags produce blank
                // lines.
                if (TextEquals(tag, "br"))
                {
                    AppendNewLine(sb);
                    state = WhitespaceState.StartLine;
                }
                else if (!SkippedTags.Contains(tag))
                {
                    if (InlineTags.Contains(tag))
                    {
                        AppendPlainNodes(sb, ref state, GetChildNodes(hn));
                    }
                    else
                    {
                        // Paragraph styling is read from the raw style attribute text. Any mention
                        // of text-indent adds four spaces, and any mention of margin-bottom adds a
                        // line break. Both are written before the line-start check below, and
                        // neither changes state.
                        if (TextEquals(tag, "p") && HasAttributes(hn))
                        {
                            // text-indent:2.0em;段落缩进
                            var cssProperties = GetAttributeByName(GetAttributes(hn), "style") ??
                                                GetAttributeByName(GetAttributes(hn), "STYLE");
                            if (cssProperties != null)
                            {
                                if (ContainsText(GetAttributeValue(cssProperties).ToLower(), "text-indent"))
                                    AppendText(sb, "    ");
                                // p标签增加换行
                                if (ContainsText(GetAttributeValue(cssProperties).ToLower(), "margin-bottom"))
                                    AppendNewLine(sb);
                            }
                        }

                        // anyway tags to be insterted by a LF(new line) when previous state is not start of a new line;set state=true
                        if (state != WhitespaceState.StartLine)
                        {
                            // For example, "x<div>y</div>z" gives "x", a break, "y", a break, then
                            // "z".
                            AppendNewLine(sb);
                            state = WhitespaceState.StartLine;
                        }

                        AppendPlainNodes(sb, ref state, GetChildNodes(hn));

                        // anyway tags to be insterted by a LF(new line) after all process, if changed by traversing childnodes
                        if (state != WhitespaceState.StartLine)
                        {
                            // Because this check depends on state, an empty <div></div> at the
                            // start of a line writes nothing at all.
                            AppendNewLine(sb);
                            state = WhitespaceState.StartLine;
                        }
                    }
                }
            }
    }

    /// <summary>
    /// Used for the readability output. It works the same as ExtractPlainText except for how
    /// &lt;p&gt; is handled.
    /// </summary>
    internal static string ExtractFormattedText(HtmlNode node)
    {
        var sb = CreateStringBuilder();
        var state = WhitespaceState.StartLine; // 默认是一行的开始

        AppendFormattedNodes(sb, ref state, new[] { node });
        return ObjectToText(sb);
    }

    /// <summary>
    /// Same traversal as AppendPlainNodes, except that style attributes are ignored and every
    /// &lt;p&gt; starts with an unconditional line break. For example,
    /// "&lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;" at the start of a line yields a break, "a", a
    /// break, then another break before "b". This leaves an empty line between paragraphs.
    /// </summary>
    private static void AppendFormattedNodes(StringBuilder sb, ref WhitespaceState state, IEnumerable<HtmlNode> hnc)
    {
        // 按HTMLNode的先后顺序遍历节点
        foreach (var hn in hnc)
            if (hn is HtmlTextNode)
            {
                // 文本节点，input it
                var htn = (HtmlTextNode) hn;
                var text = GetNodeText(htn);

                AppendChars(sb, ref state, ToCharArray(DecodeEntities(text)));
            }
            else
            {
                // 标签节点
                var tag = ToLowerText(GetNodeName(hn));

                if (tag == "br")
                {
                    AppendNewLine(sb);
                    state = WhitespaceState.StartLine;
                }
                else if (!SkippedTags.Contains(tag))
                {
                    if (InlineTags.Contains(tag))
                    {
                        AppendFormattedNodes(sb, ref state, GetChildNodes(hn));
                    }
                    else
                    {
                        if (tag == "p")
                        {
                            // Setting StartLine here makes the check below do nothing for <p>, so
                            // exactly one break comes before a paragraph even when text precedes
                            // it on the same line.
                            AppendNewLine(sb);
                            state = WhitespaceState.StartLine;
                        }

                        if (state != WhitespaceState.StartLine)
                        {
                            AppendNewLine(sb);
                            state = WhitespaceState.StartLine;
                        }

                        AppendFormattedNodes(sb, ref state, GetChildNodes(hn));
                        if (state != WhitespaceState.StartLine)
                        {
                            AppendNewLine(sb);
                            state = WhitespaceState.StartLine;
                        }
                    }
                }
            }
    }

    /// <summary>
    /// Writes characters with browser-like whitespace rules tracked in state. Whitespace at the
    /// start of a line is dropped. A run of whitespace in mid-line becomes one space, written only
    /// when the next visible character arrives, so whitespace at the end of a line is not written.
    /// Example from StartLine: "  a \t b  " produces "a b" and leaves state at WhiteSpace.
    /// </summary>
    public static void AppendChars(StringBuilder sb, ref WhitespaceState state, params char[] input)
    {
        foreach (var c in input)
            if (!char.IsWhiteSpace(c))
            {
                // a pending white space is rendered as one space
                if (state == WhitespaceState.WhiteSpace)
                    AppendChar(sb, ' ');

                AppendChar(sb, c);
                state = WhitespaceState.NotWhiteSpace;
            }
            else
            {
                // when c is white space char
                if (!IsNonBreakingSpace(c))
                {
                    // collapsible white space is only remembered after text in the middle of a line
                    if (state == WhitespaceState.NotWhiteSpace) state = WhitespaceState.WhiteSpace;
                }
                else
                {
                    // non-breaking space is always rendered
                    if (state == WhitespaceState.WhiteSpace) AppendChar(sb, ' ');
                    // A non-breaking space counts as visible content. It flushes any pending
                    // space, writes a plain ASCII space and moves to NotWhiteSpace, so two U+00A0
                    // at the start of a line give two spaces.
                    AppendChar(sb, ' ');
                    state = WhitespaceState.NotWhiteSpace;
                }
            }
    }

    private static bool IsNonBreakingSpace(char c)
    {
        // Only these three code points are non-breaking. Every other char.IsWhiteSpace character,
        // including tabs and line breaks, collapses.
        return c == '\u00A0' || c == '\u2007' || c == '\u202F';
    }

    /// <summary>
    /// The using block in DownloadText disposes this client.
    /// </summary>
    internal static WebClient CreateWebClient() => new WebClient();

    internal static byte[] DownloadBytes(WebClient web, string URL) => web.DownloadData(URL);

    internal static string DecodeBytes(Encoding encoding, byte[] streams) => encoding.GetString(streams);

    internal static void DisposeResource(IDisposable resource) => resource.Dispose();

    internal static Encoding GetUtf8Encoding() => Encoding.UTF8;

    internal static HtmlDocument CreateHtmlDocument() => new HtmlDocument();

    internal static void LoadHtmlText(HtmlDocument htmdoc, string HTML) => htmdoc.LoadHtml(HTML);

    internal static HtmlNode GetDocumentNode(HtmlDocument htmdoc) => htmdoc.DocumentNode;

    internal static HtmlNode SelectNode(HtmlNode node, string Path) => node.SelectSingleNode(Path);

    internal static string GetInnerText(HtmlNode node) => node.InnerText;

    internal static string ReplaceByPattern(string title, string pattern, string replacement) => Regex.Replace(title, pattern, replacement);

    internal static string TrimText(string title) => title.Trim();

    internal static bool ContainsText(string html, string value) => html.Contains(value);

    internal static int GetTextLength(string title) => title.Length;

    internal static NReadabilityTranscoder CreateTranscoder() => new NReadabilityTranscoder();

    internal static TranscodingInput CreateTranscodingInput(string html) => new TranscodingInput(html);

    internal static TranscodingResult RunTranscode(NReadabilityTranscoder transcoder, TranscodingInput transcodingInput) =>
        transcoder.Transcode(transcodingInput);

    internal static string GetExtractedContent(TranscodingResult transcodingResult) => transcodingResult.ExtractedContent;

    /// <summary>
    /// This is plain string concatenation, so a null part counts as empty.
    /// </summary>
    internal static string ConcatText(string titleText, string extractText) => titleText + extractText;

    internal static StringBuilder CreateStringBuilder() => new StringBuilder();

    /// <summary>
    /// Used to read the text a StringBuilder has built up.
    /// </summary>
    internal static string ObjectToText(object value) => value.ToString();

    internal static string GetNodeText(HtmlTextNode htn) => htn.Text;

    internal static string DecodeEntities(string text) => HtmlEntity.DeEntitize(text);

    internal static char[] ToCharArray(string text) => text.ToCharArray();

    internal static string GetNodeName(HtmlNode hn) => hn.Name;

    internal static string ToLowerText(string tag) => tag.ToLower();

    internal static bool TextEquals(string tag, string value) => tag == value;

    internal static StringBuilder AppendNewLine(StringBuilder sb) => sb.AppendLine();

    internal static HtmlNodeCollection GetChildNodes(HtmlNode hn) => hn.ChildNodes;

    internal static bool HasAttributes(HtmlNode hn) => hn.HasAttributes;

    internal static HtmlAttributeCollection GetAttributes(HtmlNode hn) => hn.Attributes;

    internal static HtmlAttribute GetAttributeByName(HtmlAttributeCollection attributes, string name) => attributes[name];

    internal static string GetAttributeValue(HtmlAttribute cssProperties) => cssProperties.Value;

    internal static StringBuilder AppendText(StringBuilder sb, string text) => sb.Append(text);

    internal static bool MoveNextItem(IEnumerator hnc) => hnc.MoveNext();

    internal static StringBuilder AppendChar(StringBuilder sb, char c) => sb.Append(c);

    /// <summary>
    /// StartLine means nothing visible has been written on the current line, so whitespace is
    /// ignored. NotWhiteSpace means the last output was visible. WhiteSpace means one collapsed
    /// space is pending, to be written before the next visible character.
    /// </summary>
    public enum WhitespaceState
    {
        StartLine = 0, // 一行的开始
        NotWhiteSpace, // 一行中间
        WhiteSpace
    }
}
