using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

public partial class DetailForm : Form
{
	#region 变量
	internal int		InitialTabIndex;

	internal string	InitialTitle	= "";
	internal string	InitialContent	= "";
	internal string	InitialTags		= "";

	private TextBox[]									contentTextBoxes;
	private TextBox[]									inputTagTextBoxes;
	private TextBox[]									tagsTextBoxes;

	private readonly bool[]								hasTagInput	= new bool[5];
	#endregion
	#region 构造函数
	public DetailForm()
	{
		InitializeComponent();

		ImeMode = ImeMode.OnHalf;
		ControlHelper.SetImeModeRecursive(Controls, ImeMode.OnHalf);

		richTextBox_ArticleContent.ContentBox.TextChanged += Event_richTextBox_ArticleContent_TextChanged;
		richTextBox_ArticleContent.ContentBox.Validated += Event_richTextBox_ArticleContent_Validated;

		contentTextBoxes = new[] { textBox_Outline, textBox_Sentence, textBox_SentenceStructure, textBox_Word, textBox_ArticleTitle };
		inputTagTextBoxes= new[] { textBox_InputTag1, textBox_InputTag2, textBox_InputTag3, textBox_InputTag4, textBox_InputTag5 };
		tagsTextBoxes= new[] { textBox_Tags1, textBox_Tags2, textBox_Tags3, textBox_Tags4, textBox_Tags5 };

		//为了方便通用，颠覆软件工程
		textBox_Outline			.Tag = label_Outline	; label_Outline	.Tag = errorProvider_Outline	;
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
		textBox_ArticleTitle			.Tag = label_ArticleTitle	; richTextBox_ArticleContent.ContentBox.Tag = label_ArticleContent	; textBox_InputTag5	.Tag = label_Tags5	; textBox_Tags5	.Tag = label_Tags5	;
		label_ArticleTitle			.Tag = errorProvider_ArticleTitle	;
		label_ArticleContent			.Tag = errorProvider_ArticleContent	;
		label_Tags5			.Tag = errorProvider_Tags5	;
	}
	#endregion
	#region 事件
	private void Event_FormAddGongWenUnit_Load(object e, EventArgs m)
	{
		MainForm.PendingTags?		.Clear();

		foreach (TextBox textBox in inputTagTextBoxes)
		{
			textBox.AutoCompleteCustomSource	.Clear();
			textBox.AutoCompleteCustomSource	.AddRange(DataService.QueryDistinctTags()	.ToArray());
			hasTagInput[Array.IndexOf(inputTagTextBoxes, textBox)]	= UiHelper.ShowPlaceholderIfEmpty(textBox		, "");
		}

		tabControl_Add.SelectTab(InitialTabIndex);

		textBox_ArticleTitle.Text						= InitialTitle;
		richTextBox_ArticleContent.ContentBox.ContentText						= InitialContent;
		tagsTextBoxes[InitialTabIndex].Text					= InitialTags;

		if (InitialTabIndex == 4)
		{
			richTextBox_ArticleContent.ContentBox.Select();
			return;
		}

		contentTextBoxes[InitialTabIndex].Select();
	}

	private void					Event_textBox_Enter(object e, EventArgs m)
	{
		UiHelper.ResetTextBoxColor((TextBox)e	,  hasTagInput[tabControl_Add	.SelectedIndex]);
	}

	private void					Event_all_textBox_TextChanged(object e, EventArgs m)
	{
		hasTagInput[tabControl_Add		.SelectedIndex]			= UiHelper.ShowPlaceholderIfEmpty((TextBox)e		,   " 在这里输入标签，然后回车");
	}
	//清除错误提示框
	private void					Event_textBox_TextChanged(object e, EventArgs m)
	{
		hasTagInput[tabControl_Add		.SelectedIndex]			= !TextValidator.IsNullOrBlank(((TextBox)e).Text);

		Event_richTextBox_ArticleContent_TextChanged(e, m);
	}

	private void					Event_textboxInput_KeyDown(object 		e, KeyEventArgs				m)
	{
		if (inputTagTextBoxes[tabControl_Add	.SelectedIndex].Text == null) return;

		string		input								= inputTagTextBoxes[tabControl_Add			.SelectedIndex].Text.Trim();

		if (input		.Length == 0) return;

		if (Keys.Return != m.KeyCode) return;

		if (!string.Empty		.Equals(tagsTextBoxes[tabControl_Add		.SelectedIndex].Text))
			tagsTextBoxes[tabControl_Add				.SelectedIndex].Text+= $"；{ input }";
		else
			tagsTextBoxes[tabControl_Add				.SelectedIndex].Text= input;

		inputTagTextBoxes[tabControl_Add					.SelectedIndex].Text	= string.Empty;
	}

