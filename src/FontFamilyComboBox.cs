/*
 * Fills the combo box with installed font family names, skipping each name that begins with an
 * ASCII letter, so only names starting with other characters are listed.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal class FontFamilyComboBox : ComboBox
{
	public FontFamilyComboBox()
	{
		this.Items.Clear();
		Regex regex = new Regex("^[a-zA-Z]");
		FontFamily[] families = FontFamily.Families;
		for (int i = 0; i < families.Length; i++)
		{
			FontFamily fontFamily = families[i];
			if (!regex.IsMatch(fontFamily.Name))
			{
				this.Items.Add(fontFamily.Name);
			}
		}
	}
}
