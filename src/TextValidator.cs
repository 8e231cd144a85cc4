using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Text checks and small text helpers shared by the search, the editors and the library upgrade.
/// </summary>
internal static class TextValidator
{
    internal static bool IsEmpty(string text)
    {
        return string.IsNullOrEmpty(text);
    }

    /// <summary>
    /// Null, empty or only white space.
    /// </summary>
    internal static bool IsNullOrBlank(string text)
    {
        return string.IsNullOrWhiteSpace(text);
    }

    /// <summary>
    /// Keywords are separated by runs of white space (full-width spaces included). A blank text
    /// gives one empty keyword, so callers can always take the last element.
    /// </summary>
    internal static string[] SplitKeywords(string text)
    {
        return Regex.Split(text.Trim(), @"\s+");
    }

    internal static bool ContainsKeyword(string text, string keyword)
    {
        return text.IndexOf(keyword, StringComparison.Ordinal) >= 0;
    }

    /// <summary>
    /// position receives the index of the first hit, or -1.
    /// </summary>
    internal static bool ContainsKeyword(string text, string keyword, out int position)
    {
        position = text.IndexOf(keyword, StringComparison.Ordinal);
        return position >= 0;
    }

    /// <summary>
    /// Texts longer than length are cut to length characters followed by "...".
    /// </summary>
    internal static string Truncate(string text, int length)
    {
        if (text.Length <= length)
        {
            return text;
        }
        return text.Substring(0, length) + "...";
    }

    internal static int CountLines(string text)
    {
        return text.Split('\n').Length;
    }

    /// <summary>
    /// Every run of white space, line breaks included, becomes one space.
    /// </summary>
    internal static string CleanText(string text)
    {
        return Regex.Replace(text, @"\s+", " ");
    }

    // RTF destinations whose text is not part of the document body.
    private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
    {
        "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "footer",
        "headerl", "headerr", "footerl", "footerr", "footnote", "listtable", "listoverridetable",
        "revtbl", "rsidtbl", "generator", "xmlnstbl", "themedata", "colorschememapping",
        "latentstyles", "datastore", "fldinst", "bkmkstart", "bkmkend", "nonshppict"
    };

    /// <summary>
    /// Turns RTF into plain text: paragraph and line marks become line breaks, \'xx bytes are read
    /// in the document's code page (\ansicpg, GBK when absent), \uN characters are read and their
    /// fallback characters skipped. Text that does not start with "{\rtf" is returned unchanged.
    /// </summary>
    internal static string ClearRichTextMark(string rtf)
    {
        if (rtf == null || !rtf.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
        {
            return rtf;
        }
        var output = new StringBuilder();
        var pendingBytes = new List<byte>();
        Encoding encoding = GetEncoding(936);
        var stack = new Stack<(bool skip, int uc)>();
        bool skip = false;
        int uc = 1;
        int fallbackToSkip = 0;
        int i = 0;

        Action flushBytes = () =>
        {
            if (pendingBytes.Count > 0)
            {
                output.Append(encoding.GetString(pendingBytes.ToArray()));
                pendingBytes.Clear();
            }
        };

        while (i < rtf.Length)
        {
            char c = rtf[i];
            if (c == '{')
            {
                flushBytes();
                stack.Push((skip, uc));
                i++;
                // "{\*" marks an optional destination this reader does not know.
                if (i + 1 < rtf.Length && rtf[i] == '\\' && rtf[i + 1] == '*')
                {
                    skip = true;
                    i += 2;
                }
                continue;
            }
            if (c == '}')
            {
                flushBytes();
                if (stack.Count > 0)
                {
                    var state = stack.Pop();
                    skip = state.skip;
                    uc = state.uc;
                }
                i++;
                continue;
            }
            if (c == '\r' || c == '\n')
            {
                i++;
                continue;
            }
            if (c != '\\')
            {
                flushBytes();
                if (fallbackToSkip > 0)
                {
                    fallbackToSkip--;
                }
                else if (!skip)
                {
                    output.Append(c);
                }
                i++;
                continue;
            }

            // A control symbol or a control word.
            i++;
            if (i >= rtf.Length)
            {
                break;
            }
            char next = rtf[i];
            if (next == '\'')
            {
                int value = int.Parse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber);
                i += 3;
                if (fallbackToSkip > 0)
                {
                    fallbackToSkip--;
                }
                else if (!skip)
                {
                    pendingBytes.Add((byte)value);
                }
                continue;
            }
            if (!char.IsLetter(next))
            {
                flushBytes();
                i++;
                if (fallbackToSkip > 0)
                {
                    fallbackToSkip--;
                }
                else if (!skip)
                {
                    if (next == '\\' || next == '{' || next == '}')
                    {
                        output.Append(next);
                    }
                    else if (next == '~')
                    {
                        output.Append('\u00A0');
                    }
                    else if (next == '_')
                    {
                        output.Append('-');
                    }
                }
                continue;
            }

            int wordStart = i;
            while (i < rtf.Length && char.IsLetter(rtf[i]))
            {
                i++;
            }
            string word = rtf.Substring(wordStart, i - wordStart);
            int parameterStart = i;
            if (i < rtf.Length && rtf[i] == '-')
            {
                i++;
            }
            while (i < rtf.Length && char.IsDigit(rtf[i]))
            {
                i++;
            }
            bool hasParameter = i > parameterStart;
            int parameter = hasParameter ? int.Parse(rtf.Substring(parameterStart, i - parameterStart), CultureInfo.InvariantCulture) : 0;
            if (i < rtf.Length && rtf[i] == ' ')
            {
                i++;
            }

            if (word != "u")
            {
                flushBytes();
            }
            if (SkippedDestinations.Contains(word))
            {
                skip = true;
                continue;
            }
            switch (word)
            {
                case "ansicpg":
                    encoding = GetEncoding(parameter);
                    break;
                case "uc":
                    uc = parameter;
                    break;
                case "u":
                    flushBytes();
                    if (!skip)
                    {
                        output.Append((char)(parameter < 0 ? parameter + 65536 : parameter));
                    }
                    fallbackToSkip = uc;
                    break;
                case "par":
                case "line":
                    if (!skip)
                    {
                        output.Append("\n");
                    }
                    break;
                case "tab":
                    if (!skip)
                    {
                        output.Append("\t");
                    }
                    break;
            }
        }
        flushBytes();
        // The last paragraph mark of an RTF document closes the text and adds no line.
        if (output.Length > 0 && output[output.Length - 1] == '\n')
        {
            output.Length--;
        }
        return output.ToString();
    }

    private static Encoding GetEncoding(int codePage)
    {
        try
        {
            return Encoding.GetEncoding(codePage);
        }
        catch (Exception)
        {
            return Encoding.Default;
        }
    }
}
