/*
 * Gathers import settings for a set of files (tags, a format mode with optional font, size and
 * line-spacing overrides, and a plain-text switch), then runs the import and reports the counts.
 * The OK handler checks the tags and closes the form. It turns the checked radio button into an
 * ImportFormatMode and builds a ParagraphStyle from the three combo boxes. It then shows a
 * progress dialog on a second thread through ImportRunner while ExportService.Import runs on the
 * calling thread. Callers set DefaultTags and PlainTextMode before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public class ImportSettingsForm : Form
{
	private string[] filenames;

	/// <summary>
	/// Text shown in the font box meaning the source font is kept; the OK handler turns this same
	/// text into an empty FontName.
	/// </summary>
	private const string C_NO_FONT = "使用原始字体";

	private const string C_NO_FONTSIZE = "使用原始字号";

	private const string C_NO_LINE_SPACING = "使用原始行距";

	private IContainer components;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private TabPage tabPage2;

	private TagsInputBox tagsInputBox;

	private Label label1;

	internal Button okButton;

	internal Button cancelButton;

	private RadioButton radioButton_PlainText;

	private RadioButton radioButton_MatchDefaultFormat;

	private RadioButton radioButton_ReserveSourceFormat;

	private Label label_Font;

	private ComboBox comboBox_LineSpacing;

	private ComboBox comboBox_FontSize;

	private FontFamilyComboBox comboBox_FontName;

	private Label label_LineSpacing;

	private CheckBox checkBox_PlainTextMode;

	/// <summary>
	/// Read once by the Load handler to prefill the tag box, so it must be set before the form is
	/// shown.
	/// </summary>
	internal string DefaultTags = string.Empty;

	private ImportSettingsForm()
	{
		this.InitializeComponent();
		// Only this constructor applies half-width IME mode to the form and all its child
		// controls; the public constructor does not.
		this.ImeMode = ImeMode.OnHalf;
		ControlHelper.SetImeModeRecursive(base.Controls, ImeMode.OnHalf);
	}

	public ImportSettingsForm(string[] filenames)
	{
		this.filenames = filenames;
		this.InitializeComponent();
	}

	/// <summary>
	/// Setting true also disables the checkbox, so the user cannot switch plain-text mode off;
	/// setting false leaves Enabled as it is.
	/// </summary>
	public bool PlainTextMode
	{
		get
		{
			return this.checkBox_PlainTextMode.Checked;
		}
		set
		{
			this.checkBox_PlainTextMode.Checked = value;
			if (value)
			{
				this.checkBox_PlainTextMode.Enabled = false;
			}
		}
	}

	private void OK_Button_Click(object sender, EventArgs e)
	{
		// When the tag check fails, tab 0 (the tag page) is brought forward and the form stays
		// open.
		if (!this.tagsInputBox.CheckTagsEntered())
		{
			this.tabControl1.SelectTab(0);
			return;
		}
		base.Close();
		// ReserveSourceFormat is the fallback when no radio button is checked.
		ImportFormatMode format = ImportFormatMode.ReserveSourceFormat;
		if (this.radioButton_PlainText.Checked)
		{
			format = ImportFormatMode.PlainText;
		}
		else if (this.radioButton_MatchDefaultFormat.Checked)
		{
			format = ImportFormatMode.MatchDefaultFormat;
		}
		else if (this.radioButton_ReserveSourceFormat.Checked)
		{
			format = ImportFormatMode.ReserveSourceFormat;
		}
		ImportSettingsForm.ImportRunner runner = new ImportSettingsForm.ImportRunner();
		// Each override is empty while its box still shows the "original" text; for example, a
		// size of "12" passes through as "12".
		ParagraphStyle defaultMatchTemplateInfo = new ParagraphStyle
		{
			FontName = ((this.comboBox_FontName.Text != "使用原始字体") ? this.comboBox_FontName.Text : string.Empty),
			FontSize = ((this.comboBox_FontSize.Text != "使用原始字号") ? this.comboBox_FontSize.Text : string.Empty),
			LineSpacing = ((this.comboBox_LineSpacing.Text != "使用原始行距") ? this.comboBox_LineSpacing.Text : string.Empty)
		};
		ProgressForm progressForm = new ProgressForm("导入中...", string.Format("正在导入 {0} 个文档", this.filenames.Length));
		progressForm.StartPosition = FormStartPosition.CenterScreen;
		progressForm.TopMost = true;
		progressForm.Cancelable = false;
		runner.progressForm = progressForm;
		// Four progress steps per file, so 3 files give a range of 0 to 12; Import receives the
		// form to move the bar.
		runner.progressForm.progressBar.Maximum = this.filenames.Length * 4;
		runner.progressForm.progressBar.Minimum = 0;
		runner.progressForm.progressBar.Value = 0;
		runner.progressForm.progressBar.Step = 1;
		// The dialog is modal on its own thread so it stays up while Import blocks this thread.
		Thread thread = new Thread(new ThreadStart(runner.ShowProgressDialog));
		thread.Start();
		List<string> namesWithImagesDropped;
		int importedCount = ExportService.Import(this.PlainTextMode, this.filenames, DataService.SplitTags(this.tagsInputBox.Tags), format, defaultMatchTemplateInfo, runner.progressForm, out namesWithImagesDropped);
		// Every file not counted as imported is reported as failed; for example, 10 files with 8
		// imported gives 2.
		int failedCount = this.filenames.Length - importedCount;
		MainForm.UnitsAdded = true;
		StringBuilder stringBuilder = new StringBuilder();
		// The names of files whose images were dropped are added to whichever message is shown.
		if (namesWithImagesDropped.Count > 0)
		{
			stringBuilder.AppendLine("\n\n注意: 以下范文虽已成功导入，但因体积过大，内含的图片已自动屏蔽: ");
		}
		else
		{
			stringBuilder.Append(string.Empty);
		}
		foreach (string name in namesWithImagesDropped)
		{
			stringBuilder.AppendLine(name);
		}
		if (failedCount > 0)
		{
			UiHelper.ShowInfoMessage(string.Format("成功导入 {0} 个文档，有 {1} 个文档因内容重复等原因未导入。{2}", importedCount, failedCount, stringBuilder.ToString()));
			return;
		}
		UiHelper.ShowInfoMessage(string.Format("成功导入 {0} 个文档！{1}", importedCount, stringBuilder.ToString()));
	}

	private void Cancel_Button_Click(object sender, EventArgs e)
	{
		base.Close();
	}

	private void FormImportWordFiles_Load(object sender, EventArgs e)
	{
		// The font list is the only one that lacks the "original" entry in its designer items, so
		// it is inserted at the top here; drop-down-list boxes need the entry before it can be
		// selected.
		this.comboBox_FontName.Items.Insert(0, "使用原始字体");
		this.comboBox_FontName.Text = "使用原始字体";
		this.comboBox_FontSize.Text = "使用原始字号";
		this.comboBox_LineSpacing.Text = "使用原始行距";
		this.tagsInputBox.SetAutoCompleteItems(Enumerable.ToArray<string>(DataService.QueryDistinctTags()));
		this.tagsInputBox.Tags = this.DefaultTags;
		base.Activate();
	}

	private void radioButton_MatchDefaultFormat_CheckedChanged(object sender, EventArgs e)
	{
		// The override boxes and labels are enabled only while this option is checked; the
		// designer starts them disabled because the keep-source option is checked by default.
		if (this.radioButton_MatchDefaultFormat.Checked)
		{
			this.comboBox_FontName.Enabled = true;
			this.comboBox_FontSize.Enabled = true;
			this.comboBox_LineSpacing.Enabled = true;
			this.label_Font.Enabled = (this.label_LineSpacing.Enabled = true);
		}
		else
		{
			this.comboBox_FontName.Enabled = false;
			this.comboBox_FontSize.Enabled = false;
			this.comboBox_LineSpacing.Enabled = false;
			this.label_Font.Enabled = (this.label_LineSpacing.Enabled = false);
		}
	}

	private void tabControl1_Selected(object sender, TabControlEventArgs e)
	{
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportSettingsForm));
		this.tabControl1 = new TabControl();
		this.tabPage1 = new TabPage();
		this.label1 = new Label();
		this.tagsInputBox = new TagsInputBox();
		this.tabPage2 = new TabPage();
		this.label_LineSpacing = new Label();
		this.label_Font = new Label();
		this.comboBox_LineSpacing = new ComboBox();
		this.comboBox_FontSize = new ComboBox();
		this.radioButton_PlainText = new RadioButton();
		this.radioButton_MatchDefaultFormat = new RadioButton();
		this.radioButton_ReserveSourceFormat = new RadioButton();
		this.comboBox_FontName = new FontFamilyComboBox();
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.checkBox_PlainTextMode = new CheckBox();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.tabPage2.SuspendLayout();
		base.SuspendLayout();
		this.tabControl1.CausesValidation = false;
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Controls.Add(this.tabPage2);
		this.tabControl1.Font = new Font("微软雅黑", 9f);
		this.tabControl1.Location = new Point(9, 9);
		this.tabControl1.Multiline = true;
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.Padding = new Point(10, 3);
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new Size(523, 222);
		this.tabControl1.SizeMode = TabSizeMode.Fixed;
		this.tabControl1.TabIndex = 0;
		this.tabControl1.Selected += new TabControlEventHandler(this.tabControl1_Selected);
		this.tabPage1.Controls.Add(this.label1);
		this.tabPage1.Controls.Add(this.tagsInputBox);
		this.tabPage1.Location = new Point(4, 26);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new Size(515, 192);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "标签";
		this.tabPage1.UseVisualStyleBackColor = true;
		this.label1.AutoSize = true;
		this.label1.Font = new Font("微软雅黑", 9f);
		this.label1.Location = new Point(6, 8);
		this.label1.Name = "label1";
		this.label1.Size = new Size(152, 17);
		this.label1.TabIndex = 2;
		this.label1.Text = "为导入的文章统一设置标签";
		this.tagsInputBox.BackColor = Color.Transparent;
		this.tagsInputBox.Location = new Point(9, 26);
		this.tagsInputBox.Margin = new System.Windows.Forms.Padding(5, 8, 5, 8);
		this.tagsInputBox.Name = "tagsInputBox";
		this.tagsInputBox.Size = new Size(495, 158);
		this.tagsInputBox.TabIndex = 3;
		this.tabPage2.Controls.Add(this.label_LineSpacing);
		this.tabPage2.Controls.Add(this.label_Font);
		this.tabPage2.Controls.Add(this.comboBox_LineSpacing);
		this.tabPage2.Controls.Add(this.comboBox_FontSize);
		this.tabPage2.Controls.Add(this.radioButton_PlainText);
		this.tabPage2.Controls.Add(this.radioButton_MatchDefaultFormat);
		this.tabPage2.Controls.Add(this.radioButton_ReserveSourceFormat);
		this.tabPage2.Controls.Add(this.comboBox_FontName);
		this.tabPage2.Location = new Point(4, 26);
		this.tabPage2.Name = "tabPage2";
		this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage2.Size = new Size(515, 192);
		this.tabPage2.TabIndex = 1;
		this.tabPage2.Text = "格式";
		this.tabPage2.UseVisualStyleBackColor = true;
		this.label_LineSpacing.AutoSize = true;
		this.label_LineSpacing.Enabled = false;
		this.label_LineSpacing.Location = new Point(48, 113);
		this.label_LineSpacing.Name = "label_LineSpacing";
		this.label_LineSpacing.Size = new Size(35, 17);
		this.label_LineSpacing.TabIndex = 6;
		this.label_LineSpacing.Text = "行距:";
		this.label_Font.AutoSize = true;
		this.label_Font.Enabled = false;
		this.label_Font.Location = new Point(48, 82);
		this.label_Font.Name = "label_Font";
		this.label_Font.Size = new Size(35, 17);
		this.label_Font.TabIndex = 5;
		this.label_Font.Text = "字体:";
		this.comboBox_LineSpacing.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboBox_LineSpacing.Enabled = false;
		this.comboBox_LineSpacing.FormattingEnabled = true;
		this.comboBox_LineSpacing.Items.AddRange(new object[]
		{
			"使用原始行距",
			"单倍行距",
			"1.5 倍行距",
			"2 倍行距"
		});
		this.comboBox_LineSpacing.Location = new Point(92, 110);
		this.comboBox_LineSpacing.Name = "comboBox_LineSpacing";
		this.comboBox_LineSpacing.Size = new Size(163, 25);
		this.comboBox_LineSpacing.TabIndex = 4;
		this.comboBox_FontSize.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboBox_FontSize.Enabled = false;
		this.comboBox_FontSize.FormattingEnabled = true;
		this.comboBox_FontSize.Items.AddRange(new object[]
		{
			"使用原始字号",
			"9",
			"10",
			"10.5",
			"11",
			"12",
			"14",
			"16",
			"18",
			"20"
		});
		this.comboBox_FontSize.Location = new Point(261, 79);
		this.comboBox_FontSize.Name = "comboBox_FontSize";
		this.comboBox_FontSize.Size = new Size(121, 25);
		this.comboBox_FontSize.TabIndex = 3;
		this.radioButton_PlainText.AutoSize = true;
		this.radioButton_PlainText.Location = new Point(21, 146);
		this.radioButton_PlainText.Name = "radioButton_PlainText";
		this.radioButton_PlainText.Size = new Size(62, 21);
		this.radioButton_PlainText.TabIndex = 2;
		this.radioButton_PlainText.Text = "无格式";
		this.radioButton_PlainText.UseVisualStyleBackColor = true;
		this.radioButton_MatchDefaultFormat.AutoSize = true;
		this.radioButton_MatchDefaultFormat.Location = new Point(21, 52);
		this.radioButton_MatchDefaultFormat.Name = "radioButton_MatchDefaultFormat";
		this.radioButton_MatchDefaultFormat.Size = new Size(98, 21);
		this.radioButton_MatchDefaultFormat.TabIndex = 1;
		this.radioButton_MatchDefaultFormat.Text = "匹配目标格式";
		this.radioButton_MatchDefaultFormat.UseVisualStyleBackColor = true;
		this.radioButton_MatchDefaultFormat.CheckedChanged += new EventHandler(this.radioButton_MatchDefaultFormat_CheckedChanged);
		this.radioButton_ReserveSourceFormat.AutoSize = true;
		this.radioButton_ReserveSourceFormat.Checked = true;
		this.radioButton_ReserveSourceFormat.Location = new Point(21, 19);
		this.radioButton_ReserveSourceFormat.Name = "radioButton_ReserveSourceFormat";
		this.radioButton_ReserveSourceFormat.Size = new Size(98, 21);
		this.radioButton_ReserveSourceFormat.TabIndex = 0;
		this.radioButton_ReserveSourceFormat.TabStop = true;
		this.radioButton_ReserveSourceFormat.Text = "保留原始格式";
		this.radioButton_ReserveSourceFormat.UseVisualStyleBackColor = true;
		this.comboBox_FontName.DropDownStyle = ComboBoxStyle.DropDownList;
		this.comboBox_FontName.Enabled = false;
		this.comboBox_FontName.FormattingEnabled = true;
		this.comboBox_FontName.Items.AddRange(new object[]
		{
			"仿宋",
			"仿宋_GB2312",
			"华文中宋",
			"宋体",
			"微软雅黑",
			"新宋体",
			"方正小标宋简体",
			"方正粗黑宋简体",
			"楷体",
			"楷体_GB2312",
			"黑体",
			"",
			"仿宋",
			"仿宋_GB2312",
			"华康少女文字W5(P)",
			"华文中宋",
			"华文仿宋",
			"华文宋体",
			"华文彩云",
			"华文新魏",
			"华文楷体",
			"华文琥珀",
			"华文细黑",
			"华文行楷",
			"华文隶书",
			"叶根友毛笔行书简体",
			"宋体",
			"幼圆",
			"微軟正黑體",
			"微軟正黑體 Light",
			"微软雅黑",
			"微软雅黑 Light",
			"思源黑体 CN Bold",
			"思源黑体 CN ExtraLight",
			"思源黑体 CN Heavy",
			"思源黑体 CN Light",
			"思源黑体 CN Medium",
			"思源黑体 CN Normal",
			"思源黑体 CN Regular",
			"新宋体",
			"新細明體-ExtB",
			"方正兰亭超细黑简体",
			"方正剪纸简体",
			"方正姚体",
			"方正小标宋简体",
			"方正少儿简体",
			"方正琥珀简体",
			"方正粗圆简体",
			"方正舒体",
			"方正艺黑简体",
			"楷体",
			"楷体_GB2312",
			"等线",
			"等线 Light",
			"細明體-ExtB",
			"細明體_HKSCS-ExtB",
			"迷你简卡通",
			"隶书",
			"黑体",
			"",
			"仿宋",
			"仿宋_GB2312",
			"华康少女文字W5(P)",
			"华文中宋",
			"华文仿宋",
			"华文宋体",
			"华文彩云",
			"华文新魏",
			"华文楷体",
			"华文琥珀",
			"华文细黑",
			"华文行楷",
			"华文隶书",
			"叶根友毛笔行书简体",
			"宋体",
			"幼圆",
			"微軟正黑體",
			"微軟正黑體 Light",
			"微软雅黑",
			"微软雅黑 Light",
			"思源黑体 CN Bold",
			"思源黑体 CN ExtraLight",
			"思源黑体 CN Heavy",
			"思源黑体 CN Light",
			"思源黑体 CN Medium",
			"思源黑体 CN Normal",
			"思源黑体 CN Regular",
			"新宋体",
			"新細明體-ExtB",
			"方正兰亭超细黑简体",
			"方正剪纸简体",
			"方正姚体",
			"方正小标宋简体",
			"方正少儿简体",
			"方正琥珀简体",
			"方正粗圆简体",
			"方正舒体",
			"方正艺黑简体",
			"楷体",
			"楷体_GB2312",
			"等线",
			"等线 Light",
			"細明體-ExtB",
			"細明體_HKSCS-ExtB",
			"迷你简卡通",
			"隶书",
			"黑体"
		});
		this.comboBox_FontName.Location = new Point(92, 79);
		this.comboBox_FontName.Name = "comboBox_FontName";
		this.comboBox_FontName.Size = new Size(163, 25);
		this.comboBox_FontName.TabIndex = 3;
		this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.okButton.Font = new Font("微软雅黑", 9f);
		this.okButton.Location = new Point(364, 240);
		this.okButton.Name = "OK_Button";
		this.okButton.Size = new Size(81, 25);
		this.okButton.TabIndex = 12;
		this.okButton.Text = "确定";
		this.okButton.Click += new EventHandler(this.OK_Button_Click);
		this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancelButton.CausesValidation = false;
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Font = new Font("微软雅黑", 9f);
		this.cancelButton.Location = new Point(451, 240);
		this.cancelButton.Name = "Cancel_Button";
		this.cancelButton.Size = new Size(81, 25);
		this.cancelButton.TabIndex = 13;
		this.cancelButton.Text = "取消";
		this.cancelButton.Click += new EventHandler(this.Cancel_Button_Click);
		this.checkBox_PlainTextMode.AutoSize = true;
		this.checkBox_PlainTextMode.Font = new Font("微软雅黑", 9f);
		this.checkBox_PlainTextMode.Location = new Point(22, 243);
		this.checkBox_PlainTextMode.Name = "checkBox_PlainTextMode";
		this.checkBox_PlainTextMode.Size = new Size(231, 21);
		this.checkBox_PlainTextMode.TabIndex = 14;
		this.checkBox_PlainTextMode.Text = "纯文本导入模式 (正常导入出错时勾选)";
		this.checkBox_PlainTextMode.UseVisualStyleBackColor = true;
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(541, 273);
		base.Controls.Add(this.checkBox_PlainTextMode);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.cancelButton);
		base.Controls.Add(this.tabControl1);
		base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		base.Icon = (Icon)resources.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.Name = "FormImportWordFiles";
		base.Padding = new System.Windows.Forms.Padding(6);
		this.Text = "导入设置";
		base.Load += new EventHandler(this.FormImportWordFiles_Load);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.tabPage2.ResumeLayout(false);
		this.tabPage2.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// Carries the progress form to the thread that shows it; ShowDialog blocks that thread until
	/// the form closes.
	/// </summary>
	private sealed class ImportRunner
	{
		public ProgressForm progressForm;

		internal void ShowProgressDialog()
		{
			this.progressForm.ShowDialog();
		}
	}
}
