/*
 * Lets the user edit application settings (default font, whether article abstracts show, which
 * library opens at startup, and the default web search type) and writes them to
 * AppSettings.Current. SettingsForm_Load fills the combo boxes from installed fonts, the
 * recent-library list and CategoryCatalog, then shows the stored values. saveButton_Click copies
 * the controls back, saves the XML settings and applies them to Program.MainForm.
 * defaultDbBox_SelectedIndexChanged turns the chooser entry into a file dialog and falls back to
 * previousDbSelection when that dialog is cancelled, so previousDbSelection is updated on every
 * other selection. The static members after InitializeComponent are one-call wrappers around
 * framework members.
 */
using GongWen_PC.DataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
public class SettingsForm : Form
{
    /// <summary>
    /// Index of the "选择素材库..." entry that LoadDefaultDbItems always adds third; it must move
    /// with that entry if the fixed entries are reordered.
    /// </summary>
    private const int ChooseLibraryIndex = 2;
    private IContainer components = null;
    internal GroupBox searchResultsGroup;
    internal Label fontLabel;
    internal ComboBox fontSizeBox;
    internal ComboBox fontNameBox;
    internal Button saveButton;
    internal Button cancelButton;
    internal GroupBox defaultDbGroup;
    internal Label startupLabel;
    internal ComboBox defaultDbBox;
    private CheckBox showAbstractCheckBox;
    internal GroupBox webSearchGroup;
    internal Label webSearchLabel;
    internal ComboBox webSearchTypeBox;
    /// <summary>
    /// Last entry picked in defaultDbBox other than the chooser entry, used to undo the jump to the
    /// chooser when its file dialog is cancelled; empty until Load sets it.
    /// </summary>
    private string previousDbSelection = string.Empty;

    public SettingsForm()
    {
        this.InitializeComponent();
    }

    private void SettingsForm_Load(object sender, EventArgs args)
    {
        // Font families whose names start with a Latin letter are skipped, as are those matching
        // TextValidator.IsEmpty.
        var latinStart = new Regex("^[a-zA-Z]");
        foreach (FontFamily family in FontFamily.Families)
        {
            if (!latinStart.IsMatch(family.Name) && !TextValidator.IsEmpty(family.Name))
            {
                this.fontNameBox.Items.Add(family.Name);
            }
        }
        // "Microsoft YaHei UI" starts with a Latin letter, so the filter above drops it; it is
        // added back here as the one Latin-named choice, after all the others.
        this.fontNameBox.Items.Add("Microsoft YaHei UI");
        // The list is filled before Text is set below, because setting Text on a DropDownList box
        // selects the item with that text.
        this.LoadDefaultDbItems();
        this.defaultDbBox.Text = AppSettings.Current.GetOpenDataBaseTypeName();
        // Captured after the stored choice is shown, so a cancelled chooser dialog reverts to it.
        this.previousDbSelection = this.defaultDbBox.Text;
        this.fontNameBox.Text = AppSettings.Current.DefaultFontName;
        this.fontSizeBox.Text = AppSettings.Current.DefaultFontSize.ToString();
        this.showAbstractCheckBox.Checked = AppSettings.Current.ShowArticleAbstract;
        // Replaces the designer's fixed list with CategoryCatalog.GetWebSearchTypeNames, skipping null or empty
        // names.
        this.webSearchTypeBox.Items.Clear();
        foreach (string searchType in CategoryCatalog.GetWebSearchTypeNames())
        {
            if (!string.IsNullOrEmpty(searchType))
            {
                this.webSearchTypeBox.Items.Add(searchType);
            }
        }
        this.webSearchTypeBox.SelectedItem = AppSettings.Current.DefaultWebSearchTypeName;
    }

