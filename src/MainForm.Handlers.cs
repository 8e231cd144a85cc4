using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GongWen_PC.DataModel;

public partial class MainForm : Form, IMessageFilter
{
    private void TagTreeDragEnter(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            this.UpdateFileDragEffect(sender, e);
            return;
        }
        e.Effect = e.AllowedEffect;
    }

    private void TagTreeDragOver(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            return;
        }
        KeyStateReader.SelectTree(this.TagTree);
        Point point = this.TagTree.PointToClient(new Point(e.X, e.Y));
        this.TagTree.SelectedNode = this.TagTree.GetNodeAt(point);
        if (this.TagTree.SelectedNode == null)
        {
            return;
        }
        // The node has to stay under the pointer for more than two seconds of drag-over events
        // before it expands.
        if (this.TagTree.SelectedNode == this.DragHoverNode)
        {
            this.DragHoverElapsed = DateTime.Now.Subtract(this.DragHoverStart);
            if (this.DragHoverElapsed.TotalSeconds > 2.0)
            {
                this.TagTree.SelectedNode.Expand();
            }
            return;
        }
        this.DragHoverNode = this.TagTree.SelectedNode;
        this.DragHoverStart = DateTime.Now;
    }

    private void TagTreeDragDrop(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            this.HandleFileDrop(sender, e);
            return;
        }
        Point point = this.TagTree.PointToClient(new Point(e.X, e.Y));
        TreeNode targetNode = this.TagTree.GetNodeAt(point);
        TreeNode draggedNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
        if (draggedNode == null || targetNode == null)
        {
            return;
        }
        // Dropping a node onto itself or onto one of its own descendants is refused, because that
        // would make the tree cyclic.
        if (draggedNode.Equals(targetNode) || this.IsAncestorNode(draggedNode, targetNode))
        {
            return;
        }
        // Only a move re-parents the node and records the new parent; any other effect just
        // expands the target.
        if (e.Effect == DragDropEffects.Move)
        {
            ArticleSummary target = (ArticleSummary)targetNode.Tag;
            draggedNode.Remove();
            targetNode.Nodes.Add(draggedNode);
            DataService.MoveTag(draggedNode.Name, target.Caption);
        }
        targetNode.Expand();
    }

    private bool IsAncestorNode(TreeNode ancestor, TreeNode node)
    {
        return node.Parent != null && (node.Parent.Equals(ancestor) || this.IsAncestorNode(ancestor, node.Parent));
    }

    private void ShowGridContextMenu(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right && !GridViews[this.MainTabs.SelectedIndex].IsCurrentCellInEditMode && e.RowIndex > -1 && e.ColumnIndex > -1)
        {
            // The clicked cell becomes current first, so the menu's copy, edit and delete actions
            // act on it rather than on the previous selection.
            GridViews[this.MainTabs.SelectedIndex].CurrentCell = GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Column 3 holds the row's Article kind. Columns 0 and 2 are never editable, and
            // column 5 is not editable for Sentence and Article rows.
            bool isReadOnlyCell = e.ColumnIndex == 0 || e.ColumnIndex == 2 || (e.ColumnIndex == 5 && (Convert.ToInt32(GridViews[this.MainTabs.SelectedIndex].CurrentRow.Cells[3].Value) == (int)Article.Sentence || Convert.ToInt32(GridViews[this.MainTabs.SelectedIndex].CurrentRow.Cells[3].Value) == (int)Article.Article));
            if (isReadOnlyCell)
            {
                this.EditMenuItem.Visible = false;
                this.DeleteMenuItem.Visible = false;
            }
            else
            {
                this.EditMenuItem.Visible = true;
                this.DeleteMenuItem.Visible = true;
            }
            // Tag actions are offered only for Article rows.
            if (Convert.ToInt32(GridViews[this.MainTabs.SelectedIndex].CurrentRow.Cells[3].Value) != (int)Article.Article)
            {
                this.TagMenuItem.Visible = false;
                this.TagMenuSeparator.Visible = false;
            }
            else
            {
                this.TagMenuItem.Visible = true;
                this.TagMenuSeparator.Visible = true;
            }
            this.GridContextMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }
    }

    private void SelectGridCell(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex > -1 && e.ColumnIndex > -1)
        {
            GridViews[this.MainTabs.SelectedIndex].CurrentCell = GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex];
        }
    }

    private void HandleGridKeyUp(object sender, KeyEventArgs e)
    {
    }

    private void CopyCurrentCell(object sender, EventArgs e)
    {
        this.CopyCellToClipboard(GridViews[this.MainTabs.SelectedIndex]);
    }

    private void DeleteCurrentRow(object sender, EventArgs e)
    {
        if (MessageBox.Show("确认删除当前选中的公文素材吗？", "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            // The id is read before the row view is deleted, while CurrentRow is still this row.
            // The returned tag list is used to lower the tree counts.
            string tagList = ArticleRepository.DeleteUnit(this.GetCurrentRowId());
            ((DataRowView)GridViews[this.MainTabs.SelectedIndex].CurrentRow.DataBoundItem).Delete();
            UiHelper.DecrementTagCountByName(this.TagTree, tagList);
        }
    }

    private void BeginCellEdit(object sender, EventArgs e)
    {
        GridViews[this.MainTabs.SelectedIndex].BeginEdit(false);
    }

    private int GetCurrentRowId()
    {
        return Convert.ToInt32(GridViews[this.MainTabs.SelectedIndex].CurrentRow.Cells[1].Value);
    }

    private int GetRowId(int rowIndex)
    {
        return Convert.ToInt32(GridViews[this.MainTabs.SelectedIndex].Rows[rowIndex].Cells[1].Value);
    }

    private string SaveContentAndTags(string oriText, string newText, int id)
    {
        List<string> addedTags = new List<string>();
        List<string> removedTags = new List<string>();
        // The returned text is the stored form of the tags, and callers write it back to the cell
        // or box. Tags gained and lost are applied to the tree counts.
        string result = ArticleRepository.UpdateTags(oriText, newText, id, out addedTags, out removedTags);
        UiHelper.IncrementTagCounts(this.TagTree, addedTags);
        UiHelper.DecrementTagCounts(this.TagTree, removedTags);
        return result;
    }

    private void CaptureEditOriginal(object sender, DataGridViewCellCancelEventArgs e)
    {
        // This is kept so that CommitCellEdit can restore a rejected value and pass the old text
        // to the repository.
        this.EditOriginalText = GridViews[this.MainTabs.SelectedIndex].CurrentCell.Value.ToString();
    }

    private void CommitCellEdit(object sender, DataGridViewCellEventArgs e)
    {
        string text = GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        int selectedId = this.GetRowId(e.RowIndex);
        // The length check runs for every column before the per-column rules. An overlong value is
        // reverted and nothing is saved.
        if (ArticleRepository.IsLongText(text))
        {
            GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.EditOriginalText;
            UiHelper.ShowInfoMessage("输入的字数或行数过多，无法保存！");
            return;
        }
        // Column 4 is the title, which may not be blank. Column 5 is saved as is. Column 6 holds
        // tags, and at least one is required.
        if (e.ColumnIndex == 4)
        {
            if (TextValidator.IsNullOrBlank(text))
            {
                GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.EditOriginalText;
                UiHelper.ShowInfoMessage("不允许为空！");
            }
            else
            {
                ArticleRepository.UpdateText1(this.EditOriginalText, text, selectedId);
                OpenedTemplates.UpdateTemplate(selectedId, text, null, null);
            }
        }
        else if (e.ColumnIndex == 5)
        {
            ArticleRepository.UpdateText2(this.EditOriginalText, text, this.GetRowId(e.RowIndex));
        }
        else if (e.ColumnIndex == 6)
        {
            if (!TextValidator.IsNullOrBlank(text))
            {
                GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.SaveContentAndTags(this.EditOriginalText, text, this.GetRowId(e.RowIndex));
                OpenedTemplates.UpdateTemplate(selectedId, null, GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), null);
            }
            else
            {
                GridViews[this.MainTabs.SelectedIndex].Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.EditOriginalText;
                UiHelper.ShowInfoMessage("请至少输入一个标签！");
            }
        }
        // The row is refitted even when the edit was reverted, because the text height may have
        // changed either way.
        this.AutoFitRow(e.RowIndex);
    }

    private void CopyCellToClipboard(DataGridView dgv)
    {
        Clipboard.SetText((dgv.CurrentCell.Value == DBNull.Value) ? string.Empty : dgv.CurrentCell.Value.ToString());
    }

    private void CreateNewLibrary(object sender, EventArgs e)
    {
        SaveFileDialog saveFileDialog = new SaveFileDialog
        {
            InitialDirectory = Application.StartupPath,
            Title = "新建素材库",
            Filter = "公文素材库(*.gwdb)|*.gwdb",
            FileName = "公文素材库 " + DateTime.Now.ToString("yyyy-MM-dd HHmmss"),
            DefaultExt = "gwdb",
            AddExtension = true
        };
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            LibraryDatabase.CreateLibraryFile(saveFileDialog.FileName);
            UiHelper.ShowInfoMessage("成功新建空白素材库！");
            // Activate is called after the message box so that focus returns to the main window.
            Activate();
            this.OpenLibrary(saveFileDialog.FileName);
            // The user is only offered the new library as the default when the setting is to open
            // the default library.
            if (AppSettings.Current.OpenDataBaseType == OpenDataBaseType.OpenDefaultDataBase
                && MessageBox.Show("是否将新建的素材库设置为软件默认打开的素材库？\n（后续您可以在“工具-选项”中修改）", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AppSettings.Current.SetOpenDataBaseType(saveFileDialog.FileName);
                AppSettings.SaveXmlSetting();
            }
        }
    }

    private void OpenLibraryMenuClick(object sender, EventArgs e)
    {
        this.ShowOpenLibraryDialog();
    }

    private void ImportLibraryMenuClick(object sender, EventArgs e)
    {
        this.ImportLibrary();
    }

    private void OpenLibrary(string path)
    {
        // Open template windows belong to the current library, so they must be closed before
        // switching. Cancel leaves the current library open.
        if (this.IsLibraryOpen && OpenedTemplates.Templates.Count > 0)
        {
            if (MessageBox.Show("您已经打开了一个素材库，并在新窗口中打开了范文。\n\n点击“确定”将为您关闭已经打开的范文窗口（修改将自动保存），然后打开新素材库。\n点击“取消”将停止打开新素材库。", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                OpenedTemplates.CloseAllTemplates();
            }
            else
            {
                return;
            }
        }
        if (LibraryDatabase.OpenLibrary(path))
        {
            this.IsLibraryOpen = true;
            this.ShowDatabaseInfo();
            // If the configured default file is missing, this library becomes the default, stored
            // as a path relative to the startup folder.
            if (!PathHelper.FileExistsFromStartup(AppSettings.Current.DefaultDataBasePath) && AppSettings.Current.OpenDataBaseType == OpenDataBaseType.OpenDefaultDataBase)
            {
                AppSettings.Current.DefaultDataBasePath = PathHelper.ToRelativeToStartup(path);
                AppSettings.SaveXmlSetting();
            }
        }
    }

    private void ShowOpenLibraryDialog()
    {
        OpenFileDialog openFileDialog = new OpenFileDialog
        {
            Multiselect = false,
            InitialDirectory = Application.StartupPath,
            Title = "打开素材库",
            Filter = "公文素材库(*.gwdb)|*.gwdb"
        };
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            this.OpenLibrary(openFileDialog.FileName);
        }
    }

    private void ImportLibrary()
    {
        if (!this.IsLibraryOpen)
        {
            this.WarnNoLibraryOpen();
            return;
        }
        OpenFileDialog openFileDialog = new OpenFileDialog
        {
            Multiselect = false,
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            Title = "导入素材库",
            Filter = "支持的格式(*.gwdb;*.gwsp)|*.gwdb;*.gwsp"
        };
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            this.MergeLibrary(openFileDialog.FileName);
        }
    }

    private void MergeLibrary(string path)
    {
        try
        {
            // The import file stays locked through the confirmation and the import. The finally
            // block unlocks it even when the user cancels or the import throws.
            LibraryDatabase.LockDatabaseFile(path);
            if (MessageBox.Show(string.Format("导入的素材库将与当前素材库合并，是否继续？\n\n当前素材库: {0}\n\n当前素材库完整路径: {1}", Path.GetFileNameWithoutExtension(LibraryDatabase.DatabasePath), PathHelper.GetFullPathFromStartup(LibraryDatabase.DatabasePath)), "导入素材库", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK && LibraryDatabase.ImportLibrary(path))
            {
                UiHelper.ShowInfoMessage("导入成功！");
                this.ShowDatabaseInfo();
            }
        }
        finally
        {
            LibraryDatabase.UnlockDatabaseFile(path);
        }
    }

    private void WarnNoLibraryOpen()
    {
        UiHelper.ShowInfoMessage("当前没有打开任何素材库，无法执行此操作");
        Activate();
    }

    private bool EnsureLibraryOpen()
    {
        if (!this.IsLibraryOpen)
        {
            this.WarnNoLibraryOpen();
            return false;
        }
        return true;
    }

    private void ExportLibrary(object sender, EventArgs e)
    {
        if (!this.IsLibraryOpen)
        {
            this.WarnNoLibraryOpen();
            return;
        }
        SaveFileDialog saveFileDialog = new SaveFileDialog
        {
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            Title = "导出素材库",
            Filter = "公文素材库(*.gwdb)|*.gwdb|素材库扩充包(*.gwsp)|*.gwsp",
            FileName = "导出的公文素材库 " + DateTime.Now.ToString("yyyy-MM-dd HHmmss"),
            DefaultExt = "gwdb",
            AddExtension = true
        };
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            LibraryDatabase.CopyLibraryTo(saveFileDialog.FileName);
            UiHelper.ShowInfoMessage("素材库导出成功！");
            Activate();
        }
    }

    private void ExitApplication(object sender, EventArgs e)
    {
        // The flag is set before saving and exiting.
        this.Exiting = true;
        this.SaveCurrentEdits();
        Application.Exit();
    }

    private void SaveCurrentEdits()
    {
        // Edits are flushed only from the articles tab with an article selected. A blank title is
        // not saved, but the body and tags always are.
        if (this.MainTabs.SelectedIndex == (int)ItemKind.Articles && this.HasSelectedArticle())
        {
            if (!TextValidator.IsNullOrBlank(this.TitleBox.Text))
            {
                ArticleRepository.UpdateText1(this.CurrentRowView[4].ToString(), this.TitleBox.Text, this.CurrentItemId);
            }
            ArticleRepository.SaveRichText(this.EditorPanel.ContentBox, this.CurrentItemId);
            this.SaveContentAndTags(this.CurrentRowView[6].ToString(), this.TagsBox.Text, this.CurrentItemId);
        }
    }

    private void UpdateFileDragEffect(object sender, DragEventArgs e)
    {
        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
        // When no file list can be read, Effect is left unchanged.
        if (files != null)
        {
            if (files.Length == 1)
            {
                string extension = Path.GetExtension(files[0]);
                // A single .gwdb file gets Move; a single .gwsp or Word file gets Copy.
                if (".gwdb".Equals(extension, StringComparison.OrdinalIgnoreCase))
                {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
                if (".gwsp".Equals(extension, StringComparison.OrdinalIgnoreCase))
                {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
                if (ExportService.IsWordExtension(extension))
                {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
                e.Effect = DragDropEffects.None;
                return;
            }
            else
            {
                if (files.Length > 1)
                {
                    // Several files are accepted only when every one of them is a Word file.
                    bool allWordFiles = true;
                    foreach (string path in files)
                    {
                        if (!ExportService.IsWordExtension(Path.GetExtension(path)))
                        {
                            allWordFiles = false;
                            break;
                        }
                    }
                    if (allWordFiles)
                    {
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }
                    e.Effect = DragDropEffects.None;
                    return;
                }
                e.Effect = DragDropEffects.None;
                return;
            }
        }
    }

    private void HandleFileDrop(object sender, DragEventArgs e)
    {
        MainForm.DropImportContext context = new MainForm.DropImportContext();
        context.Owner = this;
        context.Files = (string[])e.Data.GetData(DataFormats.FileDrop);
        if (context.Files != null)
        {
            if (context.Files.Length != 0)
            {
                string extension = Path.GetExtension(context.Files[0]);
                // Only the first file's extension picks the path. Non-library files are imported
                // only when a library is open and every file is a Word file; mixed lists do
                // nothing.
                if (!".gwdb".Equals(extension, StringComparison.OrdinalIgnoreCase) && !".gwsp".Equals(extension, StringComparison.OrdinalIgnoreCase))
                {
                    if (!this.IsLibraryOpen)
                    {
                        // All work is deferred with BeginInvoke so that the drop event returns
                        // before any dialog or long import runs.
                        BeginInvoke(new Action(context.ReloadView));
                        return;
                    }
                    bool allWordFiles = true;
                    foreach (string path in context.Files)
                    {
                        if (!ExportService.IsWordExtension(Path.GetExtension(path)))
                        {
                            allWordFiles = false;
                            break;
                        }
                    }
                    if (allWordFiles)
                    {
                        BeginInvoke(new Action(context.ImportFiles));
                    }
                    return;
                }
                else
                {
                    if (!this.IsLibraryOpen)
                    {
                        BeginInvoke(new Action(context.ResetView));
                        return;
                    }
                    // Only the first entry is processed for .gwdb and .gwsp drops.
                    BeginInvoke(new Action(context.ProcessFirstEntry));
                }
                return;
            }
        }
    }

    private void RememberTagNodeUnderCursor(object sender, MouseEventArgs e)
    {
        this.SelectedTagNode = this.TagTree.GetNodeAt(e.X, e.Y);
    }

    private void ApplyTagLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        try
        {
            bool saved = false;
            ArticleSummary nodeTag = null;
            if (e != null && e.Node != null && e.Node.Tag != null)
            {
                nodeTag = e.Node.Tag as ArticleSummary;
            }
            if (nodeTag != null)
            {
                // A null Label means the user cancelled the edit. A new node is then removed and a
                // renamed node gets its formatted text back.
                if (e.Label != null)
                {
                    string text = e.Label.Trim();
                    // An unchanged name discards a new node and leaves a rename as it was.
                    if (text.Equals(e.Node.Name))
                    {
                        if (this.TagEditMode == MainForm.TagAction.CreateNewTag)
                        {
                            e.Node.Remove();
                            return;
                        }
                        if (this.TagEditMode == MainForm.TagAction.RenameTag)
                        {
                            e.CancelEdit = true;
                            e.Node.Text = UiHelper.FormatTagText(nodeTag.Caption, nodeTag.Count);
                            return;
                        }
                    }
                    if (text.Length <= 0)
                    {
                        e.CancelEdit = true;
                        UiHelper.ShowInfoMessage("标签名称不能为空");
                        e.Node.BeginEdit();
                    }
                    else if (text.Contains("；"))
                    {
                        e.CancelEdit = true;
                        UiHelper.ShowInfoMessage("标签名称不能包含；");
                        e.Node.BeginEdit();
                    }
                    else
                    {
                        if (this.TagEditMode == MainForm.TagAction.CreateNewTag)
                        {
                            saved = DataService.CreateTag(text, nodeTag.Description);
                        }
                        else if (this.TagEditMode == MainForm.TagAction.RenameTag)
                        {
                            saved = DataService.RenameTag(e.Node.Name, text);
                        }
                        if (saved)
                        {
                            string oriTag = e.Node.Name;
                            e.Node.Name = text;
                            nodeTag.Caption = text;
                            // CancelEdit stops the tree from applying the raw typed label over the
                            // text set next, which also includes the count.
                            e.CancelEdit = true;
                            e.Node.Text = UiHelper.FormatTagText(nodeTag.Caption, nodeTag.Count);
                            // After a rename, the search is rerun under the new name and open
                            // templates are updated from the old name to the new one.
                            if (this.TagEditMode == MainForm.TagAction.RenameTag)
                            {
                                this.SearchTag(text);
                                OpenedTemplates.ReplaceTemplateText(oriTag, text);
                            }
                        }
                        else
                        {
                            // The node is put back into edit mode so the user can pick another
                            // name.
                            e.CancelEdit = true;
                            UiHelper.ShowInfoMessage("已存在同名标签");
                            e.Node.BeginEdit();
                        }
                    }
                }
                else if (this.TagEditMode == MainForm.TagAction.CreateNewTag)
                {
                    e.Node.Remove();
                }
                else if (this.TagEditMode == MainForm.TagAction.RenameTag)
                {
                    e.CancelEdit = true;
                    e.Node.Text = UiHelper.FormatTagText(nodeTag.Caption, nodeTag.Count);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.WriteLog(ex.ToString());
            // The tag was not saved: the new node goes, a renamed one keeps its old name.
            e.CancelEdit = true;
            if (this.TagEditMode == MainForm.TagAction.CreateNewTag)
                e.Node.Remove();
            else if (e.Node.Tag is ArticleSummary oldTag)
                e.Node.Text = UiHelper.FormatTagText(oldTag.Caption, oldTag.Count);
            UiHelper.ShowErrorMessage(ex.Message);
        }
        finally
        {
            // Label editing is always switched off again, so names can only be edited through the
            // rename and add actions.
            this.TagTree.LabelEdit = false;
        }
    }

    private void BeginTagRename(object sender, EventArgs e)
    {
        if (this.SelectedTagNode != null)
        {
            this.TagTree.SelectedNode = this.SelectedTagNode;
            this.TagTree.LabelEdit = true;
            if (!this.SelectedTagNode.IsEditing)
            {
                this.TagEditMode = MainForm.TagAction.RenameTag;
                // The bare name is shown for editing instead of the caption with its count.
                this.SelectedTagNode.Text = this.SelectedTagNode.Name;
                this.SelectedTagNode.BeginEdit();
            }
        }
    }

    private void AddChildTag(object sender, EventArgs e)
    {
        if (this.SelectedTagNode != null)
        {
            // The node is added before anything is saved. ApplyTagLabelEdit either saves it or
            // removes it.
            TreeNode treeNode = UiHelper.CreateTagNode(string.Empty, string.Empty, this.SelectedTagNode.Name, 0, 0, true);
            this.SelectedTagNode.Nodes.Add(treeNode);
            this.TagTree.SelectedNode = treeNode;
            this.SelectedTagNode = treeNode;
            this.TagTree.LabelEdit = true;
            this.TagEditMode = MainForm.TagAction.CreateNewTag;
            treeNode.Text = treeNode.Name;
            treeNode.BeginEdit();
        }
    }

    private void DeleteSelectedTag(object sender, EventArgs e)
    {
        // The node is removed only after DataService.DeleteTag reports success, so a failed delete
        // leaves the tree unchanged.
        if (this.SelectedTagNode != null && MessageBox.Show(UiHelper.BuildDeleteTagMessage(this.SelectedTagNode.Name), "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK && DataService.DeleteTag(this.SelectedTagNode.Name))
        {
            // The name is captured before the node is removed.
            string text = this.SelectedTagNode.Name;
            this.TagTree.SelectedNode = this.SelectedTagNode;
            this.TagTree.SelectedNode.Remove();
            OpenedTemplates.RemoveTemplateText(text);
        }
    }

    private void ShowAboutDialog(object sender, EventArgs e)
    {
        this.AboutDialog.ShowDialog();
    }

    private void OnGridDataSourceChanged(object sender, EventArgs e)
    {
    }

    private void OnGridBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
        if (this.IsLocalTabSelected())
        {
            GridViews[this.MainTabs.SelectedIndex].AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders);
        }
    }

    private void OnGridScroll(object sender, ScrollEventArgs e)
    {
        // Mono leaves FirstDisplayedCell null; the first displayed scrolling row is the same row.
        int firstDisplayedScrollingRowIndex = GridViews[this.MainTabs.SelectedIndex].FirstDisplayedScrollingRowIndex;
        // DisplayedRowCount(true) includes a partly visible last row. For example, a first row of
        // 10 with 5 rows shown covers rows 10 to 14.
        int lastDisplayedRowIndex = GridViews[this.MainTabs.SelectedIndex].DisplayedRowCount(true) + firstDisplayedScrollingRowIndex - 1;
        for (int i = firstDisplayedScrollingRowIndex; i <= lastDisplayedRowIndex; i++)
        {
            // The bound check keeps the computed range from running past the last row.
            if (i < GridViews[this.MainTabs.SelectedIndex].RowCount)
            {
                this.AutoFitRow(i);
            }
        }
    }

    private void AutoFitRow(int rowIndex)
    {
        GridViews[this.MainTabs.SelectedIndex].AutoResizeRow(rowIndex, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
    }

    private void AutoFitColumn(int columnIndex)
    {
        // Columns are auto-sized only while the grid is narrower than GridMinWidth.
        if (GridViews[this.MainTabs.SelectedIndex].Width < this.GridMinWidth)
        {
            GridViews[this.MainTabs.SelectedIndex].AutoResizeColumn(columnIndex, DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader);
        }
    }

    private void OnGridMouseWheel(object sender, MouseEventArgs e)
    {
        // Mono raises MouseWheel with plain MouseEventArgs, which has no Handled.
        if (e is HandledMouseEventArgs)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }
        // The default scroll is suppressed, and each wheel event moves exactly one row whatever
        // the size of Delta. The row is clamped to between 0 and RowCount - 1.
        int firstDisplayedScrollingRowIndex = GridViews[this.MainTabs.SelectedIndex].FirstDisplayedScrollingRowIndex;
        // FirstDisplayedScrollingRowIndex is -1 when no row is displayed, and then nothing
        // scrolls.
        if (firstDisplayedScrollingRowIndex >= 0)
        {
            if (e.Delta < 0)
            {
                GridViews[this.MainTabs.SelectedIndex].FirstDisplayedScrollingRowIndex = Math.Min(firstDisplayedScrollingRowIndex + 1, GridViews[this.MainTabs.SelectedIndex].RowCount - 1);
            }
            else
            {
                GridViews[this.MainTabs.SelectedIndex].FirstDisplayedScrollingRowIndex = Math.Max(firstDisplayedScrollingRowIndex - 1, 0);
            }
        }
    }

    private void OnGridResize(object sender, EventArgs e)
    {
        if (GridViews != null)
        {
            if (this.IsLocalTabSelected())
            {
                GridViews[this.MainTabs.SelectedIndex].AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders);
            }
        }
    }

    private void ImportFromToolbar(object sender, EventArgs e)
    {
        this.ImportLibrary();
    }

    private void OnTagItemSelected(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        if (this.TagListView.SelectedItems.Count > 0)
        {
            this.SearchTag(e.Item.Text);
        }
    }

    private void OnTagItemClicked(object sender, MouseEventArgs e)
    {
        if (this.TagListView.SelectedItems.Count > 0)
        {
            this.SearchTag(this.TagListView.SelectedItems[0].Text);
        }
    }

    private void OnNewWordClick(object sender, EventArgs e)
    {
        this.OpenEditor(3);
    }

    private void OnFormActivated(object sender, EventArgs e)
    {
        // Changes made while this window was inactive are applied when it is activated again, and
        // each flag is cleared once handled.
        if (UnitsAdded)
        {
            UiHelper.IncrementTagCounts(this.TagTree, PendingTags);
            if (this.MainTabs.SelectedIndex != (int)ItemKind.Web)
            {
                this.RestoreTabResults(this.MainTabs.SelectedIndex);
            }
            UnitsAdded = false;
            if (PendingTags != null)
            {
                PendingTags.Clear();
            }
        }
        if (RowsNeedResize)
        {
            // Only tabs 0 to 4 have a grid in GridViews.
            if (this.MainTabs.SelectedIndex < 5)
            {
                GridViews[this.MainTabs.SelectedIndex].AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders);
            }
            RowsNeedResize = false;
        }
        if (IsDirty)
        {
            this.OpenLibrary(AppSettings.Current.DefaultDataBasePath);
            IsDirty = false;
        }
    }

    private void ShowHelpDialog(object sender, EventArgs e)
    {
        this.HelpDialog.ShowDialog();
    }

    private void ShowOptionsDialog(object sender, EventArgs e)
    {
        this.OptionsDialog.ShowDialog();
    }

    private void ShowPreferences(object sender, EventArgs e)
    {
        this.OptionsDialog.ShowDialog();
    }

    private void ShowSetup(object sender, EventArgs e)
    {
        this.OptionsDialog.ShowDialog();
    }

    public bool PreFilterMessage(ref Message m)
    {
        if (m.Msg == 522)
        {
            // The pointer's screen position is used rather than the message's coordinates, which
            // Mono gives relative to the window under the pointer.
            IntPtr hWnd = KeyStateReader.WindowFromPoint(Control.MousePosition);
            // The message is reposted to another control of this application under the pointer, or
            // to a WebBrowser. Returning true drops the original message.
            if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
            {
                KeyStateReader.PostMessage(hWnd, m.Msg, m.WParam, m.LParam);
                return true;
            }
            if (Control.FromChildHandle(hWnd) is WebBrowser)
            {
                KeyStateReader.PostMessage(hWnd, m.Msg, m.WParam, m.LParam);
                return true;
            }
        }
        return false;
    }

    private void CopyOnCtrlC(object sender, KeyEventArgs e)
    {
        if (e.Control && e.KeyCode == Keys.C)
        {
            this.CopyCellToClipboard(GridViews[this.MainTabs.SelectedIndex]);
        }
    }

    private void BuildCategoryMenu(object sender, EventArgs e)
    {
        this.CategoryContextMenu.Items.Clear();
        UiHelper.AddMenuItems(this.CategoryContextMenu.Items, CategoryCatalog.GetWebSearchTypeNames(), new EventHandler(this.OnCategoryItemClick));
        // The menu is rebuilt on every open. Its x offset is minus half its width, so a
        // 120-pixel-wide menu starts 60 pixels left of the button.
        this.CategoryContextMenu.Show(this.CategoryMenuButton, new Point(-this.CategoryContextMenu.Width / 2, this.CategoryMenuButton.Height));
    }

    private void OnCategoryItemClick(object sender, EventArgs e)
    {
        this.SetCategory(sender);
    }

    private void SetCategory(object sender)
    {
        ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
        this.CategoryButton.Text = toolStripMenuItem.Text;
        this.WebSearchType = toolStripMenuItem.Text;
        // SetCategory searches at once; SetCategoryText below only sets the engine without
        // searching.
        this.SearchWithDefaultEngine();
    }

    private void OnArticleSelected(object sender, EventArgs e)
    {
        if (this.ArticleListBox.SelectedIndex >= 0 && this.ArticleListBox.SelectedIndex <= this.ArticleListBox.Items.Count - 1)
        {
            object selectedItem = this.ArticleListBox.Items[this.ArticleListBox.SelectedIndex];
            if (selectedItem != null)
            {
                // Reselecting the row already loaded does not reload it.
                if (selectedItem == this.CurrentRowView)
                {
                    return;
                }
                this.CurrentRowView = (DataRowView)selectedItem;
                this.CurrentItemId = Convert.ToInt32(this.CurrentRowView[1]);
                UiHelper.LoadContent(this.TitleBox, this.TagsBox, this.EditorPanel, this.CurrentRowView[4].ToString(), this.CurrentRowView[6].ToString(), ArticleRepository.GetRichText(this.CurrentItemId), this.CurrentItemId);
            }
        }
    }

    private void OpenArticlesLink(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.ShowSearchMessage(ItemKind.Articles, ArticleRepository.GetArticles(), null);
    }

    private void OnTagsBoxValidating(object sender, CancelEventArgs e)
    {
    }

    private void OnArticleGridCellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.RowIndex <= this.AllTypesGrid.Rows.Count - 1 && Convert.ToInt32(this.AllTypesGrid.Rows[e.RowIndex].Cells[3].Value) == (int)Article.Article)
        {
            // The handler is detached while the tab switches, so the list's own selection change
            // does not load an article first.
            this.ArticleListBox.SelectedIndexChanged -= new EventHandler(this.OnArticleSelected);
            this.MainTabs.SelectTab((int)ItemKind.Articles);
            this.ArticleListBox.SelectedIndexChanged += new EventHandler(this.OnArticleSelected);
            object value = this.AllTypesGrid.Rows[e.RowIndex].Cells[1].Value;
            if (value != null && !value.ToString().Equals(string.Empty))
            {
                this.ArticleListBox.SelectedValue = value;
            }
            // A first-row selection may not raise SelectedIndexChanged, so the handler is called
            // directly.
            if (this.ArticleListBox.SelectedIndex == 0)
            {
                this.OnArticleSelected(this.ArticleListBox, e);
            }
        }
    }

    private void OnTagsBoxEnter(object sender, EventArgs e)
    {
        this.TagsBox.BorderStyle = BorderStyle.Fixed3D;
    }

    private void OnTagsBoxValidated(object sender, EventArgs e)
    {
        if (this.HasSelectedArticle())
        {
            this.TagsBox.Text = this.SaveContentAndTags(this.CurrentRowView[6].ToString(), this.TagsBox.Text, this.CurrentItemId);
            // The row view is updated as well because it supplies the original text for the next
            // save.
            this.CurrentRowView.BeginEdit();
            this.CurrentRowView[6] = this.TagsBox.Text;
            this.CurrentRowView.EndEdit();
            OpenedTemplates.UpdateTemplate(this.CurrentItemId, null, this.TagsBox.Text, null);
        }
        this.TagsBox.BorderStyle = BorderStyle.None;
    }

    private void HighlightTagsBoxBorder(object sender, EventArgs e)
    {
        this.TagsBox.BorderStyle = BorderStyle.Fixed3D;
    }

    private void ResetTagsBoxBorder(object sender, EventArgs e)
    {
        if (!this.TagsBox.Focused)
        {
            this.TagsBox.BorderStyle = BorderStyle.None;
        }
    }

    private void SaveTitle(object sender, EventArgs e)
    {
        if (this.HasSelectedArticle())
        {
            ArticleRepository.UpdateText1(this.CurrentRowView[4].ToString(), this.TitleBox.Text, this.CurrentItemId);
            // Column 4 of the row view is the original title passed to UpdateText1, so it is
            // updated after each save.
            this.CurrentRowView.BeginEdit();
            this.CurrentRowView[4] = this.TitleBox.Text;
            this.CurrentRowView.EndEdit();
            OpenedTemplates.UpdateTemplate(this.CurrentItemId, this.TitleBox.Text, null, null);
        }
    }

    private bool HasSelectedArticle()
    {
        // An article counts as selected only when the list is non-empty, a row view is held and
        // the id is not negative.
        return this.ArticleListBox.Items.Count > 0 && this.CurrentRowView != null && this.CurrentItemId > -1;
    }

    private void SaveContentBody(object sender, EventArgs e)
    {
        if (this.HasSelectedArticle())
        {
            ArticleRepository.SaveRichText(this.EditorPanel.ContentBox, this.CurrentItemId);
            OpenedTemplates.UpdateTemplate(this.CurrentItemId, null, null, this.EditorPanel.ContentBox.RtfText);
        }
    }

    private void DeleteSelectedArticle(object sender, EventArgs e)
    {
        if (!this.HasSelectedArticle())
        {
            return;
        }
        if (MessageBox.Show("确认删除当前选中的范文吗？", "删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            string tagList = ArticleRepository.DeleteUnit(this.CurrentItemId);
            DataTable dataTable = (DataTable)this.ArticleListBox.DataSource;
            dataTable.Rows.Remove(this.CurrentRowView.Row);
            // AcceptChanges is called so the removal is final rather than left pending in the
            // table.
            dataTable.AcceptChanges();
            // The handler runs again to load whichever article the list now selects.
            this.OnArticleSelected(this.ArticleListBox, new EventArgs());
            UiHelper.DecrementTagCountByName(this.TagTree, tagList);
            if (this.ArticleListBox.Items.Count == 0)
            {
                // The list's Tag holds, in order, the link label, the title box, the body box and
                // the editor, which are reset once the list is empty.
                object[] controls = (object[])this.ArticleListBox.Tag;
                LinkLabel linkLabel = (LinkLabel)controls[0];
                TextBox titleBox = (TextBox)controls[1];
                TextBox bodyTextBox = (TextBox)controls[2];
                ArticleEditor editor = (ArticleEditor)controls[3];
                linkLabel.Visible = true;
                titleBox.Clear();
                bodyTextBox.Clear();
                editor.ContentBox.Clear();
                titleBox.Enabled = false;
                bodyTextBox.Enabled = false;
                editor.Enabled = false;
            }
        }
    }

    private void ShowArticleListMenu(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            int index = this.ArticleListBox.IndexFromPoint(e.X, e.Y);
            if (index >= 0 && index < this.ArticleListBox.Items.Count)
            {
                // The item under the pointer is selected first so the menu acts on it.
                this.ArticleListBox.SelectedIndex = index;
                this.ArticleContextMenu.Show(this.ArticleListBox, e.X, e.Y);
            }
        }
    }

    private void ShowItemListMenu(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            ListViewItem itemAt = this.ItemListView.GetItemAt(e.X, e.Y);
            if (itemAt != null)
            {
                itemAt.Selected = true;
                this.ItemContextMenu.Show(this.ItemListView, e.X, e.Y);
            }
        }
    }

    private void RestoreTitleOnInvalid(object sender, CancelEventArgs e)
    {
        if (TextValidator.IsNullOrBlank(this.TitleBox.Text) && this.HasSelectedArticle())
        {
            this.TitleBox.Text = this.CurrentRowView[4].ToString();
        }
    }

    private void FocusEditorOnEnter(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.EditorPanel.Focus();
        }
    }

    private void FocusEditorOnEnterKey(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.EditorPanel.Focus();
        }
    }

    private void OnContentBoxEnter(object sender, EventArgs e)
    {
    }

    private void ImportDocuments(object sender, EventArgs e)
    {
        if (!this.EnsureLibraryOpen())
        {
            return;
        }
        ExportService.ImportFiles(string.Empty);
    }

    private void HandleShortcutKeys(object sender, KeyEventArgs e)
    {
        if (this.MainTabs.SelectedIndex == (int)ItemKind.Articles)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                // Ctrl+F is handled only while the editor is enabled. SuppressKeyPress keeps the
                // key from reaching the focused control.
                if (this.EditorPanel.Enabled)
                {
                    this.EditorPanel.DoFindAction();
                    e.SuppressKeyPress = true;
                    return;
                }
            }
        }
        else if (this.MainTabs.SelectedIndex == (int)ItemKind.Web)
        {
            this.WebBrowserPanel.HandleShortcut(e);
        }
    }

    private void OpenHomepage(object sender, EventArgs e)
    {
        CategoryCatalog.OpenUrl("https://www.52pojie.cn");
    }

    private void OnHintLinkLabelClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.SearchInWebPanel();
    }

    private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
    }

    internal void SetCategoryText(string value)
    {
        this.CategoryButton.Text = value;
        this.WebSearchType = value;
        this.WebBrowserPanel.CurrentEngine = value;
    }
}
