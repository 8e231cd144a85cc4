/*
 * Collects new material entries on five tabs (outline, sentence, sentence structure, word
 * collocation, article), checks them and stores them through ArticleRepository. Tab index i
 * selects contentTextBoxes[i], inputTagTextBoxes[i], tagsTextBoxes[i] and hasTagInput[i], so the
 * handlers use the selected tab's index to find their boxes. Error display works through a Tag
 * chain: a box's Tag is its label, and the label's Tag is its ErrorProvider. The Load handler
 * applies InitialTabIndex and the Initial strings, so callers set them before the form loads. A
 * successful add clears that tab and records its tags in MainForm.PendingTags.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

public partial class DetailForm : Form
{
	#region 变量
	/// <summary>
	/// Tab selected on load, from 0 to 4; it also indexes tagsTextBoxes and contentTextBoxes, so
	/// any other value throws in Load.
	/// </summary>
	internal int		InitialTabIndex;

	/// <summary>
	/// Title and content always go to the article tab's boxes, whatever InitialTabIndex is; only
	/// InitialTags follows the chosen tab.
	/// </summary>
	internal string	InitialTitle	= "";
	internal string	InitialContent	= "";
	internal string	InitialTags		= "";

	/// <summary>
	/// All three arrays are in tab order, so an element's index equals its tab index.
	/// </summary>
	private TextBox[]									contentTextBoxes;
	private TextBox[]									inputTagTextBoxes;
	private TextBox[]									tagsTextBoxes;

	/// <summary>
	/// True while tab i's tag input box holds real typed text rather than being empty; written by
	/// the Leave and TextChanged handlers, read by Enter and by AddGongwenunit_Basic.
	/// </summary>
	private readonly bool[]								hasTagInput	= new bool[5];
	#endregion
	#region 构造函数
	public DetailForm()
	{
		InitializeComponent();

		ImeMode = ImeMode.OnHalf;
		ControlHelper.SetImeModeRecursive(Controls, ImeMode.OnHalf);

		// The editor's inner ContentBox is wired here because the designer only sees the outer
		// ArticleEditor.
		richTextBox_ArticleContent.ContentBox.TextChanged += Event_all_textBox_TextChanged;
		richTextBox_ArticleContent.ContentBox.Validated += Event_richTextBox_ArticleContent_Validated;

		contentTextBoxes = new[] { textBox_Outline, textBox_Sentence, textBox_SentenceStructure, textBox_Word, textBox_ArticleTitle };
		inputTagTextBoxes= new[] { textBox_InputTag1, textBox_InputTag2, textBox_InputTag3, textBox_InputTag4, textBox_InputTag5 };
		tagsTextBoxes= new[] { textBox_Tags1, textBox_Tags2, textBox_Tags3, textBox_Tags4, textBox_Tags5 };

		//为了方便通用，颠覆软件工程
		textBox_Outline			.Tag = label_Outline	; label_Outline	.Tag = errorProvider_Outline	;
		// The input box and the tags list box share one label, so errors for either appear on the
		// same label and provider.
		textBox_InputTag1			.Tag = label_Tags1	; textBox_Tags1	.Tag = label_Tags1	;
		label_Tags1			.Tag = errorProvider_Tags1	;
		textBox_Sentence			.Tag = label_Sentence	; textBox_InputTag2	.Tag = label_Tags2	; textBox_Tags2	.Tag = label_Tags2	;
		label_Sentence			.Tag = errorProvider_Sentence	;
		label_Tags2			.Tag = errorProvider_Tags2	;
		textBox_SentenceStructure			.Tag = label_SentenceStructure	; textBox_InputTag3	.Tag = label_Tags3	; textBox_Tags3	.Tag = label_Tags3	;
		label_SentenceStructure			.Tag = errorProvider_SentenceStructure	;
		label_Tags3			.Tag = errorProvider_Tags3	;
		textBox_Word			.Tag = label_Word	; textBox_Word2	.Tag = label_Word2	; textBox_InputTag4	.Tag = label_Tags4	; textBox_Tags4	.Tag = label_Tags4	;
		label_Word			.Tag = errorProvider_Word	;
		label_Word2			.Tag = errorProvider_Word2	;
		label_Tags4			.Tag = errorProvider_Tags4	;
		// The editor's ContentBox gets a label Tag too, so the shared TextChanged handler and the
		// checks can resolve its provider without a cast failing.
		textBox_ArticleTitle			.Tag = label_ArticleTitle	; richTextBox_ArticleContent.ContentBox.Tag = label_ArticleContent	; textBox_InputTag5	.Tag = label_Tags5	; textBox_Tags5	.Tag = label_Tags5	;
		label_ArticleTitle			.Tag = errorProvider_ArticleTitle	;
		label_ArticleContent			.Tag = errorProvider_ArticleContent	;
		label_Tags5			.Tag = errorProvider_Tags5	;
	}
	#endregion
	#region 事件
	private void Event_FormAddGongWenUnit_Load(object sender, EventArgs e)
	{
		// Starts the pending tag list fresh for this session; a null list is skipped.
		MainForm.PendingTags?		.Clear();

		foreach (TextBox textBox in inputTagTextBoxes)
		{
			textBox.AutoCompleteCustomSource	.Clear();
			// Each input box's autocomplete list is refilled with distinct tags on every load.
			textBox.AutoCompleteCustomSource	.AddRange(DataService.QueryDistinctTags()	.ToArray());
			// An empty placeholder is used here, so a box starts blank until it first loses focus.
			hasTagInput[Array.IndexOf(inputTagTextBoxes, textBox)]	= UiHelper.ShowPlaceholderIfEmpty(textBox		, "");
		}

		tabControl_Add.SelectTab(InitialTabIndex);

		textBox_ArticleTitle.Text						= InitialTitle;
		richTextBox_ArticleContent.ContentBox.ContentText						= InitialContent;
		tagsTextBoxes[InitialTabIndex].Text					= InitialTags;

		// On the article tab, focus goes to the content editor instead of the title box.
		if (InitialTabIndex == 4)
		{
			richTextBox_ArticleContent.ContentBox.Select();
			return;
		}

		contentTextBoxes[InitialTabIndex].Select();
	}

	private void Event_textBox_Enter(object sender, EventArgs e)
	{
		// The flag is looked up by the selected tab, which is the tab holding the sender.
		UiHelper.ResetTextBoxColor((TextBox)sender	,  hasTagInput[tabControl_Add	.SelectedIndex]);
	}

	private void Event_textboxInput_Leave(object sender, EventArgs e)
	{
		// Leave assigns the flag after the helper returns, so this result wins over any flag
		// TextChanged set if the helper writes placeholder text.
		hasTagInput[tabControl_Add		.SelectedIndex]			= UiHelper.ShowPlaceholderIfEmpty((TextBox)sender		,   " 在这里输入标签，然后回车");
	}
	//清除错误提示框
	private void Event_textBox_TextChanged(object sender, EventArgs e)
	{
		hasTagInput[tabControl_Add		.SelectedIndex]			= !TextValidator.IsNullOrBlank(((TextBox)sender).Text);

		Event_all_textBox_TextChanged(sender, e);
	}

	private void Event_textboxInput_KeyDown(object sender, KeyEventArgs e)
	{
		// Steps run in order: skip a null text, skip blank input, then act only on Return.
		if (inputTagTextBoxes[tabControl_Add	.SelectedIndex].Text == null) return;

		string		input								= inputTagTextBoxes[tabControl_Add			.SelectedIndex].Text.Trim();

		if (input		.Length == 0) return;

		if (Keys.Return != e.KeyCode) return;

		// Appends with a full-width semicolon. For example, tags "a" and input " b " plus Return
		// give "a；b"; the input box is then cleared, which sets its flag to false.
		if (!string.Empty		.Equals(tagsTextBoxes[tabControl_Add		.SelectedIndex].Text))
			tagsTextBoxes[tabControl_Add				.SelectedIndex].Text+= $"；{ input }";
		else
			tagsTextBoxes[tabControl_Add				.SelectedIndex].Text= input;

		inputTagTextBoxes[tabControl_Add					.SelectedIndex].Text	= string.Empty;
	}

	private void Event_all_textBox_TextChanged(object sender, EventArgs e)
	{
		// Works on TextBoxBase so the editor's ContentBox can share this handler; the sender's Tag
		// must be a Control whose Tag is an ErrorProvider, or the casts throw.
		var textbox								= (TextBoxBase)sender;
		var control								= (Control)textbox		.Tag;
		var errorProvider						= (ErrorProvider)control			.Tag;

		// Only clears an error; errors are set by the Check_ methods.
		if (!TextValidator.IsNullOrBlank(textbox		.Text)) { errorProvider		.SetError(control	, string.Empty); }

		// Any edit on any tab empties all five save-status labels.
		label_SaveStatus1			.Text						= label_SaveStatus2	.Text	= label_SaveStatus3.Text	= label_SaveStatus4.Text	= label_SaveStatus5.Text	= string.Empty;
	}
	#endregion

	/// <summary>
	/// 检查输入文本并显示提示
	/// </summary>
	private bool Check_textbox_empty(TextBoxBase textBox, string message)
	{
		// Returns true when the text is blank, which means the check failed, and shows the message
		// on the label.
		var control								= (Control)textBox	.Tag;
		var errorProvider						= (ErrorProvider)control	.Tag;

		if (!TextValidator.IsNullOrBlank(textBox		.Text)) { return false; }

		errorProvider		.SetError(control		, message);
		return				true;
	}

	/// <summary>
	/// 检查文本长度是否超出限制，并显示提示
	/// </summary>
	private bool Check_textbox_length(TextBoxBase textBox, string message)
	{
		var control								= (Control)textBox	.Tag;
		var errorProvider						= (ErrorProvider)control		.Tag;

		// True means over the limit.
		if (!Check_textbox_length_bool(textBox)) { return false; }

		errorProvider			.SetError(control		, message);
		return				true;
	}
	/// <summary>
	/// 检查文本长度是否超出限制
	/// </summary>
	private bool Check_textbox_length_bool(TextBoxBase textBox)
	{
		// Limit is more than 30 lines or more than 600 characters; 600 characters on 5 lines
		// passes, 601 fails.
		return				textBox.Lines		.Length > 30 || textBox.Text.Length > 600;
	}
	/// <summary>
	/// 检查文本长度是否超出限制
	/// </summary>
	private bool Check_textbox_length(TextBoxBase textBox)
	{
		// Oversized plain text is copied into the article editor and the form switches to tab 4;
		// the source box keeps its text.
		if (Check_textbox_length_bool(textBox))
		{
			UiHelper.ShowInfoMessage("输入的内容过多，请保存为“范文”类型素材的“内容”部分");

			richTextBox_ArticleContent.ContentBox.Font		= new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
			richTextBox_ArticleContent.ContentBox.ContentText			= textBox.Text;

			tabControl_Add		.SelectTab(4);
			return	true;
		}

		return					false;
	}

	//基本的新增功能
	private void AddGongwenunit_Basic(int tab, TextBox mainBox, TextBoxBase extraBox, bool extraBoxOptional, TextBox inputTagBox, TextBox tagsBox, Label result)
	{
		// Each check_n is true on failure; the unit is saved only when all three are false.
		bool	check_1			= false;
		bool	check_2			= false;
		bool	check_3			= false;
		string	extraText			= string.Empty;
		string	tagText			= string.Empty;
		// Stays empty unless the extra box is a RichTextDocument.
		byte[]	contentBytes	= { };

		//检查内容是否超出字数限制或没有内容（简直狗屎）
		//如果输入内容超出限制或没有
		check_1					= Check_textbox_empty(mainBox		, "请输入内容！");

		if (!check_1)
		{
			// Oversized main text has just been moved to the article tab, so the method stops
			// without checking the extra box or the tags.
			check_1				= Check_textbox_length(mainBox);

			if (check_1) return;
		}

		// The sentence tab passes no extra box.
		if (extraBox != null)
		{
			//对两个对象进行检查
			if (!extraBoxOptional)
			{
				// The extra box is required on the word and article tabs.
				check_2			= Check_textbox_empty(extraBox	, "请输入内容！");

				if (!check_2)
				{
					//检查文本是否超数量
					if (extraBox is RichTextDocument richTextBox)
					{
						extraText	= richTextBox.Text;
						contentBytes	= richTextBox.CompressRichText();
					}
					else
					{
						// Oversized extra text also goes to the article tab; the method continues,
						// but check_2 blocks the save.
						check_2	= Check_textbox_length(extraBox);
						extraText	= extraBox.Text;
					}
				}
			}
			else if (extraBox is RichTextDocument richTextBox)
			{
				extraText	= richTextBox.Text;
				contentBytes	= richTextBox.CompressRichText();
			}
			else
			{
				check_2	= Check_textbox_length(extraBox);
				extraText	= extraBox.Text;
			}
		}

		// With no tags listed, typed but not yet entered input counts as the tags.
		if (TextValidator.IsNullOrBlank(tagsBox.Text))
		{
			if (hasTagInput[tab])
			{
				// The message is empty, so blank input blocks the save without showing an error.
				check_3 = Check_textbox_empty(inputTagBox, "");

				if (!check_3)
				{
					check_3 = Check_textbox_length(inputTagBox, "输入的标签过多，请减少标签数量");
				}
				tagText		= inputTagBox.Text;
			}
			else
			{
				// No tag anywhere: the save is blocked and the tags label shows an error.
				check_3		= true;
				tagText		= String.Empty;
				var control= (Control)inputTagBox.Tag;
				((ErrorProvider)control.Tag).SetError(control, "请至少输入一个标签");
			}
		}
		else
		{
			check_3			= Check_textbox_length(tagsBox, "输入的标签过多，请减少标签数量");
			tagText			= tagsBox.Text;
		}

		// 输入内容不超出限制  
		if (!check_1 && !check_2 && !check_3)
		{
			// Tags are split and joined again before storing, and the same list goes to
			// PendingTags. Tab index 0 to 4 maps to Article values 1 to 5, and a false return from
			// AddUnit is reported as a duplicate.
			List<string> tags	= DataService.SplitTags(tagText).ToList();
			// 检查数据库中是否已经存在相同的内容。如果没有，就提交数据库，完成
			if (ArticleRepository.AddUnit((Article)(tab + 1), mainBox.Text.TrimEnd(), extraText.TrimEnd(), DataService.JoinTags(tags), contentBytes))
			{
				mainBox.Text	= String.Empty;
				if (extraBox != null)
				{
					extraBox.Text = String.Empty;
				}
				inputTagBox.Text	= String.Empty;
				tagsBox.Text	= String.Empty;
				// Focusing the input box and then the main box raises Leave on the input box,
				// which shows its placeholder again and resets its flag.
				inputTagBox.Focus();
				mainBox.Focus();
				// Set after the boxes are cleared, because clearing raises TextChanged, which
				// empties every status label.
				result.Text		= "新增成功！";

				MainForm.UnitsAdded			= true;
				MainForm.PendingTags			.AddRange(tags);
			}
			else
			{
				UiHelper.ShowInfoMessage("素材库中已存在相同内容的素材"); result.Text	= String.Empty;
			}
		}
		else
		{
			result.Text = String.Empty;
		}
	}

	#region Events of Buttons
	/// <summary>
	/// 按钮变灰色
	/// </summary>
	private void ButtonEnabledFalse(Button closeButton, Button addButton)
	{
		closeButton.Enabled					= false;
		addButton.Enabled					= false;
	}
	/// <summary>
	/// 按钮恢复正常
	/// </summary>
	private void ButtonEnabledTrue(Button closeButton, Button addButton)
	{
		closeButton.Enabled					= true;
		addButton.Enabled					= true;
	}
	private void Event_button_AddOutline_Click(object sender, EventArgs e)
	{
		// The button sits on the selected tab, so the index passed here is 0.
		ButtonEnabledFalse(button_Close1		, button_AddOutline);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_Outline, textBox_RelatedWords, true, textBox_InputTag1, textBox_Tags1, label_SaveStatus1);
		//允许用户点击
		ButtonEnabledTrue(button_Close1		, button_AddOutline);
	}

	private void Event_button_AddSentence_Click(object sender, EventArgs e)
	{
		ButtonEnabledFalse(button_Close2		, button_AddSentence);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_Sentence, null, true, textBox_InputTag2, textBox_Tags2, label_SaveStatus2);
		//允许用户点击
		ButtonEnabledTrue(button_Close2		, button_AddSentence);
	}

	private void Event_button_AddSentenceStructure_Click(object sender, EventArgs e)
	{
		//不允许用户点击
		ButtonEnabledFalse(button_Close3		, button_AddSentenceStructure);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_SentenceStructure, textBox_Examples, true, textBox_InputTag3, textBox_Tags3, label_SaveStatus3);
		//允许用户点击
		ButtonEnabledTrue(button_Close3		, button_AddSentenceStructure);
	}

	private void Event_button_AddWord_Click(object sender, EventArgs e)
	{
		//不允许用户点击
		ButtonEnabledFalse(button_Close4		, button_AddWord);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_Word, textBox_Word2, false, textBox_InputTag4, textBox_Tags4, label_SaveStatus4);
		//允许用户点击
		ButtonEnabledTrue(button_Close4		, button_AddWord);
	}

	private void Event_button_AddArticle_Click(object sender, EventArgs e)
	{
		//两个按钮不可点击
		ButtonEnabledFalse(button_Close5		, button_AddArticle);
		linkLabel_ImportWordFiles							.Enabled = false;//确保在处理过程中不会被重复点击
		// The article title is the main box and the editor content is a required extra box.
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_ArticleTitle, richTextBox_ArticleContent.ContentBox, false, textBox_InputTag5, textBox_Tags5, label_SaveStatus5);
		//两个按钮恢复
		ButtonEnabledTrue(button_Close5		, button_AddArticle);
		linkLabel_ImportWordFiles							.Enabled = true;
	}

	private void Event_button_Close_Click(object sender, EventArgs e)
	{
		Close();
	}
	#endregion

	private void Event_richTextBox_ArticleContent_KeyDown(object sender, KeyEventArgs e)
	{
	}

	//导入文件
	private void Event_linkLabel_ImportWordFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		ExportService		.ImportFiles(string.Empty);
		textBox_ArticleTitle		.Focus();
	}

	//检查标题框中内容
	private void Event_richTextBox_ArticleContent_Validated(object sender, EventArgs e)
	{
		// A blank title takes the first content line, cut to MaxLength; a 100-character first line
		// gives an 80-character title.
		if (TextValidator.IsNullOrBlank(textBox_ArticleTitle.Text) && richTextBox_ArticleContent.ContentBox.Lines.Length > 0)
		{
			textBox_ArticleTitle.Text = richTextBox_ArticleContent.ContentBox.Lines[0]	.Substring(0, Math.Min(richTextBox_ArticleContent.ContentBox.Lines[0].Length, textBox_ArticleTitle.MaxLength));
		}
	}

	private void Event_FormAddGongWenUnit_Activated(object sender, EventArgs e)
	{
		// The caption shows the database file name without its extension, refreshed on each
		// activation.
		Text = "新增素材  -  " + Path.GetFileNameWithoutExtension(LibraryDatabase.DatabasePath);
	}

	private void Event_textBox_ArticleTitle_KeyPress(object sender, KeyPressEventArgs e)
	{
		// Ctrl+A arrives as character 1; it selects the whole title and is marked handled.
		if (e.KeyChar == 1)
		{
			textBox_ArticleTitle		.SelectAll();
			e.Handled					= true;
		}
	}
}
