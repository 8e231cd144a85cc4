using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Tag entry: a tag typed in the input box is added to the tag list with Enter, and the list holds
/// the tags separated by "；".
/// </summary>
public class TagsInputBox : UserControl
{
	private readonly TextBox inputBox = new TextBox();

	private readonly TextBox tagsBox = new TextBox();

	private readonly ErrorProvider errorProvider = new ErrorProvider();

	public string Tags
	{
		get
		{
			return tagsBox.Text;
		}
		set
		{
			tagsBox.Text = value;
		}
	}

	public TagsInputBox()
	{
		Label label = new Label();
		label.Dock = DockStyle.Top;
		label.Text = "在这里输入标签，然后回车";
		inputBox.Dock = DockStyle.Top;
		inputBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		inputBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
		inputBox.KeyDown += InputBox_KeyDown;
		tagsBox.Dock = DockStyle.Fill;
		tagsBox.Multiline = true;
		tagsBox.MaxLength = 600;
		// Docked controls are laid out from the last added, so the label comes out on top.
		Controls.Add(tagsBox);
		Controls.Add(inputBox);
		Controls.Add(label);
	}

	private void InputBox_KeyDown(object sender, KeyEventArgs e)
	{
		string input = inputBox.Text.Trim();
		if (e.KeyCode != Keys.Return || input.Length == 0)
		{
			return;
		}
		Tags = TextValidator.IsNullOrBlank(Tags) ? input : Tags + "；" + input;
		inputBox.Text = string.Empty;
		e.SuppressKeyPress = true;
	}

	/// <summary>
	/// Whether at least one tag is in the list; if not, the list is marked with an error.
	/// </summary>
	public bool CheckTagsEntered()
	{
		bool entered = DataService.SplitTags(Tags).Any(tag => !TextValidator.IsNullOrBlank(tag));
		errorProvider.SetError(tagsBox, entered ? string.Empty : "请至少输入一个标签");
		return entered;
	}

	public void SetAutoCompleteItems(string[] items)
	{
		inputBox.AutoCompleteCustomSource.Clear();
		inputBox.AutoCompleteCustomSource.AddRange(items);
	}
}
