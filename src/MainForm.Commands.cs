using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public partial class MainForm : Form, IMessageFilter
{
    private void DeleteTag_Click(Object e, EventArgs m)
    {
        // Nothing is removed from the UI unless the user confirms and the DataService call returns
        // true.
        if (TagListView.SelectedItems.Count > 0 &&
            MessageBox.Show(UiHelper.BuildDeleteTagMessage(TagListView.SelectedItems[0].Text), "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK && DataService.DeleteTag(TagListView.SelectedItems[0].Text))
        {
            String u = TagListView.SelectedItems[0].Text;
            // The tree is searched recursively by node name, which equals the tag text.
            TreeNode[] v = TagTree.Nodes.Find(u, true);
            if (v.Count() > 0)
            {
                v[0].Remove();
            }
            TagListView.SelectedItems[0].Remove();
            // Once the deleted item was the selection, clear the keyword and, on the local tab,
            // unbind the grid so it no longer shows the removed tag's texts.
            if (TagListView.SelectedItems.Count == 0)
            {
                currentKeyword = string.Empty;
                if (IsLocalTabSelected())
                {
                    GridViews[MainTabs.SelectedIndex].DataSource = null;
                }
            }
            OpenedTemplates.RemoveTemplateText(u);
        }
    }

    private void AddTagShortcut_Click(Object e, EventArgs m)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            DataService.AddSearchWord(TagListView.SelectedItems[0].Text);
            UiHelper.FillListView(ItemListView, DataService.GetSearchTypes());
        }
    }

    private void RemoveTagShortcut_Click(Object e, EventArgs m)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            DataService.DelSearchWord(TagListView.SelectedItems[0].Text);
            UiHelper.FillListView(ItemListView, DataService.GetSearchTypes());
        }
    }

    private void RenameTag_Click(Object e, EventArgs m)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            // Keep the old name, which the label-edit handler needs to rename in the database and
            // in the tree.
            tagNameBeforeRename = TagListView.SelectedItems[0].Text;
            TagListView.LabelEdit = true;
            TagEditMode = TagAction.RenameTag;
            TagListView.SelectedItems[0].BeginEdit();
        }
    }

    private void TagListView_AfterLabelEdit(Object e, LabelEditEventArgs m)
    {
        if (m.Label != null)
        {
            String u = m.Label.Trim();
            // An unchanged name is cancelled without touching the database.
            if (u.Equals(tagNameBeforeRename))
            {
                m.CancelEdit = true;
                return;
            }
            if (u.Length > 0)
            {
                // The full-width semicolon is rejected, so it cannot appear in tag names.
                if (u.Contains("；"))
                {
                    m.CancelEdit = true;
                    UiHelper.ShowInfoMessage("标签名称不能包含；");
                    // Reopen the editor so the user can correct the name in place.
                    TagListView.SelectedItems[0].BeginEdit();
                }
                else if (DataService.RenameTag(tagNameBeforeRename, u))
                {
                    TreeNode[] v = TagTree.Nodes.Find(tagNameBeforeRename, true);
                    if (v.Count() > 0)
                    {
                        ArticleSummary w = (ArticleSummary)v[0].Tag;
                        v[0].Name = u;
                        w.Caption = u;
                        // Update the tree node's key, its attached summary and its displayed text
                        // together, so later Find calls by the new name succeed.
                        v[0].Text = UiHelper.FormatTagText(w.Caption, w.Count);
                    }
                    SearchTag(u);
                    OpenedTemplates.ReplaceTemplateText(tagNameBeforeRename, u);
                }
                else
                {
                    m.CancelEdit = true;
                    UiHelper.ShowInfoMessage("已存在同名标签");
                    TagListView.SelectedItems[0].BeginEdit();
                }
            }
            else
            {
                m.CancelEdit = true;
                UiHelper.ShowInfoMessage("标签名称不能为空");
                TagListView.SelectedItems[0].BeginEdit();
            }
        }
        else
        {
            m.CancelEdit = true;
        }
        // Label editing is switched off again on every path, so labels can only be edited through
        // the rename command.
        TagListView.LabelEdit = false;
    }

    private void TagListView_MouseDown(Object e, MouseEventArgs m)
    {
        if (m.Button == MouseButtons.Right)
        {
            ListViewItem u = TagListView.GetItemAt(m.X, m.Y);
            if (u != null)
            {
                // The two path items are mutually exclusive and depend on the DataService check
                // for this tag.
                if (!DataService.IsSearchWord(u.Text))
                {
                    copyPathMenuItem.Visible = true;
                    openFolderMenuItem.Visible = false;
                }
                else
                {
                    copyPathMenuItem.Visible = false;
                    openFolderMenuItem.Visible = true;
                }
                TreeNode[] v = TagTree.Nodes.Find(u.Text, true);
                if (v.Count() > 0)
                {
                    // Deleting is offered only for tags whose tree node has no children.
                    if (v[0].Nodes.Count > 0)
                    {
                        deleteNodeItem.Visible = false;
                    }
                    else
                    {
                        deleteNodeItem.Visible = true;
                    }
                }
                // Select the item under the cursor before the menu opens, so menu commands act on
                // the item that was right-clicked.
                u.Selected = true;
                statusContextMenu.Show(TagListView, m.X, m.Y);
            }
        }
    }

    /// <summary>
    /// Save pending edits first so switching to another library does not lose changes in the one
    /// being left.
    /// </summary>
    private void RecentLibrary_Click(Object e, EventArgs m)
    {
        SaveCurrentEdits();
        String u = ((ToolStripMenuItem)e).Tag.ToString();
        OpenLibrary(u);
    }

    private void FileMenu_DropDownOpening(Object e, EventArgs m)
    {
        ToolStripItemCollection u = fileMenuItem.DropDownItems;

        Int32 v = u.Count;
        // The first 11 entries of the File menu are fixed and the last entry is kept, so only the
        // recent-library block between them is cleared. Removing at index 11 each time shifts the
        // next item down. With 15 items, indices 11 to 13 go, leaving 12.
        for (int w = 11; w < v - 1; w++)
        {
            u.RemoveAt(11);
        }
        int x = 11;
        foreach (String y in RecentFiles.Paths)
        {
            // Paths that no longer exist on disk are skipped, so the list shows only openable
            // libraries.
            if (PathHelper.FileExistsFromStartup(y))
            {
                String z = PathHelper.GetFullPathFromStartup(y);
                ToolStripMenuItem aa = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(y));
                aa.Tag = z;
                aa.ToolTipText = z;
                aa.Click += RecentLibrary_Click;
                // Stored paths may be relative to the startup folder, so both sides are compared
                // in that relative form to tick the library that is open now.
                if (LibraryDatabase.DatabasePath == PathHelper.ToRelativeToStartup(y))
                {
                    aa.Checked = true;
                }
                u.Insert(x, aa);
                x++;
            }
        }
        // Add a separator only if at least one recent entry was inserted, so no empty divider
        // appears.
        if (x > 11)
        {
            u.Insert(x, new ToolStripSeparator());
        }
    }

    private void OpenInNewWindow()
    {
        if (!HasSelectedArticle())
        {
            return;
        }
        try
        {
            OpenedTemplates.OpenTemplate(CurrentItemId, TitleBox.Text, BodyTextBox.Text, EditorPanel.ContentBox.RtfText, EditorPanel.CurResultWay);
        }
        catch (Exception u)
        {
            // A text too large to copy into a new window raises OutOfMemoryException. It gets a
            // friendly message instead of the raw error.
            if (u is OutOfMemoryException)
            {
                UiHelper.ShowInfoMessage("您要打开的范文过大，无法在新窗口中打开。");
            }
            else
            {
                UiHelper.ShowErrorMessage(u.Message);
            }
        }
    }

    private void OpenInNewWindow_Click(Object e, EventArgs m)
    {
        OpenInNewWindow();
    }

    private void OpenInNewWindowButton_Click(Object e, EventArgs m)
    {
        OpenInNewWindow();
    }

    private void ValidateUnlessExiting(Object e, EventArgs m)
    {
        if (!Exiting)
        {
            this.Validate();
        }
    }

    private void CompressLibrary_Click(Object e, EventArgs m)
    {
        if (!EnsureLibraryOpen())
        {
            return;
        }
        if (MessageBox.Show("确认压缩当前的素材库文件吗？", "压缩素材库文件", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            // Back up before vacuuming, so a failed compaction leaves a copy of the library.
            LibraryDatabase.BackupLibrary();
            LibraryDatabase.Vacuum();
            UiHelper.ShowInfoMessage("素材库文件压缩成功！");
        }
    }

    private void DatabaseMenuButton_DropDownOpening(Object e, EventArgs m)
    {
        // Unlike the File menu, this drop-down holds nothing but recent libraries, so it is
        // rebuilt from scratch each time.
        databaseMenuButton.DropDownItems.Clear();

        int u = 0;
        foreach (String v in RecentFiles.Paths)
        {
            if (PathHelper.FileExistsFromStartup(v))
            {
                String w = PathHelper.GetFullPathFromStartup(v);
                ToolStripMenuItem x = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(v));
                x.Tag = w;
                x.ToolTipText = w;
                x.Click += RecentLibrary_Click;
                if (LibraryDatabase.DatabasePath == PathHelper.ToRelativeToStartup(v))
                {
                    x.Checked = true;
                }
                databaseMenuButton.DropDownItems.Insert(u, x);
                u++;
            }
        }
    }

    private void ShowHelp_Click(Object e, EventArgs m)
    {
        HelpDialog.ShowDialog();
    }

    private void PathLabel_TextChanged(Object e, EventArgs m)
    {
        ResizePathLabel();
    }

    private void ResizePathLabel()
    {
        if (TextValidator.IsEmpty(pathLabel.Text))
        {
            return;
        }
        int u = TextRenderer.MeasureText(pathLabel.Text, pathLabel.Font).Width;
        // The path label is capped at half the form width. For example, 700 px of text on a 1000
        // px form gives a width of 500.
        int v = this.Width / 2;
        pathLabel.Width = Math.Min(u, v);
    }

    private void OpenForum_Click(Object e, EventArgs m)
    {
        Process.Start("https://www.52pojie.cn");
    }

    private void Grid_EditingControlShowing(Object e, DataGridViewEditingControlShowingEventArgs m)
    {
        if (m.Control != null)
        {
            // Open the input method in half-width mode whenever a cell editor appears.
            m.Control.ImeMode = ImeMode.OnHalf;
        }
    }

    private void Grid_CellPainting(Object e, DataGridViewCellPaintingEventArgs m)
    {
        // Only rows from index 100 on are handled. When column 0's text is wider than the cell
        // minus its padding, a centred "..." is painted instead and default painting is
        // suppressed.
        if (m.RowIndex > 99 && m.ColumnIndex == 0)
        {
            if (m.Graphics.MeasureString(m.Value.ToString(), m.CellStyle.Font).Width > m.CellBounds.Width - m.CellStyle.Padding.Left - m.CellStyle.Padding.Right)
            {
                SizeF u = m.Graphics.MeasureString("...", m.CellStyle.Font);
                m.PaintBackground(m.CellBounds, true);
                // Use white text on selected rows so the ellipsis stays readable against the
                // selection colour.
                m.Graphics.DrawString("...", m.CellStyle.Font, (m.State & DataGridViewElementStates.Selected) != 0 ? Brushes.White : SystemBrushes.ControlText, m.CellBounds.X + (m.CellBounds.Width - u.Width) / 2, m.CellBounds.Y + (m.CellBounds.Height - u.Height) / 2);
                m.Handled = true;
            }
        }
    }

    private void OpenSelectedRowInNewWindow(Object e, EventArgs m)
    {
        try
        {
            string u = string.Empty;
            // Only a keyword search passes a highlight term: the last element of the split
            // keyword. Otherwise the term stays empty.
            if (!TextValidator.IsEmpty(currentKeyword) && isKeywordSearch)
            {
                string[] v = TextValidator.SplitKeywords(currentKeyword);
                u = v[Math.Max(0, v.Length - 1)];
            }

            // The grid's column layout is fixed here: cell 1 holds the id, and cells 4 and 6 hold
            // the texts passed to the new window.
            int w = Convert.ToInt32(GridViews[MainTabs.SelectedIndex].CurrentRow.Cells[1].Value);
            string x = GridViews[MainTabs.SelectedIndex].CurrentRow.Cells[4].Value.ToString();
            string y = GridViews[MainTabs.SelectedIndex].CurrentRow.Cells[6].Value.ToString();
            OpenedTemplates.OpenTemplateFromBytes(w, x, y, ArticleRepository.GetRichText(w), u);
        }
        catch (Exception v)
        {
            // Same handling as OpenInNewWindow for texts too large to open.
            if (v is OutOfMemoryException)
            {
                UiHelper.ShowInfoMessage("您要打开的范文过大，无法在新窗口中打开。");
            }
            else
            {
                UiHelper.ShowErrorMessage(v.Message);
            }
        }
    }

    private void ApplyPageSets()
    {
        if (pageSets == null)
        {
            return;
        }
    }

    private void ExportSelectedTagNode_Click(Object e, EventArgs m)
    {
        if (SelectedTagNode != null)
        {
            ExportTag(SelectedTagNode.Name);
        }
    }

    private void ExportTag(String e)
    {
        if (!IsLibraryOpen)
        {
            WarnNoLibraryOpen();
            return;
        }
        SaveFileDialog m = new SaveFileDialog
        {
            InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop),
            Title = "导出素材库",
            Filter = "公文素材库(*.gwdb)|*.gwdb|素材库扩充包(*.gwsp)|*.gwsp",
            FileName = e + " " + DateTime.Now.ToString("yyyy-MM-dd HHmmss"),
            DefaultExt = "gwdb",
            AddExtension = true
        };
        if (m.ShowDialog() == DialogResult.OK)
        {
            LibraryDatabase.ExportTaggedLibrary(m.FileName, e);
            UiHelper.ShowInfoMessage("素材库导出成功！");
            // Bring the main window back to the front after the dialog and message box close.
            Activate();
        }
    }

    private void ExportSelectedTag_Click(Object e, EventArgs m)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            ExportTag(TagListView.SelectedItems[0].Text);
        }
    }

    private void OnWebArticleDownloaded(String e, String m, Boolean succeeded)
    {
        if (!succeeded)
        {
            UiHelper.ShowErrorMessage("网页正文下载失败！请手动复制粘贴网页，或检查网页状态及网络连接！");
            return;
        }
        // Downloaded web text opens in editor mode 4 with its two strings and no tag.
        OpenEditor(4, e, m, string.Empty);
    }

    private void Browser_EnterFullScreen(WebBrowserWithToolStrip e)
    {
        hintLink.Visible = true;
    }

    private void Browser_ExitFullScreen(WebBrowserWithToolStrip e)
    {
        hintLink.Visible = false;
    }

    private void HintLink_LinkClicked(Object e, LinkLabelLinkClickedEventArgs m)
    {
        Shortcuts.ExitFullScreen();
    }

    private void SearchCellOnWeb_Click(Object e, EventArgs m)
    {
        DataGridView u = GridViews[MainTabs.SelectedIndex];
        // A DBNull cell is searched as an empty string rather than the text of DBNull.
        String v = u.CurrentCell.Value == DBNull.Value ? string.Empty : u.CurrentCell.Value.ToString();
        // The flag brackets the programmatic switch to tab 6, so tab-change handlers can tell it
        // from a user click.
        isTabSwitching = true;
        MainTabs.SelectTab(6);
        isTabSwitching = false;
        Shortcuts.SearchDefault(v);
    }

    private String GetSelectedTagName()
    {
        // When the tree is visible it takes priority over the list. An empty string is returned
        // when nothing is selected.
        if (TagTree.Visible)
        {
            if (SelectedTagNode != null)
            {
                return SelectedTagNode.Name;
            }
        }
        else if (TagListView.Visible && TagListView.SelectedItems.Count > 0)
        {
            return TagListView.SelectedItems[0].Text;
        }
        return string.Empty;
    }

    private void ImportDocumentsWithTag_Click(Object e, EventArgs m)
    {
        if (!EnsureLibraryOpen())
        {
            return;
        }
        ExportService.ImportFiles(GetSelectedTagName());
    }

    private void NewTaggedOutline_Click(Object e, EventArgs m)
    {
        OpenEditor(0, GetSelectedTagName());
    }

    private void NewTaggedSentence_Click(Object e, EventArgs m)
    {
        OpenEditor(1, GetSelectedTagName());
    }

    private void NewTaggedSentenceStructure_Click(Object e, EventArgs m)
    {
        OpenEditor(2, GetSelectedTagName());
    }

    private void NewTaggedWord_Click(Object e, EventArgs m)
    {
        OpenEditor(3, GetSelectedTagName());
    }

    private void NewTaggedArticle_Click(Object e, EventArgs m)
    {
        OpenEditor(4, GetSelectedTagName());
    }

    private void Homepage_Click(Object e, EventArgs m)
    {
        OpenHomepage(e, m);
    }

    protected override void Dispose(bool e)
    {
        if (e && components != null)
        {
            components.Dispose();
        }
        base.Dispose(e);
    }
}
