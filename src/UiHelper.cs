/*
 * Shared Windows Forms helpers for the main window: menu building, message boxes that first close
 * the startup dialog, binding article lists, grids and the web view, loading article content into
 * the editor, and keeping the tag tree's counts in step with edits. Each tag node carries an
 * ArticleSummary in Tag, whose Caption is the tag key and whose Count is the linked count shown
 * through FormatTagText. The node's Name equals that key, so TreeNodeCollection.Find locates it.
 * The one-line methods at the end each forward to a single framework member.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal static class UiHelper
{
    /// <summary>
    /// A null or empty name becomes a separator, so {"Open", "", "Close"} yields two items with a
    /// separator between them. Every item shares the one click handler, which can tell items apart
    /// by sender.
    /// </summary>
    internal static void AddMenuItems(ToolStripItemCollection ts, List<string> tsNames, EventHandler tsClick)
    {
        foreach (string tsName in tsNames)
        {
            if (string.IsNullOrEmpty(tsName))
            {
                ts.Add(new ToolStripSeparator());
            }
            else
            {
                ToolStripMenuItem tsMenuItem = new ToolStripMenuItem(tsName);
                tsMenuItem.Click += tsClick;
                ts.Add(tsMenuItem);
            }
        }
    }
    internal static string BuildDeleteTagMessage(string tagName)
    {
        return "确认删除标签“" + tagName + "”吗？" +
               "\n注意：删除标签并不会删除标签关联的素材，为避免误操作，本软件暂不支持批量删除素材。";
    }
    /// <summary>
    /// Measures without padding, so the width can be compared directly with other unpadded
    /// measurements; a Graphics is created from the form on every call and disposed after it.
    /// </summary>
    internal static int MeasureTextWidth(string text, Font font, Form form)
    {
        using (Graphics graphics = form.CreateGraphics())
            return TextRenderer.MeasureText(graphics, text, font, new Size(0, 0), TextFormatFlags.NoPadding).Width;
    }
    /// <summary>
    /// Closes any startup dialog first so the message is not hidden behind it; the owner is a new
    /// topmost form, disposed after the box closes, so the box appears above other windows.
    /// </summary>
    internal static void ShowErrorMessage(string message)
    {
        CloseStartupDialog();
        using (var owner = new Form() { TopMost = true })
            MessageBox.Show(owner, message, "出错啦！", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }
    /// <summary>
    /// Same steps as ShowErrorMessage, with the information icon and a different caption.
    /// </summary>
    internal static void ShowInfoMessage(string message)
    {
        CloseStartupDialog();
        using (var owner = new Form() { TopMost = true })
            MessageBox.Show(owner, message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
    /// <summary>
    /// Acts only while ControlHelper reports the startup dialog ready. Closing goes through Invoke
    /// so it runs on the dialog's own thread. The field is then nulled, so later messages skip this
    /// step, and the main form, if ready, is brought to the front.
    /// </summary>
    private static void CloseStartupDialog()
    {
        if (ControlHelper.IsControlReady(Program.StartupDialog))
        {
            Program.StartupDialog.Invoke(new Action(Program.StartupDialog.Close));
            Program.StartupDialog = null;
            if (ControlHelper.IsControlReady(Program.MainForm))
            {
                Program.MainForm.Activate();
            }
        }
    }
    /// <summary>
    /// lbTitles.Tag must be an object array holding a LinkLabel, the title TextBox, the tags
    /// TextBox and an ArticleEditor at indexes 0 to 3, or the casts throw. Returns whether the
    /// bound table produced any list items.
    /// </summary>
    internal static bool BindListBox(ListBox lbTitles, DataTable dtTitles)
    {
        object[] _tag = (object[])lbTitles.Tag;
        LinkLabel linkLabelNovel = (LinkLabel)_tag[0];
        TextBox textBox = (TextBox)_tag[1];
        TextBox textBoxTag = (TextBox)_tag[2];
        ArticleEditor editorCore = (ArticleEditor)_tag[3];

        // The members are set before DataSource so the binding shows Text1 and yields UID as value
        // from the start.
        lbTitles.DisplayMember = "Text1";
        lbTitles.ValueMember = "UID";
        lbTitles.DataSource = dtTitles;
        // An empty list shows the link label, clears the title, tags and content, and disables all
        // three. A non-empty list hides the label and enables them without touching their text.
        if (lbTitles.Items.Count == 0)
        {
            linkLabelNovel.Visible = true;
            textBox.Clear();
            textBoxTag.Clear();
            editorCore.ContentBox.Clear();
            textBox.Enabled = false;
            textBoxTag.Enabled = false;
            editorCore.Enabled = false;
            return false;
        }
        else
        {
            linkLabelNovel.Visible = false;
            textBox.Enabled = true;
            textBoxTag.Enabled = true;
            editorCore.Enabled = true;
            return true;
        }
    }
    internal static void LoadContent(TextBox textBox, TextBox textBoxTag, ArticleEditor editorCore, string title, string sTags, byte[] bText, int uid)
    {
        // Title and tags are set before the content so they still show if loading the bytes
        // throws.
        textBox.Text = title;
        textBoxTag.Text = sTags;
        // If the stored bytes cannot be loaded, the editor falls back to a default font and text
        // taken from the repository for this uid, and the error is only logged.
        try
        {
            editorCore.ContentBox.LoadFromBytes(bText);
        }
        catch (Exception ex)
        {
            editorCore.ContentBox.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            editorCore.ContentBox.ContentText = ArticleRepository.GetSecondText(uid);
            Logger.WriteLog(ex.ToString());
        }
        // Runs after either load path, so the search term is also selected in the fallback text.
        if (editorCore.HasSearchTerm)
        {
            editorCore.SelectWord();
        }
    }
    /// <summary>
    /// Same replacing fill as ListViewHelper.FillItems: old items are cleared, then one item is
    /// added per tag, in order.
    /// </summary>
    internal static void FillListView(ListView lv, List<string> parentTags)
    {
        lv.Items.Clear();
        foreach (string tag in parentTags)
        {
            lv.Items.Add(tag);
        }
    }
    /// <summary>
    /// Splits the tag text into its tags and lowers each one's count in the tree.
    /// </summary>
    internal static void DecrementTagCountByName(TreeView tv, string tagText)
    {
        DecrementTagCounts(tv, DataService.SplitTags(tagText).ToList());
    }
    /// <summary>
    /// Every node whose Name matches, at any depth, is lowered, and a tag with no node is skipped.
    /// The count is floored at 0, so a tag already at 0 stays 0, and FormatTagText then shows the
    /// bare name.
    /// </summary>
    internal static void DecrementTagCounts(TreeView tv, List<string> tags)
    {
        foreach (string tag in tags)
        {
            foreach (TreeNode tn in tv.Nodes.Find(tag, true))
            {
                ArticleSummary _tag = (ArticleSummary)tn.Tag;
                _tag.Count--;
                if (_tag.Count < 0)
                {
                    _tag.Count = 0;
                }
                tn.Text = FormatTagText(_tag.Caption, _tag.Count);
            }
        }
    }
    /// <summary>
    /// A tag with no node anywhere is added under the first root node with count 1, rank 0 and no
    /// parent. Each existing match gains 1, e.g. "news" at 2 becomes "news  (3)". A tag listed
    /// twice is counted twice.
    /// </summary>
    internal static void IncrementTagCounts(TreeView tv, List<string> tags)
    {
        foreach (string tag in tags)
        {
            TreeNode[] sameTagTN = tv.Nodes.Find(tag, true);
            if (sameTagTN.Length == 0)
            {
                tv.Nodes[0].Nodes.Add(CreateTagNode(tag, tag, string.Empty, 0, 1, true));
            }
            else
            {
                foreach (TreeNode tn in sameTagTN)
                {
                    ArticleSummary _tag = (ArticleSummary)tn.Tag;
                    _tag.Count++;
                    tn.Text = FormatTagText(_tag.Caption, _tag.Count);
                }
            }
        }
    }
    /// <summary>
    /// tVal is the key: it becomes both the node Name used by Find and the summary Caption, while
    /// tText is only display text. With linkCount false the count is stored but not shown, as for
    /// the all-tags root.
    /// </summary>
    internal static TreeNode CreateTagNode(string tText, string tVal, string ptVal, int isFavorTag, int linkedCount, bool linkCount)
    {
        ArticleSummary _tag = new ArticleSummary();
        _tag.Caption = tVal;
        _tag.Description = ptVal;
        _tag.Rank = isFavorTag;
        _tag.Count = linkedCount;
        return new TreeNode() { Text = linkCount ? FormatTagText(tText, linkedCount) : tText, Name = tVal, Tag = _tag };
    }
    /// <summary>
    /// Null rebuilds the whole tree: it clears it, adds one root with an empty key, then loads the
    /// tags whose parent is empty beneath that root. A non-null node loads the children of its
    /// Caption. Each new node recurses, so one DataService query runs per node.
    /// </summary>
    internal static void LoadTagTree(TreeView tv, TreeNode tnParent)
    {
        if (tnParent == null)
        {
            tv.Nodes.Clear();
            TreeNode tnAllTags = CreateTagNode("所有标签", string.Empty, string.Empty, 0, 0, false);
            tv.Nodes.Add(tnAllTags);
            DataTable dt = DataService.GetChildTags(string.Empty);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Name serves as both text and key. IsFavoriteTag and Linked_Count go through
                // Convert.ToInt32, which throws on DBNull.
                TreeNode tn = CreateTagNode(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Name"].ToString(), dt.Rows[i]["ParentTag"].ToString(), Convert.ToInt32(dt.Rows[i]["IsFavoriteTag"]), Convert.ToInt32(dt.Rows[i]["Linked_Count"]), true);
                tnAllTags.Nodes.Add(tn);
                LoadTagTree(tv, tn);
            }
        }
        else
        {
            DataTable dt = DataService.GetChildTags(((ArticleSummary)tnParent.Tag).Caption);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TreeNode tn = CreateTagNode(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Name"].ToString(), dt.Rows[i]["ParentTag"].ToString(), Convert.ToInt32(dt.Rows[i]["IsFavoriteTag"]), Convert.ToInt32(dt.Rows[i]["Linked_Count"]), true);
                tnParent.Nodes.Add(tn);
                LoadTagTree(tv, tn);
            }
        }
    }
    /// <summary>
    /// A positive count is appended after two spaces in parentheses, so ("news", 3) gives "news
    /// (3)"; zero or a negative count gives the bare tag.
    /// </summary>
    internal static string FormatTagText(string tag, int linkedCount)
    {
        if (linkedCount > 0)
        {
            return tag + "  (" + linkedCount + ")";
        }
        else
        {
            return tag;
        }
    }
    /// <summary>
    /// Articles bind the list box, Web sets the search text and only searches when isKeywordSearch is true,
    /// and any other kind indexes the grid array by its enum value, so the array order must match
    /// ItemKind.
    /// </summary>
    internal static bool BindView(bool isKeywordSearch, string keyword, ItemKind curGridView, DataGridView[] dataGridViews, ListBox lbTitles, DataTable dt0Titles, DataTable dtAll, WebBrowserWithToolStrip webAssistant)
    {
        if (curGridView == ItemKind.Articles)
        {
            return BindListBox(lbTitles, dt0Titles);
        }
        else if (curGridView == ItemKind.Web)
        {
            webAssistant.SearchText = keyword;
            if (isKeywordSearch)
            {
                webAssistant.Search(keyword);
            }
            return true;
        }
        else
        {
            // The cast picks the grid whose array index equals the enum's numeric value. A value
            // past the array's end throws IndexOutOfRangeException.
            return BindGrid(dataGridViews[(int)curGridView], dt0Titles, dtAll);
        }
    }
    internal static bool BindGrid(DataGridView dataGridView, DataTable dt0Titles, DataTable dtAll)
    {
        // Tag and DataSource are both set before the check, so even a null or empty table is
        // bound. The method returns true only for a non-null table with at least one row.
        dataGridView.Tag = dtAll;
        dataGridView.DataSource = dt0Titles;
        if (dt0Titles != null)
        {
            if (dt0Titles.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Writes the placeholder in gray and returns false only when TextValidator finds the text
    /// empty. Otherwise the text is kept and true is returned.
    /// </summary>
    internal static bool ShowPlaceholderIfEmpty(TextBox textBox, string placeholder)
    {
        if (TextValidator.IsEmpty(textBox.Text))
        {
            textBox.ForeColor = Color.Gray;
            textBox.Text = placeholder;
            return false;
        }
        return true;
    }
    /// <summary>
    /// Undoes the placeholder look: the text is cleared unless keepText is true, and the color goes
    /// back to black.
    /// </summary>
    internal static void ResetTextBoxColor(TextBox textBox, bool keepText)
    {
        if (!keepText)
            textBox.Text = string.Empty;
        textBox.ForeColor = Color.Black;
    }
    internal static bool IsNullOrEmptyText(string text)
    {
        return string.IsNullOrEmpty(text);
    }
    internal static ToolStripSeparator NewSeparator()
    {
        return new ToolStripSeparator();
    }
    internal static int AddToolItem(ToolStripItemCollection tsMain, ToolStripItem tsi)
    {
        return tsMain.Add(tsi);
    }
    internal static ToolStripMenuItem NewMenuItem(string text)
    {
        return new ToolStripMenuItem(text);
    }
    internal static void AddClickHandler(ToolStripItem tsi, EventHandler handler)
    {
        tsi.Click += handler;
    }
    /// <summary>
    /// Plain string concatenation, where a null part counts as empty.
    /// </summary>
    internal static string ConcatThree(string a, string b, string c)
    {
        return a + b + c;
    }
    internal static Graphics CreateGraphicsFor(Control c)
    {
        return c.CreateGraphics();
    }
    internal static Form NewForm()
    {
        return new Form();
    }
    internal static void SetTopMost(Form form, bool topMost)
    {
        form.TopMost = topMost;
    }
    internal static DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageBox.Show(owner, text, caption, buttons, icon);
    }
    /// <summary>
    /// Control.Invoke runs the delegate synchronously on the control's thread and returns its
    /// result.
    /// </summary>
    internal static object InvokeOnControl(Control c, Delegate dlg)
    {
        return c.Invoke(dlg);
    }
    internal static void ActivateForm(Form form)
    {
        form.Activate();
    }
    internal static object GetControlTag(Control c)
    {
        return c.Tag;
    }
    internal static void SetDisplayMember(ListControl control, string member)
    {
        control.DisplayMember = member;
    }
    internal static void SetValueMember(ListControl control, string member)
    {
        control.ValueMember = member;
    }
    internal static void SetDataSource(ListControl control, object dataSource)
    {
        control.DataSource = dataSource;
    }
    internal static ListBox.ObjectCollection GetListItems(ListBox lbX)
    {
        return lbX.Items;
    }
    internal static int GetItemCount(ListBox.ObjectCollection objC)
    {
        return objC.Count;
    }
    internal static void SetVisible(Control control, bool visible)
    {
        control.Visible = visible;
    }
    internal static void ClearTextBox(TextBoxBase tbb)
    {
        tbb.Clear();
    }
    internal static void SetEnabled(Control control, bool enabled)
    {
        control.Enabled = enabled;
    }
    internal static void SetControlText(Control control, string text)
    {
        control.Text = text;
    }
    /// <summary>
    /// Arguments follow the Font constructor's order, so gCharSet is its GDI character set byte.
    /// </summary>
    internal static Font CreateFont(string familyName, float emSize, FontStyle fs, GraphicsUnit gu, byte gCharSet)
    {
        return new Font(familyName, emSize, fs, gu, gCharSet);
    }
    internal static void SetControlFont(Control control, Font font)
    {
        control.Font = font;
    }
    /// <summary>
    /// Throws NullReferenceException on null, unlike Convert.ToString.
    /// </summary>
    internal static string ToText(object value)
    {
        return value.ToString();
    }
    internal static ListView.ListViewItemCollection GetListViewItems(ListView lvX)
    {
        return lvX.Items;
    }
    internal static void ClearListViewItems(ListView.ListViewItemCollection lvIX)
    {
        lvIX.Clear();
    }
    internal static ListViewItem AddListViewItem(ListView.ListViewItemCollection lvIX, string text)
    {
        return lvIX.Add(text);
    }
    internal static TreeNodeCollection GetTreeNodes(TreeView tvX)
    {
        return tvX.Nodes;
    }
    internal static TreeNode[] FindTreeNodes(TreeNodeCollection tnCX, string key, bool searchAllSubTrees)
    {
        return tnCX.Find(key, searchAllSubTrees);
    }
    internal static object GetNodeTag(TreeNode tn)
    {
        return tn.Tag;
    }
    internal static void SetNodeText(TreeNode tn, string text)
    {
        tn.Text = text;
    }
    internal static TreeNode GetNodeAt(TreeNodeCollection tnCX, int i)
    {
        return tnCX[i];
    }
    internal static TreeNodeCollection GetChildNodes(TreeNode tn)
    {
        return tn.Nodes;
    }
    internal static int AddTreeNode(TreeNodeCollection tnCX, TreeNode tn)
    {
        return tnCX.Add(tn);
    }
    internal static TreeNode NewTreeNode()
    {
        return new TreeNode();
    }
    internal static void SetNodeName(TreeNode tn, string name)
    {
        tn.Name = name;
    }
    internal static void SetNodeTag(TreeNode tn, object tag)
    {
        tn.Tag = tag;
    }
    internal static void ClearTreeNodes(TreeNodeCollection tnCX)
    {
        tnCX.Clear();
    }
    internal static DataTable NewDataTable()
    {
        return new DataTable();
    }
    internal static DataRowCollection GetRows(DataTable dt)
    {
        return dt.Rows;
    }
    internal static DataRow GetRowAt(DataRowCollection dtRX, int i)
    {
        return dtRX[i];
    }
    internal static object GetRowValue(DataRow dtRW, string columnName)
    {
        return dtRW[columnName];
    }
    /// <summary>
    /// Convert.ToInt32 gives 0 for null, rounds doubles to the nearest even integer, and throws for
    /// DBNull.
    /// </summary>
    internal static int ToInt(object value)
    {
        return Convert.ToInt32(value);
    }
    internal static int GetCollectionCount(InternalDataCollectionBase idCB)
    {
        return idCB.Count;
    }
    /// <summary>
    /// string.Concat treats null elements as empty strings.
    /// </summary>
    internal static string ConcatObjects(object[] values)
    {
        return string.Concat(values);
    }
    internal static void SetControlTag(Control control, object tag)
    {
        control.Tag = tag;
    }
    internal static void SetGridDataSource(DataGridView dgv, object dataSource)
    {
        dgv.DataSource = dataSource;
    }
    internal static string GetControlText(Control c)
    {
        return c.Text;
    }
    internal static void SetForeColor(Control c, Color cl)
    {
        c.ForeColor = cl;
    }
}
