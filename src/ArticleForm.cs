/*
 * Hosts an ArticleView editor in its own window and keeps the shared views in OpenedTemplates in
 * step with it. Title, tag and content changes raised by the view are written into whichever list,
 * grid or editor the selected tab shows. Tag changes are first passed through
 * ArticleRepository.UpdateTags, and the tag tree counts are adjusted. Closing the window removes
 * it from OpenedTemplates, and losing focus validates pending edits unless the window or the main
 * window is closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public class ArticleForm : Form
{
    public ArticleForm()
    {
        // The view and its children must exist before the IME mode is pushed down and the view's
        // events are wired, so this call comes first.
        this.InitializeComponent();
        this.ImeMode = ImeMode.OnHalf;
        // Sets the IME mode on every nested control as well, not just the form itself.
        ControlHelper.SetImeModeRecursive(this.Controls, ImeMode.OnHalf);
        this.articleView.TitleChanged += this.OnTitleChanged;
        this.articleView.TagsChanged += this.OnTagsChanged;
        this.articleView.ContentChanged += this.OnContentChanged;
        // Lets the form see keystrokes before its child controls do, so the Ctrl+F handler can
        // run.
        this.KeyPreview = true;
    }

    /// <summary>
    /// Chains to the parameterless constructor, so the view is built and its events are wired
    /// before these values are assigned. The window caption is the title plus a fixed suffix.
    /// </summary>
    public ArticleForm(int articleId, string title, string tags, string contentRtf, string searchWord) : this()
    {
        this.articleView.ArticleId = articleId;
        this.articleView.Title = title;
        this.articleView.Tags = tags;
        this.articleView.ContentRtf = contentRtf;
        this.articleView.SearchTerm = searchWord;
        this.Text = title + " - 公文写作神器";
    }

    /// <summary>
    /// Same as the RTF overload, but hands raw bytes to the view's LoadContent.
    /// </summary>
    public ArticleForm(int articleId, string title, string tags, byte[] content, string searchWord) : this()
    {
        this.articleView.ArticleId = articleId;
        this.articleView.Title = title;
        this.articleView.Tags = tags;
        this.articleView.LoadContent(content);
        this.articleView.SearchTerm = searchWord;
        this.Text = title + " - 公文写作神器";
    }

    /// <summary>
    /// The caption is set to the bare title, without the suffix added by the constructors. Column 1
    /// of a row holds the article id that is compared, and column 4 receives the title. Nothing
    /// else changes unless the Articles or All tab is selected.
    /// </summary>
    private void OnTitleChanged(int articleId, string title)
    {
        this.Text = title;
        if (OpenedTemplates.TabPanel.SelectedIndex == (int)ItemKind.Articles)
        {
            // When the selected list item is this article, its row and the TitleBox are updated
            // and no scan follows. Otherwise the list is scanned and only the first matching row
            // is updated.
            bool selectedUpdated = false;
            if (OpenedTemplates.ArticleList.SelectedItem != null)
            {
                DataRowView dataRowView = (DataRowView)OpenedTemplates.ArticleList.SelectedItem;
                if (Convert.ToInt32(dataRowView[1]) == articleId)
                {
                    selectedUpdated = true;
                    OpenedTemplates.TitleBox.Text = title;
                    dataRowView.BeginEdit();
                    dataRowView[4] = title;
                    dataRowView.EndEdit();
                }
            }
            if (!selectedUpdated)
            {
                IEnumerator enumerator = OpenedTemplates.ArticleList.Items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        DataRowView dataRowView = (DataRowView)enumerator.Current;
                        if (Convert.ToInt32(dataRowView[1]) != articleId)
                        {
                            continue;
                        }
                        dataRowView.BeginEdit();
                        dataRowView[4] = title;
                        dataRowView.EndEdit();
                        return;
                    }
                    return;
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }
        else if (OpenedTemplates.TabPanel.SelectedIndex == (int)ItemKind.All)
        {
            // On the All tab, only the first grid row with a matching id gets the new title.
            IEnumerator enumerator = ((IEnumerable)OpenedTemplates.Grid.Rows).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
                    if (Convert.ToInt32(dataGridViewRow.Cells[1].Value) != articleId)
                    {
                        continue;
                    }
                    dataGridViewRow.Cells[4].Value = title;
                    return;
                }
                return;
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// The tags stored and shown afterwards are the ones UpdateTags returns, not the raw input.
    /// Column 6 holds tags.
    /// </summary>
    private void OnTagsChanged(int articleId, string oldTags, string tags)
    {
        List<string> addedTags = new List<string>();
        List<string> removedTags = new List<string>();
        this.articleView.Tags = ArticleRepository.UpdateTags(oldTags, tags, articleId, out addedTags, out removedTags);
        tags = this.articleView.Tags;
        if (OpenedTemplates.TabPanel.SelectedIndex == (int)ItemKind.Articles)
        {
            // Unlike a title change, the Articles tab is updated only when this article is the
            // selected item. No scan of the other items follows.
            if (OpenedTemplates.ArticleList.SelectedItem != null)
            {
                DataRowView dataRowView = (DataRowView)OpenedTemplates.ArticleList.SelectedItem;
                if (Convert.ToInt32(dataRowView[1]) == articleId)
                {
                    OpenedTemplates.TagsBox.Text = tags;
                    dataRowView.BeginEdit();
                    dataRowView[6] = tags;
                    dataRowView.EndEdit();
                }
            }
        }
        else if (OpenedTemplates.TabPanel.SelectedIndex == (int)ItemKind.All)
        {
            IEnumerator enumerator = ((IEnumerable)OpenedTemplates.Grid.Rows).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
                    if (Convert.ToInt32(dataGridViewRow.Cells[1].Value) != articleId)
                    {
                        continue;
                    }
                    dataGridViewRow.Cells[6].Value = tags;
                    break;
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        // Tag tree counts are adjusted whichever tab is selected, even when no row matched.
        UiHelper.IncrementTagCounts(OpenedTemplates.TagTree, addedTags);
        UiHelper.DecrementTagCounts(OpenedTemplates.TagTree, removedTags);
    }

    /// <summary>
    /// Pushes the new RTF into the main editor only when the Articles tab shows this article as the
    /// selected item. In every other case the change is ignored.
    /// </summary>
    private void OnContentChanged(int articleId, string content)
    {
        if (OpenedTemplates.TabPanel.SelectedIndex == (int)ItemKind.Articles && OpenedTemplates.ArticleList.SelectedItem != null)
        {
            DataRowView dataRowView = (DataRowView)OpenedTemplates.ArticleList.SelectedItem;
            if (Convert.ToInt32(dataRowView[1]) != articleId)
            {
                return;
            }
            OpenedTemplates.Editor.ContentBox.RtfText = content;
        }
    }

    public int ArticleId
    {
        get
        {
            return this.articleView.ArticleId;
        }
        set
        {
            this.articleView.ArticleId = value;
        }
    }

    public string Title
    {
        get
        {
            return this.articleView.Title;
        }
        // Also sets the caption to the bare title.
        set
        {
            this.articleView.Title = value;
            this.Text = value;
        }
    }

    public string Tags
    {
        get
        {
            return this.articleView.Tags;
        }
        set
        {
            this.articleView.Tags = value;
        }
    }

    public string RtfContent
    {
        get
        {
            return this.articleView.ContentRtf;
        }
        set
        {
            this.articleView.ContentRtf = value;
        }
    }

    /// <summary>
    /// isClosing is set first so that any Deactivate raised while the form closes skips validation.
    /// </summary>
    private void ArticleForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        this.isClosing = true;
        if (this != null)
        {
            OpenedTemplates.RemoveTemplate(this);
        }
    }

    /// <summary>
    /// Ctrl+F moves focus to the content. The key press is suppressed only when TryFocusContent
    /// reports success, so a failed attempt lets the key pass through.
    /// </summary>
    private void ArticleForm_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control && e.KeyCode == Keys.F && this.articleView.TryFocusContent())
        {
            e.SuppressKeyPress = true;
        }
    }

    private void ArticleForm_Deactivate(object sender, EventArgs e)
    {
        // Pending edits are validated on losing focus, except while closing or while the main
        // window's Exiting flag is set.
        if (!this.isClosing && !OpenedTemplates.MainWindow.Exiting)
        {
            this.articleView.Validate();
        }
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
    /// Designer layout: the view fills a 636×654 client area and starts with a preset RTF document,
    /// empty tags and an empty title. Layout is suspended while properties are set and resumed once
    /// at the end. The form's event handlers are attached here.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ArticleForm));
        this.articleView = new ArticleView();
        this.SuspendLayout();
        this.articleView.ContentRtf = "{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052{\\fonttbl{\\f0\\fnil\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}}\r\n\\viewkind4\\uc1\\pard\\lang2052\\f0\\fs20\\par\r\n}\r\n";
        this.articleView.Dock = DockStyle.Fill;
        this.articleView.Location = new Point(0, 0);
        this.articleView.Name = "articleView";
        this.articleView.Size = new Size(636, 654);
        this.articleView.TabIndex = 0;
        this.articleView.Tags = "";
        this.articleView.Title = "";
        base.AutoScaleDimensions = new SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(636, 654);
        base.Controls.Add(this.articleView);
        base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        base.Name = "FormArticle";
        this.Deactivate += this.ArticleForm_Deactivate;
        this.FormClosing += this.ArticleForm_FormClosing;
        this.KeyDown += this.ArticleForm_KeyDown;
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Set once by FormClosing and never cleared. It is read by the Deactivate handler.
    /// </summary>
    private bool isClosing;

    private IContainer components;

    /// <summary>
    /// The only child control. Every public property and every change handler in this form goes
    /// through it.
    /// </summary>
    private ArticleView articleView;
}
