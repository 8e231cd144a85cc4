using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A text box that shows a grey hint while it is empty: only while it has no focus, or always
/// when ShowPlaceholderAlways is set.
/// </summary>
public class PlaceholderTextBox : TextBox
{
	private string placeholder;

	private bool showPlaceholderAlways;

	public string Placeholder
	{
		get
		{
			return placeholder;
		}
		set
		{
			placeholder = value;
			Invalidate();
		}
	}

	public bool ShowPlaceholderAlways
	{
		get
		{
			return showPlaceholderAlways;
		}
		set
		{
			showPlaceholderAlways = value;
			Invalidate();
		}
	}

	protected override void WndProc(ref Message m)
	{
		base.WndProc(ref m);
		// WM_PAINT: the hint is drawn over the empty box after the box has painted itself.
		if (m.Msg == 0x000F && TextLength == 0 && !string.IsNullOrEmpty(placeholder) && (showPlaceholderAlways || !Focused))
		{
			using (Graphics graphics = CreateGraphics())
			{
				TextRenderer.DrawText(graphics, placeholder, Font, ClientRectangle, SystemColors.GrayText, BackColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
			}
		}
	}

	protected override void OnTextChanged(System.EventArgs e)
	{
		base.OnTextChanged(e);
		Invalidate();
	}

	protected override void OnGotFocus(System.EventArgs e)
	{
		base.OnGotFocus(e);
		Invalidate();
	}

	protected override void OnLostFocus(System.EventArgs e)
	{
		base.OnLostFocus(e);
		Invalidate();
	}
}
