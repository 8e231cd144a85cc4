/*
 * Edits one article with a title box, a tags box and a rich-text editor stacked in a single-column
 * table, and reports edits through events keyed by ArticleId. ArticleId stays -1 until the host
 * sets it, and while it is -1 the Validated handlers neither save nor raise events. The Title and
 * Tags setters reset the stored pre-edit value and the Enter handlers capture it again, so each
 * Validated compares against the text present when focus arrived. Content is saved through
 * ArticleRepository once the editor validates, and falls back to plain text when rich content
 * cannot be loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Net.Sockets;
using System.Data.SQLite;

public class ArticleView : UserControl
{
		/// <summary>
		/// -1 means no article is loaded; HasArticle accepts any value above -1, so 0 counts as a
		/// real id.
		/// </summary>
		public int ArticleId = -1;

		/// <summary>
		/// oldTags and oldTitle are captured on Enter so Validated can report or store the pre-edit
		/// value, and are brought up to date once it has, so a later Validated sends no change twice.
		/// </summary>
		private string oldTags = "";

		private string oldTitle = "";

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel;

		private TextBox titleTextBox;

		private ArticleEditor articleEditor;

		private TextBox tagsTextBox;

		public event ArticleView.TextChangedHandler TitleChanged;

		public event ArticleView.TagsChangedHandler TagsChanged;

		public event ArticleView.TextChangedHandler ContentChanged;

		/// <summary>
		/// Title and content changes share this shape: the string is the new title for TitleChanged
		/// and the editor's RTF for ContentChanged.
		/// </summary>
		public delegate void TextChangedHandler(int uid, string newRtfValue);

		public delegate void TagsChangedHandler(int uid, string oldValue, string newValue);

		public string Title
        {
            get
            {
                return this.titleTextBox.Text;
            }
            set
            {
                this.titleTextBox.Text = value;
                this.oldTitle = value;
            }
        }

		public string Tags
        {
            get
            {
                return this.tagsTextBox.Text;
            }
            set
            {
                this.tagsTextBox.Text = value;
                this.oldTags = value;
            }
        }

		/// <summary>
		/// If the editor rejects the value as RTF, the catch sets a fixed font and shows the same
		/// string as plain text, so malformed input is displayed instead of reaching the caller as
		/// an exception.
		/// </summary>
		public string ContentRtf
        {
            get
            {
                return this.articleEditor.ContentBox.RtfText;
            }
            set
            {
                try
                {
                    this.articleEditor.ContentBox.RtfText = value;
                    return;
                }
                catch
                {
                    this.articleEditor.ContentBox.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
                    this.articleEditor.ContentBox.ContentText = value;
                }
            }
        }

		public string SearchTerm
        {
            get
            {
                return this.articleEditor.SearchTerm;
            }
            set
            {
                this.articleEditor.SearchTerm = value;
            }
        }

		/// <summary>
		/// On any failure to load the bytes, the editor shows plain text that
		/// ArticleRepository.GetSecondText returns for the current ArticleId, and the exception is
		/// logged; ArticleId should therefore be set before this is called.
		/// </summary>
		public void LoadContent(byte[] data)
        {
            try
            {
                this.articleEditor.ContentBox.LoadFromBytes(data);
            }
            catch (Exception ex)
            {
                this.articleEditor.ContentBox.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
                this.articleEditor.ContentBox.ContentText = ArticleRepository.GetSecondText(this.ArticleId);
                Logger.WriteLog(ex.ToString());
            }
        }

		public ArticleView()
        {
            this.InitializeComponent();
            // These override the ImeMode.On set in InitializeComponent, so they must follow that
            // call.
            this.titleTextBox.ImeMode = ImeMode.OnHalf;
            this.tagsTextBox.ImeMode = ImeMode.OnHalf;
            base.Load += new EventHandler(this.ArticleView_Load);
            this.articleEditor.ContentBox.Validated += new EventHandler(this.Content_Validated);
            this.tagsTextBox.MouseHover += new EventHandler(this.TagsTextBox_MouseHover);
            this.tagsTextBox.MouseLeave += new EventHandler(this.TagsTextBox_MouseLeave);
        }

		private void ArticleView_Load(object sender, EventArgs e)
        {
            this.SetActiveControl(this.tableLayoutPanel);
        }

		private void TitleTextBox_Enter(object sender, EventArgs e)
        {
            this.oldTitle = this.titleTextBox.Text;
        }

		private void TagsTextBox_Enter(object sender, EventArgs e)
        {
            this.oldTags = this.tagsTextBox.Text;
            // The tags box is borderless while idle; this border marks focus and is removed again
            // in TagsTextBox_Validated.
            this.tagsTextBox.BorderStyle = BorderStyle.Fixed3D;
        }

		private void TagsTextBox_Validated(object sender, EventArgs e)
        {
            if (this.HasArticle())
            {
                // Example: entering with "a b", typing "a c" and leaving raises TagsChanged(id, "a
                // b", "a c"), then oldTags becomes "a c".
                this.TagsChanged(this.ArticleId, this.oldTags, this.tagsTextBox.Text);
                this.oldTags = this.tagsTextBox.Text;
            }
            this.tagsTextBox.BorderStyle = BorderStyle.None;
        }

		private void TagsTextBox_MouseHover(object sender, EventArgs e)
        {
            this.tagsTextBox.BorderStyle = BorderStyle.Fixed3D;
        }

		private void TagsTextBox_MouseLeave(object sender, EventArgs e)
        {
            // Hover and focus share the same border property, so the border stays while the box
            // has focus.
            if (!this.tagsTextBox.Focused)
            {
                this.tagsTextBox.BorderStyle = BorderStyle.None;
            }
        }

		private void TitleTextBox_Validating(object sender, CancelEventArgs e)
        {
            // A blank title is only rejected when an article is loaded; the old title is restored
            // without cancelling, so focus still leaves and Validated sees the restored value.
            if (TextValidator.IsNullOrBlank(this.titleTextBox.Text) && this.HasArticle())
            {
                UiHelper.ShowInfoMessage("范文的标题不能为空");
                this.titleTextBox.Text = this.oldTitle;
            }
        }

		private void TitleTextBox_Validated(object sender, EventArgs e)
        {
            if (this.HasArticle())
            {
                // The repository is updated before TitleChanged is raised, and oldTitle advances
                // last so UpdateText1 still receives the pre-edit title.
                ArticleRepository.UpdateText1(this.oldTitle, this.titleTextBox.Text, this.ArticleId);
                this.TitleChanged(this.ArticleId, this.titleTextBox.Text);
                this.oldTitle = this.titleTextBox.Text;
            }
        }

		private bool HasArticle()
        {
            return this.ArticleId > -1;
        }

		private void Content_Validated(object sender, EventArgs e)
        {
            if (this.HasArticle())
            {
                // No previous content is tracked, so every validation of the editor saves and
                // raises ContentChanged with its RTF.
                ArticleRepository.SaveRichText(this.articleEditor.ContentBox, this.ArticleId);
                this.ContentChanged(this.ArticleId, this.articleEditor.ContentBox.RtfText);
            }
        }

		private void TitleTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return moves focus to the editor, which makes this box validate and save before
            // editing continues.
            if (e.KeyCode == Keys.Return)
            {
                this.articleEditor.Focus();
            }
        }

		private void TagsTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.articleEditor.Focus();
            }
        }

		/// <summary>
		/// Returns true only when the editor is enabled, after running its find action; otherwise
		/// returns false and does nothing else.
		/// </summary>
		public bool TryFocusContent()
        {
            if (this.articleEditor.Enabled)
            {
                this.articleEditor.DoFindAction();
                return true;
            }
            return false;
        }

		internal void SetActiveControl(Control control)
        {
            base.ActiveControl = control;
        }

		protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Row 0 is a fixed 35-pixel title row, row 1 auto-sizes to the tags box, and row 2 takes
		/// the remaining height for the editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.titleTextBox = new TextBox();
            this.articleEditor = new ArticleEditor();
            this.tagsTextBox = new TextBox();
            this.tableLayoutPanel.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanel.BackColor = Color.White;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel.Controls.Add(this.titleTextBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.articleEditor, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.tagsTextBox, 0, 1);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel1";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel.Size = new Size(596, 610);
            this.tableLayoutPanel.TabIndex = 4;
            this.titleTextBox.BackColor = Color.White;
            this.titleTextBox.Dock = DockStyle.Fill;
            this.titleTextBox.Font = new Font("微软雅黑", 12f);
            this.titleTextBox.ForeColor = SystemColors.WindowText;
            this.titleTextBox.ImeMode = ImeMode.On;
            this.titleTextBox.Location = new Point(3, 3);
            this.titleTextBox.MaxLength = 80;
            this.titleTextBox.Name = "textBox_ArticleTitle";
            this.titleTextBox.Size = new Size(590, 29);
            this.titleTextBox.TabIndex = 2;
            this.titleTextBox.Enter += new EventHandler(this.TitleTextBox_Enter);
            this.titleTextBox.KeyDown += new KeyEventHandler(this.TitleTextBox_KeyDown);
            this.titleTextBox.Validating += new CancelEventHandler(this.TitleTextBox_Validating);
            this.titleTextBox.Validated += new EventHandler(this.TitleTextBox_Validated);
            this.articleEditor.Dock = DockStyle.Fill;
            this.articleEditor.ImeMode = ImeMode.On;
            this.articleEditor.IsReadOnly = false;
            this.articleEditor.Location = new Point(5, 65);
            this.articleEditor.Margin = new Padding(5, 8, 5, 8);
            this.articleEditor.Name = "customRichTextBox_ArticleContent";
            this.articleEditor.SearchTerm = "";
            this.articleEditor.Size = new Size(586, 537);
            this.articleEditor.TabIndex = 3;
            this.tagsTextBox.BackColor = Color.White;
            this.tagsTextBox.BorderStyle = BorderStyle.None;
            this.tagsTextBox.Dock = DockStyle.Fill;
            this.tagsTextBox.Font = new Font("微软雅黑", 9f);
            this.tagsTextBox.ImeMode = ImeMode.On;
            this.tagsTextBox.Location = new Point(3, 38);
            this.tagsTextBox.MaxLength = 600;
            this.tagsTextBox.Name = "textBox_ArticleTags";
            this.tagsTextBox.Size = new Size(590, 16);
            this.tagsTextBox.TabIndex = 4;
            this.tagsTextBox.Enter += new EventHandler(this.TagsTextBox_Enter);
            this.tagsTextBox.KeyDown += new KeyEventHandler(this.TagsTextBox_KeyDown);
            this.tagsTextBox.Validating += new CancelEventHandler(this.TitleTextBox_Validating);
            this.tagsTextBox.Validated += new EventHandler(this.TagsTextBox_Validated);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tableLayoutPanel);
            base.Name = "ArticleView";
            base.Size = new Size(596, 610);
            base.KeyDown += new KeyEventHandler(this.TagsTextBox_KeyDown);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            base.ResumeLayout(false);
        }
}
