using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A rich text box kept off screen that lays a cell's text out at a given width, measures its
/// height and draws it into an image. Mono's RichTextBox keeps no back colour per range, so the
/// back colours set through SelectionBackColor are recorded here and painted into the image.
/// </summary>
public class MeasuringRichTextBox : RichTextBox
{
	public enum RenderMode
	{
		Measure,
		Render
	}

	/// <summary>
	/// The back colour of each character, by index, as last set through SelectionBackColor since
	/// the text was laid out by MeasureTextHeight; an empty colour means the box's own BackColor.
	/// </summary>
	private Color[] characterBackColors = new Color[0];

	public new Color SelectionBackColor
	{
		get
		{
			return base.SelectionBackColor;
		}
		set
		{
			base.SelectionBackColor = value;
			for (int i = SelectionStart; i < SelectionStart + SelectionLength && i < characterBackColors.Length; i++)
			{
				characterBackColors[i] = value;
			}
		}
	}

	/// <summary>
	/// Lays out the text in the font at the width and returns the height the text takes.
	/// </summary>
	internal int MeasureTextHeight(string text, Font font, int width)
	{
		// Positions of characters are only known once the box has a handle.
		if (!IsHandleCreated)
		{
			CreateControl();
		}
		Font = font;
		Width = width;
		Text = text;
		characterBackColors = new Color[TextLength];
		return MeasureContentHeight();
	}

	/// <summary>
	/// Gives the height of the laid-out text, at most the given height, and in Render mode an image
	/// of the box of the given size with the recorded back colours; in Measure mode no image.
	/// </summary>
	internal Image RenderContent(int width, int height, RenderMode mode, out int contentHeight)
	{
		contentHeight = Math.Min(MeasureContentHeight(), height);
		if (mode == RenderMode.Measure)
		{
			return null;
		}
		Rectangle bounds = new Rectangle(0, 0, width, height);
		Bitmap image = new Bitmap(width, height);
		DrawToBitmap(image, bounds);
		Color backColor = BackColor;
		foreach (Color runColor in new HashSet<Color>(characterBackColors))
		{
			if (runColor.IsEmpty || runColor.ToArgb() == backColor.ToArgb())
			{
				continue;
			}
			// The text is drawn again on the run's colour and the characters of that colour are
			// copied over.
			base.BackColor = runColor;
			using (Bitmap coloured = new Bitmap(width, height))
			using (Graphics graphics = Graphics.FromImage(image))
			{
				DrawToBitmap(coloured, bounds);
				for (int i = 0; i < characterBackColors.Length; i++)
				{
					if (characterBackColors[i] == runColor)
					{
						Rectangle box = GetCharacterBounds(i);
						graphics.DrawImage(coloured, box, box, GraphicsUnit.Pixel);
					}
				}
			}
			base.BackColor = backColor;
		}
		return image;
	}

	private int MeasureContentHeight()
	{
		if (TextLength == 0)
		{
			return 0;
		}
		// Measured from the first character, as the box may be scrolled.
		return GetPositionFromCharIndex(TextLength - 1).Y - GetPositionFromCharIndex(0).Y + Font.Height;
	}

	private Rectangle GetCharacterBounds(int index)
	{
		Point position = GetPositionFromCharIndex(index);
		int width;
		Point next = index + 1 < TextLength ? GetPositionFromCharIndex(index + 1) : Point.Empty;
		if (index + 1 < TextLength && next.Y == position.Y)
		{
			width = next.X - position.X;
		}
		else
		{
			width = TextRenderer.MeasureText(Text.Substring(index, 1), Font, Size.Empty, TextFormatFlags.NoPadding).Width;
		}
		return new Rectangle(position.X, position.Y, width, Font.Height);
	}
}