    /// <summary>
    /// Rebuilds defaultDbBox with three fixed entries, then the full path of each recent library
    /// for which PathHelper.FileExistsFromStartup holds, in RecentFiles order, and widens the
    /// drop-down to fit the longest listed path.
    /// </summary>
    private void LoadDefaultDbItems()
    {
        this.defaultDbBox.Items.Clear();
        this.defaultDbBox.Items.Add("启动时载入最近打开的素材库");
        this.defaultDbBox.Items.Add("每次启动软件时询问");
        this.defaultDbBox.Items.Add("选择素材库...");
        int maxWidth = 0;
        foreach (string path in RecentFiles.Paths)
        {
            if (PathHelper.FileExistsFromStartup(path))
            {
                string fullPath = PathHelper.GetFullPathFromStartup(path);
                this.defaultDbBox.Items.Add(fullPath);
                int width = UiHelper.MeasureTextWidth(fullPath, this.defaultDbBox.Font, this);
                if (width > maxWidth)
                {
                    maxWidth = width;
                }
            }
        }

        // Only the paths are measured, plus a 20-pixel margin: a longest path of 400 px gives 420,
        // and with no listed paths the width is 20.
        this.defaultDbBox.DropDownWidth = maxWidth + 20;
    }

    private void cancelButton_Click(object sender, EventArgs args)
    {
        Close();
    }

