partial class DetailForm
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailForm));
		this.tabControl_Add = new System.Windows.Forms.TabControl();
		this.tabPage_AddOutline = new System.Windows.Forms.TabPage();
		this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
		this.textBox_Outline = new System.Windows.Forms.TextBox();
		this.textBox_RelatedWords = new System.Windows.Forms.TextBox();
		this.textBox_InputTag1 = new System.Windows.Forms.TextBox();
		this.label_Outline = new System.Windows.Forms.Label();
		this.label13 = new System.Windows.Forms.Label();
		this.label_Tags1 = new System.Windows.Forms.Label();
		this.textBox_Tags1 = new System.Windows.Forms.TextBox();
		this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
		this.button_Close1 = new System.Windows.Forms.Button();
		this.button_AddOutline = new System.Windows.Forms.Button();
		this.label_SaveStatus1 = new System.Windows.Forms.Label();
		this.tabPage_AddSentence = new System.Windows.Forms.TabPage();
		this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
		this.textBox_Sentence = new System.Windows.Forms.TextBox();
		this.textBox_InputTag2 = new System.Windows.Forms.TextBox();
		this.label_Sentence = new System.Windows.Forms.Label();
		this.label_Tags2 = new System.Windows.Forms.Label();
		this.textBox_Tags2 = new System.Windows.Forms.TextBox();
		this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
		this.label_SaveStatus2 = new System.Windows.Forms.Label();
		this.button_Close2 = new System.Windows.Forms.Button();
		this.button_AddSentence = new System.Windows.Forms.Button();
		this.tabPage_AddSentenceStructure = new System.Windows.Forms.TabPage();
		this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
		this.textBox_SentenceStructure = new System.Windows.Forms.TextBox();
		this.textBox_Examples = new System.Windows.Forms.TextBox();
		this.textBox_InputTag3 = new System.Windows.Forms.TextBox();
		this.label_SentenceStructure = new System.Windows.Forms.Label();
		this.label_Examples = new System.Windows.Forms.Label();
		this.label_Tags3 = new System.Windows.Forms.Label();
		this.textBox_Tags3 = new System.Windows.Forms.TextBox();
		this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
		this.label_SaveStatus3 = new System.Windows.Forms.Label();
		this.button_Close3 = new System.Windows.Forms.Button();
		this.button_AddSentenceStructure = new System.Windows.Forms.Button();
		this.tabPage_AddWord = new System.Windows.Forms.TabPage();
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.textBox_Word = new System.Windows.Forms.TextBox();
		this.textBox_Word2 = new System.Windows.Forms.TextBox();
		this.textBox_InputTag4 = new System.Windows.Forms.TextBox();
		this.label_Word = new System.Windows.Forms.Label();
		this.label_Word2 = new System.Windows.Forms.Label();
		this.label_Tags4 = new System.Windows.Forms.Label();
		this.textBox_Tags4 = new System.Windows.Forms.TextBox();
		this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		this.label_SaveStatus4 = new System.Windows.Forms.Label();
		this.button_Close4 = new System.Windows.Forms.Button();
		this.button_AddWord = new System.Windows.Forms.Button();
		this.tabPage_AddArticle = new System.Windows.Forms.TabPage();
		this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
		this.textBox_ArticleTitle = new System.Windows.Forms.TextBox();
		this.textBox_InputTag5 = new System.Windows.Forms.TextBox();
		this.label_ArticleTitle = new System.Windows.Forms.Label();
		this.label_ArticleContent = new System.Windows.Forms.Label();
		this.label_Tags5 = new System.Windows.Forms.Label();
		this.textBox_Tags5 = new System.Windows.Forms.TextBox();
		this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
		this.label_SaveStatus5 = new System.Windows.Forms.Label();
		this.button_Close5 = new System.Windows.Forms.Button();
		this.button_AddArticle = new System.Windows.Forms.Button();
		this.richTextBox_ArticleContent = new ArticleEditor();
		this.linkLabel_ImportWordFiles = new System.Windows.Forms.LinkLabel();
		this.errorProvider_Outline = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Tags1 = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Sentence = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Tags2 = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_SentenceStructure = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Tags3 = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Word = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Word2 = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Tags4 = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_ArticleTitle = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_ArticleContent = new System.Windows.Forms.ErrorProvider(this.components);
		this.errorProvider_Tags5 = new System.Windows.Forms.ErrorProvider(this.components);
		this.tabControl_Add.SuspendLayout();
		this.tabPage_AddOutline.SuspendLayout();
		this.tableLayoutPanel5.SuspendLayout();
		this.tableLayoutPanel6.SuspendLayout();
		this.tabPage_AddSentence.SuspendLayout();
		this.tableLayoutPanel7.SuspendLayout();
		this.tableLayoutPanel8.SuspendLayout();
		this.tabPage_AddSentenceStructure.SuspendLayout();
		this.tableLayoutPanel3.SuspendLayout();
		this.tableLayoutPanel4.SuspendLayout();
		this.tabPage_AddWord.SuspendLayout();
		this.tableLayoutPanel1.SuspendLayout();
		this.tableLayoutPanel2.SuspendLayout();
		this.tabPage_AddArticle.SuspendLayout();
		this.tableLayoutPanel9.SuspendLayout();
		this.tableLayoutPanel10.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Outline)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Sentence)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_SentenceStructure)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags3)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Word)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Word2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags4)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_ArticleTitle)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_ArticleContent)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags5)).BeginInit();
		this.SuspendLayout();
		// 
		// tabControl_Add
		// 
		this.tabControl_Add.Controls.Add(this.tabPage_AddOutline);
		this.tabControl_Add.Controls.Add(this.tabPage_AddSentence);
		this.tabControl_Add.Controls.Add(this.tabPage_AddSentenceStructure);
		this.tabControl_Add.Controls.Add(this.tabPage_AddWord);
		this.tabControl_Add.Controls.Add(this.tabPage_AddArticle);
		this.tabControl_Add.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl_Add.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.tabControl_Add.Location = new System.Drawing.Point(0, 0);
		this.tabControl_Add.Name = "tabControl_Add";
		this.tabControl_Add.Padding = new System.Drawing.Point(0, 0);
		this.tabControl_Add.SelectedIndex = 0;
		this.tabControl_Add.Size = new System.Drawing.Size(475, 662);
		this.tabControl_Add.TabIndex = 10;
		// 
		// tabPage_AddOutline
		// 
		this.tabPage_AddOutline.BackColor = System.Drawing.Color.White;
		this.tabPage_AddOutline.Controls.Add(this.tableLayoutPanel5);
		this.tabPage_AddOutline.Location = new System.Drawing.Point(4, 28);
		this.tabPage_AddOutline.Name = "tabPage_AddOutline";
		this.tabPage_AddOutline.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage_AddOutline.Size = new System.Drawing.Size(467, 630);
		this.tabPage_AddOutline.TabIndex = 0;
		this.tabPage_AddOutline.Text = "新增提纲";
		// 
		// tableLayoutPanel5
		// 
		this.tableLayoutPanel5.ColumnCount = 2;
		this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
		this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel5.Controls.Add(this.textBox_Outline, 1, 0);
		this.tableLayoutPanel5.Controls.Add(this.textBox_RelatedWords, 1, 1);
		this.tableLayoutPanel5.Controls.Add(this.textBox_InputTag1, 1, 2);
		this.tableLayoutPanel5.Controls.Add(this.label_Outline, 0, 0);
		this.tableLayoutPanel5.Controls.Add(this.label13, 0, 1);
		this.tableLayoutPanel5.Controls.Add(this.label_Tags1, 0, 2);
		this.tableLayoutPanel5.Controls.Add(this.textBox_Tags1, 1, 3);
		this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 1, 4);
		this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
		this.tableLayoutPanel5.Name = "tableLayoutPanel5";
		this.tableLayoutPanel5.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
		this.tableLayoutPanel5.RowCount = 5;
		this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.13934F));
		this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.87202F));
		this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.98863F));
		this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
		this.tableLayoutPanel5.Size = new System.Drawing.Size(461, 624);
		this.tableLayoutPanel5.TabIndex = 2;
		// 
		// textBox_Outline
		// 
		this.textBox_Outline.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Outline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Outline.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_Outline.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Outline.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Outline.Location = new System.Drawing.Point(75, 13);
		this.textBox_Outline.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_Outline.Multiline = true;
		this.textBox_Outline.Name = "textBox_Outline";
		this.textBox_Outline.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Outline.Size = new System.Drawing.Size(379, 255);
		this.textBox_Outline.TabIndex = 21;
		this.textBox_Outline.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// textBox_RelatedWords
		// 
		this.textBox_RelatedWords.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_RelatedWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_RelatedWords.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_RelatedWords.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_RelatedWords.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_RelatedWords.Location = new System.Drawing.Point(75, 280);
		this.textBox_RelatedWords.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_RelatedWords.Multiline = true;
		this.textBox_RelatedWords.Name = "textBox_RelatedWords";
		this.textBox_RelatedWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_RelatedWords.Size = new System.Drawing.Size(379, 139);
		this.textBox_RelatedWords.TabIndex = 22;
		// 
		// textBox_InputTag1
		// 
		this.textBox_InputTag1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		this.textBox_InputTag1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
		this.textBox_InputTag1.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_InputTag1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_InputTag1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_InputTag1.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_InputTag1.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_InputTag1.Location = new System.Drawing.Point(75, 432);
		this.textBox_InputTag1.Margin = new System.Windows.Forms.Padding(3, 7, 7, 7);
		this.textBox_InputTag1.Name = "textBox_InputTag1";
		this.textBox_InputTag1.Size = new System.Drawing.Size(379, 25);
		this.textBox_InputTag1.TabIndex = 23;
		this.textBox_InputTag1.TextChanged += new System.EventHandler(this.Event_textBox_TextChanged);
		this.textBox_InputTag1.Enter += new System.EventHandler(this.Event_textBox_Enter);
		this.textBox_InputTag1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_textboxInput_KeyDown);
		this.textBox_InputTag1.Leave += new System.EventHandler(this.Event_textboxInput_Leave);
		// 
		// label_Outline
		// 
		this.label_Outline.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Outline.AutoSize = true;
		this.label_Outline.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Outline.Location = new System.Drawing.Point(14, 130);
		this.label_Outline.Name = "label_Outline";
		this.label_Outline.Size = new System.Drawing.Size(44, 20);
		this.label_Outline.TabIndex = 24;
		this.label_Outline.Text = "提纲 :";
		// 
		// label13
		// 
		this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label13.AutoSize = true;
		this.label13.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label13.Location = new System.Drawing.Point(14, 339);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(44, 20);
		this.label13.TabIndex = 25;
		this.label13.Text = "词汇 :";
		// 
		// label_Tags1
		// 
		this.label_Tags1.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Tags1.AutoSize = true;
		this.label_Tags1.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Tags1.Location = new System.Drawing.Point(14, 434);
		this.label_Tags1.Name = "label_Tags1";
		this.label_Tags1.Size = new System.Drawing.Size(44, 20);
		this.label_Tags1.TabIndex = 26;
		this.label_Tags1.Text = "标签 :";
		// 
		// textBox_Tags1
		// 
		this.textBox_Tags1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.textBox_Tags1.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Tags1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Tags1.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Tags1.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Tags1.Location = new System.Drawing.Point(75, 467);
		this.textBox_Tags1.Margin = new System.Windows.Forms.Padding(3, 3, 7, 3);
		this.textBox_Tags1.Multiline = true;
		this.textBox_Tags1.Name = "textBox_Tags1";
		this.textBox_Tags1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Tags1.Size = new System.Drawing.Size(379, 98);
		this.textBox_Tags1.TabIndex = 27;
		this.textBox_Tags1.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// tableLayoutPanel6
		// 
		this.tableLayoutPanel6.ColumnCount = 3;
		this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
		this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
		this.tableLayoutPanel6.Controls.Add(this.button_Close1, 2, 0);
		this.tableLayoutPanel6.Controls.Add(this.button_AddOutline, 1, 0);
		this.tableLayoutPanel6.Controls.Add(this.label_SaveStatus1, 0, 0);
		this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel6.Location = new System.Drawing.Point(75, 571);
		this.tableLayoutPanel6.Name = "tableLayoutPanel6";
		this.tableLayoutPanel6.RowCount = 1;
		this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel6.Size = new System.Drawing.Size(383, 50);
		this.tableLayoutPanel6.TabIndex = 30;
		// 
		// button_Close1
		// 
		this.button_Close1.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_Close1.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_Close1.Location = new System.Drawing.Point(276, 10);
		this.button_Close1.Name = "button_Close1";
		this.button_Close1.Size = new System.Drawing.Size(102, 29);
		this.button_Close1.TabIndex = 29;
		this.button_Close1.Text = "关闭(&C)";
		this.button_Close1.UseVisualStyleBackColor = true;
		this.button_Close1.Click += new System.EventHandler(this.Event_button_Close_Click);
		// 
		// button_AddOutline
		// 
		this.button_AddOutline.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_AddOutline.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_AddOutline.Location = new System.Drawing.Point(161, 10);
		this.button_AddOutline.Name = "button_AddOutline";
		this.button_AddOutline.Size = new System.Drawing.Size(102, 29);
		this.button_AddOutline.TabIndex = 28;
		this.button_AddOutline.Text = "新增提纲(&S)";
		this.button_AddOutline.UseVisualStyleBackColor = true;
		this.button_AddOutline.Click += new System.EventHandler(this.Event_button_AddOutline_Click);
		// 
		// label_SaveStatus1
		// 
		this.label_SaveStatus1.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_SaveStatus1.AutoSize = true;
		this.label_SaveStatus1.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.label_SaveStatus1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
		this.label_SaveStatus1.Location = new System.Drawing.Point(76, 16);
		this.label_SaveStatus1.Name = "label_SaveStatus1";
		this.label_SaveStatus1.Size = new System.Drawing.Size(0, 17);
		this.label_SaveStatus1.TabIndex = 31;
		// 
		// tabPage_AddSentence
		// 
		this.tabPage_AddSentence.BackColor = System.Drawing.Color.White;
		this.tabPage_AddSentence.Controls.Add(this.tableLayoutPanel7);
		this.tabPage_AddSentence.Location = new System.Drawing.Point(4, 28);
		this.tabPage_AddSentence.Name = "tabPage_AddSentence";
		this.tabPage_AddSentence.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage_AddSentence.Size = new System.Drawing.Size(467, 630);
		this.tabPage_AddSentence.TabIndex = 1;
		this.tabPage_AddSentence.Text = "新增词句";
		// 
		// tableLayoutPanel7
		// 
		this.tableLayoutPanel7.ColumnCount = 2;
		this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
		this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel7.Controls.Add(this.textBox_Sentence, 1, 0);
		this.tableLayoutPanel7.Controls.Add(this.textBox_InputTag2, 1, 2);
		this.tableLayoutPanel7.Controls.Add(this.label_Sentence, 0, 0);
		this.tableLayoutPanel7.Controls.Add(this.label_Tags2, 0, 2);
		this.tableLayoutPanel7.Controls.Add(this.textBox_Tags2, 1, 3);
		this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel8, 1, 4);
		this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
		this.tableLayoutPanel7.Name = "tableLayoutPanel7";
		this.tableLayoutPanel7.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
		this.tableLayoutPanel7.RowCount = 5;
		this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 79.70269F));
		this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
		this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.29731F));
		this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
		this.tableLayoutPanel7.Size = new System.Drawing.Size(461, 624);
		this.tableLayoutPanel7.TabIndex = 3;
		// 
		// textBox_Sentence
		// 
		this.textBox_Sentence.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Sentence.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Sentence.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_Sentence.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Sentence.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Sentence.Location = new System.Drawing.Point(75, 13);
		this.textBox_Sentence.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_Sentence.Multiline = true;
		this.textBox_Sentence.Name = "textBox_Sentence";
		this.textBox_Sentence.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Sentence.Size = new System.Drawing.Size(379, 404);
		this.textBox_Sentence.TabIndex = 21;
		this.textBox_Sentence.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// textBox_InputTag2
		// 
		this.textBox_InputTag2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		this.textBox_InputTag2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
		this.textBox_InputTag2.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_InputTag2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_InputTag2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_InputTag2.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_InputTag2.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_InputTag2.Location = new System.Drawing.Point(75, 432);
		this.textBox_InputTag2.Margin = new System.Windows.Forms.Padding(3, 7, 7, 7);
		this.textBox_InputTag2.Name = "textBox_InputTag2";
		this.textBox_InputTag2.Size = new System.Drawing.Size(379, 25);
		this.textBox_InputTag2.TabIndex = 23;
		this.textBox_InputTag2.TextChanged += new System.EventHandler(this.Event_textBox_TextChanged);
		this.textBox_InputTag2.Enter += new System.EventHandler(this.Event_textBox_Enter);
		this.textBox_InputTag2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_textboxInput_KeyDown);
		this.textBox_InputTag2.Leave += new System.EventHandler(this.Event_textboxInput_Leave);
		// 
		// label_Sentence
		// 
		this.label_Sentence.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Sentence.AutoSize = true;
		this.label_Sentence.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Sentence.Location = new System.Drawing.Point(14, 205);
		this.label_Sentence.Name = "label_Sentence";
		this.label_Sentence.Size = new System.Drawing.Size(44, 20);
		this.label_Sentence.TabIndex = 24;
		this.label_Sentence.Text = "词句 :";
		// 
		// label_Tags2
		// 
		this.label_Tags2.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Tags2.AutoSize = true;
		this.label_Tags2.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Tags2.Location = new System.Drawing.Point(14, 434);
		this.label_Tags2.Name = "label_Tags2";
		this.label_Tags2.Size = new System.Drawing.Size(44, 20);
		this.label_Tags2.TabIndex = 26;
		this.label_Tags2.Text = "标签 :";
		// 
		// textBox_Tags2
		// 
		this.textBox_Tags2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.textBox_Tags2.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Tags2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Tags2.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Tags2.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Tags2.Location = new System.Drawing.Point(75, 467);
		this.textBox_Tags2.Margin = new System.Windows.Forms.Padding(3, 3, 7, 3);
		this.textBox_Tags2.Multiline = true;
		this.textBox_Tags2.Name = "textBox_Tags2";
		this.textBox_Tags2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Tags2.Size = new System.Drawing.Size(379, 99);
		this.textBox_Tags2.TabIndex = 27;
		this.textBox_Tags2.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// tableLayoutPanel8
		// 
		this.tableLayoutPanel8.ColumnCount = 3;
		this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
		this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
		this.tableLayoutPanel8.Controls.Add(this.label_SaveStatus2, 0, 0);
		this.tableLayoutPanel8.Controls.Add(this.button_Close2, 2, 0);
		this.tableLayoutPanel8.Controls.Add(this.button_AddSentence, 1, 0);
		this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel8.Location = new System.Drawing.Point(75, 572);
		this.tableLayoutPanel8.Name = "tableLayoutPanel8";
		this.tableLayoutPanel8.RowCount = 1;
		this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel8.Size = new System.Drawing.Size(383, 49);
		this.tableLayoutPanel8.TabIndex = 30;
		// 
		// label_SaveStatus2
		// 
		this.label_SaveStatus2.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_SaveStatus2.AutoSize = true;
		this.label_SaveStatus2.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.label_SaveStatus2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
		this.label_SaveStatus2.Location = new System.Drawing.Point(76, 16);
		this.label_SaveStatus2.Name = "label_SaveStatus2";
		this.label_SaveStatus2.Size = new System.Drawing.Size(0, 17);
		this.label_SaveStatus2.TabIndex = 32;
		// 
		// button_Close2
		// 
		this.button_Close2.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_Close2.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_Close2.Location = new System.Drawing.Point(276, 10);
		this.button_Close2.Name = "button_Close2";
		this.button_Close2.Size = new System.Drawing.Size(102, 29);
		this.button_Close2.TabIndex = 29;
		this.button_Close2.Text = "关闭(&C)";
		this.button_Close2.UseVisualStyleBackColor = true;
		this.button_Close2.Click += new System.EventHandler(this.Event_button_Close_Click);
		// 
		// button_AddSentence
		// 
		this.button_AddSentence.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_AddSentence.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_AddSentence.Location = new System.Drawing.Point(161, 10);
		this.button_AddSentence.Name = "button_AddSentence";
		this.button_AddSentence.Size = new System.Drawing.Size(102, 29);
		this.button_AddSentence.TabIndex = 28;
		this.button_AddSentence.Text = "新增词句(&S)";
		this.button_AddSentence.UseVisualStyleBackColor = true;
		this.button_AddSentence.Click += new System.EventHandler(this.Event_button_AddSentence_Click);
		// 
		// tabPage_AddSentenceStructure
		// 
		this.tabPage_AddSentenceStructure.BackColor = System.Drawing.Color.White;
		this.tabPage_AddSentenceStructure.Controls.Add(this.tableLayoutPanel3);
		this.tabPage_AddSentenceStructure.Location = new System.Drawing.Point(4, 28);
		this.tabPage_AddSentenceStructure.Name = "tabPage_AddSentenceStructure";
		this.tabPage_AddSentenceStructure.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage_AddSentenceStructure.Size = new System.Drawing.Size(467, 630);
		this.tabPage_AddSentenceStructure.TabIndex = 2;
		this.tabPage_AddSentenceStructure.Text = "新增句式";
		// 
		// tableLayoutPanel3
		// 
		this.tableLayoutPanel3.ColumnCount = 2;
		this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
		this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel3.Controls.Add(this.textBox_SentenceStructure, 1, 0);
		this.tableLayoutPanel3.Controls.Add(this.textBox_Examples, 1, 1);
		this.tableLayoutPanel3.Controls.Add(this.textBox_InputTag3, 1, 2);
		this.tableLayoutPanel3.Controls.Add(this.label_SentenceStructure, 0, 0);
		this.tableLayoutPanel3.Controls.Add(this.label_Examples, 0, 1);
		this.tableLayoutPanel3.Controls.Add(this.label_Tags3, 0, 2);
		this.tableLayoutPanel3.Controls.Add(this.textBox_Tags3, 1, 3);
		this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 4);
		this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
		this.tableLayoutPanel3.Name = "tableLayoutPanel3";
		this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
		this.tableLayoutPanel3.RowCount = 5;
		this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.00732F));
		this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43.00689F));
		this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.98579F));
		this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
		this.tableLayoutPanel3.Size = new System.Drawing.Size(461, 624);
		this.tableLayoutPanel3.TabIndex = 1;
		// 
		// textBox_SentenceStructure
		// 
		this.textBox_SentenceStructure.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_SentenceStructure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_SentenceStructure.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_SentenceStructure.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_SentenceStructure.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_SentenceStructure.Location = new System.Drawing.Point(75, 13);
		this.textBox_SentenceStructure.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_SentenceStructure.Multiline = true;
		this.textBox_SentenceStructure.Name = "textBox_SentenceStructure";
		this.textBox_SentenceStructure.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_SentenceStructure.Size = new System.Drawing.Size(379, 181);
		this.textBox_SentenceStructure.TabIndex = 21;
		this.textBox_SentenceStructure.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// textBox_Examples
		// 
		this.textBox_Examples.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Examples.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Examples.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_Examples.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Examples.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Examples.Location = new System.Drawing.Point(75, 206);
		this.textBox_Examples.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_Examples.Multiline = true;
		this.textBox_Examples.Name = "textBox_Examples";
		this.textBox_Examples.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Examples.Size = new System.Drawing.Size(379, 213);
		this.textBox_Examples.TabIndex = 22;
		// 
		// textBox_InputTag3
		// 
		this.textBox_InputTag3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		this.textBox_InputTag3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
		this.textBox_InputTag3.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_InputTag3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_InputTag3.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_InputTag3.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_InputTag3.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_InputTag3.Location = new System.Drawing.Point(75, 432);
		this.textBox_InputTag3.Margin = new System.Windows.Forms.Padding(3, 7, 7, 7);
		this.textBox_InputTag3.Name = "textBox_InputTag3";
		this.textBox_InputTag3.Size = new System.Drawing.Size(379, 25);
		this.textBox_InputTag3.TabIndex = 23;
		this.textBox_InputTag3.TextChanged += new System.EventHandler(this.Event_textBox_TextChanged);
		this.textBox_InputTag3.Enter += new System.EventHandler(this.Event_textBox_Enter);
		this.textBox_InputTag3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_textboxInput_KeyDown);
		this.textBox_InputTag3.Leave += new System.EventHandler(this.Event_textboxInput_Leave);
		// 
		// label_SentenceStructure
		// 
		this.label_SentenceStructure.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_SentenceStructure.AutoSize = true;
		this.label_SentenceStructure.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_SentenceStructure.Location = new System.Drawing.Point(14, 93);
		this.label_SentenceStructure.Name = "label_SentenceStructure";
		this.label_SentenceStructure.Size = new System.Drawing.Size(44, 20);
		this.label_SentenceStructure.TabIndex = 24;
		this.label_SentenceStructure.Text = "句式 :";
		// 
		// label_Examples
		// 
		this.label_Examples.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Examples.AutoSize = true;
		this.label_Examples.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Examples.Location = new System.Drawing.Point(14, 302);
		this.label_Examples.Name = "label_Examples";
		this.label_Examples.Size = new System.Drawing.Size(44, 20);
		this.label_Examples.TabIndex = 25;
		this.label_Examples.Text = "举例 :";
		// 
		// label_Tags3
		// 
		this.label_Tags3.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Tags3.AutoSize = true;
		this.label_Tags3.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Tags3.Location = new System.Drawing.Point(14, 434);
		this.label_Tags3.Name = "label_Tags3";
		this.label_Tags3.Size = new System.Drawing.Size(44, 20);
		this.label_Tags3.TabIndex = 26;
		this.label_Tags3.Text = "标签 :";
		// 
		// textBox_Tags3
		// 
		this.textBox_Tags3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.textBox_Tags3.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Tags3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Tags3.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Tags3.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Tags3.Location = new System.Drawing.Point(75, 467);
		this.textBox_Tags3.Margin = new System.Windows.Forms.Padding(3, 3, 7, 3);
		this.textBox_Tags3.Multiline = true;
		this.textBox_Tags3.Name = "textBox_Tags3";
		this.textBox_Tags3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Tags3.Size = new System.Drawing.Size(379, 98);
		this.textBox_Tags3.TabIndex = 27;
		this.textBox_Tags3.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// tableLayoutPanel4
		// 
		this.tableLayoutPanel4.ColumnCount = 3;
		this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
		this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
		this.tableLayoutPanel4.Controls.Add(this.label_SaveStatus3, 0, 0);
		this.tableLayoutPanel4.Controls.Add(this.button_Close3, 2, 0);
		this.tableLayoutPanel4.Controls.Add(this.button_AddSentenceStructure, 1, 0);
		this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel4.Location = new System.Drawing.Point(75, 571);
		this.tableLayoutPanel4.Name = "tableLayoutPanel4";
		this.tableLayoutPanel4.RowCount = 1;
		this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel4.Size = new System.Drawing.Size(383, 50);
		this.tableLayoutPanel4.TabIndex = 30;
		// 
		// label_SaveStatus3
		// 
		this.label_SaveStatus3.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_SaveStatus3.AutoSize = true;
		this.label_SaveStatus3.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.label_SaveStatus3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
		this.label_SaveStatus3.Location = new System.Drawing.Point(76, 16);
		this.label_SaveStatus3.Name = "label_SaveStatus3";
		this.label_SaveStatus3.Size = new System.Drawing.Size(0, 17);
		this.label_SaveStatus3.TabIndex = 32;
		// 
		// button_Close3
		// 
		this.button_Close3.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_Close3.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_Close3.Location = new System.Drawing.Point(276, 10);
		this.button_Close3.Name = "button_Close3";
		this.button_Close3.Size = new System.Drawing.Size(102, 29);
		this.button_Close3.TabIndex = 29;
		this.button_Close3.Text = "关闭(&C)";
		this.button_Close3.UseVisualStyleBackColor = true;
		this.button_Close3.Click += new System.EventHandler(this.Event_button_Close_Click);
		// 
		// button_AddSentenceStructure
		// 
		this.button_AddSentenceStructure.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_AddSentenceStructure.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_AddSentenceStructure.Location = new System.Drawing.Point(161, 10);
		this.button_AddSentenceStructure.Name = "button_AddSentenceStructure";
		this.button_AddSentenceStructure.Size = new System.Drawing.Size(102, 29);
		this.button_AddSentenceStructure.TabIndex = 28;
		this.button_AddSentenceStructure.Text = "新增句式(&S)";
		this.button_AddSentenceStructure.UseVisualStyleBackColor = true;
		this.button_AddSentenceStructure.Click += new System.EventHandler(this.Event_button_AddSentenceStructure_Click);
		// 
		// tabPage_AddWord
		// 
		this.tabPage_AddWord.Controls.Add(this.tableLayoutPanel1);
		this.tabPage_AddWord.Location = new System.Drawing.Point(4, 28);
		this.tabPage_AddWord.Name = "tabPage_AddWord";
		this.tabPage_AddWord.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage_AddWord.Size = new System.Drawing.Size(467, 630);
		this.tabPage_AddWord.TabIndex = 3;
		this.tabPage_AddWord.Text = "新增词汇搭配";
		this.tabPage_AddWord.UseVisualStyleBackColor = true;
		// 
		// tableLayoutPanel1
		// 
		this.tableLayoutPanel1.ColumnCount = 2;
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.Controls.Add(this.textBox_Word, 1, 0);
		this.tableLayoutPanel1.Controls.Add(this.textBox_Word2, 1, 1);
		this.tableLayoutPanel1.Controls.Add(this.textBox_InputTag4, 1, 2);
		this.tableLayoutPanel1.Controls.Add(this.label_Word, 0, 0);
		this.tableLayoutPanel1.Controls.Add(this.label_Word2, 0, 1);
		this.tableLayoutPanel1.Controls.Add(this.label_Tags4, 0, 2);
		this.tableLayoutPanel1.Controls.Add(this.textBox_Tags4, 1, 3);
		this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 4);
		this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
		this.tableLayoutPanel1.RowCount = 5;
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80.00893F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.99107F));
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
		this.tableLayoutPanel1.Size = new System.Drawing.Size(461, 624);
		this.tableLayoutPanel1.TabIndex = 0;
		// 
		// textBox_Word
		// 
		this.textBox_Word.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Word.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Word.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_Word.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Word.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Word.Location = new System.Drawing.Point(75, 13);
		this.textBox_Word.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_Word.Name = "textBox_Word";
		this.textBox_Word.Size = new System.Drawing.Size(379, 25);
		this.textBox_Word.TabIndex = 21;
		this.textBox_Word.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// textBox_Word2
		// 
		this.textBox_Word2.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Word2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Word2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_Word2.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Word2.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Word2.Location = new System.Drawing.Point(75, 50);
		this.textBox_Word2.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_Word2.Multiline = true;
		this.textBox_Word2.Name = "textBox_Word2";
		this.textBox_Word2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Word2.Size = new System.Drawing.Size(379, 377);
		this.textBox_Word2.TabIndex = 22;
		this.textBox_Word2.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// textBox_InputTag4
		// 
		this.textBox_InputTag4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		this.textBox_InputTag4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
		this.textBox_InputTag4.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_InputTag4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_InputTag4.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_InputTag4.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_InputTag4.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_InputTag4.Location = new System.Drawing.Point(75, 440);
		this.textBox_InputTag4.Margin = new System.Windows.Forms.Padding(3, 7, 7, 7);
		this.textBox_InputTag4.Name = "textBox_InputTag4";
		this.textBox_InputTag4.Size = new System.Drawing.Size(379, 25);
		this.textBox_InputTag4.TabIndex = 23;
		this.textBox_InputTag4.TextChanged += new System.EventHandler(this.Event_textBox_TextChanged);
		this.textBox_InputTag4.Enter += new System.EventHandler(this.Event_textBox_Enter);
		this.textBox_InputTag4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_textboxInput_KeyDown);
		this.textBox_InputTag4.Leave += new System.EventHandler(this.Event_textboxInput_Leave);
		// 
		// label_Word
		// 
		this.label_Word.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Word.AutoSize = true;
		this.label_Word.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Word.Location = new System.Drawing.Point(14, 15);
		this.label_Word.Name = "label_Word";
		this.label_Word.Size = new System.Drawing.Size(44, 20);
		this.label_Word.TabIndex = 24;
		this.label_Word.Text = "词汇 :";
		// 
		// label_Word2
		// 
		this.label_Word2.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Word2.AutoSize = true;
		this.label_Word2.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Word2.Location = new System.Drawing.Point(14, 228);
		this.label_Word2.Name = "label_Word2";
		this.label_Word2.Size = new System.Drawing.Size(44, 20);
		this.label_Word2.TabIndex = 25;
		this.label_Word2.Text = "搭配 :";
		// 
		// label_Tags4
		// 
		this.label_Tags4.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Tags4.AutoSize = true;
		this.label_Tags4.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Tags4.Location = new System.Drawing.Point(14, 442);
		this.label_Tags4.Name = "label_Tags4";
		this.label_Tags4.Size = new System.Drawing.Size(44, 20);
		this.label_Tags4.TabIndex = 26;
		this.label_Tags4.Text = "标签 :";
		// 
		// textBox_Tags4
		// 
		this.textBox_Tags4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.textBox_Tags4.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Tags4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Tags4.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Tags4.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Tags4.Location = new System.Drawing.Point(75, 475);
		this.textBox_Tags4.Margin = new System.Windows.Forms.Padding(3, 3, 7, 3);
		this.textBox_Tags4.Multiline = true;
		this.textBox_Tags4.Name = "textBox_Tags4";
		this.textBox_Tags4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Tags4.Size = new System.Drawing.Size(379, 91);
		this.textBox_Tags4.TabIndex = 27;
		this.textBox_Tags4.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// tableLayoutPanel2
		// 
		this.tableLayoutPanel2.ColumnCount = 3;
		this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
		this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
		this.tableLayoutPanel2.Controls.Add(this.label_SaveStatus4, 0, 0);
		this.tableLayoutPanel2.Controls.Add(this.button_Close4, 2, 0);
		this.tableLayoutPanel2.Controls.Add(this.button_AddWord, 1, 0);
		this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel2.Location = new System.Drawing.Point(75, 572);
		this.tableLayoutPanel2.Name = "tableLayoutPanel2";
		this.tableLayoutPanel2.RowCount = 1;
		this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel2.Size = new System.Drawing.Size(383, 49);
		this.tableLayoutPanel2.TabIndex = 30;
		// 
		// label_SaveStatus4
		// 
		this.label_SaveStatus4.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_SaveStatus4.AutoSize = true;
		this.label_SaveStatus4.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.label_SaveStatus4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
		this.label_SaveStatus4.Location = new System.Drawing.Point(76, 16);
		this.label_SaveStatus4.Name = "label_SaveStatus4";
		this.label_SaveStatus4.Size = new System.Drawing.Size(0, 17);
		this.label_SaveStatus4.TabIndex = 32;
		// 
		// button_Close4
		// 
		this.button_Close4.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_Close4.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_Close4.Location = new System.Drawing.Point(276, 10);
		this.button_Close4.Name = "button_Close4";
		this.button_Close4.Size = new System.Drawing.Size(102, 29);
		this.button_Close4.TabIndex = 29;
		this.button_Close4.Text = "关闭(&C)";
		this.button_Close4.UseVisualStyleBackColor = true;
		this.button_Close4.Click += new System.EventHandler(this.Event_button_Close_Click);
		// 
		// button_AddWord
		// 
		this.button_AddWord.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_AddWord.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_AddWord.Location = new System.Drawing.Point(161, 10);
		this.button_AddWord.Name = "button_AddWord";
		this.button_AddWord.Size = new System.Drawing.Size(102, 29);
		this.button_AddWord.TabIndex = 28;
		this.button_AddWord.Text = "新增搭配(&S)";
		this.button_AddWord.UseVisualStyleBackColor = true;
		this.button_AddWord.Click += new System.EventHandler(this.Event_button_AddWord_Click);
		// 
		// tabPage_AddArticle
		// 
		this.tabPage_AddArticle.BackColor = System.Drawing.Color.White;
		this.tabPage_AddArticle.Controls.Add(this.tableLayoutPanel9);
		this.tabPage_AddArticle.Location = new System.Drawing.Point(4, 28);
		this.tabPage_AddArticle.Name = "tabPage_AddArticle";
		this.tabPage_AddArticle.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage_AddArticle.Size = new System.Drawing.Size(467, 630);
		this.tabPage_AddArticle.TabIndex = 3;
		this.tabPage_AddArticle.Text = "新增全文";
		// 
		// tableLayoutPanel9
		// 
		this.tableLayoutPanel9.ColumnCount = 2;
		this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
		this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel9.Controls.Add(this.textBox_ArticleTitle, 1, 0);
		this.tableLayoutPanel9.Controls.Add(this.textBox_InputTag5, 1, 2);
		this.tableLayoutPanel9.Controls.Add(this.label_ArticleTitle, 0, 0);
		this.tableLayoutPanel9.Controls.Add(this.label_ArticleContent, 0, 1);
		this.tableLayoutPanel9.Controls.Add(this.label_Tags5, 0, 2);
		this.tableLayoutPanel9.Controls.Add(this.textBox_Tags5, 1, 3);
		this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel10, 1, 4);
		this.tableLayoutPanel9.Controls.Add(this.richTextBox_ArticleContent, 1, 1);
		this.tableLayoutPanel9.Controls.Add(this.linkLabel_ImportWordFiles, 0, 4);
		this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 3);
		this.tableLayoutPanel9.Name = "tableLayoutPanel9";
		this.tableLayoutPanel9.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
		this.tableLayoutPanel9.RowCount = 5;
		this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
		this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80.00893F));
		this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.99107F));
		this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
		this.tableLayoutPanel9.Size = new System.Drawing.Size(461, 624);
		this.tableLayoutPanel9.TabIndex = 1;
		// 
		// textBox_ArticleTitle
		// 
		this.textBox_ArticleTitle.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_ArticleTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_ArticleTitle.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_ArticleTitle.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_ArticleTitle.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_ArticleTitle.Location = new System.Drawing.Point(75, 13);
		this.textBox_ArticleTitle.Margin = new System.Windows.Forms.Padding(3, 6, 7, 6);
		this.textBox_ArticleTitle.MaxLength = 80;
		this.textBox_ArticleTitle.Multiline = true;
		this.textBox_ArticleTitle.Name = "textBox_ArticleTitle";
		this.textBox_ArticleTitle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_ArticleTitle.Size = new System.Drawing.Size(379, 48);
		this.textBox_ArticleTitle.TabIndex = 21;
		this.textBox_ArticleTitle.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		this.textBox_ArticleTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Event_textBox_ArticleTitle_KeyPress);
		// 
		// textBox_InputTag5
		// 
		this.textBox_InputTag5.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		this.textBox_InputTag5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
		this.textBox_InputTag5.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_InputTag5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_InputTag5.Dock = System.Windows.Forms.DockStyle.Fill;
		this.textBox_InputTag5.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_InputTag5.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_InputTag5.Location = new System.Drawing.Point(75, 445);
		this.textBox_InputTag5.Margin = new System.Windows.Forms.Padding(3, 7, 7, 7);
		this.textBox_InputTag5.Name = "textBox_InputTag5";
		this.textBox_InputTag5.Size = new System.Drawing.Size(379, 25);
		this.textBox_InputTag5.TabIndex = 23;
		this.textBox_InputTag5.TextChanged += new System.EventHandler(this.Event_textBox_TextChanged);
		this.textBox_InputTag5.Enter += new System.EventHandler(this.Event_textBox_Enter);
		this.textBox_InputTag5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_textboxInput_KeyDown);
		this.textBox_InputTag5.Leave += new System.EventHandler(this.Event_textboxInput_Leave);
		// 
		// label_ArticleTitle
		// 
		this.label_ArticleTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_ArticleTitle.AutoSize = true;
		this.label_ArticleTitle.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_ArticleTitle.Location = new System.Drawing.Point(14, 27);
		this.label_ArticleTitle.Name = "label_ArticleTitle";
		this.label_ArticleTitle.Size = new System.Drawing.Size(44, 20);
		this.label_ArticleTitle.TabIndex = 24;
		this.label_ArticleTitle.Text = "标题 :";
		// 
		// label_ArticleContent
		// 
		this.label_ArticleContent.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_ArticleContent.AutoSize = true;
		this.label_ArticleContent.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_ArticleContent.Location = new System.Drawing.Point(14, 242);
		this.label_ArticleContent.Name = "label_ArticleContent";
		this.label_ArticleContent.Size = new System.Drawing.Size(44, 20);
		this.label_ArticleContent.TabIndex = 25;
		this.label_ArticleContent.Text = "内容 :";
		// 
		// label_Tags5
		// 
		this.label_Tags5.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_Tags5.AutoSize = true;
		this.label_Tags5.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.label_Tags5.Location = new System.Drawing.Point(14, 447);
		this.label_Tags5.Name = "label_Tags5";
		this.label_Tags5.Size = new System.Drawing.Size(44, 20);
		this.label_Tags5.TabIndex = 26;
		this.label_Tags5.Text = "标签 :";
		// 
		// textBox_Tags5
		// 
		this.textBox_Tags5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.textBox_Tags5.BackColor = System.Drawing.Color.WhiteSmoke;
		this.textBox_Tags5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox_Tags5.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.textBox_Tags5.ImeMode = System.Windows.Forms.ImeMode.On;
		this.textBox_Tags5.Location = new System.Drawing.Point(75, 480);
		this.textBox_Tags5.Margin = new System.Windows.Forms.Padding(3, 3, 7, 3);
		this.textBox_Tags5.Multiline = true;
		this.textBox_Tags5.Name = "textBox_Tags5";
		this.textBox_Tags5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.textBox_Tags5.Size = new System.Drawing.Size(379, 86);
		this.textBox_Tags5.TabIndex = 27;
		this.textBox_Tags5.TextChanged += new System.EventHandler(this.Event_all_textBox_TextChanged);
		// 
		// tableLayoutPanel10
		// 
		this.tableLayoutPanel10.ColumnCount = 3;
		this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
		this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
		this.tableLayoutPanel10.Controls.Add(this.label_SaveStatus5, 0, 0);
		this.tableLayoutPanel10.Controls.Add(this.button_Close5, 2, 0);
		this.tableLayoutPanel10.Controls.Add(this.button_AddArticle, 1, 0);
		this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel10.Location = new System.Drawing.Point(75, 572);
		this.tableLayoutPanel10.Name = "tableLayoutPanel10";
		this.tableLayoutPanel10.RowCount = 1;
		this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel10.Size = new System.Drawing.Size(383, 49);
		this.tableLayoutPanel10.TabIndex = 30;
		// 
		// label_SaveStatus5
		// 
		this.label_SaveStatus5.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.label_SaveStatus5.AutoSize = true;
		this.label_SaveStatus5.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.label_SaveStatus5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
		this.label_SaveStatus5.Location = new System.Drawing.Point(76, 16);
		this.label_SaveStatus5.Name = "label_SaveStatus5";
		this.label_SaveStatus5.Size = new System.Drawing.Size(0, 17);
		this.label_SaveStatus5.TabIndex = 32;
		// 
		// button_Close5
		// 
		this.button_Close5.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_Close5.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_Close5.Location = new System.Drawing.Point(276, 10);
		this.button_Close5.Name = "button_Close5";
		this.button_Close5.Size = new System.Drawing.Size(102, 29);
		this.button_Close5.TabIndex = 29;
		this.button_Close5.Text = "关闭(&C)";
		this.button_Close5.UseVisualStyleBackColor = true;
		this.button_Close5.Click += new System.EventHandler(this.Event_button_Close_Click);
		// 
		// button_AddArticle
		// 
		this.button_AddArticle.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.button_AddArticle.Font = new System.Drawing.Font("微软雅黑", 10F);
		this.button_AddArticle.Location = new System.Drawing.Point(161, 10);
		this.button_AddArticle.Name = "button_AddArticle";
		this.button_AddArticle.Size = new System.Drawing.Size(102, 29);
		this.button_AddArticle.TabIndex = 28;
		this.button_AddArticle.Text = "新增全文(&S)";
		this.button_AddArticle.UseVisualStyleBackColor = true;
		this.button_AddArticle.Click += new System.EventHandler(this.Event_button_AddArticle_Click);
		// 
		// richTextBox_ArticleContent
		// 
		this.richTextBox_ArticleContent.BackColor = System.Drawing.Color.WhiteSmoke;
		this.richTextBox_ArticleContent.Dock = System.Windows.Forms.DockStyle.Fill;
		this.richTextBox_ArticleContent.ImeMode = System.Windows.Forms.ImeMode.On;
		this.richTextBox_ArticleContent.IsReadOnly = false;
		this.richTextBox_ArticleContent.Location = new System.Drawing.Point(75, 70);
		this.richTextBox_ArticleContent.Name = "richTextBox_ArticleContent";
		this.richTextBox_ArticleContent.SearchTerm = "";
		this.richTextBox_ArticleContent.Size = new System.Drawing.Size(383, 365);
		this.richTextBox_ArticleContent.TabIndex = 22;
		this.richTextBox_ArticleContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_richTextBox_ArticleContent_KeyDown);
		// 
		// linkLabel_ImportWordFiles
		// 
		this.linkLabel_ImportWordFiles.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.linkLabel_ImportWordFiles.AutoSize = true;
		this.linkLabel_ImportWordFiles.Font = new System.Drawing.Font("微软雅黑", 9F);
		this.linkLabel_ImportWordFiles.Location = new System.Drawing.Point(8, 588);
		this.linkLabel_ImportWordFiles.Name = "linkLabel_ImportWordFiles";
		this.linkLabel_ImportWordFiles.Size = new System.Drawing.Size(56, 17);
		this.linkLabel_ImportWordFiles.TabIndex = 30;
		this.linkLabel_ImportWordFiles.TabStop = true;
		this.linkLabel_ImportWordFiles.Text = "导入文件";
		this.linkLabel_ImportWordFiles.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.linkLabel_ImportWordFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Event_linkLabel_ImportWordFiles_LinkClicked);
		// 
		// errorProviders
		// 
		this.errorProvider_Outline.ContainerControl = this;
		this.errorProvider_Tags1.ContainerControl = this;
		this.errorProvider_Sentence.ContainerControl = this;
		this.errorProvider_Tags2.ContainerControl = this;
		this.errorProvider_SentenceStructure.ContainerControl = this;
		this.errorProvider_Tags3.ContainerControl = this;
		this.errorProvider_Word.ContainerControl = this;
		this.errorProvider_Word2.ContainerControl = this;
		this.errorProvider_Tags4.ContainerControl = this;
		this.errorProvider_ArticleTitle.ContainerControl = this;
		this.errorProvider_ArticleContent.ContainerControl = this;
		this.errorProvider_Tags5.ContainerControl = this;
		// 
		// DetailForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AutoScroll = true;
		this.ClientSize = new System.Drawing.Size(475, 662);
		this.Controls.Add(this.tabControl_Add);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MinimumSize = new System.Drawing.Size(450, 700);
		this.Name = "FormAddGongWenUnit";
		this.Text = "新增素材";
		this.Activated += new System.EventHandler(this.Event_FormAddGongWenUnit_Activated);
		this.Load += new System.EventHandler(this.Event_FormAddGongWenUnit_Load);
		this.tabControl_Add.ResumeLayout(false);
		this.tabPage_AddOutline.ResumeLayout(false);
		this.tableLayoutPanel5.ResumeLayout(false);
		this.tableLayoutPanel5.PerformLayout();
		this.tableLayoutPanel6.ResumeLayout(false);
		this.tableLayoutPanel6.PerformLayout();
		this.tabPage_AddSentence.ResumeLayout(false);
		this.tableLayoutPanel7.ResumeLayout(false);
		this.tableLayoutPanel7.PerformLayout();
		this.tableLayoutPanel8.ResumeLayout(false);
		this.tableLayoutPanel8.PerformLayout();
		this.tabPage_AddSentenceStructure.ResumeLayout(false);
		this.tableLayoutPanel3.ResumeLayout(false);
		this.tableLayoutPanel3.PerformLayout();
		this.tableLayoutPanel4.ResumeLayout(false);
		this.tableLayoutPanel4.PerformLayout();
		this.tabPage_AddWord.ResumeLayout(false);
		this.tableLayoutPanel1.ResumeLayout(false);
		this.tableLayoutPanel1.PerformLayout();
		this.tableLayoutPanel2.ResumeLayout(false);
		this.tableLayoutPanel2.PerformLayout();
		this.tabPage_AddArticle.ResumeLayout(false);
		this.tableLayoutPanel9.ResumeLayout(false);
		this.tableLayoutPanel9.PerformLayout();
		this.tableLayoutPanel10.ResumeLayout(false);
		this.tableLayoutPanel10.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Outline)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Sentence)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_SentenceStructure)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags3)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Word)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Word2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags4)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_ArticleTitle)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_ArticleContent)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider_Tags5)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion

	private System.Windows.Forms.TabControl tabControl_Add;
	private System.Windows.Forms.TabPage tabPage_AddOutline;
	private System.Windows.Forms.TabPage tabPage_AddSentence;
	private System.Windows.Forms.TabPage tabPage_AddSentenceStructure;
	private System.Windows.Forms.TabPage tabPage_AddArticle;
	private System.Windows.Forms.TabPage tabPage_AddWord;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	private System.Windows.Forms.TextBox textBox_Word;
	private System.Windows.Forms.TextBox textBox_Word2;
	private System.Windows.Forms.TextBox textBox_InputTag4;
	private System.Windows.Forms.Label label_Word;
	private System.Windows.Forms.Label label_Word2;
	private System.Windows.Forms.Label label_Tags4;
	private System.Windows.Forms.TextBox textBox_Tags4;
	private System.Windows.Forms.Button button_Close4;
	private System.Windows.Forms.Button button_AddWord;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
	private System.Windows.Forms.TextBox textBox_SentenceStructure;
	private System.Windows.Forms.TextBox textBox_Examples;
	private System.Windows.Forms.TextBox textBox_InputTag3;
	private System.Windows.Forms.Label label_SentenceStructure;
	private System.Windows.Forms.Label label_Examples;
	private System.Windows.Forms.Label label_Tags3;
	private System.Windows.Forms.TextBox textBox_Tags3;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
	private System.Windows.Forms.Button button_Close3;
	private System.Windows.Forms.Button button_AddSentenceStructure;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
	private System.Windows.Forms.TextBox textBox_Outline;
	private System.Windows.Forms.TextBox textBox_RelatedWords;
	private System.Windows.Forms.TextBox textBox_InputTag1;
	private System.Windows.Forms.Label label_Outline;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.Label label_Tags1;
	private System.Windows.Forms.TextBox textBox_Tags1;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
	private System.Windows.Forms.Button button_Close1;
	private System.Windows.Forms.Button button_AddOutline;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
	private System.Windows.Forms.TextBox textBox_Sentence;
	private System.Windows.Forms.TextBox textBox_InputTag2;
	private System.Windows.Forms.Label label_Sentence;
	private System.Windows.Forms.Label label_Tags2;
	private System.Windows.Forms.TextBox textBox_Tags2;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
	private System.Windows.Forms.Button button_Close2;
	private System.Windows.Forms.Button button_AddSentence;
	private System.Windows.Forms.ErrorProvider errorProvider_Outline;
	private System.Windows.Forms.ErrorProvider errorProvider_Tags1;
	private System.Windows.Forms.ErrorProvider errorProvider_Sentence;
	private System.Windows.Forms.ErrorProvider errorProvider_Tags2;
	private System.Windows.Forms.ErrorProvider errorProvider_SentenceStructure;
	private System.Windows.Forms.ErrorProvider errorProvider_Tags3;
	private System.Windows.Forms.ErrorProvider errorProvider_Word;
	private System.Windows.Forms.ErrorProvider errorProvider_Word2;
	private System.Windows.Forms.ErrorProvider errorProvider_Tags4;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
	private System.Windows.Forms.TextBox textBox_ArticleTitle;
	private System.Windows.Forms.TextBox textBox_InputTag5;
	private System.Windows.Forms.Label label_ArticleTitle;
	private System.Windows.Forms.Label label_ArticleContent;
	private System.Windows.Forms.Label label_Tags5;
	private System.Windows.Forms.TextBox textBox_Tags5;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
	private System.Windows.Forms.Button button_Close5;
	private System.Windows.Forms.Button button_AddArticle;
	private ArticleEditor richTextBox_ArticleContent;
	private System.Windows.Forms.ErrorProvider errorProvider_ArticleTitle;
	private System.Windows.Forms.ErrorProvider errorProvider_ArticleContent;
	private System.Windows.Forms.ErrorProvider errorProvider_Tags5;
	private System.Windows.Forms.LinkLabel linkLabel_ImportWordFiles;
	private System.Windows.Forms.Label label_SaveStatus1;
	private System.Windows.Forms.Label label_SaveStatus2;
	private System.Windows.Forms.Label label_SaveStatus3;
	private System.Windows.Forms.Label label_SaveStatus4;
	private System.Windows.Forms.Label label_SaveStatus5;
}
