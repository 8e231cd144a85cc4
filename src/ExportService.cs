using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// Imports documents into the open library as full articles (kind 5): the file name is the title,
/// the document's text the content, its rich text is kept. Word is not needed: LibreOffice
/// (soffice) converts .doc, .docx, .wps and .rtf to RTF; .txt is read as it is.
/// </summary>
internal static class ExportService
{
	/// <summary>
	/// RTF longer than this (about 5 MB, mostly picture data) has its pictures removed before it
	/// is stored, and the document is named in the closing message.
	/// </summary>
	private const int MaxRichTextLength = 5 * 1024 * 1024;

	private static readonly string[] DocumentExtensions = { ".doc", ".docx", ".wps", ".rtf", ".txt" };

	/// <summary>
	/// The extensions the import takes, whatever their case.
	/// </summary>
	internal static bool IsWordExtension(string extension)
	{
		return Array.Exists(DocumentExtensions, item => item.Equals(extension, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Asks for the documents, then opens the import settings with defaultTags filled in.
	/// </summary>
	internal static void ImportFiles(string defaultTags)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Title = "批量导入文档";
		openFileDialog.Filter = "文档 (*.doc;*.docx;*.wps;*.rtf;*.txt)|*.doc;*.docx;*.wps;*.rtf;*.txt";
		openFileDialog.Multiselect = true;
		if (openFileDialog.ShowDialog() == DialogResult.OK)
		{
			ImportFiles(openFileDialog.FileNames, defaultTags);
		}
	}

	/// <summary>
	/// Opens the import settings for files already chosen (dropped on the main window).
	/// </summary>
	internal static void ImportFiles(string[] files, string defaultTags)
	{
		ImportSettingsForm importSettingsForm = new ImportSettingsForm(files);
		importSettingsForm.DefaultTags = defaultTags;
		importSettingsForm.ShowDialog();
	}

	/// <summary>
	/// Stores each file as a full article with the given tags and returns how many were stored;
	/// a duplicate or a file that cannot be read is left out (and logged). plainTextMode reads
	/// only the text of each document. The bar steps four times per file, and the progress window
	/// is closed at the end.
	/// </summary>
	internal static int Import(bool plainTextMode, string[] files, string[] tags, ImportFormatMode format, ParagraphStyle style, ProgressForm progressForm, out List<string> namesWithImagesDropped)
	{
		namesWithImagesDropped = new List<string>();
		int importedCount = 0;
		foreach (string file in files)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			try
			{
				string extension = Path.GetExtension(file).ToLowerInvariant();
				string rtf = null;
				string text = null;
				if (extension == ".txt")
				{
					text = ReadText(file);
				}
				else if (plainTextMode)
				{
					text = ConvertDocument(file, "txt:Text (encoded):UTF8", ".txt");
				}
				else
				{
					// .rtf goes through soffice as well: Word writes Chinese in RTF as code page
					// bytes (\'d6\'d0), which Mono's RichTextBox drops; soffice rewrites them as \uN.
					rtf = ConvertDocument(file, "rtf", ".rtf");
				}
				StepProgress(progressForm);
				if (rtf != null)
				{
					if (rtf.Length > MaxRichTextLength)
					{
						rtf = RemovePictures(rtf);
						namesWithImagesDropped.Add(name);
					}
					rtf = UseAsianProperties(rtf);
					if (format == ImportFormatMode.MatchDefaultFormat && !string.IsNullOrEmpty(style.LineSpacing))
					{
						rtf = SetLineSpacing(rtf, style.LineSpacing);
					}
				}
				using (RichTextDocument document = new RichTextDocument())
				{
					if (rtf != null)
					{
						document.RtfText = rtf;
					}
					else
					{
						document.ContentText = text;
					}
					if (format == ImportFormatMode.PlainText)
					{
						string plainText = document.PlainText;
						document.Clear();
						document.ContentText = plainText;
					}
					else if (format == ImportFormatMode.MatchDefaultFormat)
					{
						MatchDefaultFont(document, style);
					}
					StepProgress(progressForm);
					byte[] richText = document.CompressRichText();
					StepProgress(progressForm);
					if (ArticleRepository.AddUnit(Article.Article, name, document.PlainText.TrimEnd(), DataService.JoinTags(tags), richText))
					{
						importedCount++;
						MainForm.PendingTags.AddRange(tags);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteLog(ex.ToString());
			}
			StepProgress(progressForm);
		}
		// The window runs on its own thread and may come up only after a short import has ended.
		progressForm.CloseWhenDone();
		return importedCount;
	}

	/// <summary>
	/// The progress window runs on its own thread once shown, so the step goes through Invoke.
	/// </summary>
	private static void StepProgress(ProgressForm progressForm)
	{
		if (ControlHelper.IsControlReady(progressForm))
		{
			progressForm.Invoke(new Action(progressForm.progressBar.PerformStep));
			return;
		}
		progressForm.progressBar.PerformStep();
	}

	/// <summary>
	/// Has soffice write the file in the given format to a temporary folder and returns the text
	/// of the result; a failed conversion leaves no result and throws.
	/// </summary>
	private static string ConvertDocument(string file, string format, string resultExtension)
	{
		string folder = Path.Combine(Path.GetTempPath(), "gw-import-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		try
		{
			// Each conversion has a LibreOffice profile of its own in the folder: a conversion
			// started while another soffice runs on the same profile is lost.
			ProcessStartInfo startInfo = new ProcessStartInfo("soffice", string.Format("-env:UserInstallation={0} --headless --convert-to \"{1}\" --outdir \"{2}\" \"{3}\"", new Uri(Path.Combine(folder, "profile")).AbsoluteUri, format, folder, Path.GetFullPath(file)));
			startInfo.UseShellExecute = false;
			startInfo.CreateNoWindow = true;
			using (Process process = Process.Start(startInfo))
			{
				process.WaitForExit();
			}
			return File.ReadAllText(Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + resultExtension));
		}
		finally
		{
			Directory.Delete(folder, true);
		}
	}

	/// <summary>
	/// Text files are read as UTF-8 (with or without a byte order mark); one that is not valid
	/// UTF-8 is taken as GB18030, the usual encoding of Chinese text files.
	/// </summary>
	private static string ReadText(string file)
	{
		byte[] bytes = File.ReadAllBytes(file);
		try
		{
			using (StreamReader reader = new StreamReader(new MemoryStream(bytes), new UTF8Encoding(false, true), true))
			{
				return reader.ReadToEnd();
			}
		}
		catch (DecoderFallbackException)
		{
			return Encoding.GetEncoding("GB18030").GetString(bytes);
		}
	}

	/// <summary>
	/// Removes every {\pict ...} group; braces escaped as \{ or \} do not count.
	/// </summary>
	private static string RemovePictures(string rtf)
	{
		StringBuilder result = new StringBuilder(rtf.Length);
		int index = 0;
		int start;
		while ((start = rtf.IndexOf("{\\pict", index, StringComparison.Ordinal)) >= 0)
		{
			result.Append(rtf, index, start - index);
			int depth = 0;
			int position = start;
			for (; position < rtf.Length; position++)
			{
				char c = rtf[position];
				if (c == '\\')
				{
					position++;
				}
				else if (c == '{')
				{
					depth++;
				}
				else if (c == '}' && --depth == 0)
				{
					break;
				}
			}
			index = Math.Min(position + 1, rtf.Length);
		}
		result.Append(rtf, index, rtf.Length - index);
		return result.ToString();
	}

	/// <summary>
	/// Chinese text takes the font, size, bold and italic that follow \dbch as associated
	/// properties (\af, \afs, \ab, \ai), which is how LibreOffice and Word write them; the
	/// RichTextBox of Mono reads only the plain ones, so after \dbch they are rewritten as \f, \fs,
	/// \b and \i. \rtlch, \ltrch, \loch and \hich end this, and a group restores it on closing.
	/// </summary>
	private static string UseAsianProperties(string rtf)
	{
		Stack<bool> groups = new Stack<bool>();
		bool asian = false;
		return Regex.Replace(rtf, @"\\[^a-z]|[{}]|\\(dbch|rtlch|ltrch|loch|hich|af|afs|ab|ai)(-?\d+)?(?![a-z])", match =>
		{
			string name = match.Groups[1].Value;
			if (match.Value == "{")
			{
				groups.Push(asian);
			}
			else if (match.Value == "}")
			{
				if (groups.Count > 0)
				{
					asian = groups.Pop();
				}
			}
			else if (name == "dbch")
			{
				asian = true;
			}
			else if (name == "rtlch" || name == "ltrch" || name == "loch" || name == "hich")
			{
				asian = false;
			}
			else if (name != string.Empty && asian)
			{
				return "\\" + name.Substring(1) + match.Groups[2].Value;
			}
			return match.Value;
		});
	}

	/// <summary>
	/// Replaces the line spacing of every paragraph with lineSpacing ("1", "1.5" or "2" lines).
	/// </summary>
	private static string SetLineSpacing(string rtf, string lineSpacing)
	{
		int spacing = (int)(240 * double.Parse(lineSpacing, CultureInfo.InvariantCulture));
		rtf = Regex.Replace(rtf, @"\\sl-?\d+ ?|\\slmult\d+ ?", string.Empty);
		return Regex.Replace(rtf, @"\\pard(?![a-z])", string.Format("\\pard\\sl{0}\\slmult1", spacing));
	}

	/// <summary>
	/// Gives every run of the document the chosen font name and size, keeping its style (bold,
	/// italic...); an empty name or size keeps the run's own.
	/// </summary>
	private static void MatchDefaultFont(RichTextDocument document, ParagraphStyle style)
	{
		if (string.IsNullOrEmpty(style.FontName) && string.IsNullOrEmpty(style.FontSize))
		{
			return;
		}
		int start = 0;
		while (start < document.TextLength)
		{
			document.Select(start, 1);
			Font font = document.SelectionFont;
			int end = start + 1;
			// Runs stop at line breaks, which are left as they are: on Mono, the font given to a
			// line break also lands on the first character of the next line.
			if (document.SelectedText != "\n")
			{
				while (end < document.TextLength)
				{
					document.Select(end, 1);
					if (document.SelectedText == "\n" || !font.Equals(document.SelectionFont))
					{
						break;
					}
					end++;
				}
				document.Select(start, end - start);
				document.SelectionFont = new Font(string.IsNullOrEmpty(style.FontName) ? font.Name : style.FontName, string.IsNullOrEmpty(style.FontSize) ? font.Size : float.Parse(style.FontSize, CultureInfo.InvariantCulture), font.Style);
			}
			start = end;
		}
	}
}