    private void saveButton_Click(object sender, EventArgs args)
    {
        // The displayed text is one of the three fixed labels or a full library path.
        AppSettings.Current.SetOpenDataBaseType(this.defaultDbBox.Text);
        AppSettings.Current.DefaultFontName = this.fontNameBox.Text;
        // The size box holds only numeric strings such as "10.5", which become the float 10.5f.
        AppSettings.Current.DefaultFontSize = Convert.ToSingle(this.fontSizeBox.Text);
        AppSettings.Current.ShowArticleAbstract = this.showAbstractCheckBox.Checked;
        // With no web search type selected, e.g. when the stored name is absent from the list, the
        // stored name is kept.
        if (this.webSearchTypeBox.SelectedItem != null)
            AppSettings.Current.DefaultWebSearchTypeName = this.webSearchTypeBox.SelectedItem.ToString();

        AppSettings.SaveXmlSetting();
        AppSettings.SetWindowState(Program.MainForm);
        MainForm.RowsNeedResize = true;
        // The user is asked only when the startup mode is OpenDefaultDataBase and that path
        // differs from LibraryDatabase.DatabasePath. For example, a new default ending in lib.gwdb
        // shows "lib.gwdb" in the prompt, and Yes sets MainForm.IsDirty.
        if (AppSettings.Current.OpenDataBaseType != OpenDataBaseType.OpenDefaultDataBase)
        {
        }
        else if (AppSettings.Current.DefaultDataBasePath != LibraryDatabase.DatabasePath && MessageBox.Show(string.Format("是否打开您新设置的默认素材库：{0}？", Path.GetFileName(AppSettings.Current.DefaultDataBasePath)), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            MainForm.IsDirty = true;
        }

        Close();
    }

    private void defaultDbBox_SelectedIndexChanged(object sender, EventArgs args)
    {
        if (this.defaultDbBox.SelectedIndex == ChooseLibraryIndex)
        {
            // Lets the user pick a single .gwdb library, starting in the application folder.
            var dialog = new OpenFileDialog
            {
                Multiselect = false,
                InitialDirectory = Application.StartupPath,
                Title = "选择素材库",
                Filter = "公文素材库(*.gwdb)|*.gwdb"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen file joins RecentFiles and the list is rebuilt, so it can be present
                // as an item before Text selects it.
                RecentFiles.Add(dialog.FileName);
                this.LoadDefaultDbItems();
                this.defaultDbBox.Text = dialog.FileName;
                this.previousDbSelection = this.defaultDbBox.Text;
                dialog.Dispose();
                return;
            }
            // Cancelling restores the previous entry so the chooser entry does not stay selected;
            // this assignment raises the handler again with a different index.
            this.defaultDbBox.Text = this.previousDbSelection;
            dialog.Dispose();

        }
        else
        {
            // Any other pick, a fixed label or a path, becomes the value to restore after a
            // cancelled chooser.
            this.previousDbSelection = this.defaultDbBox.SelectedItem.ToString();
        }

    }


    /// <summary>
    /// Releases the designer container when disposing, then lets Form release its child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds three groups (font and abstract options, startup library, web search) plus save and
    /// cancel buttons, and wires the Click, SelectedIndexChanged and Load handlers. Layout is
    /// suspended while children are added and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
        this.searchResultsGroup = new GroupBox();
        this.showAbstractCheckBox = new CheckBox();
        this.fontLabel = new Label();
        this.fontSizeBox = new ComboBox();
        this.fontNameBox = new ComboBox();
        this.saveButton = new Button();
        this.cancelButton = new Button();
        this.defaultDbGroup = new GroupBox();
        this.startupLabel = new Label();
        this.defaultDbBox = new ComboBox();
        this.webSearchGroup = new GroupBox();
        this.webSearchLabel = new Label();
        this.webSearchTypeBox = new ComboBox();
        this.searchResultsGroup.SuspendLayout();
        this.defaultDbGroup.SuspendLayout();
        this.webSearchGroup.SuspendLayout();
        base.SuspendLayout();
        this.searchResultsGroup.Controls.Add(this.showAbstractCheckBox);
        this.searchResultsGroup.Controls.Add(this.fontLabel);
        this.searchResultsGroup.Controls.Add(this.fontSizeBox);
        this.searchResultsGroup.Controls.Add(this.fontNameBox);
        this.searchResultsGroup.Font = new Font("微软雅黑", 9f);
        this.searchResultsGroup.Location = new Point(12, 12);
        this.searchResultsGroup.Name = "GroupBox1";
        this.searchResultsGroup.Size = new Size(638, 93);
        this.searchResultsGroup.TabIndex = 9;
        this.searchResultsGroup.TabStop = false;
        this.searchResultsGroup.Text = "检索结果";
        this.showAbstractCheckBox.AutoSize = true;
        this.showAbstractCheckBox.Font = new Font("微软雅黑", 9f);
        this.showAbstractCheckBox.Location = new Point(25, 61);
        this.showAbstractCheckBox.Name = "checkBox_ShowArticleAbstract";
        this.showAbstractCheckBox.Size = new Size(99, 21);
        this.showAbstractCheckBox.TabIndex = 13;
        this.showAbstractCheckBox.Text = "显示文章摘要";
        this.showAbstractCheckBox.UseVisualStyleBackColor = true;
        this.fontLabel.AutoSize = true;
        this.fontLabel.Location = new Point(22, 28);
        this.fontLabel.Name = "Label1";
        this.fontLabel.Size = new Size(59, 17);
        this.fontLabel.TabIndex = 9;
        this.fontLabel.Text = "默认字体:";
        this.fontSizeBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.fontSizeBox.FormattingEnabled = true;
        this.fontSizeBox.Items.AddRange(new object[] { "9", "10", "10.5", "11", "12" });
        this.fontSizeBox.Location = new Point(478, 23);
        this.fontSizeBox.Name = "cmbFontSize";
        this.fontSizeBox.Size = new Size(144, 25);
        this.fontSizeBox.TabIndex = 8;
        this.fontNameBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.fontNameBox.FormattingEnabled = true;
        this.fontNameBox.Location = new Point(87, 23);
        this.fontNameBox.Name = "cmbFontName";
        this.fontNameBox.Size = new Size(385, 25);
        this.fontNameBox.TabIndex = 7;
        this.saveButton.Anchor = AnchorStyles.None;
        this.saveButton.Font = new Font("微软雅黑", 9f);
        this.saveButton.Location = new Point(457, 287);
        this.saveButton.Name = "OK_Button";
        this.saveButton.Size = new Size(81, 25);
        this.saveButton.TabIndex = 10;
        this.saveButton.Text = "保存";
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        this.cancelButton.Anchor = AnchorStyles.None;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Font = new Font("微软雅黑", 9f);
        this.cancelButton.Location = new Point(553, 287);
        this.cancelButton.Name = "Cancel_Button";
        this.cancelButton.Size = new Size(81, 25);
        this.cancelButton.TabIndex = 11;
        this.cancelButton.Text = "取消";
        this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
        this.defaultDbGroup.Controls.Add(this.startupLabel);
        this.defaultDbGroup.Controls.Add(this.defaultDbBox);
        this.defaultDbGroup.Font = new Font("微软雅黑", 9f);
        this.defaultDbGroup.Location = new Point(12, 119);
        this.defaultDbGroup.Name = "groupBox2";
        this.defaultDbGroup.Size = new Size(638, 68);
        this.defaultDbGroup.TabIndex = 12;
        this.defaultDbGroup.TabStop = false;
        this.defaultDbGroup.Text = "默认素材库";
        this.startupLabel.AutoSize = true;
        this.startupLabel.Location = new Point(11, 28);
        this.startupLabel.Name = "label4";
        this.startupLabel.Size = new Size(71, 17);
        this.startupLabel.TabIndex = 9;
        this.startupLabel.Text = "启动时打开:";
        this.defaultDbBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.defaultDbBox.DropDownWidth = 348;
        this.defaultDbBox.FormattingEnabled = true;
        this.defaultDbBox.Location = new Point(87, 23);
        this.defaultDbBox.Name = "comboBox_ChooseDefaultDataBase";
        this.defaultDbBox.Size = new Size(535, 25);
        this.defaultDbBox.TabIndex = 7;
        this.defaultDbBox.SelectedIndexChanged += new EventHandler(this.defaultDbBox_SelectedIndexChanged);
        this.webSearchGroup.Controls.Add(this.webSearchLabel);
        this.webSearchGroup.Controls.Add(this.webSearchTypeBox);
        this.webSearchGroup.Font = new Font("微软雅黑", 9f);
        this.webSearchGroup.Location = new Point(12, 201);
        this.webSearchGroup.Name = "groupBox3";
        this.webSearchGroup.Size = new Size(638, 68);
        this.webSearchGroup.TabIndex = 13;
        this.webSearchGroup.TabStop = false;
        this.webSearchGroup.Text = "网络搜索";
        this.webSearchLabel.AutoSize = true;
        this.webSearchLabel.Location = new Point(11, 28);
        this.webSearchLabel.Name = "label2";
        this.webSearchLabel.Size = new Size(59, 17);
        this.webSearchLabel.TabIndex = 9;
        this.webSearchLabel.Text = "默认方式:";
        this.webSearchTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.webSearchTypeBox.DropDownWidth = 225;
        this.webSearchTypeBox.FormattingEnabled = true;
        this.webSearchTypeBox.Items.AddRange(new object[] { "搜索全网", "搜索重要讲话(标题)", "搜索重要讲话(内容)", "搜索政府网站", "搜索政策文件(标题)", "搜索政策文件(正文)", "搜索人民网", "搜索评论文章", "搜索新华网", "搜索求是网", "搜索半月谈", "搜索百度新闻", "搜索微信文章", "多渠道搜索" });
        this.webSearchTypeBox.Location = new Point(87, 23);
        this.webSearchTypeBox.Name = "comboBox_defaultWebSearchType";
        this.webSearchTypeBox.Size = new Size(225, 25);
        this.webSearchTypeBox.TabIndex = 7;
        base.AutoScaleDimensions = new SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(662, 328);
        base.Controls.Add(this.webSearchGroup);
        base.Controls.Add(this.defaultDbGroup);
        base.Controls.Add(this.saveButton);
        base.Controls.Add(this.cancelButton);
        base.Controls.Add(this.searchResultsGroup);
        base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        base.Icon = (Icon)resources.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.Name = "FormSettings";
        this.Text = "选项";
        base.Load += new EventHandler(this.SettingsForm_Load);
        this.searchResultsGroup.ResumeLayout(false);
        this.searchResultsGroup.PerformLayout();
        this.defaultDbGroup.ResumeLayout(false);
        this.defaultDbGroup.PerformLayout();
        this.webSearchGroup.ResumeLayout(false);
        this.webSearchGroup.PerformLayout();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// This and each static member below passes its arguments to a single framework call and
    /// returns the result, adding no checks of its own.
    /// </summary>
    internal static Regex CreateRegex(string pattern)
    {
        return new Regex(pattern);
    }

    internal static FontFamily[] GetFontFamilies()
    {
        return FontFamily.Families;
    }

    internal static string GetFontFamilyName(FontFamily family)
    {
        return family.Name;
    }

    internal static bool RegexIsMatch(Regex regex, string input)
    {
        return regex.IsMatch(input);
    }

    internal static ComboBox.ObjectCollection GetItems(ComboBox comboBox)
    {
        return comboBox.Items;
    }

    internal static int AddItem(ComboBox.ObjectCollection items, object item)
    {
        return items.Add(item);
    }

    internal static void SetControlText(Control control, string text)
    {
        control.Text = text;
    }

    internal static string GetControlText(Control control)
    {
        return control.Text;
    }

    internal static void ClearItems(ComboBox.ObjectCollection items)
    {
        items.Clear();
    }

    internal static Font GetControlFont(Control control)
    {
        return control.Font;
    }

    internal static void SetDropDownWidth(ComboBox comboBox, int width)
    {
        comboBox.DropDownWidth = width;
    }

    internal static void CloseForm(Form form)
    {
        form.Close();
    }

    /// <summary>
    /// Convert.ToSingle returns 0 for null, throws FormatException for non-numeric text, and parses
    /// using the current culture.
    /// </summary>
    internal static float ParseSingle(string text)
    {
        return Convert.ToSingle(text);
    }

    internal static bool IsChecked(CheckBox checkBox)
    {
        return checkBox.Checked;
    }

    internal static object GetSelectedItem(ComboBox comboBox)
    {
        return comboBox.SelectedItem;
    }

    /// <summary>
    /// Throws NullReferenceException when value is null, for example a combo box with no selection.
    /// </summary>
    internal static string ObjectToString(object value)
    {
        return value.ToString();
    }

    /// <summary>
    /// String inequality is ordinal and case-sensitive; two nulls count as equal.
    /// </summary>
    internal static bool IsDifferent(string left, string right)
    {
        return left != right;
    }

    internal static string GetFileNameOf(string path)
    {
        return Path.GetFileName(path);
    }

    internal static string FormatText(string format, object arg)
    {
        return string.Format(format, arg);
    }

    /// <summary>
    /// Blocks until the box closes and returns the button the user chose.
    /// </summary>
    internal static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageBox.Show(text, caption, buttons, icon);
    }

