/*
 * Static WinForms helpers: one checks that a control exists, has a handle and is not being
 * disposed; the other sets an IME mode on every control in a tree.
 */
using System.Windows.Forms;

internal static class ControlHelper
{
	internal static bool IsControlReady(Control control)
	{
		return control != null && control.IsHandleCreated && !control.IsDisposed && !control.Disposing;
	}

	internal static void SetImeModeRecursive(Control.ControlCollection controls, ImeMode mode)
	{
		foreach (Control control in controls)
		{
			control.ImeMode = mode;
			ControlHelper.SetImeModeRecursive(control.Controls, mode);
		}
	}
}
