/*
 * Imports real documents through ExportService.Import and checks what lands in the library.
 * ImportSources writes an .rtf and a .txt into a new temporary folder once for the whole class,
 * and has soffice turn a second .rtf into a .docx. The test constructor opens a new library for
 * every test and waits for the repository cache, so each test sees only the rows it imported. The
 * tests read the GongWenUnits rows back and load the stored rich text into a RichTextDocument, to
 * check the text and the fonts that each ImportFormatMode leaves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The documents the import tests read, made once: an .rtf and a .txt written here, and a .docx
/// that soffice makes from another .rtf.
/// </summary>
public class ImportSources : IDisposable
{
    /// <summary>
    /// The three texts differ, so each stored row's Text2 can be matched to the source it came
    /// from.
    /// </summary>
    internal const string RtfText = "会议通知要点";
    internal const string DocxText = "年度工作总结";
    internal const string TxtText = "学习心得体会";

    /// <summary>
    /// The "N" format gives 32 hex digits with no dashes, so each fixture gets its own folder,
    /// removed whole in Dispose.
    /// </summary>
    internal readonly string Folder = Path.Combine(Path.GetTempPath(), "gw-import-" + Guid.NewGuid().ToString("N"));

    public ImportSources()
    {
        Directory.CreateDirectory(Path.Combine(Folder, "seed"));
        File.WriteAllText(Path.Combine(Folder, "会议通知.rtf"), Rtf(RtfText, true));
        File.WriteAllText(Path.Combine(Folder, "seed", "工作总结.rtf"), Rtf(DocxText, false));
        // UTF8Encoding(false) writes no byte order mark; the text after CRLF makes a second
        // paragraph, like the RTF sources.
        File.WriteAllText(Path.Combine(Folder, "学习心得.txt"), TxtText + "\r\n第二段。", new UTF8Encoding(false));
        // -env:UserInstallation points soffice at a profile inside Folder, given as a file URI, so
        // the profile goes away with the folder; soffice names the output after the seed's stem.
        using (Process process = Process.Start(new ProcessStartInfo("soffice", "-env:UserInstallation=" + new Uri(Path.Combine(Folder, "profile")).AbsoluteUri + " --headless --convert-to docx --outdir \"" + Folder + "\" \"" + Path.Combine(Folder, "seed", "工作总结.rtf") + "\"") { UseShellExecute = false }))
        {
            // There is no timeout and the exit code is not read; the File.Exists assertion below
            // is the only check that the conversion worked.
            process.WaitForExit();
        }
        Assert.True(File.Exists(DocxFile));
    }

    internal string RtfFile => Path.Combine(Folder, "会议通知.rtf");
    internal string DocxFile => Path.Combine(Folder, "工作总结.docx");
    internal string TxtFile => Path.Combine(Folder, "学习心得.txt");

    /// <summary>
    /// A 16-point first line followed by a bold 12-point second line, Chinese written as \uN? or,
    /// as Word writes it, as GBK bytes (\'d6\'d0).
    /// </summary>
    internal static string Rtf(string text, bool codePage, string extra = "")
    {
        Func<string, string> escape = value => codePage
            ? string.Concat(Encoding.GetEncoding(936).GetBytes(value).Select(b => "\\'" + b.ToString("x2")))
            : string.Concat(value.Select(c => "\\u" + (int)c + "?"));
        // \fs is in half-points: fs32 is 16 pt and fs24 is 12 pt, the sizes the
        // ReserveSourceFormat case asserts; extra goes after the second paragraph, inside the
        // closing brace.
        return "{\\rtf1\\ansi\\ansicpg936\\deff0{\\fonttbl{\\f0\\fnil\\fcharset134 WenQuanYi Zen Hei;}}\\pard\\f0\\fs32 " + escape(text) + "\\par \\fs24{\\b " + escape("第二段") + "}\\par " + extra + "}";
    }

    public void Dispose()
    {
        // The recursive delete also takes the .docx, the soffice profile and the files that tests
        // add to Folder.
        Directory.Delete(Folder, true);
    }
}

[Collection("Library")]
public class ImportTests : IClassFixture<ImportSources>
{
    private readonly ImportSources sources;

    public ImportTests(ImportSources sources)
    {
        this.sources = sources;
        // Each test gets a new instance that subscribes to the static event, so removing the
        // handler first keeps it registered once.
        ArticleRepository.Changed -= OnChanged;
        ArticleRepository.Changed += OnChanged;
        // As MainForm does after opening a library: the duplicate check reads this cache.
        TempLibrary.Open();
        // LoadCacheAsync queues the load and WaitForWorker blocks until it ends, so the first
        // import's duplicate check reads a loaded cache.
        ArticleRepository.LoadCacheAsync();
        LibraryDatabase.WaitForWorker();
    }

    private static void OnChanged()
    {
    }

    /// <summary>
    /// ExportService.Import with a progress window made the way ImportSettingsForm makes it.
    /// </summary>
    private static int Import(bool plainTextMode, string[] files, ImportFormatMode format, ParagraphStyle style, out List<string> namesWithImagesDropped)
    {
        ProgressForm progressForm = new ProgressForm("导入中...", string.Format("正在导入 {0} 个文档", files.Length));
        progressForm.Cancelable = false;
        // With Step 1 and four steps expected per file, three files give a maximum of 12, and the
        // check after the import needs the bar to end exactly there.
        progressForm.progressBar.Maximum = files.Length * 4;
        progressForm.progressBar.Minimum = 0;
        progressForm.progressBar.Value = 0;
        progressForm.progressBar.Step = 1;
        // The tags string is split on the full-width semicolon; the Tags column is later expected
        // to hold the same string.
        int count = ExportService.Import(plainTextMode, files, DataService.SplitTags("公文；范文"), format, style, progressForm, out namesWithImagesDropped);
        Assert.Equal(files.Length * 4, progressForm.progressBar.Value);
        return count;
    }

    private static DataTable StoredArticles()
    {
        // Type 5 picks the imported articles; ordering by Text1 keeps the row order stable.
        return LibraryDatabase.QueryTable("select Text1, Text2, Tags, RichText from GongWenUnits where Type = 5 order by Text1");
    }

    /// <summary>
    /// The stored rich text read back: its plain text and the fonts of its first character and of
    /// the second line (bold in the .rtf and .docx sources).
    /// </summary>
    private static (string text, Font first, Font secondLine) ReadBack(byte[] data)
    {
        using (RichTextDocument document = new RichTextDocument())
        {
            document.LoadFromBytes(data);
            string text = document.PlainText;
            // Selecting one character and reading SelectionFont gives that character's font; "第二"
            // finds the start of the second paragraph, which every source has.
            document.Select(0, 1);
            Font first = document.SelectionFont;
            document.Select(text.IndexOf("第二", StringComparison.Ordinal), 1);
            return (text, first, document.SelectionFont);
        }
    }

    [Theory]
    [InlineData((int)ImportFormatMode.ReserveSourceFormat)]
    [InlineData((int)ImportFormatMode.MatchDefaultFormat)]
    [InlineData((int)ImportFormatMode.PlainText)]
    public void ImportsDocxRtfAndTxtAsFullArticlesInEachFormatMode(int formatMode)
    {
        ImportFormatMode format = (ImportFormatMode)formatMode;
        ParagraphStyle style = new ParagraphStyle { FontName = "WenQuanYi Zen Hei Mono", FontSize = "14", LineSpacing = "1.5 倍行距" };

        // The same three files are imported in every mode, with plain-text mode off.
        int count = Import(false, new[] { sources.DocxFile, sources.RtfFile, sources.TxtFile }, format, style, out List<string> dropped);

        Assert.Equal(3, count);
        Assert.Empty(dropped);
        DataTable table = StoredArticles();
        // Both sides are sorted ordinally, so row order does not matter but exactly these three
        // titles must be stored, each being its file name without the extension.
        Assert.Equal(new[] { "学习心得", "工作总结", "会议通知" }.OrderBy(s => s, StringComparer.Ordinal), table.Rows.Cast<DataRow>().Select(r => (string)r["Text1"]).OrderBy(s => s, StringComparer.Ordinal));
        foreach (DataRow row in table.Rows)
        {
            string expected = (string)row["Text1"] == "学习心得" ? ImportSources.TxtText : (string)row["Text1"] == "工作总结" ? ImportSources.DocxText : ImportSources.RtfText;
            Assert.StartsWith(expected, (string)row["Text2"]);
            Assert.Equal("公文；范文", row["Tags"]);
            var back = ReadBack((byte[])row["RichText"]);
            // The read-back text uses \n and may end in a break, so Text2 is normalised and the
            // plain text trimmed before the two are compared.
            Assert.Equal(((string)row["Text2"]).Replace("\r\n", "\n"), back.text.TrimEnd());
            // The .txt carries no sizes or bold, so only the .rtf and .docx rows are checked
            // against source formatting.
            bool formatted = (string)row["Text1"] != "学习心得";
            switch (format)
            {
                case ImportFormatMode.ReserveSourceFormat:
                    if (formatted)
                    {
                        Assert.Equal(16f, back.first.Size);
                        Assert.Equal(12f, back.secondLine.Size);
                        Assert.True(back.secondLine.Bold);
                    }
                    break;
                case ImportFormatMode.MatchDefaultFormat:
                    Assert.Equal("WenQuanYi Zen Hei Mono", back.first.Name);
                    Assert.Equal(14f, back.first.Size);
                    Assert.Equal(14f, back.secondLine.Size);
                    Assert.Equal(formatted, back.secondLine.Bold);
                    break;
                case ImportFormatMode.PlainText:
                    // Equal fonts on both lines show that the source's 16/12 pt sizes and bold
                    // were dropped.
                    Assert.Equal(back.first, back.secondLine);
                    Assert.False(back.secondLine.Bold);
                    break;
            }
        }
    }

    [Fact]
    public void PlainTextModeReadsOnlyTheTextOfAWordDocument()
    {
        // ReserveSourceFormat is passed, yet plain-text mode still leaves one uniform, non-bold
        // font.
        int count = Import(true, new[] { sources.DocxFile }, ImportFormatMode.ReserveSourceFormat, new ParagraphStyle(), out List<string> dropped);

        Assert.Equal(1, count);
        // The library is new for this test, so the single import is row 0.
        DataRow row = StoredArticles().Rows[0];
        Assert.StartsWith(ImportSources.DocxText, (string)row["Text2"]);
        var back = ReadBack((byte[])row["RichText"]);
        Assert.Equal(back.first, back.secondLine);
        Assert.False(back.secondLine.Bold);
    }

    /// <summary>
    /// The whole dialog: ImportSettingsForm's OK imports with the tags entered and reports what was
    /// imported and what was refused as a duplicate.
    /// </summary>
    [Fact]
    public void TheImportDialogCountsImportedAndRefusedDocuments()
    {
        // The same text saved as GBK, as Chinese Windows saves text files: a duplicate once read.
        string copy = Path.Combine(sources.Folder, "学习心得副本.txt");
        // The text read back through UTF-8 is written in code page 936, so the bytes differ but
        // the decoded text is the same, and the import must refuse it as a duplicate.
        File.WriteAllText(copy, File.ReadAllText(sources.TxtFile), Encoding.GetEncoding(936));
        ImportSettingsForm form = new ImportSettingsForm(new[] { sources.TxtFile, copy });
        form.Show();
        // The form's private fields are reached by reflection under their exact names, so renaming
        // them breaks this test only when it runs.
        TagsInputBox tags = (TagsInputBox)typeof(ImportSettingsForm).GetField("tagsInputBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        tags.Tags = "心得";
        ((RadioButton)typeof(ImportSettingsForm).GetField("radioButton_MatchDefaultFormat", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Checked = true;
        // The font list leaves out Latin-named families, and this machine's CJK font has a Latin name.
        ComboBox fonts = (ComboBox)typeof(ImportSettingsForm).GetField("comboBox_FontName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        fonts.SelectedIndex = fonts.Items.Add("WenQuanYi Zen Hei Mono");

        // PerformClick runs the import; Dialogs.Answer answers each message box with OK and
        // returns its text, and exactly one message is expected.
        List<string> messages = Dialogs.Answer(DialogResult.OK, () => form.okButton.PerformClick());

        Assert.Equal(new[] { "成功导入 1 个文档，有 1 个文档因内容重复等原因未导入。" }, messages);
        DataTable table = StoredArticles();
        Assert.Single(table.Rows);
        // The tags typed in the dialog replace the default tags used by the other tests.
        Assert.Equal("心得", table.Rows[0]["Tags"]);
        Assert.Equal("WenQuanYi Zen Hei Mono", ReadBack((byte[])table.Rows[0]["RichText"]).first.Name);
        Assert.Contains("心得", MainForm.PendingTags);
    }

    /// <summary>
    /// The progress window runs on its own thread; when it comes up only after a short import has
    /// ended, it must still close.
    /// </summary>
    [Fact]
    public void AProgressWindowShownAfterTheImportEndedStillCloses()
    {
        ProgressForm progressForm = new ProgressForm("导入中...", "正在导入 1 个文档");
        progressForm.Cancelable = false;
        // One file at four steps gives a maximum of 4.
        progressForm.progressBar.Maximum = 4;
        // The one-second sleep lets a one-file import end before ShowDialog is called.
        Thread thread = new Thread(() =>
        {
            Thread.Sleep(1000);
            progressForm.ShowDialog();
        });
        thread.Start();

        ExportService.Import(false, new[] { sources.TxtFile }, new[] { "心得" }, ImportFormatMode.ReserveSourceFormat, new ParagraphStyle(), progressForm, out List<string> dropped);

        // The ten-second timeout makes the test fail, not hang, if the dialog never closes.
        Assert.True(thread.Join(10000));
    }

    [Fact]
    public void PicturesOfAnOversizedDocumentAreDroppedAndItsNameReported()
    {
        string big = Path.Combine(sources.Folder, "附图.rtf");
        // A 700 x 700 picture of noise, which does not compress (about 1.5 MB); soffice writes it as
        // hex twice (PNG and a fallback), well past the 5 MB limit.
        Random random = new Random(1);
        byte[] png;
        using (Bitmap bitmap = new Bitmap(700, 700))
        using (MemoryStream stream = new MemoryStream())
        {
            for (int x = 0; x < 700; x++)
            {
                for (int y = 0; y < 700; y++)
                {
                    bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                }
            }
            bitmap.Save(stream, ImageFormat.Png);
            png = stream.ToArray();
        }
        // BitConverter writes bytes as dash-separated hex pairs; removing the dashes leaves the
        // plain two-digit hex that \pict data takes.
        File.WriteAllText(big, ImportSources.Rtf(ImportSources.RtfText, false, "{\\pict\\pngblip\\picw700\\pich700 " + BitConverter.ToString(png).Replace("-", string.Empty) + "}\\par "));

        int count = Import(false, new[] { big }, ImportFormatMode.ReserveSourceFormat, new ParagraphStyle(), out List<string> dropped);

        Assert.Equal(1, count);
        // The name is reported without its extension.
        Assert.Equal(new[] { "附图" }, dropped);
        DataRow row = StoredArticles().Rows[0];
        Assert.StartsWith(ImportSources.RtfText, (string)row["Text2"]);
        // Text2 still starts with the text, while the stored rich text stays under 1 MiB
        // (1,048,576 bytes), which shows the picture data was left out.
        Assert.True(((byte[])row["RichText"]).Length < 1024 * 1024);
    }

    [Theory]
    [InlineData(".DOCX", true)]
    [InlineData(".txt", true)]
    [InlineData(".gwdb", false)]
    public void DroppedFilesAreImportedOnlyWithADocumentExtension(string extension, bool taken)
    {
        // ".DOCX" is accepted, so the check ignores case, while the library extension .gwdb is
        // refused.
        Assert.Equal(taken, ExportService.IsWordExtension(extension));
    }
}