    internal static int GetSelectedIndex(ListControl control)
    {
        return control.SelectedIndex;
    }

    internal static OpenFileDialog CreateOpenFileDialog()
    {
        return new OpenFileDialog();
    }

    internal static void SetMultiselect(OpenFileDialog dialog, bool value)
    {
        dialog.Multiselect = value;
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

    internal static void SetDialogFilter(FileDialog dialog, string filter)
    {
        dialog.Filter = filter;
    }

    internal static DialogResult RunDialog(CommonDialog dialog)
    {
        return dialog.ShowDialog();
    }

    internal static string GetSelectedFileName(FileDialog dialog)
    {
        return dialog.FileName;
    }

    internal static void DisposeObject(IDisposable disposable)
    {
        disposable.Dispose();
    }

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    internal static System.ComponentModel.ComponentResourceManager CreateResourceManager(Type type)
    {
        return new System.ComponentModel.ComponentResourceManager(type);
    }

    internal static GroupBox CreateGroupBox()
    {
        return new GroupBox();
    }

    internal static CheckBox CreateCheckBox()
    {
        return new CheckBox();
    }

    internal static Label CreateLabel()
    {
        return new Label();
    }

    internal static ComboBox CreateComboBox()
    {
        return new ComboBox();
    }

    internal static Button CreateButton()
    {
        return new Button();
    }

    internal static void SuspendControl(Control control)
    {
        control.SuspendLayout();
    }

    /// <summary>
    /// Same call as SuspendControl; each suspend needs a matching ResumeLayout before layout runs
    /// again.
    /// </summary>
    internal static void SuspendControlLayout(Control control)
    {
        control.SuspendLayout();
    }

    internal static Control.ControlCollection GetControls(Control control)
    {
        return control.Controls;
    }

    internal static void AddControl(Control.ControlCollection controls, Control control)
    {
        controls.Add(control);
    }

    internal static Font CreateFont(string familyName, float emSize)
    {
        return new Font(familyName, emSize);
    }

    internal static void SetControlFont(Control control, Font font)
    {
        control.Font = font;
    }
}
