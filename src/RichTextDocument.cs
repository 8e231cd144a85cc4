using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// The rich text box that holds an article. It is stored as the UTF-8 bytes of its RTF, compressed
/// by BlobCodec.
/// </summary>
public class RichTextDocument : RichTextBox
{
	/// <summary>
	/// The RTF of the content, written so that it reads back the same. Mono writes each character
	/// above 127 as \' and the hex of its UTF-16 unit in two to four digits, which no reader takes
	/// back; these are written as \uN? instead, which Mono and Windows both read.
	/// </summary>
	public string RtfText
	{
		get
		{
			// The expected characters decide how many hex digits each escape has, since the text
			// after an escape may itself be hex digits, as in "×10".
			Queue<char> expected = new Queue<char>(Text.Where(c => c > 127));
			string rtf = Regex.Replace(Rtf, @"\\'([0-9A-F]{2,4})", match =>
			{
				string hex = match.Groups[1].Value;
				if (expected.Count > 0)
				{
					string expectedHex = ((int)expected.Peek()).ToString("X2");
					if (hex.StartsWith(expectedHex, StringComparison.Ordinal))
					{
						return "\\u" + (short)expected.Dequeue() + "?" + hex.Substring(expectedHex.Length);
					}
				}
				// Characters outside the text, such as a font name in the font table.
				return "\\u" + (short)Convert.ToInt32(hex, 16) + "?";
			});
			// Mono also ends the last line with \par, which reads back as one more line break.
			int lastPar = rtf.LastIndexOf("\\par", StringComparison.Ordinal);
			if (lastPar >= 0 && rtf.Substring(lastPar + 4).Trim() == "}")
			{
				rtf = rtf.Remove(lastPar, 4);
			}
			return rtf;
		}
		set
		{
			Rtf = value;
		}
	}

	/// <summary>
	/// The text without formatting.
	/// </summary>
	public string PlainText
	{
		get
		{
			return Text;
		}
	}

	/// <summary>
	/// Replaces the content with unformatted text in the box's font.
	/// </summary>
	public string ContentText
	{
		set
		{
			Text = value;
		}
	}

	/// <summary>
	/// The bytes to store: the RTF as UTF-8, compressed.
	/// </summary>
	public byte[] CompressRichText()
	{
		return BlobCodec.Compress(Encoding.UTF8.GetBytes(RtfText));
	}

	/// <summary>
	/// Shows content stored by CompressRichText.
	/// </summary>
	public void LoadFromBytes(byte[] data)
	{
		RtfText = Encoding.UTF8.GetString(BlobCodec.Decompress(data));
	}
}
