/*
 * Event handlers for the main form's tag list, library menus, data grids and embedded browser. Tag
 * changes go first to DataService and, only when it reports success, are mirrored in TagListView,
 * in the TagTree node found by the same name, and in OpenedTemplates so open windows stay
 * consistent. Renaming is split across two handlers: RenameTag_Click saves the old name in
 * tagNameBeforeRename and starts label editing, and TagListView_AfterLabelEdit later validates and
 * commits the edit. The recent-library menus are rebuilt from RecentFiles each time they open, and
 * every entry routes through RecentLibrary_Click, which saves pending edits before switching
 * libraries.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public partial class MainForm : Form, IMessageFilter
{
    private void DeleteTag_Click(object sender, EventArgs e)
    {
        // The condition short-circuits: the confirmation box appears only when an item is
        // selected, and DeleteTag runs only after the user picks OK, so nothing below runs on
        // cancel or when DataService reports failure.
        if (TagListView.SelectedItems.Count > 0 &&
            MessageBox.Show(UiHelper.BuildDeleteTagMessage(TagListView.SelectedItems[0].Text), "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK && DataService.DeleteTag(TagListView.SelectedItems[0].Text))
        {
            // The name is captured here because SelectedItems[0] can no longer be read once the
            // item is removed below, and the template cleanup at the end still needs it.
            string tagName = TagListView.SelectedItems[0].Text;
            // Find searches all levels of the tree by node Name; only the first match is removed.
            TreeNode[] nodes = TagTree.Nodes.Find(tagName, true);
            if (nodes.Count() > 0)
            {
                nodes[0].Remove();
            }
            TagListView.SelectedItems[0].Remove();
            // When nothing is left selected, the keyword is cleared and the local tab's grid is
            // unbound, so results for the deleted tag are no longer shown.
            if (TagListView.SelectedItems.Count == 0)
            {
                currentKeyword = string.Empty;
                if (IsLocalTabSelected())
                {
                    GridViews[MainTabs.SelectedIndex].DataSource = null;
                }
            }
            OpenedTemplates.RemoveTemplateText(tagName);
        }
    }

    private void AddTagShortcut_Click(object sender, EventArgs e)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            DataService.AddSearchWord(TagListView.SelectedItems[0].Text);
            UiHelper.FillListView(ItemListView, DataService.GetSearchTypes());
        }
    }

    private void RemoveTagShortcut_Click(object sender, EventArgs e)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            DataService.DelSearchWord(TagListView.SelectedItems[0].Text);
            UiHelper.FillListView(ItemListView, DataService.GetSearchTypes());
        }
    }

    private void RenameTag_Click(object sender, EventArgs e)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            // The old name must be stored before editing starts, because AfterLabelEdit compares
            // against it and passes it to RenameTag and the tree lookup.
            tagNameBeforeRename = TagListView.SelectedItems[0].Text;
            TagListView.LabelEdit = true;
            TagEditMode = TagAction.RenameTag;
            TagListView.SelectedItems[0].BeginEdit();
        }
    }

    private void TagListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
    {
        // Label is null when the user leaves the edit without changing the text, so that path just
        // cancels.
        if (e.Label != null)
        {
            string newName = e.Label.Trim();
            // A trimmed name equal to the old one is cancelled without calling DataService, so a
            // rename to the same name is never reported as a duplicate.
            if (newName.Equals(tagNameBeforeRename))
            {
                e.CancelEdit = true;
                return;
            }
            if (newName.Length > 0)
            {
                // The full-width semicolon is rejected; the edit is cancelled and reopened so the
                // user can correct the name.
                if (newName.Contains("；"))
                {
                    e.CancelEdit = true;
                    UiHelper.ShowInfoMessage("标签名称不能包含；");
                    TagListView.SelectedItems[0].BeginEdit();
                }
                else if (DataService.RenameTag(tagNameBeforeRename, newName))
                {
                    // The tree node is still looked up by the old name, since its Name has not
                    // changed yet; updating Name keeps later Find calls working with the new name.
                    TreeNode[] nodes = TagTree.Nodes.Find(tagNameBeforeRename, true);
                    if (nodes.Count() > 0)
                    {
                        ArticleSummary summary = (ArticleSummary)nodes[0].Tag;
                        nodes[0].Name = newName;
                        summary.Caption = newName;
                        // The display text is rebuilt from the caption and the count stored in the
                        // node's ArticleSummary, so the count shown next to the tag is kept.
                        nodes[0].Text = UiHelper.FormatTagText(summary.Caption, summary.Count);
                    }
                    SearchTag(newName);
                    OpenedTemplates.ReplaceTemplateText(tagNameBeforeRename, newName);
                }
                else
                {
                    // RenameTag returning false is taken to mean the name already exists, and the
                    // editor is reopened for another try.
                    e.CancelEdit = true;
                    UiHelper.ShowInfoMessage("已存在同名标签");
                    TagListView.SelectedItems[0].BeginEdit();
                }
            }
            else
            {
                e.CancelEdit = true;
                UiHelper.ShowInfoMessage("标签名称不能为空");
                TagListView.SelectedItems[0].BeginEdit();
            }
        }
        else
        {
            e.CancelEdit = true;
        }
        // Label editing is switched off on every path so items can be renamed only through
        // RenameTag_Click.
        TagListView.LabelEdit = false;
    }

    private void TagListView_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            ListViewItem item = TagListView.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                // Exactly one of the two path-related menu entries is shown, depending on whether
                // the tag is a registered search word.
                if (!DataService.IsSearchWord(item.Text))
                {
                    copyPathMenuItem.Visible = true;
                    openFolderMenuItem.Visible = false;
                }
                else
                {
                    copyPathMenuItem.Visible = false;
                    openFolderMenuItem.Visible = true;
                }
                TreeNode[] nodes = TagTree.Nodes.Find(item.Text, true);
                if (nodes.Count() > 0)
                {
                    // The delete entry is hidden for a tag whose tree node has children; if no
                    // node is found, its visibility is left as it was from the last opening.
                    if (nodes[0].Nodes.Count > 0)
                    {
                        deleteNodeItem.Visible = false;
                    }
                    else
                    {
                        deleteNodeItem.Visible = true;
                    }
                }
                // Selecting the clicked item makes the context menu's handlers, which all read
                // SelectedItems[0], act on the item under the cursor.
                item.Selected = true;
                statusContextMenu.Show(TagListView, e.X, e.Y);
            }
        }
    }

    private void RecentLibrary_Click(object sender, EventArgs e)
    {
        // Pending edits are saved before OpenLibrary replaces the current library.
        SaveCurrentEdits();
        OpenLibrary(((ToolStripMenuItem)sender).Tag.ToString());
    }

    private void FileMenu_DropDownOpening(object sender, EventArgs e)
    {
        ToolStripItemCollection items = fileMenuItem.DropDownItems;

        int count = items.Count;
        // The first 11 items are fixed and the last item is kept; everything between is removed.
        // With 16 items, i runs 11 to 14, four removals at index 11 leave 12 items.
        for (int i = 11; i < count - 1; i++)
        {
            items.RemoveAt(11);
        }
        int index = 11;
        foreach (string path in RecentFiles.Paths)
        {
            if (PathHelper.FileExistsFromStartup(path))
            {
                string fullPath = PathHelper.GetFullPathFromStartup(path);
                ToolStripMenuItem item = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(path));
                item.Tag = fullPath;
                item.ToolTipText = fullPath;
                item.Click += RecentLibrary_Click;
                // The match against the open library is made on the path relative to the startup
                // folder, and that entry gets a check mark.
                if (LibraryDatabase.DatabasePath == PathHelper.ToRelativeToStartup(path))
                {
                    item.Checked = true;
                }
                items.Insert(index, item);
                index++;
            }
        }
        // A separator follows the inserted entries only when at least one was added. With two
        // existing files they go to 11 and 12, the separator to 13, and the kept last item moves
        // to 14; the next opening removes exactly those three.
        if (index > 11)
        {
            items.Insert(index, new ToolStripSeparator());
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
            // The article currently shown in the editor, including its unsaved rich text and
            // search term, is handed to OpenedTemplates.
            OpenedTemplates.OpenTemplate(CurrentItemId, TitleBox.Text, TagsBox.Text, EditorPanel.ContentBox.RtfText, EditorPanel.SearchTerm);
        }
        catch (Exception ex)
        {
            // An OutOfMemoryException gets a message saying the article is too large; any other
            // failure shows its own message.
            if (ex is OutOfMemoryException)
            {
                UiHelper.ShowInfoMessage("您要打开的范文过大，无法在新窗口中打开。");
            }
            else
            {
                UiHelper.ShowErrorMessage(ex.Message);
            }
        }
    }

    private void OpenInNewWindow_Click(object sender, EventArgs e)
    {
        OpenInNewWindow();
    }

    private void OpenInNewWindowButton_Click(object sender, EventArgs e)
    {
        OpenInNewWindow();
    }

    private void ValidateUnlessExiting(object sender, EventArgs e)
    {
        // Validation is skipped while the form is exiting.
        if (!Exiting)
        {
            this.Validate();
        }
    }

    private void CompressLibrary_Click(object sender, EventArgs e)
    {
        if (!EnsureLibraryOpen())
        {
            return;
        }
        if (MessageBox.Show("确认压缩当前的素材库文件吗？", "压缩素材库文件", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            // A backup is made before Vacuum rewrites the library file.
            LibraryDatabase.BackupLibrary();
            LibraryDatabase.Vacuum();
            UiHelper.ShowInfoMessage("素材库文件压缩成功！");
        }
    }

    private void DatabaseMenuButton_DropDownOpening(object sender, EventArgs e)
    {
        // Unlike the file menu, this drop-down holds only recent libraries, so it is cleared
        // completely and rebuilt without a separator.
        databaseMenuButton.DropDownItems.Clear();

        int index = 0;
        foreach (string path in RecentFiles.Paths)
        {
            if (PathHelper.FileExistsFromStartup(path))
            {
                string fullPath = PathHelper.GetFullPathFromStartup(path);
                ToolStripMenuItem item = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(path));
                item.Tag = fullPath;
                item.ToolTipText = fullPath;
                item.Click += RecentLibrary_Click;
                if (LibraryDatabase.DatabasePath == PathHelper.ToRelativeToStartup(path))
                {
                    item.Checked = true;
                }
                databaseMenuButton.DropDownItems.Insert(index, item);
                index++;
            }
        }
    }

    private void ShowHelp_Click(object sender, EventArgs e)
    {
        HelpDialog.ShowDialog();
    }

    private void PathLabel_TextChanged(object sender, EventArgs e)
    {
        ResizePathLabel();
    }

    private void ResizePathLabel()
    {
        if (TextValidator.IsEmpty(pathLabel.Text))
        {
            return;
        }
        int textWidth = TextRenderer.MeasureText(pathLabel.Text, pathLabel.Font).Width;
        // The label is as wide as its text but never more than half the form. Text measuring 700
        // pixels on a 1000-pixel form gets a width of 500.
        int maxWidth = this.Width / 2;
        pathLabel.Width = Math.Min(textWidth, maxWidth);
    }

    private void OpenForum_Click(object sender, EventArgs e)
    {
        Process.Start("https://www.52pojie.cn");
    }

    private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        if (e.Control != null)
        {
            // Every editing control in the grid gets ImeMode.OnHalf when it appears.
            e.Control.ImeMode = ImeMode.OnHalf;
        }
    }

    private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        // Only the first column from row index 100 onward is custom painted.
        if (e.RowIndex > 99 && e.ColumnIndex == 0)
        {
            // The available width is the cell width minus left and right padding; text wider than
            // that is replaced by a centred "...".
            if (e.Graphics.MeasureString(e.Value.ToString(), e.CellStyle.Font).Width > e.CellBounds.Width - e.CellStyle.Padding.Left - e.CellStyle.Padding.Right)
            {
                SizeF ellipsisSize = e.Graphics.MeasureString("...", e.CellStyle.Font);
                e.PaintBackground(e.CellBounds, true);
                e.Graphics.DrawString("...", e.CellStyle.Font, (e.State & DataGridViewElementStates.Selected) != 0 ? Brushes.White : SystemBrushes.ControlText, e.CellBounds.X + (e.CellBounds.Width - ellipsisSize.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - ellipsisSize.Height) / 2);
                // Setting Handled stops the grid from painting the cell's real value over the
                // ellipsis.
                e.Handled = true;
            }
        }
    }

    private void OpenSelectedRowInNewWindow(object sender, EventArgs e)
    {
        try
        {
            string highlightWord = string.Empty;
            // Only a keyword search supplies a highlight, and only the last of the split keywords
            // is used.
            if (!TextValidator.IsEmpty(currentKeyword) && isKeywordSearch)
            {
                string[] keywords = TextValidator.SplitKeywords(currentKeyword);
                highlightWord = keywords[Math.Max(0, keywords.Length - 1)];
            }

            // The id, title and tags are read from columns 1, 4 and 6 of the current row, and the
            // rich text is then loaded from ArticleRepository by that id.
            int id = Convert.ToInt32(GridViews[MainTabs.SelectedIndex].CurrentRow.Cells[1].Value);
            string title = GridViews[MainTabs.SelectedIndex].CurrentRow.Cells[4].Value.ToString();
            string tags = GridViews[MainTabs.SelectedIndex].CurrentRow.Cells[6].Value.ToString();
            OpenedTemplates.OpenTemplateFromBytes(id, title, tags, ArticleRepository.GetRichText(id), highlightWord);
        }
        catch (Exception ex)
        {
            if (ex is OutOfMemoryException)
            {
                UiHelper.ShowInfoMessage("您要打开的范文过大，无法在新窗口中打开。");
            }
            else
            {
                UiHelper.ShowErrorMessage(ex.Message);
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

    private void ExportSelectedTagNode_Click(object sender, EventArgs e)
    {
        if (SelectedTagNode != null)
        {
            ExportTag(SelectedTagNode.Name);
        }
    }

    private void ExportTag(string tagName)
    {
        if (!IsLibraryOpen)
        {
            WarnNoLibraryOpen();
            return;
        }
        // The suggested file name is the tag name plus a timestamp; the default extension is gwdb,
        // the first of the two filter entries.
        SaveFileDialog saveFileDialog = new SaveFileDialog
        {
            InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop),
            Title = "导出素材库",
            Filter = "公文素材库(*.gwdb)|*.gwdb|素材库扩充包(*.gwsp)|*.gwsp",
            FileName = tagName + " " + DateTime.Now.ToString("yyyy-MM-dd HHmmss"),
            DefaultExt = "gwdb",
            AddExtension = true
        };
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            LibraryDatabase.ExportTaggedLibrary(saveFileDialog.FileName, tagName);
            UiHelper.ShowInfoMessage("素材库导出成功！");
            // The main form is activated again after the export and its confirmation message.
            Activate();
        }
    }

    private void ExportSelectedTag_Click(object sender, EventArgs e)
    {
        if (TagListView.SelectedItems.Count > 0)
        {
            ExportTag(TagListView.SelectedItems[0].Text);
        }
    }

    private void OnWebArticleDownloaded(string title, string text, bool succeeded)
    {
        if (!succeeded)
        {
            UiHelper.ShowErrorMessage("网页正文下载失败！请手动复制粘贴网页，或检查网页状态及网络连接！");
            return;
        }
        // A successful download opens editor kind 4, the same kind NewTaggedArticle_Click uses,
        // filled with the page title and text.
        OpenEditor(4, title, text, string.Empty);
    }

    private void Browser_EnterFullScreen(WebBrowserWithToolStrip browser)
    {
        // The hint link is visible only while the browser is in full-screen mode, and clicking it
        // leaves that mode.
        hintLink.Visible = true;
    }

    private void Browser_ExitFullScreen(WebBrowserWithToolStrip browser)
    {
        hintLink.Visible = false;
    }

    private void HintLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        WebBrowserPanel.ExitFullScreen();
    }

    private void SearchCellOnWeb_Click(object sender, EventArgs e)
    {
        DataGridView grid = GridViews[MainTabs.SelectedIndex];
        // A DBNull cell is searched as an empty string.
        string text = grid.CurrentCell.Value == DBNull.Value ? string.Empty : grid.CurrentCell.Value.ToString();
        // isTabSwitching is true only for the duration of SelectTab, so handlers run by that tab
        // change can see the switch comes from here.
        isTabSwitching = true;
        MainTabs.SelectTab((int)ItemKind.Web);
        isTabSwitching = false;
        WebBrowserPanel.SearchDefault(text);
    }

    private string GetSelectedTagName()
    {
        // When the tree is visible it decides alone: with no node selected the result is empty
        // even if the list has a selection.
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
        // An empty string is returned when nothing is selected; the import and new-item handlers
        // below pass it on unchanged.
        return string.Empty;
    }

    private void ImportDocumentsWithTag_Click(object sender, EventArgs e)
    {
        if (!EnsureLibraryOpen())
        {
            return;
        }
        ExportService.ImportFiles(GetSelectedTagName());
    }

    private void NewTaggedOutline_Click(object sender, EventArgs e)
    {
        // Each new-item handler opens the editor kind given by its number (0 to 4), pre-filled
        // with the selected tag name.
        OpenEditor(0, GetSelectedTagName());
    }

    private void NewTaggedSentence_Click(object sender, EventArgs e)
    {
        OpenEditor(1, GetSelectedTagName());
    }

    private void NewTaggedSentenceStructure_Click(object sender, EventArgs e)
    {
        OpenEditor(2, GetSelectedTagName());
    }

    private void NewTaggedWord_Click(object sender, EventArgs e)
    {
        OpenEditor(3, GetSelectedTagName());
    }

    private void NewTaggedArticle_Click(object sender, EventArgs e)
    {
        OpenEditor(4, GetSelectedTagName());
    }

    private void Homepage_Click(object sender, EventArgs e)
    {
        OpenHomepage(sender, e);
    }

    protected override void Dispose(bool disposing)
    {
        // The designer's components container is disposed only on explicit disposal, not from a
        // finalizer.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