	private void Event_richTextBox_ArticleContent_TextChanged(object 		e, EventArgs m)
	{
		var textbox								= (TextBoxBase)e;
		var control								= (Control)textbox		.Tag;
		var pro									= (ErrorProvider)control			.Tag;

		if (!TextValidator.IsNullOrBlank(textbox		.Text)) { pro		.SetError(control	, string.Empty); }

		label_SaveStatus1			.Text						= label_SaveStatus2	.Text	= label_SaveStatus3.Text	= label_SaveStatus4.Text	= label_SaveStatus5.Text	= string.Empty;
	}
	#endregion

	/// <summary>
	/// 检查输入文本并显示提示
	/// </summary>
	private bool					Check_textbox_empty	(TextBoxBase e		, string m)
	{
		var ab									= (Control)e	.Tag;
		var errorProvider						= (ErrorProvider)ab	.Tag;

		if (!TextValidator.IsNullOrBlank(e		.Text)) { return false; }

		errorProvider		.SetError(ab		, m);
		return				true;
	}

	/// <summary>
	/// 检查文本长度是否超出限制，并显示提示
	/// </summary>
	private bool					Check_textbox_length(TextBoxBase e		, string m)
	{
		var  ab									= (Control)e	.Tag;
		var ProviderBig							= (ErrorProvider)ab		.Tag;

		if (!Check_textbox_length_bool(e)) { return false; }

		ProviderBig			.SetError(ab		, m);
		return				true;
	}
	/// <summary>
	/// 检查文本长度是否超出限制
	/// </summary>
	private bool					Check_textbox_length_bool(TextBoxBase e)
	{
		return				e.Lines		.Length > 30 || e.Text.Length > 600;
	}
	/// <summary>
	/// 检查文本长度是否超出限制
	/// </summary>
	private bool					Check_textbox_length(TextBoxBase e)
	{
		if (Check_textbox_length_bool(e))
		{
			UiHelper.ShowInfoMessage("输入的内容过多，请保存为“范文”类型素材的“内容”部分");

			richTextBox_ArticleContent.ContentBox.Font		= new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
			richTextBox_ArticleContent.ContentBox.ContentText			= e.Text;

			tabControl_Add		.SelectTab(4);
			return	true;
		}

		return					false;
	}

	//基本的新增功能
	private void AddGongwenunit_Basic(int	i, TextBox textBox_0, TextBoxBase textBox_1, bool add_textbox, TextBox textBox_2, TextBox textBox_3, Label result)
	{
		bool	check_1			= false;
		bool	check_2			= false;
		bool	check_3			= false;
		string	str1			= string.Empty;
		string	str2			= string.Empty;
		byte[]	b				= { };

		//检查内容是否超出字数限制或没有内容（简直狗屎）
		//如果输入内容超出限制或没有
		check_1					= Check_textbox_empty(textBox_0		, "请输入内容！");

		if (!check_1)
		{
			check_1				= Check_textbox_length(textBox_0);

			if (check_1) return;
		}

		if (textBox_1 != null)
		{
			//对两个对象进行检查
			if (!add_textbox)
			{
				check_2			= Check_textbox_empty(textBox_1	, "请输入内容！");

				if (!check_2)
				{
					//检查文本是否超数量
					if (textBox_1 is RichTextDocument richTextBox)
					{
						str1	= richTextBox.Text;
						b		= richTextBox.CompressRichText();
					}
					else
					{
						check_2	= Check_textbox_length(textBox_1);
						str1	= textBox_1.Text;
					}
				}
			}
			else if (textBox_1 is RichTextDocument richTextBox)
			{
				str1	= richTextBox.Text;
				b		= richTextBox.CompressRichText();
			}
			else
			{
				check_2	= Check_textbox_length(textBox_1);
				str1	= textBox_1.Text;
			}
		}

		if (TextValidator.IsNullOrBlank(textBox_3.Text))
		{
			if (hasTagInput[i])
			{
				check_3 = Check_textbox_empty(textBox_2, "");

				if (!check_3)
				{
					check_3 = Check_textbox_length(textBox_2, "输入的标签过多，请减少标签数量");
				}
				str2		= textBox_2.Text;
			}
			else
			{
				check_3		= true;
				str2		= String.Empty;
				var controlBigBig= (Control)textBox_2.Tag;
				((ErrorProvider)controlBigBig.Tag).SetError(controlBigBig, "请至少输入一个标签");
			}
		}
		else
		{
			check_3			= Check_textbox_length(textBox_3, "输入的标签过多，请减少标签数量");
			str2			= textBox_3.Text;
		}

		// 输入内容不超出限制  
		if (!check_1 && !check_2 && !check_3)
		{
			List<string> strs	= DataService.SplitTags(str2).ToList();
			// 检查数据库中是否已经存在相同的内容。如果没有，就提交数据库，完成
			if (ArticleRepository.AddUnit((Article)(i + 1), textBox_0.Text.TrimEnd(), str1.TrimEnd(), DataService.JoinTags(strs), b))
			{
				textBox_0.Text	= String.Empty;
				if (textBox_1 != null)
				{
					textBox_1.Text = String.Empty;
				}
				textBox_2.Text	= String.Empty;
				textBox_3.Text	= String.Empty;
				textBox_2.Focus();
				textBox_0.Focus();
				result.Text		= "新增成功！";

				MainForm.UnitsAdded			= true;
				MainForm.PendingTags			.AddRange(strs);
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
	private void					ButtonEnabledFalse(Button e		, Button m)
	{
		e.Enabled					= false;
		m.Enabled					= false;
	}
	/// <summary>
	/// 按钮恢复正常
	/// </summary>
	private void					ButtonEnabledTrue(Button e		, Button m)
	{
		e.Enabled					= true;
		m.Enabled					= true;
	}
	private void					Event_button_AddOutline_Click(object e				, EventArgs m)
	{
		ButtonEnabledFalse(button_Close1		, button_AddOutline);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_Outline, textBox_RelatedWords, true, textBox_InputTag1, textBox_Tags1, label_SaveStatus1);
		//允许用户点击
		ButtonEnabledTrue(button_Close1		, button_AddOutline);
	}

	private void					Event_button_AddSentence_Click(object e				, EventArgs m)
	{
		ButtonEnabledFalse(button_Close2		, button_AddSentence);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_Sentence, null, true, textBox_InputTag2, textBox_Tags2, label_SaveStatus2);
		//允许用户点击
		ButtonEnabledTrue(button_Close2		, button_AddSentence);
	}

	private void					Event_button_AddSentenceStructure_Click(object e	, EventArgs m)
	{
		//不允许用户点击
		ButtonEnabledFalse(button_Close3		, button_AddSentenceStructure);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_SentenceStructure, textBox_Examples, true, textBox_InputTag3, textBox_Tags3, label_SaveStatus3);
		//允许用户点击
		ButtonEnabledTrue(button_Close3		, button_AddSentenceStructure);
	}

