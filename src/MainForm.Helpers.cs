/*
 * Holds process-wide state flags and a pending-tag list for the main form, plus a large set of
 * one-line static wrappers over Windows Forms, System.Data, path, formatting and process members,
 * and a nested context that sends dropped-file actions back to an owning form. Each wrapper passes
 * its arguments straight to the framework member and returns that result unchanged. None of them
 * checks its arguments, so null references, bad indices and framework exceptions reach the caller
 * as they are. The static fields belong to the type rather than to a form instance, so every
 * MainForm reads and writes the same values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

public partial class MainForm : Form, IMessageFilter
{
    /// <summary>
    /// Static, so there is one flag shared by every MainForm instance. It starts true, so the first
    /// reader sees that a resize is wanted until some code clears it.
    /// </summary>
    internal static bool RowsNeedResize = true;

    /// <summary>
    /// Static and shared across instances, and it starts false.
    /// </summary>
    internal static bool UnitsAdded = false;

    /// <summary>
    /// Created once when the type initializes and shared by every instance. Code that reassigns the
    /// field swaps the list for all readers, while clearing it keeps the same list object.
    /// </summary>
    internal static List<string> PendingTags = new List<string>();

    /// <summary>
    /// Static, so a value set by one form instance is visible to all of them. It starts false.
    /// </summary>
    internal static bool IsDirty = false;

    /// <summary>
    /// Path.GetExtension keeps the leading period, so "docs/report.txt" gives ".txt", and a path
    /// without an extension gives an empty string.
    /// </summary>
    internal static string GetFileExtension(string path)
    {
        return Path.GetExtension(path);
    }

    /// <summary>
    /// Calls Equals on the first argument, so a null first argument throws NullReferenceException,
    /// while a null second argument just gives false.
    /// </summary>
    internal static bool StringsEqual(string first, string second, StringComparison comparison)
    {
        return first.Equals(second, comparison);
    }

    /// <summary>
    /// StartPosition is applied when the form is first shown, so this has to run before Show or
    /// ShowDialog to make any difference.
    /// </summary>
    internal static void SetStartPosition(Form form, FormStartPosition position)
    {
        form.StartPosition = position;
    }

    /// <summary>
    /// With only the System.Windows.Forms namespace in scope, this is the Forms timer. It is
    /// created disabled and raises Tick on the UI thread once started.
    /// </summary>
    internal static Timer CreateTimer()
    {
        return new Timer();
    }

    /// <summary>
    /// Assigning a renderer switches the strip's RenderMode to Custom.
    /// </summary>
    internal static void SetRenderer(ToolStrip toolStrip, ToolStripRenderer renderer)
    {
        toolStrip.Renderer = renderer;
    }

    /// <summary>
    /// Screen.FromControl picks the screen that holds the largest part of the control, which
    /// matters when a window spans two monitors.
    /// </summary>
    internal static Screen GetScreenOf(Control control)
    {
        return Screen.FromControl(control);
    }

    /// <summary>
    /// Bounds covers the whole display, including any taskbar area. WorkingArea would leave that
    /// area out.
    /// </summary>
    internal static Rectangle GetScreenBounds(Screen screen)
    {
        return screen.Bounds;
    }

    /// <summary>
    /// Only the last extension is stripped, so "C:\data\lib.tar.gz" gives "lib.tar".
    /// </summary>
    internal static string GetBaseName(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }

    /// <summary>
    /// String concatenation treats a null operand as empty, so Concatenate(null, "x") gives "x"
    /// instead of throwing.
    /// </summary>
    internal static string Concatenate(string first, string second)
    {
        return first + second;
    }

    internal static void SetControlText(Control control, string text)
    {
        control.Text = text;
    }

    internal static void SetItemText(ToolStripItem item, string text)
    {
        item.Text = text;
    }

    internal static void SetItemToolTip(ToolStripItem item, string text)
    {
        item.ToolTipText = text;
    }

    internal static void SetItemEnabled(ToolStripItem item, bool enabled)
    {
        item.Enabled = enabled;
    }

    internal static TreeNodeCollection GetTreeNodes(TreeView treeView)
    {
        return treeView.Nodes;
    }

    /// <summary>
    /// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
    /// </summary>
    internal static TreeNode GetNodeByIndex(TreeNodeCollection nodes, int index)
    {
        return nodes[index];
    }

    internal static void ExpandNode(TreeNode node)
    {
        node.Expand();
    }

    /// <summary>
    /// The items in this collection are offered only while the text box's AutoCompleteSource is
    /// CustomSource.
    /// </summary>
    internal static AutoCompleteStringCollection GetAutoCompleteSource(TextBox textBox)
    {
        return textBox.AutoCompleteCustomSource;
    }

    internal static void ClearAutoComplete(AutoCompleteStringCollection collection)
    {
        collection.Clear();
    }

    /// <summary>
    /// Adds to whatever is already in the collection. Use ClearAutoComplete first to replace the
    /// list rather than extend it.
    /// </summary>
    internal static void AddAutoCompleteItems(AutoCompleteStringCollection collection, string[] items)
    {
        collection.AddRange(items);
    }

    internal static void StartTimer(Timer timer)
    {
        timer.Start();
    }

    internal static object GetGridDataSource(DataGridView grid)
    {
        return grid.DataSource;
    }

    internal static void SetGridDataSource(DataGridView grid, object dataSource)
    {
        grid.DataSource = dataSource;
    }

    internal static void SetListDataSource(ListControl list, object dataSource)
    {
        list.DataSource = dataSource;
    }

    internal static void ClearText(TextBoxBase textBox)
    {
        textBox.Clear();
    }

    internal static void SetControlEnabled(Control control, bool enabled)
    {
        control.Enabled = enabled;
    }

    internal static void ClearListView(ListView listView)
    {
        listView.Clear();
    }

    internal static void SetTopMost(Form form, bool topMost)
    {
        form.TopMost = topMost;
    }

    /// <summary>
    /// Activate brings the form forward only when the application already holds the foreground;
    /// otherwise Windows just flashes its taskbar button.
    /// </summary>
    internal static void ActivateForm(Form form)
    {
        form.Activate();
    }

    internal static void SelectTreeNode(TreeView treeView, TreeNode node)
    {
        treeView.SelectedNode = node;
    }

    /// <summary>
    /// Control.Invoke blocks the calling thread until the delegate has run on the control's UI
    /// thread, and it needs the control's handle to exist. BeginInvokeOnControl is the version that
    /// does not block.
    /// </summary>
    internal static object InvokeOnControl(Control control, Delegate method)
    {
        return control.Invoke(method);
    }

    internal static void SelectControl(Control control)
    {
        control.Select();
    }

    internal static Random CreateRandom()
    {
        return new Random();
    }

    /// <summary>
    /// maxValue is exclusive: NextRandom(r, 1, 6) returns 1 to 5, equal bounds return minValue, and
    /// minValue greater than maxValue throws ArgumentOutOfRangeException.
    /// </summary>
    internal static int NextRandom(Random random, int minValue, int maxValue)
    {
        return random.Next(minValue, maxValue);
    }

    /// <summary>
    /// The interval is in milliseconds and must be above zero, or an ArgumentOutOfRangeException is
    /// thrown.
    /// </summary>
    internal static void SetTimerInterval(Timer timer, int interval)
    {
        timer.Interval = interval;
    }

    internal static FormWindowState GetWindowState(Form form)
    {
        return form.WindowState;
    }

    internal static Point GetFormLocation(Form form)
    {
        return form.Location;
    }

    internal static Size GetFormSize(Form form)
    {
        return form.Size;
    }

    /// <summary>
    /// RestoreBounds gives the normal-state rectangle even while the form is maximized or
    /// minimized, whereas GetFormLocation and GetFormSize give the current, possibly maximized,
    /// values.
    /// </summary>
    internal static Rectangle GetRestoreBounds(Form form)
    {
        return form.RestoreBounds;
    }

    /// <summary>
    /// Returns -1 when no tab is selected.
    /// </summary>
    internal static int GetSelectedTabIndex(TabControl tabControl)
    {
        return tabControl.SelectedIndex;
    }

    internal static string GetControlText(Control control)
    {
        return control.Text;
    }

    /// <summary>
    /// An index outside the tab range throws ArgumentOutOfRangeException.
    /// </summary>
    internal static void SelectTabIndex(TabControl tabControl, int index)
    {
        tabControl.SelectTab(index);
    }

    internal static DataTable CreateDataTable()
    {
        return new DataTable();
    }

    internal static int MaxOf(int first, int second)
    {
        return Math.Max(first, second);
    }

    internal static bool FocusControl(Control control)
    {
        return control.Focus();
    }

    internal static string GetItemText(ToolStripItem item)
    {
        return item.Text;
    }

    /// <summary>
    /// The == operator compares ordinally and accepts nulls, so AreEqual(null, null) is true.
    /// EqualsText below throws when its first argument is null.
    /// </summary>
    internal static bool AreEqual(string first, string second)
    {
        return first == second;
    }

    internal static bool EqualsText(string first, string second)
    {
        return first.Equals(second);
    }

    internal static void SetControlVisible(Control control, bool visible)
    {
        control.Visible = visible;
    }

    internal static string TrimText(string text)
    {
        return text.Trim();
    }

    /// <summary>
    /// The format takes a single {0} placeholder: FormatText("Items: {0}", 3) gives "Items: 3". A
    /// {1} in the format throws FormatException.
    /// </summary>
    internal static string FormatText(string format, object arg)
    {
        return string.Format(format, arg);
    }

    internal static Keys GetKeyCode(KeyEventArgs args)
    {
        return args.KeyCode;
    }

    internal static bool IsControlDown(KeyEventArgs args)
    {
        return args.Control;
    }

    internal static void StopTimer(Timer timer)
    {
        timer.Stop();
    }

    /// <summary>
    /// ShowDialog blocks until the form closes. A form shown modally is not disposed when it
    /// closes, so its owner still has to dispose it.
    /// </summary>
    internal static DialogResult ShowDialogForm(Form form)
    {
        return form.ShowDialog();
    }

    /// <summary>
    /// Does the same as ActivateForm.
    /// </summary>
    internal static void ActivateWindow(Form form)
    {
        form.Activate();
    }

    internal static int GetControlWidth(Control control)
    {
        return control.Width;
    }

    internal static int GetControlHeight(Control control)
    {
        return control.Height;
    }

    internal static ListView.SelectedListViewItemCollection GetSelectedItems(ListView listView)
    {
        return listView.SelectedItems;
    }

    internal static int GetSelectedItemCount(ListView.SelectedListViewItemCollection items)
    {
        return items.Count;
    }

    /// <summary>
    /// This is the item whose selection changed, which can be one that was just deselected. Read
    /// its Selected property to tell the two cases apart.
    /// </summary>
    internal static ListViewItem GetChangedItem(ListViewItemSelectionChangedEventArgs args)
    {
        return args.Item;
    }

    internal static string GetItemLabel(ListViewItem item)
    {
        return item.Text;
    }

    internal static ListViewItem GetSelectedItemAt(ListView.SelectedListViewItemCollection items, int index)
    {
        return items[index];
    }

    internal static TreeNode GetClickedNode(TreeNodeMouseClickEventArgs args)
    {
        return args.Node;
    }

    internal static object GetNodeTag(TreeNode node)
    {
        return node.Tag;
    }

    internal static MouseButtons GetMouseButton(MouseEventArgs args)
    {
        return args.Button;
    }

    /// <summary>
    /// Returns null for a root node.
    /// </summary>
    internal static TreeNode GetParentNode(TreeNode node)
    {
        return node.Parent;
    }

    internal static void SetItemVisible(ToolStripItem item, bool visible)
    {
        item.Visible = visible;
    }

    internal static TreeNodeCollection GetChildNodes(TreeNode node)
    {
        return node.Nodes;
    }

    internal static int GetNodeCount(TreeNodeCollection nodes)
    {
        return nodes.Count;
    }

    internal static void SetNodeContextMenu(TreeNode node, ContextMenuStrip menu)
    {
        node.ContextMenuStrip = menu;
    }

    internal static bool IsNodeSelected(TreeNode node)
    {
        return node.IsSelected;
    }

    internal static string GetNodeName(TreeNode node)
    {
        return node.Name;
    }

    internal static TreeNode GetEventNode(TreeViewEventArgs args)
    {
        return args.Node;
    }

    internal static bool IsNodeEditing(TreeNode node)
    {
        return node.IsEditing;
    }

    internal static int GetTabPageIndex(TabControlEventArgs args)
    {
        return args.TabPageIndex;
    }

    internal static void ShowControl(Control control)
    {
        control.Show();
    }

    internal static bool IsNullOrEmptyText(string text)
    {
        return string.IsNullOrEmpty(text);
    }

    internal static MouseButtons GetDragButton(ItemDragEventArgs args)
    {
        return args.Button;
    }

    internal static object GetDragItem(ItemDragEventArgs args)
    {
        return args.Item;
    }

    /// <summary>
    /// DoDragDrop blocks until the drag ends, then returns the effect the drop target chose, or
    /// None if the drag was cancelled.
    /// </summary>
    internal static DragDropEffects StartDragDrop(Control control, object data, DragDropEffects allowedEffects)
    {
        return control.DoDragDrop(data, allowedEffects);
    }

    internal static IDataObject GetDragData(DragEventArgs args)
    {
        return args.Data;
    }

    internal static bool HasDataFormat(IDataObject data, string format)
    {
        return data.GetDataPresent(format);
    }

    internal static DragDropEffects GetAllowedEffect(DragEventArgs args)
    {
        return args.AllowedEffect;
    }

    internal static void SetDragEffect(DragEventArgs args, DragDropEffects effect)
    {
        args.Effect = effect;
    }

    /// <summary>
    /// DragEventArgs coordinates are in screen space. Convert them with PointToClient before
    /// passing them to GetNodeAtPoint, which expects client coordinates.
    /// </summary>
    internal static int GetDragX(DragEventArgs args)
    {
        return args.X;
    }

    internal static int GetDragY(DragEventArgs args)
    {
        return args.Y;
    }

    /// <summary>
    /// Dispatches on the first object, so a null first argument throws NullReferenceException.
    /// </summary>
    internal static bool ObjectsEqual(object first, object second)
    {
        return first.Equals(second);
    }

    internal static bool IsCurrentCellEditing(DataGridView grid)
    {
        return grid.IsCurrentCellInEditMode;
    }

    /// <summary>
    /// The row index is -1 when the column header row is clicked, and the column index below is -1
    /// for the row header.
    /// </summary>
    internal static int GetMouseRowIndex(DataGridViewCellMouseEventArgs args)
    {
        return args.RowIndex;
    }

    internal static int GetMouseColumnIndex(DataGridViewCellMouseEventArgs args)
    {
        return args.ColumnIndex;
    }

    internal static DataGridViewRowCollection GetGridRows(DataGridView grid)
    {
        return grid.Rows;
    }

    internal static DataGridViewRow GetGridRowAt(DataGridViewRowCollection rows, int index)
    {
        return rows[index];
    }

    internal static DataGridViewCellCollection GetRowCells(DataGridViewRow row)
    {
        return row.Cells;
    }

    internal static DataGridViewCell GetCellAt(DataGridViewCellCollection cells, int index)
    {
        return cells[index];
    }

    internal static void SetCurrentCell(DataGridView grid, DataGridViewCell cell)
    {
        grid.CurrentCell = cell;
    }

    /// <summary>
    /// Returns null when the grid has no current cell.
    /// </summary>
    internal static DataGridViewRow GetCurrentRow(DataGridView grid)
    {
        return grid.CurrentRow;
    }

    internal static object GetCellValue(DataGridViewCell cell)
    {
        return cell.Value;
    }

    /// <summary>
    /// Convert.ToInt32 returns 0 for null, throws InvalidCastException for DBNull, parses strings,
    /// and rounds fractions to even: 2.5 gives 2 and 3.5 gives 4.
    /// </summary>
    internal static int ToInt(object value)
    {
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// Control.MousePosition is in screen coordinates, not in the coordinates of any control.
    /// </summary>
    internal static Point GetMousePosition()
    {
        return Control.MousePosition;
    }

    internal static int GetCellRowIndex(DataGridViewCellEventArgs args)
    {
        return args.RowIndex;
    }

    internal static int GetCellColumnIndex(DataGridViewCellEventArgs args)
    {
        return args.ColumnIndex;
    }

    internal static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageBox.Show(text, caption, buttons, icon);
    }

    internal static void RemoveGridRow(DataGridViewRowCollection rows, DataGridViewRow row)
    {
        rows.Remove(row);
    }

    /// <summary>
    /// Returns false when the current cell cannot enter edit mode, for example when it is
    /// read-only.
    /// </summary>
    internal static bool BeginGridEdit(DataGridView grid, bool selectAll)
    {
        return grid.BeginEdit(selectAll);
    }

    internal static DataGridViewCell GetCurrentCell(DataGridView grid)
    {
        return grid.CurrentCell;
    }

    /// <summary>
    /// Throws NullReferenceException for a null value. A DBNull cell value gives an empty string.
    /// </summary>
    internal static string ToText(object value)
    {
        return value.ToString();
    }

    internal static void SetCellValue(DataGridViewCell cell, object value)
    {
        cell.Value = value;
    }

    /// <summary>
    /// Clipboard.SetText throws ArgumentNullException for null or empty text, and it needs an STA
    /// thread.
    /// </summary>
    internal static void CopyToClipboard(string text)
    {
        Clipboard.SetText(text);
    }

    internal static SaveFileDialog CreateSaveFileDialog()
    {
        return new SaveFileDialog();
    }

    internal static string GetStartupPath()
    {
        return Application.StartupPath;
    }

    internal static void SetInitialDirectory(FileDialog dialog, string directory)
    {
        dialog.InitialDirectory = directory;
    }

    internal static void SetDialogTitle(FileDialog dialog, string title)
    {
        dialog.Title = title;
    }

    /// <summary>
    /// The filter is made of description|pattern pairs, such as "Text|*.txt|All|*.*". An odd number
    /// of segments throws ArgumentException.
    /// </summary>
    internal static void SetDialogFilter(FileDialog dialog, string filter)
    {
        dialog.Filter = filter;
    }

    internal static OpenFileDialog CreateOpenFileDialog()
    {
        return new OpenFileDialog();
    }

    internal static void SetMultiselect(OpenFileDialog dialog, bool multiselect)
    {
        dialog.Multiselect = multiselect;
    }

    internal static DialogResult ShowCommonDialog(CommonDialog dialog)
    {
        return dialog.ShowDialog();
    }

    internal static string GetDialogFileName(FileDialog dialog)
    {
        return dialog.FileName;
    }

    internal static string GetFolderPath(Environment.SpecialFolder folder)
    {
        return Environment.GetFolderPath(folder);
    }

    /// <summary>
    /// FormatTwo("{0} of {1}", 3, 10) gives "3 of 10".
    /// </summary>
    internal static string FormatTwo(string format, object arg0, object arg1)
    {
        return string.Format(format, arg0, arg1);
    }

    /// <summary>
    /// Application.Exit asks every message loop to end and raises FormClosing on the open forms. It
    /// returns right away, so code after the call still runs.
    /// </summary>
    internal static void ExitApplication()
    {
        Application.Exit();
    }

    /// <summary>
    /// Reads by column position. A missing value comes back as DBNull, not null.
    /// </summary>
    internal static object GetRowViewValue(DataRowView rowView, int index)
    {
        return rowView[index];
    }

    internal static object GetDataValue(IDataObject data, string format)
    {
        return data.GetData(format);
    }

    internal static IAsyncResult BeginInvokeOnControl(Control control, Delegate method)
    {
        return control.BeginInvoke(method);
    }

    internal static int GetMouseX(MouseEventArgs args)
    {
        return args.X;
    }

    internal static int GetMouseY(MouseEventArgs args)
    {
        return args.Y;
    }

    /// <summary>
    /// Expects client coordinates and returns null when no node is at that point.
    /// </summary>
    internal static TreeNode GetNodeAtPoint(TreeView treeView, int x, int y)
    {
        return treeView.GetNodeAt(x, y);
    }

    internal static TreeNode GetEditNode(NodeLabelEditEventArgs args)
    {
        return args.Node;
    }

    /// <summary>
    /// The label is null when the user cancels the edit or leaves the text unchanged, so check it
    /// before use.
    /// </summary>
    internal static string GetEditLabel(NodeLabelEditEventArgs args)
    {
        return args.Label;
    }

    internal static void RemoveNode(TreeNode node)
    {
        node.Remove();
    }

    /// <summary>
    /// Setting it to true restores the node's text as it was before the edit.
    /// </summary>
    internal static void SetCancelEdit(NodeLabelEditEventArgs args, bool cancel)
    {
        args.CancelEdit = cancel;
    }

    internal static void SetNodeText(TreeNode node, string text)
    {
        node.Text = text;
    }

    internal static int GetLength(string text)
    {
        return text.Length;
    }

    /// <summary>
    /// string.Contains compares ordinally and is case-sensitive, and a null value throws
    /// ArgumentNullException.
    /// </summary>
    internal static bool ContainsText(string text, string value)
    {
        return text.Contains(value);
    }

    internal static void SetNodeName(TreeNode node, string name)
    {
        node.Name = name;
    }

    /// <summary>
    /// TreeNode.BeginEdit throws InvalidOperationException unless the tree's LabelEdit is true, so
    /// SetLabelEdit(tree, true) has to run first.
    /// </summary>
    internal static void BeginNodeEdit(TreeNode node)
    {
        node.BeginEdit();
    }

    internal static void SetLabelEdit(TreeView treeView, bool labelEdit)
    {
        treeView.LabelEdit = labelEdit;
    }

    /// <summary>
    /// Returns the position the node was added at.
    /// </summary>
    internal static int AddNode(TreeNodeCollection nodes, TreeNode node)
    {
        return nodes.Add(node);
    }

    /// <summary>
    /// Returns null when no node is selected.
    /// </summary>
    internal static TreeNode GetSelectedNode(TreeView treeView)
    {
        return treeView.SelectedNode;
    }

    internal static void AutoResizeAllRows(DataGridView grid, DataGridViewAutoSizeRowsMode mode)
    {
        grid.AutoResizeRows(mode);
    }

    /// <summary>
    /// Returns null when no cell is on screen. Combined with GetCellRow and GetDisplayedRowCount it
    /// gives the visible row range, e.g. first row 10 with 5 displayed covers rows 10 to 14.
    /// </summary>
    internal static DataGridViewCell GetFirstDisplayedCell(DataGridView grid)
    {
        return grid.FirstDisplayedCell;
    }

    internal static int GetCellRow(DataGridViewCell cell)
    {
        return cell.RowIndex;
    }

    internal static int GetDisplayedRowCount(DataGridView grid, bool includePartialRow)
    {
        return grid.DisplayedRowCount(includePartialRow);
    }

    internal static int GetRowCount(DataGridView grid)
    {
        return grid.RowCount;
    }

    /// <summary>
    /// A row index outside the grid throws ArgumentOutOfRangeException.
    /// </summary>
    internal static void AutoResizeRowAt(DataGridView grid, int rowIndex, DataGridViewAutoSizeRowMode mode)
    {
        grid.AutoResizeRow(rowIndex, mode);
    }

    internal static void AutoResizeColumnAt(DataGridView grid, int columnIndex, DataGridViewAutoSizeColumnMode mode)
    {
        grid.AutoResizeColumn(columnIndex, mode);
    }

    /// <summary>
    /// Setting Handled to true on a wheel event stops the control's default scrolling, which lets
    /// custom scrolling take over.
    /// </summary>
    internal static void SetHandled(HandledMouseEventArgs args, bool handled)
    {
        args.Handled = handled;
    }

    /// <summary>
    /// Returns -1 when the grid displays no scrolling rows.
    /// </summary>
    internal static int GetFirstScrollingRowIndex(DataGridView grid)
    {
        return grid.FirstDisplayedScrollingRowIndex;
    }

    /// <summary>
    /// One wheel notch is usually 120, and the value is positive when the wheel turns away from the
    /// user, so -240 means two notches toward the user.
    /// </summary>
    internal static int GetWheelDelta(MouseEventArgs args)
    {
        return args.Delta;
    }

    internal static int MinOf(int first, int second)
    {
        return Math.Min(first, second);
    }

    /// <summary>
    /// The index must name an existing, visible row. Clamping such as MaxOf(0, MinOf(target,
    /// GetRowCount(grid) - 1)) keeps it in range: a target of 105 in a 100-row grid becomes 99.
    /// </summary>
    internal static void SetFirstScrollingRowIndex(DataGridView grid, int index)
    {
        grid.FirstDisplayedScrollingRowIndex = index;
    }

    internal static ToolStripItemCollection GetToolStripItems(ToolStrip toolStrip)
    {
        return toolStrip.Items;
    }

    internal static void ClearToolStripItems(ToolStripItemCollection items)
    {
        items.Clear();
    }

    internal static int GetSelectedIndex(ListControl list)
    {
        return list.SelectedIndex;
    }

    internal static ListBox.ObjectCollection GetListItems(ListBox listBox)
    {
        return listBox.Items;
    }

    internal static int GetListItemCount(ListBox.ObjectCollection items)
    {
        return items.Count;
    }

    internal static object GetListItemAt(ListBox.ObjectCollection items, int index)
    {
        return items[index];
    }

    internal static int GetGridRowCount(DataGridViewRowCollection rows)
    {
        return rows.Count;
    }

    /// <summary>
    /// Removing a handler that was never added does nothing. Removing the handler before setting a
    /// selection in code, then adding it back, keeps the handler from firing for that change.
    /// </summary>
    internal static void RemoveSelectionChanged(ListBox listBox, EventHandler handler)
    {
        listBox.SelectedIndexChanged -= handler;
    }

    /// <summary>
    /// Adding the same handler twice makes it fire twice per change, so each add must be matched by
    /// one remove.
    /// </summary>
    internal static void AddSelectionChanged(ListBox listBox, EventHandler handler)
    {
        listBox.SelectedIndexChanged += handler;
    }

    internal static bool AreDifferent(string first, string second)
    {
        return first != second;
    }

    internal static void SetSelectedValue(ListControl list, object value)
    {
        list.SelectedValue = value;
    }

    internal static void SetBorderStyle(TextBoxBase textBox, BorderStyle style)
    {
        textBox.BorderStyle = style;
    }

    /// <summary>
    /// BeginRowEdit, SetRowValue and EndRowEdit belong together in that order. Values set in
    /// between stay proposed until EndEdit commits them to the row.
    /// </summary>
    internal static void BeginRowEdit(DataRowView rowView)
    {
        rowView.BeginEdit();
    }

    internal static void SetRowValue(DataRowView rowView, int index, object value)
    {
        rowView[index] = value;
    }

    internal static void EndRowEdit(DataRowView rowView)
    {
        rowView.EndEdit();
    }

    internal static bool IsControlFocused(Control control)
    {
        return control.Focused;
    }

    internal static object GetListDataSource(ListControl list)
    {
        return list.DataSource;
    }

    internal static DataRowCollection GetTableRows(DataTable table)
    {
        return table.Rows;
    }

    internal static DataRow GetRow(DataRowView rowView)
    {
        return rowView.Row;
    }

    /// <summary>
    /// Rows.Remove takes the row out of the table at once, unlike DataRow.Delete, which only marks
    /// it deleted until changes are accepted.
    /// </summary>
    internal static void RemoveDataRow(DataRowCollection rows, DataRow row)
    {
        rows.Remove(row);
    }

    /// <summary>
    /// AcceptChanges sets every remaining row to Unchanged and drops rows that were marked Deleted.
    /// </summary>
    internal static void AcceptTableChanges(DataTable table)
    {
        table.AcceptChanges();
    }

    internal static EventArgs CreateEventArgs()
    {
        return new EventArgs();
    }

    internal static object GetControlTag(Control control)
    {
        return control.Tag;
    }

    /// <summary>
    /// Returns ListBox.NoMatches, which is -1, when no item is at the point.
    /// </summary>
    internal static int GetItemIndexAtPoint(ListBox listBox, int x, int y)
    {
        return listBox.IndexFromPoint(x, y);
    }

    internal static void SetSelectedIndex(ListControl list, int index)
    {
        list.SelectedIndex = index;
    }

    /// <summary>
    /// The coordinates are relative to the given control, not to the screen.
    /// </summary>
    internal static void ShowDropDown(ToolStripDropDown dropDown, Control control, int x, int y)
    {
        dropDown.Show(control, x, y);
    }

    /// <summary>
    /// Returns null when no item is at the point.
    /// </summary>
    internal static ListViewItem GetListItemAtPoint(ListView listView, int x, int y)
    {
        return listView.GetItemAt(x, y);
    }

    internal static void SetItemSelected(ListViewItem item, bool selected)
    {
        item.Selected = selected;
    }

    internal static bool IsControlEnabled(Control control)
    {
        return control.Enabled;
    }

    /// <summary>
    /// Setting SuppressKeyPress to true also sets Handled, so the matching KeyPress event is not
    /// raised.
    /// </summary>
    internal static void SetSuppressKeyPress(KeyEventArgs args, bool suppress)
    {
        args.SuppressKeyPress = suppress;
    }

    /// <summary>
    /// Find matches node Name, not Text. With searchAllChildren false only the given level is
    /// searched, and an empty array comes back when nothing matches.
    /// </summary>
    internal static TreeNode[] FindNodes(TreeNodeCollection nodes, string key, bool searchAllChildren)
    {
        return nodes.Find(key, searchAllChildren);
    }

    internal static void RemoveListItem(ListViewItem item)
    {
        item.Remove();
    }

    internal static void SetListLabelEdit(ListView listView, bool labelEdit)
    {
        listView.LabelEdit = labelEdit;
    }

    /// <summary>
    /// ListViewItem.BeginEdit throws InvalidOperationException unless SetListLabelEdit(listView,
    /// true) has run first.
    /// </summary>
    internal static void BeginListItemEdit(ListViewItem item)
    {
        item.BeginEdit();
    }

    /// <summary>
    /// Like the tree version, the label is null when the user cancels the edit.
    /// </summary>
    internal static string GetListEditLabel(LabelEditEventArgs args)
    {
        return args.Label;
    }

    internal static void SetListCancelEdit(LabelEditEventArgs args, bool cancel)
    {
        args.CancelEdit = cancel;
    }

    internal static object GetItemTag(ToolStripItem item)
    {
        return item.Tag;
    }

    internal static ToolStripItemCollection GetDropDownItems(ToolStripDropDownItem item)
    {
        return item.DropDownItems;
    }

    /// <summary>
    /// ToolStripItemCollection derives from ArrangedElementCollection, so a strip's item collection
    /// can be passed here to read its count.
    /// </summary>
    internal static int GetArrangedCount(ArrangedElementCollection collection)
    {
        return collection.Count;
    }

    internal static void RemoveToolStripItemAt(ToolStripItemCollection items, int index)
    {
        items.RemoveAt(index);
    }

    internal static ToolStripMenuItem CreateMenuItem(string text)
    {
        return new ToolStripMenuItem(text);
    }

    internal static void SetItemTag(ToolStripItem item, object tag)
    {
        item.Tag = tag;
    }

    internal static void AddItemClick(ToolStripItem item, EventHandler handler)
    {
        item.Click += handler;
    }

    internal static void SetItemChecked(ToolStripMenuItem item, bool isChecked)
    {
        item.Checked = isChecked;
    }

    /// <summary>
    /// Valid indexes run from 0 to Count, and Count appends the item at the end.
    /// </summary>
    internal static void InsertToolStripItem(ToolStripItemCollection items, int index, ToolStripItem item)
    {
        items.Insert(index, item);
    }

    internal static ToolStripSeparator CreateSeparator()
    {
        return new ToolStripSeparator();
    }

    internal static string GetExceptionMessage(Exception exception)
    {
        return exception.Message;
    }

    /// <summary>
    /// Validate raises validation for the focused child and returns false when a handler cancelled
    /// it, so check the result before committing edits.
    /// </summary>
    internal static bool ValidateContainer(ContainerControl container)
    {
        return container.Validate();
    }

    internal static Font GetItemFont(ToolStripItem item)
    {
        return item.Font;
    }

    /// <summary>
    /// TextRenderer measures with GDI and returns a whole-number Size. MeasureStringSize uses GDI+
    /// and adds padding, so the two sizes for the same text differ and should not be mixed.
    /// </summary>
    internal static Size MeasureTextSize(string text, Font font)
    {
        return TextRenderer.MeasureText(text, font);
    }

    /// <summary>
    /// Process.Start returns null when no new process is started, for example when an already
    /// running process is reused, so check the result before using it.
    /// </summary>
    internal static Process StartProcess(string fileName)
    {
        return Process.Start(fileName);
    }

    /// <summary>
    /// The grid reuses the same editing control from one cell to the next, so handlers attached to
    /// it each time this event fires pile up unless they are removed first.
    /// </summary>
    internal static Control GetEditingControl(DataGridViewEditingControlShowingEventArgs args)
    {
        return args.Control;
    }

    internal static void SetImeMode(Control control, ImeMode mode)
    {
        control.ImeMode = mode;
    }

    /// <summary>
    /// The row index is -1 when a column header cell is painted, and the column index below is -1
    /// for row header cells.
    /// </summary>
    internal static int GetPaintRowIndex(DataGridViewCellPaintingEventArgs args)
    {
        return args.RowIndex;
    }

    internal static int GetPaintColumnIndex(DataGridViewCellPaintingEventArgs args)
    {
        return args.ColumnIndex;
    }

    internal static Graphics GetPaintGraphics(DataGridViewCellPaintingEventArgs args)
    {
        return args.Graphics;
    }

    /// <summary>
    /// The value can be null or DBNull, for example on the new row.
    /// </summary>
    internal static object GetPaintValue(DataGridViewCellPaintingEventArgs args)
    {
        return args.Value;
    }

    internal static DataGridViewCellStyle GetPaintCellStyle(DataGridViewCellPaintingEventArgs args)
    {
        return args.CellStyle;
    }

    internal static Font GetStyleFont(DataGridViewCellStyle style)
    {
        return style.Font;
    }

    /// <summary>
    /// Returns fractional sizes measured with GDI+ on the graphics object passed in.
    /// </summary>
    internal static SizeF MeasureStringSize(Graphics graphics, string text, Font font)
    {
        return graphics.MeasureString(text, font);
    }

    internal static bool IsControlVisible(Control control)
    {
        return control.Visible;
    }

    internal static void DisposeObject(IDisposable disposable)
    {
        disposable.Dispose();
    }

    /// <summary>
    /// Components created with this container through CreateImageList, CreateContextMenuStrip or
    /// CreateToolTip are disposed when the container is disposed.
    /// </summary>
    internal static Container CreateContainer()
    {
        return new Container();
    }

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    /// <summary>
    /// ComponentResourceManager looks up resources under the full name of the given type.
    /// </summary>
    internal static ComponentResourceManager CreateResourceManager(Type type)
    {
        return new ComponentResourceManager(type);
    }

    internal static DataGridViewCellStyle CreateCellStyle()
    {
        return new DataGridViewCellStyle();
    }

    internal static MenuStrip CreateMenuStrip()
    {
        return new MenuStrip();
    }

    internal static ToolStripMenuItem CreateToolStripMenuItem()
    {
        return new ToolStripMenuItem();
    }

    internal static ToolStrip CreateToolStrip()
    {
        return new ToolStrip();
    }

    internal static ToolStripDropDownButton CreateDropDownButton()
    {
        return new ToolStripDropDownButton();
    }

    internal static ToolStripButton CreateToolStripButton()
    {
        return new ToolStripButton();
    }

    internal static ImageList CreateImageList(IContainer container)
    {
        return new ImageList(container);
    }

    internal static ContextMenuStrip CreateContextMenuStrip(IContainer container)
    {
        return new ContextMenuStrip(container);
    }

    internal static Button CreateButton()
    {
        return new Button();
    }

    internal static StatusStrip CreateStatusStrip()
    {
        return new StatusStrip();
    }

    internal static ToolStripStatusLabel CreateStatusLabel()
    {
        return new ToolStripStatusLabel();
    }

    internal static ToolTip CreateToolTip(IContainer container)
    {
        return new ToolTip(container);
    }

    internal static TableLayoutPanel CreateTableLayoutPanel()
    {
        return new TableLayoutPanel();
    }

    internal static SplitContainer CreateSplitContainer()
    {
        return new SplitContainer();
    }

    internal static GroupBox CreateGroupBox()
    {
        return new GroupBox();
    }

    internal static TreeView CreateTreeView()
    {
        return new TreeView();
    }

    internal static ListView CreateListView()
    {
        return new ListView();
    }

    internal static TabControl CreateTabControl()
    {
        return new TabControl();
    }

    internal static TabPage CreateTabPage()
    {
        return new TabPage();
    }

    internal static LinkLabel CreateLinkLabel()
    {
        return new LinkLabel();
    }

    internal static DataGridView CreateDataGridView()
    {
        return new DataGridView();
    }

    internal static DataGridViewTextBoxColumn CreateTextColumn()
    {
        return new DataGridViewTextBoxColumn();
    }

    internal static TextBox CreateTextBox()
    {
        return new TextBox();
    }

    /// <summary>
    /// Layout stays suspended until a matching ResumeLayout call. Suspend calls nest, and
    /// SuspendLayoutOf below does the same thing.
    /// </summary>
    internal static void SuspendControlLayout(Control control)
    {
        control.SuspendLayout();
    }

    internal static SplitterPanel GetPanel1(SplitContainer splitContainer)
    {
        return splitContainer.Panel1;
    }

    internal static SplitterPanel GetPanel2(SplitContainer splitContainer)
    {
        return splitContainer.Panel2;
    }

    /// <summary>
    /// BeginInit has to be matched by EndInit on the same component, or its initialization never
    /// completes.
    /// </summary>
    internal static void BeginInitialize(ISupportInitialize component)
    {
        component.BeginInit();
    }

    internal static void SuspendLayoutOf(Control control)
    {
        control.SuspendLayout();
    }

    internal static void SetToolStripBackColor(ToolStrip toolStrip, Color color)
    {
        toolStrip.BackColor = color;
    }

    /// <summary>
    /// The size is in points. A Font holds a GDI+ handle and should be disposed once nothing uses
    /// it.
    /// </summary>
    internal static Font CreateFont(string familyName, float emSize)
    {
        return new Font(familyName, emSize);
    }

    internal static void SetControlFont(Control control, Font font)
    {
        control.Font = font;
    }

    /// <summary>
    /// An item that already belongs to another strip is moved out of that collection.
    /// </summary>
    internal static void AddToolStripItems(ToolStripItemCollection items, ToolStripItem[] toAdd)
    {
        items.AddRange(toAdd);
    }

    /// <summary>
    /// Carries an owning form and a list of dropped file paths. Each method first calls the owner's
    /// ActivateWindow and then does one action on the owner or on ExportService. Owner and Files
    /// must be set before any method runs, or a NullReferenceException results.
    /// </summary>
    private sealed class DropImportContext
    {
        public MainForm Owner;
        /// <summary>
        /// Paths of the dropped files. Only ImportFiles uses every entry.
        /// </summary>
        public string[] Files;

        internal void ResetView()
        {
            // Makes the same two calls, in the same order, as ReloadView.
            Owner.ActivateWindow();
            Owner.WarnNoLibraryOpen();
        }

        internal void ProcessFirstEntry()
        {
            Owner.ActivateWindow();
            // Reads only Files[0], so an empty array throws IndexOutOfRangeException and any later
            // paths are ignored.
            Owner.MergeLibrary(Files[0]);
        }

        internal void ReloadView()
        {
            Owner.ActivateWindow();
            Owner.WarnNoLibraryOpen();
        }

        /// <summary>
        /// Imports every dropped file through ExportService.ImportFiles, passing an empty string as the
        /// second argument.
        /// </summary>
        internal void ImportFiles()
        {
            // The window is activated before the import starts.
            Owner.ActivateWindow();
            ExportService.ImportFiles(Files, string.Empty);
        }
    }

    /// <summary>
    /// Matches any method that takes one path string and returns nothing.
    /// </summary>
    internal delegate void FilePathHandler(string filePath);

    /// <summary>
    /// Values are fixed at 0 and 1, so default(TagAction) is CreateNewTag.
    /// </summary>
    private enum TagAction
    {
        CreateNewTag = 0,
        RenameTag = 1,
    }
}
