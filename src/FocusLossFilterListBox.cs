/*
 * Swallows every window message whose code equals killFocusMessage, and passes all other messages
 * to the base ListBox.
 */
using System.Windows.Forms;

internal class FocusLossFilterListBox : ListBox
{
	#region 方法
	protected override void WndProc(ref Message message)
	{
		if (message.Msg != this.killFocusMessage)
		{
			base.WndProc(ref message);
		}
	}
	#endregion

	#region 内部成员

	private int killFocusMessage = 8;

	#endregion
}
