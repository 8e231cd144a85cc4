/*
 * A grid column built on HighlightingTextCell; its setter rejects any other cell template with
 * InvalidCastException, and the constructor sets a 50-pixel minimum width.
 */
using System;
using System.Windows.Forms;

public class RichTextBoxColumn : DataGridViewColumn
{
	public override DataGridViewCell CellTemplate
	{
		get
		{
			return base.CellTemplate;
		}
		set
		{
			if (!(value is HighlightingTextCell))
			{
				throw new InvalidCastException("CellTemplate must be a DataGridViewRichTextBoxCell");
			}
			base.CellTemplate = value;
		}
	}

	public RichTextBoxColumn() : base(new HighlightingTextCell())
	{
		base.MinimumWidth = 50;
	}
}
