internal class ParagraphStyle
{
	internal string FontName;

	internal string FontSize;

	private string lineSpacing;

	internal string LineSpacing
	{
		get
		{
			return this.lineSpacing;
		}
		set
		{
			// Maps the Chinese display names to numeric multipliers; any other value leaves the
			// stored spacing unchanged.
			if (value == "单倍行距")
			{
				this.lineSpacing = "1";
				return;
			}
			if (!(value == "1.5 倍行距"))
			{
				if (value == "2 倍行距")
				{
					this.lineSpacing = "2";
				}
				return;
			}
			this.lineSpacing = "1.5";
		}
	}
}