	private void					Event_button_AddWord_Click(object 			e		, EventArgs m)
	{
		//不允许用户点击
		ButtonEnabledFalse(button_Close4		, button_AddWord);
		//判断文本是否可以放入数据库
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_Word, textBox_Word2, false, textBox_InputTag4, textBox_Tags4, label_SaveStatus4);
		//允许用户点击
		ButtonEnabledTrue(button_Close4		, button_AddWord);
	}

	private void					Event_button_AddArticle_Click(object 		e		, EventArgs m)
	{
		//两个按钮不可点击
		ButtonEnabledFalse(button_Close5		, button_AddArticle);
		linkLabel_ImportWordFiles							.Enabled = false;//确保在处理过程中不会被重复点击
		AddGongwenunit_Basic(tabControl_Add	.SelectedIndex, textBox_ArticleTitle, richTextBox_ArticleContent.ContentBox, false, textBox_InputTag5, textBox_Tags5, label_SaveStatus5);
		//两个按钮恢复
		ButtonEnabledTrue(button_Close5		, button_AddArticle);
		linkLabel_ImportWordFiles							.Enabled = true;
	}

	private void					Event_button_Close_Click(object				e		, EventArgs m)
	{
		Close();
	}
	#endregion

	private void Event_richTextBox_ArticleContent_KeyDown(object 		e, KeyEventArgs				m)
	{
	}

	//导入文件
	private void Event_linkLabel_ImportWordFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		ExportService		.ImportFiles(string.Empty);
		textBox_ArticleTitle		.Focus();
	}

	//检查标题框中内容
	private void Event_richTextBox_ArticleContent_Validated(object e, EventArgs m)
	{
		if (TextValidator.IsNullOrBlank(textBox_ArticleTitle.Text) && richTextBox_ArticleContent.ContentBox.Lines.Length > 0)
		{
			textBox_ArticleTitle.Text = richTextBox_ArticleContent.ContentBox.Lines[0]	.Substring(0, Math.Min(richTextBox_ArticleContent.ContentBox.Lines[0].Length, textBox_ArticleTitle.MaxLength));
		}
	}

	private void Event_FormAddGongWenUnit_Activated(object sender, EventArgs m)
	{
		Text = "新增素材  -  " + Path.GetFileNameWithoutExtension(LibraryDatabase.DatabasePath);
	}

	private void Event_all_richTextBox_KeyPress(object e, KeyPressEventArgs m)
	{
		if (m.KeyChar == 1)
		{
			textBox_ArticleTitle		.SelectAll();
			m.Handled					= true;
		}
	}
}
