using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A small window with a message and a progress bar, shown while long work runs. Unless it is
/// Cancelable, it refuses to close until the work sets OK.
/// </summary>
public class ProgressForm : Form
{
	public ProgressBar progressBar;

	/// <summary>
	/// Set by the work when it is done, just before it closes the window.
	/// </summary>
	public bool OK;

	public bool Cancelable;

	public ProgressForm(string caption, string text)
	{
		Label label = new Label();
		label.Dock = DockStyle.Fill;
		label.Text = text;
		label.TextAlign = ContentAlignment.MiddleLeft;
		progressBar = new ProgressBar();
		progressBar.Dock = DockStyle.Bottom;
		Controls.Add(label);
		Controls.Add(progressBar);
		Text = caption;
		ClientSize = new Size(360, 80);
		Padding = new Padding(12);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		FormClosing += ProgressForm_FormClosing;
	}

	/// <summary>
	/// Called by the work when it is done. The window runs on its own thread and is closed there; if
	/// it comes up only after the work has ended, it closes as soon as it is shown.
	/// </summary>
	public void CloseWhenDone()
	{
		OK = true;
		Shown += delegate
		{
			Close();
		};
		if (ControlHelper.IsControlReady(this))
		{
			Invoke(new Action(Close));
		}
	}

	private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (!OK && !Cancelable)
		{
			e.Cancel = true;
		}
	}
}
