using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class MainForm : Form, IMessageFilter
{

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
        mainMenu = new System.Windows.Forms.MenuStrip();
        fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        folderSeparator = new System.Windows.Forms.ToolStripSeparator();
        viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        selectAllItem = new System.Windows.Forms.ToolStripMenuItem();
        toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
        newDatabaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        openDatabaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        closeDatabaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        openSeparator = new System.Windows.Forms.ToolStripSeparator();
        importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        sortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        collapseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        expandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        linkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        backupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        editSeparator = new System.Windows.Forms.ToolStripSeparator();
        copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        insertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        favoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolsSeparator = new System.Windows.Forms.ToolStripSeparator();
        optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStrip = new System.Windows.Forms.ToolStrip();
        databaseMenuButton = new System.Windows.Forms.ToolStripDropDownButton();
        databaseSeparator = new System.Windows.Forms.ToolStripSeparator();
        searchCategoryButton = new System.Windows.Forms.ToolStripDropDownButton();
        tagItemMenu = new System.Windows.Forms.ToolStripMenuItem();
        recentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        pinMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        fullTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        listSeparator = new System.Windows.Forms.ToolStripSeparator();
        toolbarButton = new System.Windows.Forms.ToolStripButton();
        categorySeparator = new System.Windows.Forms.ToolStripSeparator();
        saveButton = new System.Windows.Forms.ToolStripButton();
        toolbarSeparator = new System.Windows.Forms.ToolStripSeparator();
        searchButton = new System.Windows.Forms.ToolStripButton();
        helpSeparator = new System.Windows.Forms.ToolStripSeparator();
        helpButton = new System.Windows.Forms.ToolStripButton();
        blurSeparator = new System.Windows.Forms.ToolStripSeparator();
        printButton = new System.Windows.Forms.ToolStripButton();
        iconList = new System.Windows.Forms.ImageList(components);
        ItemContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        listRemoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        searchScopeButton = new System.Windows.Forms.Button();
        folderContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        newFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        nodeSeparator = new System.Windows.Forms.ToolStripSeparator();
        titleScopeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        fullTextScopeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        categoryScopeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        titleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        customScopeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        scopeMenuButton = new System.Windows.Forms.Button();
        nodeContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        hideFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        hideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        fitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        flipMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        showAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        showFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        deleteFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        statusBar = new System.Windows.Forms.StatusStrip();
        pathLabel = new System.Windows.Forms.ToolStripStatusLabel();
        statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        databaseLabel = new System.Windows.Forms.ToolStripStatusLabel();
        GridContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        TagMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        TagMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
        tagAddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        EditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        webSeparator = new System.Windows.Forms.ToolStripSeparator();
        tagRenameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        CategoryButton = new System.Windows.Forms.Button();
        CategoryMenuButton = new System.Windows.Forms.Button();
        CategoryContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        editContextSeparator = new System.Windows.Forms.ToolStripSeparator();
        resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        saveLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        pasteItem = new System.Windows.Forms.ToolStripMenuItem();
        deleteTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        copyTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        loadLayoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        dataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        sortDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        pasteTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        cutItem = new System.Windows.Forms.ToolStripMenuItem();
        selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        importDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        copyItem = new System.Windows.Forms.ToolStripMenuItem();
        exportDataMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        lockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        hintSeparator = new System.Windows.Forms.ToolStripSeparator();
        findMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        ArticleContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        statusSeparator = new System.Windows.Forms.ToolStripSeparator();
        undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        statusContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
        copyPathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        cropMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        newOutlineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        colorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        grayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        invertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        sharpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        blurMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        hideAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        deleteNodeItem = new System.Windows.Forms.ToolStripMenuItem();
        toolTip = new System.Windows.Forms.ToolTip(components);
        bottomLayout = new System.Windows.Forms.TableLayoutPanel();
        mainSplitter = new System.Windows.Forms.SplitContainer();
        webSplitter = new System.Windows.Forms.SplitContainer();
        filterGroup = new System.Windows.Forms.GroupBox();
        TagTree = new System.Windows.Forms.TreeView();
        TagListView = new System.Windows.Forms.ListView();
        tagSearchBox = new PlaceholderTextBox();
        detailGroup = new System.Windows.Forms.GroupBox();
        ItemListView = new System.Windows.Forms.ListView();
        MainTabs = new System.Windows.Forms.TabControl();
        localTab = new System.Windows.Forms.TabPage();
        hintLinkLabel = new System.Windows.Forms.LinkLabel();
        AllTypesGrid = new System.Windows.Forms.DataGridView();
        titleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        sourceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        authorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        titleFilter = new RichTextBoxColumn();
        sourceFilter = new RichTextBoxColumn();
        dateFilter = new RichTextBoxColumn();
        pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        outlinesTab = new System.Windows.Forms.TabPage();
        outlinesGrid = new System.Windows.Forms.DataGridView();
        numberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        sizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        numberFilter = new RichTextBoxColumn();
        nameFilter = new RichTextBoxColumn();
        typeFilter = new RichTextBoxColumn();
        modifiedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        sentencesTab = new System.Windows.Forms.TabPage();
        sentencesGrid = new System.Windows.Forms.DataGridView();
        createdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        lengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        countColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        noteColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        modifiedFilter = new RichTextBoxColumn();
        createdFilter = new RichTextBoxColumn();
        lengthFilter = new RichTextBoxColumn();
        fileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        sentenceStructuresTab = new System.Windows.Forms.TabPage();
        sentenceStructuresGrid = new System.Windows.Forms.DataGridView();
        lineColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        positionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        extraColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        valueFilter = new RichTextBoxColumn();
        extraFilter = new RichTextBoxColumn();
        lineFilter = new RichTextBoxColumn();
        wordColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        wordsTab = new System.Windows.Forms.TabPage();
        wordsGrid = new System.Windows.Forms.DataGridView();
        phraseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        keyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        linkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        markColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        wordFilter = new RichTextBoxColumn();
        phraseFilter = new RichTextBoxColumn();
        keyFilter = new RichTextBoxColumn();
        linkCountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        articlesTab = new System.Windows.Forms.TabPage();
        sideSplitter = new System.Windows.Forms.SplitContainer();
        helpLinkLabel = new System.Windows.Forms.LinkLabel();
        ArticleListBox = new FocusLossFilterListBox();
        searchLayout = new System.Windows.Forms.TableLayoutPanel();
        TitleBox = new System.Windows.Forms.TextBox();
        EditorPanel = new ArticleEditor();
        TagsBox = new System.Windows.Forms.TextBox();
        webTab = new System.Windows.Forms.TabPage();
        WebBrowserPanel = new WebBrowserWithToolStrip();
        hintLink = new System.Windows.Forms.LinkLabel();
        rightLayout = new System.Windows.Forms.TableLayoutPanel();
        searchBox = new PlaceholderTextBox();
        mainMenu.SuspendLayout();
        toolStrip.SuspendLayout();
        ItemContextMenu.SuspendLayout();
        folderContextMenu.SuspendLayout();
        nodeContextMenu.SuspendLayout();
        statusBar.SuspendLayout();
        GridContextMenu.SuspendLayout();
        CategoryContextMenu.SuspendLayout();
        ArticleContextMenu.SuspendLayout();
        statusContextMenu.SuspendLayout();
        bottomLayout.SuspendLayout();
        mainSplitter.Panel1.SuspendLayout();
        mainSplitter.Panel2.SuspendLayout();
        mainSplitter.SuspendLayout();
        webSplitter.Panel1.SuspendLayout();
        webSplitter.Panel2.SuspendLayout();
        webSplitter.SuspendLayout();
        filterGroup.SuspendLayout();
        detailGroup.SuspendLayout();
        MainTabs.SuspendLayout();
        localTab.SuspendLayout();
        ((ISupportInitialize)AllTypesGrid).BeginInit();
        outlinesTab.SuspendLayout();
        ((ISupportInitialize)outlinesGrid).BeginInit();
        sentencesTab.SuspendLayout();
        ((ISupportInitialize)sentencesGrid).BeginInit();
        sentenceStructuresTab.SuspendLayout();
        ((ISupportInitialize)sentenceStructuresGrid).BeginInit();
        wordsTab.SuspendLayout();
        ((ISupportInitialize)wordsGrid).BeginInit();
        articlesTab.SuspendLayout();
        sideSplitter.Panel1.SuspendLayout();
        sideSplitter.Panel2.SuspendLayout();
        sideSplitter.SuspendLayout();
        searchLayout.SuspendLayout();
        webTab.SuspendLayout();
        rightLayout.SuspendLayout();
        SuspendLayout();
        // 
        // mainMenu
        // 
        mainMenu.BackColor = System.Drawing.Color.White;
        mainMenu.Font = new System.Drawing.Font("微软雅黑", 9F);
        mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileMenuItem, moveUpMenuItem, exportMenuItem, pasteMenuItem });
        mainMenu.Location = new System.Drawing.Point(0, 0);
        mainMenu.Name = "menuStrip1";
        mainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        mainMenu.Size = new System.Drawing.Size(1184, 25);
        mainMenu.TabIndex = 1;
        mainMenu.Text = "menuStrip1";
        // 
        // fileMenuItem
        // 
        fileMenuItem.BackColor = System.Drawing.SystemColors.ControlLight;
        fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { renameMenuItem, editMenuItem, folderSeparator, viewMenuItem, selectAllItem, toolsMenuItem, fileMenuSeparator, newDatabaseMenuItem, openDatabaseMenuItem, closeDatabaseMenuItem, openSeparator, importMenuItem });
        fileMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F);
        fileMenuItem.Name = "文件ToolStripMenuItem";
        fileMenuItem.Size = new System.Drawing.Size(58, 21);
        fileMenuItem.Text = "文件(&F)";
        fileMenuItem.DropDownOpening += FileMenu_DropDownOpening;
        // 
        // renameMenuItem
        // 
        renameMenuItem.Image = (System.Drawing.Image)resources.GetObject("menuItem_CreateDataBase.Image");
        renameMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        renameMenuItem.Name = "menuItem_CreateDataBase";
        renameMenuItem.Size = new System.Drawing.Size(157, 22);
        renameMenuItem.Text = "新建素材库...";
        renameMenuItem.Click += CreateNewLibrary;
        // 
        // editMenuItem
        // 
        editMenuItem.Image = (System.Drawing.Image)resources.GetObject("menuItem_OpenDataBase.Image");
        editMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        editMenuItem.Name = "menuItem_OpenDataBase";
        editMenuItem.Size = new System.Drawing.Size(157, 22);
        editMenuItem.Text = "打开素材库...";
        editMenuItem.Click += OpenLibraryMenuClick;
        // 
        // folderSeparator
        // 
        folderSeparator.Name = "toolStripSeparator8";
        folderSeparator.Size = new System.Drawing.Size(154, 6);
        // 
        // viewMenuItem
        // 
        viewMenuItem.Name = "menuItem_ImportDataBase";
        viewMenuItem.Size = new System.Drawing.Size(157, 22);
        viewMenuItem.Text = "导入素材库...";
        viewMenuItem.Click += ImportLibraryMenuClick;
        // 
        // selectAllItem
        // 
        selectAllItem.Image = (System.Drawing.Image)resources.GetObject("menuItem_ImportWordFiles.Image");
        selectAllItem.Name = "menuItem_ImportWordFiles";
        selectAllItem.Size = new System.Drawing.Size(157, 22);
        selectAllItem.Text = "批量导入文档...";
        selectAllItem.Click += ImportDocuments;
        // 
        // toolsMenuItem
        // 
        toolsMenuItem.Name = "menuItem_ExportDataBase";
        toolsMenuItem.Size = new System.Drawing.Size(157, 22);
        toolsMenuItem.Text = "导出素材库...";
        toolsMenuItem.Click += ExportLibrary;
        // 
        // fileMenuSeparator
        // 
        fileMenuSeparator.Name = "toolStripSeparator1";
        fileMenuSeparator.Size = new System.Drawing.Size(154, 6);
        // 
        // newDatabaseMenuItem
        // 
        newDatabaseMenuItem.Name = "打印预览ToolStripMenuItem";
        newDatabaseMenuItem.Size = new System.Drawing.Size(157, 22);
        newDatabaseMenuItem.Text = "打印预览";
        newDatabaseMenuItem.Visible = false;
        // 
        // openDatabaseMenuItem
        // 
        openDatabaseMenuItem.Name = "页面设置ToolStripMenuItem";
        openDatabaseMenuItem.Size = new System.Drawing.Size(157, 22);
        openDatabaseMenuItem.Text = "页面设置";
        openDatabaseMenuItem.Visible = false;
        // 
        // closeDatabaseMenuItem
        // 
        closeDatabaseMenuItem.Name = "打印ToolStripMenuItem";
        closeDatabaseMenuItem.Size = new System.Drawing.Size(157, 22);
        closeDatabaseMenuItem.Text = "打印";
        closeDatabaseMenuItem.Visible = false;
        // 
        // openSeparator
        // 
        openSeparator.Name = "toolStripSeparator2";
        openSeparator.Size = new System.Drawing.Size(154, 6);
        openSeparator.Visible = false;
        // 
        // importMenuItem
        // 
        importMenuItem.Name = "menuItem_Exit";
        importMenuItem.Size = new System.Drawing.Size(157, 22);
        importMenuItem.Text = "退出";
        importMenuItem.Click += ExitApplication;
        // 
        // moveUpMenuItem
        // 
        moveUpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { moveDownMenuItem, sortMenuItem, collapseMenuItem, expandMenuItem, linkMenuItem });
        moveUpMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F);
        moveUpMenuItem.Name = "素材ToolStripMenuItem";
        moveUpMenuItem.Size = new System.Drawing.Size(60, 21);
        moveUpMenuItem.Text = "素材(&A)";
        // 
        // moveDownMenuItem
        // 
        moveDownMenuItem.Name = "menuItem_AddOutline";
        moveDownMenuItem.ShortcutKeys = Keys.LButton | Keys.ShiftKey | Keys.Space | Keys.Control;
        moveDownMenuItem.Size = new System.Drawing.Size(192, 22);
        moveDownMenuItem.Text = "新增提纲";
        moveDownMenuItem.Click += OnNewOutlineClick;
        // 
        // sortMenuItem
        // 
        sortMenuItem.Name = "menuItem_AddSentence";
        sortMenuItem.ShortcutKeys = Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control;
        sortMenuItem.Size = new System.Drawing.Size(192, 22);
        sortMenuItem.Text = "新增词句";
        sortMenuItem.Click += OnNewSentenceClick;
        // 
        // collapseMenuItem
        // 
        collapseMenuItem.Name = "menuItem_AddSentenceStructure";
        collapseMenuItem.ShortcutKeys = Keys.LButton | Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control;
        collapseMenuItem.Size = new System.Drawing.Size(192, 22);
        collapseMenuItem.Text = "新增句式";
        collapseMenuItem.Click += OnNewSentenceStructureClick;
        // 
        // expandMenuItem
        // 
        expandMenuItem.Name = "menuItem_AddWord";
        expandMenuItem.ShortcutKeys = Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Control;
        expandMenuItem.Size = new System.Drawing.Size(192, 22);
        expandMenuItem.Text = "新增词汇搭配";
        expandMenuItem.Click += OnNewWordClick;
        // 
        // linkMenuItem
        // 
        linkMenuItem.Name = "menuItem_AddArticle";
        linkMenuItem.ShortcutKeys = Keys.LButton | Keys.MButton | Keys.ShiftKey | Keys.Space | Keys.Control;
        linkMenuItem.Size = new System.Drawing.Size(192, 22);
        linkMenuItem.Text = "新增全文";
        linkMenuItem.Click += OnNewArticleClick;
        // 
        // exportMenuItem
        // 
        exportMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { aboutMenuItem, backupMenuItem, editSeparator, copyMenuItem });
        exportMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F);
        exportMenuItem.Name = "工具ToolStripMenuItem";
        exportMenuItem.Size = new System.Drawing.Size(59, 21);
        exportMenuItem.Text = "工具(&T)";
        // 
        // aboutMenuItem
        // 
        aboutMenuItem.Name = "toolStripMenuItem_vacuumDatabase";
        aboutMenuItem.Size = new System.Drawing.Size(172, 22);
        aboutMenuItem.Text = "压缩素材库文件";
        aboutMenuItem.Click += CompressLibrary_Click;
        // 
        // backupMenuItem
        // 
        backupMenuItem.Name = "menuItem_GetNewDB";
        backupMenuItem.Size = new System.Drawing.Size(172, 22);
        backupMenuItem.Text = "下载素材库扩充包";
        backupMenuItem.Click += ShowHelpDialog;
        // 
        // editSeparator
        // 
        editSeparator.Name = "toolStripSeparator4";
        editSeparator.Size = new System.Drawing.Size(169, 6);
        // 
        // copyMenuItem
        // 
        copyMenuItem.Name = "menuItem_Settings";
        copyMenuItem.Size = new System.Drawing.Size(172, 22);
        copyMenuItem.Text = "选项...";
        copyMenuItem.Click += OnShowSettingsClick;
        // 
        // pasteMenuItem
        // 
        pasteMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { insertMenuItem, deleteMenuItem, favoriteMenuItem, toolsSeparator, optionsMenuItem });
        pasteMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F);
        pasteMenuItem.Name = "menuItem_Help";
        pasteMenuItem.Size = new System.Drawing.Size(61, 21);
        pasteMenuItem.Text = "帮助(&H)";
        // 
        // insertMenuItem
        // 
        insertMenuItem.Name = "menuItem_Tutorial";
        insertMenuItem.ShortcutKeys = Keys.F1;
        insertMenuItem.Size = new System.Drawing.Size(172, 22);
        insertMenuItem.Text = "使用教程";
        insertMenuItem.Click += OpenHomepage;
        // 
        // deleteMenuItem
        // 
        deleteMenuItem.Name = "menuItem_WeiXin";
        deleteMenuItem.Size = new System.Drawing.Size(172, 22);
        deleteMenuItem.Text = "微信公众号";
        deleteMenuItem.Click += ShowOptionsDialog;
        // 
        // favoriteMenuItem
        // 
        favoriteMenuItem.Name = "menuItem_GetNewVersion";
        favoriteMenuItem.Size = new System.Drawing.Size(172, 22);
        favoriteMenuItem.Text = "获取软件最新版本";
        favoriteMenuItem.Click += ShowPreferences;
        // 
        // toolsSeparator
        // 
        toolsSeparator.Name = "toolStripSeparator5";
        toolsSeparator.Size = new System.Drawing.Size(169, 6);
        // 
        // optionsMenuItem
        // 
        optionsMenuItem.Name = "menuItem_About";
        optionsMenuItem.Size = new System.Drawing.Size(172, 22);
        optionsMenuItem.Text = "关于";
        optionsMenuItem.Click += ShowAboutDialog;
        // 
        // toolStrip
        // 
        toolStrip.AutoSize = false;
        toolStrip.BackColor = System.Drawing.Color.White;
        toolStrip.Font = new System.Drawing.Font("微软雅黑", 10F);
        toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { databaseMenuButton, databaseSeparator, searchCategoryButton, listSeparator, toolbarButton, categorySeparator, saveButton, toolbarSeparator, searchButton, helpSeparator, helpButton, blurSeparator, printButton });
        toolStrip.Location = new System.Drawing.Point(0, 25);
        toolStrip.Name = "toolStrip1";
        toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        toolStrip.Size = new System.Drawing.Size(1184, 30);
        toolStrip.TabIndex = 6;
        toolStrip.Text = "toolStrip1";
        // 
        // databaseMenuButton
        // 
        databaseMenuButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        databaseMenuButton.Image = (System.Drawing.Image)resources.GetObject("toolStripDropDownButton_CurrDataBase.Image");
        databaseMenuButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        databaseMenuButton.Name = "toolStripDropDownButton_CurrDataBase";
        databaseMenuButton.Size = new System.Drawing.Size(108, 27);
        databaseMenuButton.Text = "当前素材库";
        databaseMenuButton.ToolTipText = "当前素材库";
        databaseMenuButton.DropDownOpening += DatabaseMenuButton_DropDownOpening;
        // 
        // databaseSeparator
        // 
        databaseSeparator.AutoSize = false;
        databaseSeparator.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        databaseSeparator.Name = "toolStripSeparator12";
        databaseSeparator.Size = new System.Drawing.Size(6, 25);
        // 
        // searchCategoryButton
        // 
        searchCategoryButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tagItemMenu, recentMenuItem, pinMenuItem, fullTextMenuItem, helpMenuItem });
        searchCategoryButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        searchCategoryButton.Image = (System.Drawing.Image)resources.GetObject("toolStripDropDownButton1.Image");
        searchCategoryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        searchCategoryButton.Name = "toolStripDropDownButton1";
        searchCategoryButton.Size = new System.Drawing.Size(94, 27);
        searchCategoryButton.Text = "新增素材";
        // 
        // tagItemMenu
        // 
        tagItemMenu.Font = new System.Drawing.Font("微软雅黑", 10F);
        tagItemMenu.Name = "toolStripMenuItem_AddOutline";
        tagItemMenu.Size = new System.Drawing.Size(162, 24);
        tagItemMenu.Text = "新增提纲";
        tagItemMenu.Click += OnNewOutlineClick;
        // 
        // recentMenuItem
        // 
        recentMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        recentMenuItem.Name = "toolStripMenuItem_AddSentence";
        recentMenuItem.Size = new System.Drawing.Size(162, 24);
        recentMenuItem.Text = "新增词句";
        recentMenuItem.Click += OnNewSentenceClick;
        // 
        // pinMenuItem
        // 
        pinMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        pinMenuItem.Name = "toolStripMenuItem_AddSentenceStructure";
        pinMenuItem.Size = new System.Drawing.Size(162, 24);
        pinMenuItem.Text = "新增句式";
        pinMenuItem.Click += OnNewSentenceStructureClick;
        // 
        // fullTextMenuItem
        // 
        fullTextMenuItem.Name = "toolStripMenuItem_AddWords";
        fullTextMenuItem.Size = new System.Drawing.Size(162, 24);
        fullTextMenuItem.Text = "新增词汇搭配";
        fullTextMenuItem.Click += OnNewWordClick;
        // 
        // helpMenuItem
        // 
        helpMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        helpMenuItem.Name = "toolStripMenuItem_AddArticle";
        helpMenuItem.Size = new System.Drawing.Size(162, 24);
        helpMenuItem.Text = "新增全文";
        helpMenuItem.Click += OnNewArticleClick;
        // 
        // listSeparator
        // 
        listSeparator.AutoSize = false;
        listSeparator.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        listSeparator.Name = "toolStripSeparator6";
        listSeparator.Size = new System.Drawing.Size(6, 25);
        // 
        // toolbarButton
        // 
        toolbarButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        toolbarButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton_ImportDataBase.Image");
        toolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolbarButton.Name = "toolStripButton_ImportDataBase";
        toolbarButton.Size = new System.Drawing.Size(99, 27);
        toolbarButton.Text = "导入素材库";
        toolbarButton.Visible = false;
        toolbarButton.Click += ImportFromToolbar;
        // 
        // categorySeparator
        // 
        categorySeparator.AutoSize = false;
        categorySeparator.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        categorySeparator.Name = "toolStripSeparator7";
        categorySeparator.Size = new System.Drawing.Size(6, 25);
        categorySeparator.Visible = false;
        // 
        // saveButton
        // 
        saveButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton_ImportDocuments.Image");
        saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        saveButton.Name = "toolStripButton_ImportDocuments";
        saveButton.Size = new System.Drawing.Size(113, 27);
        saveButton.Text = "批量导入文档";
        saveButton.Click += ImportDocuments;
        // 
        // toolbarSeparator
        // 
        toolbarSeparator.AutoSize = false;
        toolbarSeparator.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        toolbarSeparator.Name = "toolStripSeparator13";
        toolbarSeparator.Size = new System.Drawing.Size(6, 25);
        // 
        // searchButton
        // 
        searchButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        searchButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton_WeiXin.Image");
        searchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        searchButton.Name = "toolStripButton_WeiXin";
        searchButton.Size = new System.Drawing.Size(99, 27);
        searchButton.Text = "微信公众号";
        searchButton.Click += ShowSetup;
        // 
        // helpSeparator
        // 
        helpSeparator.AutoSize = false;
        helpSeparator.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        helpSeparator.Name = "toolStripSeparator14";
        helpSeparator.Size = new System.Drawing.Size(6, 25);
        // 
        // helpButton
        // 
        helpButton.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
        helpButton.ForeColor = System.Drawing.Color.Blue;
        helpButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton_GetGWDB.Image");
        helpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        helpButton.Name = "toolStripButton_GetGWDB";
        helpButton.Size = new System.Drawing.Size(169, 27);
        helpButton.Text = "下载最新素材库扩充包";
        helpButton.Click += ShowHelp_Click;
        // 
        // blurSeparator
        // 
        blurSeparator.AutoSize = false;
        blurSeparator.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        blurSeparator.Name = "toolStripSeparator16";
        blurSeparator.Size = new System.Drawing.Size(6, 25);
        // 
        // printButton
        // 
        printButton.Image = (System.Drawing.Image)resources.GetObject("toolStripButton_Help.Image");
        printButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        printButton.Name = "toolStripButton_Help";
        printButton.Size = new System.Drawing.Size(85, 27);
        printButton.Text = "By MiveRo";
        printButton.ToolTipText = "By MiveRo";
        printButton.Click += Homepage_Click;
        // 
        // iconList
        // 
        iconList.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
        iconList.TransparentColor = System.Drawing.Color.White;
        iconList.Images.SetKeyName(0, "iconfinder_language_326663.png");
        // 
        // ItemContextMenu
        // 
        ItemContextMenu.Font = new System.Drawing.Font("微软雅黑", 9F);
        ItemContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { listRemoveMenuItem });
        ItemContextMenu.Name = "contextMenuStrip_ListView";
        ItemContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        ItemContextMenu.Size = new System.Drawing.Size(173, 26);
        // 
        // listRemoveMenuItem
        // 
        listRemoveMenuItem.Name = "menuItem_DeleteFromFavoriteTags";
        listRemoveMenuItem.Size = new System.Drawing.Size(172, 22);
        listRemoveMenuItem.Text = "从常用标签中移除";
        listRemoveMenuItem.Click += OnRemoveFavoriteTagClick;
        // 
        // searchScopeButton
        // 
        searchScopeButton.BackColor = System.Drawing.SystemColors.Control;
        searchScopeButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        searchScopeButton.Location = new System.Drawing.Point(891, 3);
        searchScopeButton.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
        searchScopeButton.Name = "button_Search";
        searchScopeButton.Size = new System.Drawing.Size(115, 28);
        searchScopeButton.TabIndex = 9;
        searchScopeButton.Text = "本地检索";
        searchScopeButton.UseVisualStyleBackColor = true;
        searchScopeButton.Click += OnSearchClick;
        // 
        // folderContextMenu
        // 
        folderContextMenu.Font = new System.Drawing.Font("微软雅黑", 9F);
        folderContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { newFolderMenuItem, nodeSeparator, titleScopeMenuItem, fullTextScopeMenuItem, categoryScopeMenuItem, titleMenuItem, customScopeMenuItem });
        folderContextMenu.Name = "contextMenuStrip_SearchContentType";
        folderContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        folderContextMenu.ShowImageMargin = false;
        folderContextMenu.Size = new System.Drawing.Size(137, 154);
        // 
        // newFolderMenuItem
        // 
        newFolderMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
        newFolderMenuItem.Name = "menuItem_SearchAllTypes";
        newFolderMenuItem.Size = new System.Drawing.Size(136, 24);
        newFolderMenuItem.Text = "本地检索";
        newFolderMenuItem.Click += OnLocalScopeClick;
        // 
        // nodeSeparator
        // 
        nodeSeparator.Name = "toolStripSeparator3";
        nodeSeparator.Size = new System.Drawing.Size(133, 6);
        // 
        // titleScopeMenuItem
        // 
        titleScopeMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
        titleScopeMenuItem.Name = "menuItem_SearchOutlines";
        titleScopeMenuItem.Size = new System.Drawing.Size(136, 24);
        titleScopeMenuItem.Text = "检索提纲";
        titleScopeMenuItem.Click += OnTitleScopeClick;
        // 
        // fullTextScopeMenuItem
        // 
        fullTextScopeMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
        fullTextScopeMenuItem.Name = "menuItem_SearchSentences";
        fullTextScopeMenuItem.Size = new System.Drawing.Size(136, 24);
        fullTextScopeMenuItem.Text = "检索词句";
        fullTextScopeMenuItem.Click += OnFullTextScopeClick;
        // 
        // categoryScopeMenuItem
        // 
        categoryScopeMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
        categoryScopeMenuItem.Name = "menuItem_SearchSentenceStructures";
        categoryScopeMenuItem.Size = new System.Drawing.Size(136, 24);
        categoryScopeMenuItem.Text = "检索句式";
        categoryScopeMenuItem.Click += OnCategoryScopeClick;
        // 
        // titleMenuItem
        // 
        titleMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
        titleMenuItem.Name = "menuItem_SearchWords";
        titleMenuItem.Size = new System.Drawing.Size(136, 24);
        titleMenuItem.Text = "检索词汇搭配";
        titleMenuItem.Click += OnOptionScopeClick;
        // 
        // customScopeMenuItem
        // 
        customScopeMenuItem.Font = new System.Drawing.Font("微软雅黑", 10F);
        customScopeMenuItem.Name = "menuItem_SearchArticles";
        customScopeMenuItem.Size = new System.Drawing.Size(136, 24);
        customScopeMenuItem.Text = "检索全文";
        customScopeMenuItem.Click += OnFileScopeClick;
        // 
        // scopeMenuButton
        // 
        scopeMenuButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        scopeMenuButton.Location = new System.Drawing.Point(1006, 3);
        scopeMenuButton.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        scopeMenuButton.Name = "button_ChooseSearchType";
        scopeMenuButton.Size = new System.Drawing.Size(23, 28);
        scopeMenuButton.TabIndex = 11;
        scopeMenuButton.Text = "▼";
        scopeMenuButton.UseVisualStyleBackColor = true;
        scopeMenuButton.Click += OnScopeMenuClick;
        // 
        // nodeContextMenu
        // 
        nodeContextMenu.Font = new System.Drawing.Font("微软雅黑", 9F);
        nodeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { hideFolderMenuItem, showMenuItem, hideMenuItem, previewMenuItem, flipMenuItem, showAllMenuItem, showFolderMenuItem, deleteFolderMenuItem });
        nodeContextMenu.Name = "contextMenuStrip_TreeView";
        nodeContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        nodeContextMenu.Size = new System.Drawing.Size(166, 180);
        // 
        // hideFolderMenuItem
        // 
        hideFolderMenuItem.Name = "toolStripMenuItem_CreateNewTag";
        hideFolderMenuItem.Size = new System.Drawing.Size(165, 22);
        hideFolderMenuItem.Text = "新建标签(&N)";
        hideFolderMenuItem.Click += AddChildTag;
        // 
        // showMenuItem
        // 
        showMenuItem.Name = "toolStripMenuItem_setFavoriteTag";
        showMenuItem.Size = new System.Drawing.Size(165, 22);
        showMenuItem.Text = "设为常用标签(&P)";
        showMenuItem.Click += OnShowTagClick;
        // 
        // hideMenuItem
        // 
        hideMenuItem.Name = "toolStripMenuItem_cancelFavoriteTag";
        hideMenuItem.Size = new System.Drawing.Size(165, 22);
        hideMenuItem.Text = "取消常用标签(&U)";
        hideMenuItem.Click += OnHideTagClick;
        // 
        // previewMenuItem
        // 
        previewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { printMenuItem, zoomInMenuItem, zoomOutMenuItem, fitMenuItem, rotateMenuItem });
        previewMenuItem.Name = "新增素材ToolStripMenuItem";
        previewMenuItem.Size = new System.Drawing.Size(165, 22);
        previewMenuItem.Text = "新增素材";
        // 
        // printMenuItem
        // 
        printMenuItem.Name = "新增提纲ToolStripMenuItem";
        printMenuItem.Size = new System.Drawing.Size(148, 22);
        printMenuItem.Text = "新增提纲";
        printMenuItem.Click += NewTaggedOutline_Click;
        // 
        // zoomInMenuItem
        // 
        zoomInMenuItem.Name = "新增词句ToolStripMenuItem";
        zoomInMenuItem.Size = new System.Drawing.Size(148, 22);
        zoomInMenuItem.Text = "新增词句";
        zoomInMenuItem.Click += NewTaggedSentence_Click;
        // 
        // zoomOutMenuItem
        // 
        zoomOutMenuItem.Name = "新增句式ToolStripMenuItem";
        zoomOutMenuItem.Size = new System.Drawing.Size(148, 22);
        zoomOutMenuItem.Text = "新增句式";
        zoomOutMenuItem.Click += NewTaggedSentenceStructure_Click;
        // 
        // fitMenuItem
        // 
        fitMenuItem.Name = "新增词汇搭配ToolStripMenuItem";
        fitMenuItem.Size = new System.Drawing.Size(148, 22);
        fitMenuItem.Text = "新增词汇搭配";
        fitMenuItem.Click += NewTaggedWord_Click;
        // 
        // rotateMenuItem
        // 
        rotateMenuItem.Name = "新增全文ToolStripMenuItem";
        rotateMenuItem.Size = new System.Drawing.Size(148, 22);
        rotateMenuItem.Text = "新增全文";
        rotateMenuItem.Click += NewTaggedArticle_Click;
        // 
        // flipMenuItem
        // 
        flipMenuItem.Name = "导入文档IToolStripMenuItem";
        flipMenuItem.Size = new System.Drawing.Size(165, 22);
        flipMenuItem.Text = "导入文档...(&I)";
        flipMenuItem.Click += ImportDocumentsWithTag_Click;
        // 
        // showAllMenuItem
        // 
        showAllMenuItem.Name = "toolStripMenuItem_outputDataBaseByTag";
        showAllMenuItem.Size = new System.Drawing.Size(165, 22);
        showAllMenuItem.Text = "导出...(&O)";
        showAllMenuItem.Click += ExportSelectedTagNode_Click;
        // 
        // showFolderMenuItem
        // 
        showFolderMenuItem.Name = "toolStripMenuItem_RenameTag";
        showFolderMenuItem.Size = new System.Drawing.Size(165, 22);
        showFolderMenuItem.Text = "重命名(&R)";
        showFolderMenuItem.Click += BeginTagRename;
        // 
        // deleteFolderMenuItem
        // 
        deleteFolderMenuItem.Name = "toolStripMenuItem_DeleteTag";
        deleteFolderMenuItem.Size = new System.Drawing.Size(165, 22);
        deleteFolderMenuItem.Text = "删除(&D)";
        deleteFolderMenuItem.Click += DeleteSelectedTag;
        // 
        // statusBar
        // 
        statusBar.BackColor = System.Drawing.Color.Transparent;
        statusBar.Dock = System.Windows.Forms.DockStyle.Fill;
        statusBar.Font = new System.Drawing.Font("微软雅黑", 9F);
        statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { pathLabel, statusLabel, databaseLabel });
        statusBar.Location = new System.Drawing.Point(0, 660);
        statusBar.Name = "statusStrip1";
        statusBar.ShowItemToolTips = true;
        statusBar.Size = new System.Drawing.Size(1184, 22);
        statusBar.TabIndex = 12;
        statusBar.Text = "statusStrip1";
        // 
        // pathLabel
        // 
        pathLabel.AutoSize = false;
        pathLabel.AutoToolTip = true;
        pathLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        pathLabel.Name = "statusLabel_CurrentDataBase";
        pathLabel.Size = new System.Drawing.Size(270, 17);
        pathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // statusLabel
        // 
        statusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        statusLabel.ForeColor = System.Drawing.Color.Red;
        statusLabel.Name = "statusLabel";
        statusLabel.Size = new System.Drawing.Size(740, 17);
        statusLabel.Spring = true;
        // 
        // databaseLabel
        // 
        databaseLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        databaseLabel.ForeColor = System.Drawing.Color.Blue;
        databaseLabel.IsLink = true;
        databaseLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
        databaseLabel.Name = "toolStripStatusLabel_WX";
        databaseLabel.Size = new System.Drawing.Size(128, 17);
        databaseLabel.Text = "下载最新素材库扩充包";
        databaseLabel.VisitedLinkColor = System.Drawing.Color.Blue;
        databaseLabel.Click += ShowHelp_Click;
        // 
        // GridContextMenu
        // 
        GridContextMenu.Font = new System.Drawing.Font("微软雅黑", 9F);
        GridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { TagMenuItem, TagMenuSeparator, tagAddMenuItem, EditMenuItem, DeleteMenuItem, webSeparator, tagRenameMenuItem });
        GridContextMenu.Name = "contextMenuStrip_DataGridView";
        GridContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        GridContextMenu.Size = new System.Drawing.Size(167, 126);
        // 
        // TagMenuItem
        // 
        TagMenuItem.Name = "toolStripMenuItem_OpenArticle";
        TagMenuItem.Size = new System.Drawing.Size(166, 22);
        TagMenuItem.Text = "在新窗口打开(&O)";
        TagMenuItem.Click += OpenSelectedRowInNewWindow;
        // 
        // TagMenuSeparator
        // 
        TagMenuSeparator.Name = "toolStripSeparator_OpenArticle";
        TagMenuSeparator.Size = new System.Drawing.Size(163, 6);
        // 
        // tagAddMenuItem
        // 
        tagAddMenuItem.Name = "toolStripMenuItem_Copy";
        tagAddMenuItem.Size = new System.Drawing.Size(166, 22);
        tagAddMenuItem.Text = "复制(&C)";
        tagAddMenuItem.Click += CopyCurrentCell;
        // 
        // EditMenuItem
        // 
        EditMenuItem.Name = "toolStripMenuItem_Edit";
        EditMenuItem.Size = new System.Drawing.Size(166, 22);
        EditMenuItem.Text = "编辑(&E)";
        EditMenuItem.Click += BeginCellEdit;
        // 
        // DeleteMenuItem
        // 
        DeleteMenuItem.Name = "百度搜索ToolStripMenuItem";
        DeleteMenuItem.Size = new System.Drawing.Size(166, 22);
        DeleteMenuItem.Text = "百度搜索...";
        DeleteMenuItem.Click += SearchCellOnWeb_Click;
        // 
        // webSeparator
        // 
        webSeparator.Name = "toolStripSeparator15";
        webSeparator.Size = new System.Drawing.Size(163, 6);
        // 
        // tagRenameMenuItem
        // 
        tagRenameMenuItem.Name = "toolStripMenuItem_Delete";
        tagRenameMenuItem.Size = new System.Drawing.Size(166, 22);
        tagRenameMenuItem.Text = "删除(&D)";
        tagRenameMenuItem.Click += DeleteCurrentRow;
        // 
        // CategoryButton
        // 
        CategoryButton.AutoEllipsis = true;
        CategoryButton.BackColor = System.Drawing.SystemColors.Control;
        CategoryButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        CategoryButton.Location = new System.Drawing.Point(1037, 3);
        CategoryButton.Margin = new System.Windows.Forms.Padding(5, 3, 0, 3);
        CategoryButton.Name = "button_SearchInBaidu";
        CategoryButton.Size = new System.Drawing.Size(115, 28);
        CategoryButton.TabIndex = 9;
        CategoryButton.Text = "搜索政府网站";
        CategoryButton.UseVisualStyleBackColor = true;
        CategoryButton.Click += OnWebSearchClick;
        // 
        // CategoryMenuButton
        // 
        CategoryMenuButton.Font = new System.Drawing.Font("微软雅黑", 10F);
        CategoryMenuButton.Location = new System.Drawing.Point(1152, 3);
        CategoryMenuButton.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        CategoryMenuButton.Name = "button_ChooseWebSearchType";
        CategoryMenuButton.Size = new System.Drawing.Size(23, 28);
        CategoryMenuButton.TabIndex = 13;
        CategoryMenuButton.Text = "▼";
        CategoryMenuButton.UseVisualStyleBackColor = true;
        CategoryMenuButton.Click += BuildCategoryMenu;
        // 
        // CategoryContextMenu
        // 
        CategoryContextMenu.Font = new System.Drawing.Font("微软雅黑", 10F);
        CategoryContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cutMenuItem, editContextSeparator, resetMenuItem, saveLayoutMenuItem, redoMenuItem, copyTextMenuItem, loadLayoutMenuItem, dataMenuItem, pasteTextMenuItem, cutItem, selectAllMenuItem, clearMenuItem, importDataMenuItem, copyItem, exportDataMenuItem, lockMenuItem, hintSeparator, findMenuItem });
        CategoryContextMenu.Name = "contextMenuStrip_WebSearchType";
        CategoryContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        CategoryContextMenu.ShowImageMargin = false;
        CategoryContextMenu.Size = new System.Drawing.Size(194, 400);
        // 
        // cutMenuItem
        // 
        cutMenuItem.CheckOnClick = true;
        cutMenuItem.Name = "toolStripMenuItem_SearchAllWeb";
        cutMenuItem.Size = new System.Drawing.Size(193, 24);
        cutMenuItem.Text = "百度搜索";
        cutMenuItem.Click += OnCategoryItemClick;
        // 
        // editContextSeparator
        // 
        editContextSeparator.Name = "toolStripSeparator9";
        editContextSeparator.Size = new System.Drawing.Size(190, 6);
        // 
        // resetMenuItem
        // 
        resetMenuItem.Name = "搜索重要讲话标题ToolStripMenuItem";
        resetMenuItem.Size = new System.Drawing.Size(193, 24);
        resetMenuItem.Text = "搜索重要讲话（标题）";
        resetMenuItem.Click += OnCategoryItemClick;
        // 
        // saveLayoutMenuItem
        // 
        saveLayoutMenuItem.Name = "搜索重要讲话正文ToolStripMenuItem";
        saveLayoutMenuItem.Size = new System.Drawing.Size(193, 24);
        saveLayoutMenuItem.Text = "搜索重要讲话（正文）";
        saveLayoutMenuItem.Click += OnCategoryItemClick;
        // 
        // redoMenuItem
        // 
        redoMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { pasteItem, deleteTextMenuItem });
        redoMenuItem.Enabled = false;
        redoMenuItem.Name = "toolStripMenuItem_SearchHighSpeak";
        redoMenuItem.Size = new System.Drawing.Size(193, 24);
        redoMenuItem.Text = "搜索重要讲话";
        redoMenuItem.Visible = false;
        // 
        // pasteItem
        // 
        pasteItem.Name = "toolStripMenuItem_SearchHighSpeak_Title";
        pasteItem.Size = new System.Drawing.Size(134, 24);
        pasteItem.Text = "搜索标题";
        // 
        // deleteTextMenuItem
        // 
        deleteTextMenuItem.Name = "toolStripMenuItem_SearchHighSpeak_Content";
        deleteTextMenuItem.Size = new System.Drawing.Size(134, 24);
        deleteTextMenuItem.Text = "搜索内容";
        // 
        // copyTextMenuItem
        // 
        copyTextMenuItem.Checked = true;
        copyTextMenuItem.CheckOnClick = true;
        copyTextMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        copyTextMenuItem.Name = "toolStripMenuItem_SearchGovCN";
        copyTextMenuItem.Size = new System.Drawing.Size(193, 24);
        copyTextMenuItem.Text = "搜索政府网站";
        copyTextMenuItem.Click += OnCategoryItemClick;
        // 
        // loadLayoutMenuItem
        // 
        loadLayoutMenuItem.Name = "搜索政策文件ToolStripMenuItem1";
        loadLayoutMenuItem.Size = new System.Drawing.Size(193, 24);
        loadLayoutMenuItem.Text = "搜索政策文件";
        loadLayoutMenuItem.Click += OnCategoryItemClick;
        // 
        // dataMenuItem
        // 
        dataMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { sortDataMenuItem, filterMenuItem });
        dataMenuItem.Enabled = false;
        dataMenuItem.Name = "搜索政策文件ToolStripMenuItem";
        dataMenuItem.Size = new System.Drawing.Size(193, 24);
        dataMenuItem.Text = "搜索政策文件";
        dataMenuItem.Visible = false;
        // 
        // sortDataMenuItem
        // 
        sortDataMenuItem.Name = "搜索政策文件ToolStripMenuItem_搜索标题";
        sortDataMenuItem.Size = new System.Drawing.Size(134, 24);
        sortDataMenuItem.Text = "搜索标题";
        // 
        // filterMenuItem
        // 
        filterMenuItem.Name = "搜索政策文件ToolStripMenuItem_搜索正文";
        filterMenuItem.Size = new System.Drawing.Size(134, 24);
        filterMenuItem.Text = "搜索正文";
        // 
        // pasteTextMenuItem
        // 
        pasteTextMenuItem.CheckOnClick = true;
        pasteTextMenuItem.Name = "toolStripMenuItem_SearchInPeolpleCN";
        pasteTextMenuItem.Size = new System.Drawing.Size(193, 24);
        pasteTextMenuItem.Text = "搜索人民网";
        pasteTextMenuItem.Click += OnCategoryItemClick;
        // 
        // cutItem
        // 
        cutItem.Name = "toolStripMenuItem_SearchPeolpleOpinion";
        cutItem.Size = new System.Drawing.Size(193, 24);
        cutItem.Text = "搜索评论文章";
        cutItem.Click += OnCategoryItemClick;
        // 
        // selectAllMenuItem
        // 
        selectAllMenuItem.CheckOnClick = true;
        selectAllMenuItem.Name = "toolStripMenuItem_SearchInXinhuanet";
        selectAllMenuItem.Size = new System.Drawing.Size(193, 24);
        selectAllMenuItem.Text = "搜索新华网";
        selectAllMenuItem.Click += OnCategoryItemClick;
        // 
        // clearMenuItem
        // 
        clearMenuItem.CheckOnClick = true;
        clearMenuItem.Name = "toolStripMenuItem_SearchInQSTheory";
        clearMenuItem.Size = new System.Drawing.Size(193, 24);
        clearMenuItem.Text = "搜索求是网";
        clearMenuItem.Click += OnCategoryItemClick;
        // 
        // importDataMenuItem
        // 
        importDataMenuItem.Name = "搜索半月谈ToolStripMenuItem";
        importDataMenuItem.Size = new System.Drawing.Size(193, 24);
        importDataMenuItem.Text = "搜索半月谈";
        importDataMenuItem.Click += OnCategoryItemClick;
        // 
        // copyItem
        // 
        copyItem.Name = "toolStripMenuItem_SearchBaiduNews";
        copyItem.Size = new System.Drawing.Size(193, 24);
        copyItem.Text = "搜索百度新闻";
        copyItem.Click += OnCategoryItemClick;
        // 
        // exportDataMenuItem
        // 
        exportDataMenuItem.Name = "搜索微信文章ToolStripMenuItem";
        exportDataMenuItem.Size = new System.Drawing.Size(193, 24);
        exportDataMenuItem.Text = "搜索微信文章";
        exportDataMenuItem.Click += OnCategoryItemClick;
        // 
        // lockMenuItem
        // 
        lockMenuItem.Name = "搜索学校网站ToolStripMenuItem";
        lockMenuItem.Size = new System.Drawing.Size(193, 24);
        lockMenuItem.Text = "搜索学校网站";
        // 
        // hintSeparator
        // 
        hintSeparator.Name = "toolStripSeparator10";
        hintSeparator.Size = new System.Drawing.Size(190, 6);
        // 
        // findMenuItem
        // 
        findMenuItem.Name = "toolStripMenuItem_MultipleWebSearch";
        findMenuItem.Size = new System.Drawing.Size(193, 24);
        findMenuItem.Text = "多渠道搜索";
        findMenuItem.Click += OnCategoryItemClick;
        // 
        // ArticleContextMenu
        // 
        ArticleContextMenu.Font = new System.Drawing.Font("微软雅黑", 9F);
        ArticleContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { closeMenuItem, statusSeparator, undoMenuItem });
        ArticleContextMenu.Name = "contextMenuStrip_ListBox";
        ArticleContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        ArticleContextMenu.Size = new System.Drawing.Size(167, 54);
        // 
        // closeMenuItem
        // 
        closeMenuItem.Name = "toolStripMenuItem_OpenNewForm";
        closeMenuItem.Size = new System.Drawing.Size(166, 22);
        closeMenuItem.Text = "在新窗口打开(&O)";
        closeMenuItem.Click += OpenInNewWindow_Click;
        // 
        // statusSeparator
        // 
        statusSeparator.Name = "toolStripSeparator11";
        statusSeparator.Size = new System.Drawing.Size(163, 6);
        // 
        // undoMenuItem
        // 
        undoMenuItem.Name = "toolStripMenuItem_DeleteArticle";
        undoMenuItem.Size = new System.Drawing.Size(166, 22);
        undoMenuItem.Text = "删除(&D)";
        undoMenuItem.Click += DeleteSelectedArticle;
        // 
        // statusContextMenu
        // 
        statusContextMenu.Font = new System.Drawing.Font("微软雅黑", 9F);
        statusContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { copyPathMenuItem, openFolderMenuItem, cropMenuItem, blurMenuItem, hideAllMenuItem, refreshMenuItem, deleteNodeItem });
        statusContextMenu.Name = "contextMenuStrip_ListView2";
        statusContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        statusContextMenu.Size = new System.Drawing.Size(166, 158);
        // 
        // copyPathMenuItem
        // 
        copyPathMenuItem.Name = "toolStripMenuItem_setFavoriteTaginMatchedTags";
        copyPathMenuItem.Size = new System.Drawing.Size(165, 22);
        copyPathMenuItem.Text = "设为常用标签(&P)";
        copyPathMenuItem.Click += AddTagShortcut_Click;
        // 
        // openFolderMenuItem
        // 
        openFolderMenuItem.Name = "toolStripMenuItem_cancelFavoriteTaginMatchedTags";
        openFolderMenuItem.Size = new System.Drawing.Size(165, 22);
        openFolderMenuItem.Text = "取消常用标签(&U)";
        openFolderMenuItem.Click += RemoveTagShortcut_Click;
        // 
        // cropMenuItem
        // 
        cropMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newOutlineMenuItem, colorMenuItem, grayMenuItem, invertMenuItem, sharpenMenuItem });
        cropMenuItem.Name = "新增素材ToolStripMenuItem1";
        cropMenuItem.Size = new System.Drawing.Size(165, 22);
        cropMenuItem.Text = "新增素材";
        // 
        // newOutlineMenuItem
        // 
        newOutlineMenuItem.Name = "新增提纲ToolStripMenuItem1";
        newOutlineMenuItem.Size = new System.Drawing.Size(148, 22);
        newOutlineMenuItem.Text = "新增提纲";
        newOutlineMenuItem.Click += NewTaggedOutline_Click;
        // 
        // colorMenuItem
        // 
        colorMenuItem.Name = "新增词句ToolStripMenuItem1";
        colorMenuItem.Size = new System.Drawing.Size(148, 22);
        colorMenuItem.Text = "新增词句";
        colorMenuItem.Click += NewTaggedSentence_Click;
        // 
        // grayMenuItem
        // 
        grayMenuItem.Name = "新增句式ToolStripMenuItem1";
        grayMenuItem.Size = new System.Drawing.Size(148, 22);
        grayMenuItem.Text = "新增句式";
        grayMenuItem.Click += NewTaggedSentenceStructure_Click;
        // 
        // invertMenuItem
        // 
        invertMenuItem.Name = "新增词汇搭配ToolStripMenuItem1";
        invertMenuItem.Size = new System.Drawing.Size(148, 22);
        invertMenuItem.Text = "新增词汇搭配";
        invertMenuItem.Click += NewTaggedWord_Click;
        // 
        // sharpenMenuItem
        // 
        sharpenMenuItem.Name = "新增全文ToolStripMenuItem1";
        sharpenMenuItem.Size = new System.Drawing.Size(148, 22);
        sharpenMenuItem.Text = "新增全文";
        sharpenMenuItem.Click += NewTaggedArticle_Click;
        // 
        // blurMenuItem
        // 
        blurMenuItem.Name = "导入文档IToolStripMenuItem1";
        blurMenuItem.Size = new System.Drawing.Size(165, 22);
        blurMenuItem.Text = "导入文档...(&I)";
        blurMenuItem.Click += ImportDocumentsWithTag_Click;
        // 
        // hideAllMenuItem
        // 
        hideAllMenuItem.Name = "toolStripMenuItem_outputDataBaseByTagInMatchedTags";
        hideAllMenuItem.Size = new System.Drawing.Size(165, 22);
        hideAllMenuItem.Text = "导出...(&O)";
        hideAllMenuItem.Click += ExportSelectedTag_Click;
        // 
        // refreshMenuItem
        // 
        refreshMenuItem.Name = "toolStripMenuItem_RenameTaginMatchedTags";
        refreshMenuItem.Size = new System.Drawing.Size(165, 22);
        refreshMenuItem.Text = "重命名(&R)";
        refreshMenuItem.Click += RenameTag_Click;
        // 
        // deleteNodeItem
        // 
        deleteNodeItem.Name = "toolStripMenuItem_DeleteTagInMatchedTag";
        deleteNodeItem.Size = new System.Drawing.Size(165, 22);
        deleteNodeItem.Text = "删除(&D)";
        deleteNodeItem.Click += DeleteTag_Click;
        // 
        // bottomLayout
        // 
        bottomLayout.ColumnCount = 1;
        bottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        bottomLayout.Controls.Add(mainSplitter, 0, 1);
        bottomLayout.Controls.Add(statusBar, 0, 2);
        bottomLayout.Controls.Add(rightLayout, 0, 0);
        bottomLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        bottomLayout.Location = new System.Drawing.Point(0, 55);
        bottomLayout.Name = "tableLayoutPanel_Main";
        bottomLayout.RowCount = 3;
        bottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        bottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        bottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        bottomLayout.Size = new System.Drawing.Size(1184, 682);
        bottomLayout.TabIndex = 14;
        // 
        // mainSplitter
        // 
        mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
        mainSplitter.Location = new System.Drawing.Point(7, 43);
        mainSplitter.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
        mainSplitter.Name = "splitContainer_Main";
        // 
        // mainSplitter.Panel1
        // 
        mainSplitter.Panel1.Controls.Add(webSplitter);
        mainSplitter.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
        // 
        // mainSplitter.Panel2
        // 
        mainSplitter.Panel2.Controls.Add(MainTabs);
        mainSplitter.Panel2.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
        mainSplitter.Size = new System.Drawing.Size(1174, 614);
        mainSplitter.SplitterDistance = 202;
        mainSplitter.TabIndex = 7;
        mainSplitter.TabStop = false;
        // 
        // webSplitter
        // 
        webSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
        webSplitter.Location = new System.Drawing.Point(0, 0);
        webSplitter.Name = "splitContainer_TagsContainer";
        webSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // webSplitter.Panel1
        // 
        webSplitter.Panel1.Controls.Add(filterGroup);
        webSplitter.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
        // 
        // webSplitter.Panel2
        // 
        webSplitter.Panel2.Controls.Add(detailGroup);
        webSplitter.Panel2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
        webSplitter.Size = new System.Drawing.Size(200, 614);
        webSplitter.SplitterDistance = 407;
        webSplitter.TabIndex = 1;
        // 
        // filterGroup
        // 
        filterGroup.Controls.Add(TagTree);
        filterGroup.Controls.Add(TagListView);
        filterGroup.Controls.Add(tagSearchBox);
        filterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
        filterGroup.Font = new System.Drawing.Font("微软雅黑", 9F);
        filterGroup.Location = new System.Drawing.Point(0, 0);
        filterGroup.Name = "groupBox1";
        filterGroup.Size = new System.Drawing.Size(200, 406);
        filterGroup.TabIndex = 0;
        filterGroup.TabStop = false;
        filterGroup.Text = "所有标签";
        // 
        // TagTree
        // 
        TagTree.AllowDrop = true;
        TagTree.BackColor = System.Drawing.Color.White;
        TagTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
        TagTree.Dock = System.Windows.Forms.DockStyle.Fill;
        TagTree.Font = new System.Drawing.Font("微软雅黑", 10F);
        TagTree.HideSelection = false;
        TagTree.ImeMode = System.Windows.Forms.ImeMode.On;
        TagTree.Location = new System.Drawing.Point(3, 44);
        TagTree.Name = "treeView_AllTags";
        TagTree.Size = new System.Drawing.Size(194, 359);
        TagTree.TabIndex = 0;
        TagTree.AfterLabelEdit += ApplyTagLabelEdit;
        TagTree.ItemDrag += OnTagTreeItemDrag;
        TagTree.AfterSelect += OnTreeNodeActivated;
        TagTree.NodeMouseClick += OnTreeNodeMouseClick;
        TagTree.DragDrop += TagTreeDragDrop;
        TagTree.DragEnter += TagTreeDragEnter;
        TagTree.DragOver += TagTreeDragOver;
        TagTree.Leave += OnTagTreeLeave;
        TagTree.MouseDown += RememberTagNodeUnderCursor;
        // 
        // TagListView
        // 
        TagListView.BackColor = System.Drawing.Color.White;
        TagListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        TagListView.Dock = System.Windows.Forms.DockStyle.Fill;
        TagListView.Font = new System.Drawing.Font("微软雅黑", 10F);
        TagListView.HideSelection = false;
        TagListView.Location = new System.Drawing.Point(3, 44);
        TagListView.MultiSelect = false;
        TagListView.Name = "listView_MatchedTags";
        TagListView.Size = new System.Drawing.Size(194, 359);
        TagListView.TabIndex = 2;
        TagListView.UseCompatibleStateImageBehavior = false;
        TagListView.View = System.Windows.Forms.View.List;
        TagListView.Visible = false;
        TagListView.AfterLabelEdit += TagListView_AfterLabelEdit;
        TagListView.ItemSelectionChanged += OnTagItemSelected;
        TagListView.MouseClick += OnTagItemClicked;
        TagListView.MouseDown += TagListView_MouseDown;
        // 
        // tagSearchBox
        // 
        tagSearchBox.BackColor = System.Drawing.Color.White;
        tagSearchBox.Dock = System.Windows.Forms.DockStyle.Top;
        tagSearchBox.Font = new System.Drawing.Font("微软雅黑", 10F);
        tagSearchBox.ForeColor = System.Drawing.SystemColors.WindowText;
        tagSearchBox.Placeholder = null;
        tagSearchBox.Location = new System.Drawing.Point(3, 19);
        tagSearchBox.Name = "textBox_SearchTags";
        tagSearchBox.Size = new System.Drawing.Size(194, 25);
        tagSearchBox.TabIndex = 1;
        tagSearchBox.TextChanged += OnTagSearchTextChanged;
        tagSearchBox.Enter += OnTagSearchBoxEnter;
        tagSearchBox.Leave += OnTagSearchBoxLeave;
        // 
        // detailGroup
        // 
        detailGroup.Controls.Add(ItemListView);
        detailGroup.Dock = System.Windows.Forms.DockStyle.Fill;
        detailGroup.Font = new System.Drawing.Font("微软雅黑", 9F);
        detailGroup.Location = new System.Drawing.Point(0, 1);
        detailGroup.Name = "groupBox2";
        detailGroup.Size = new System.Drawing.Size(200, 202);
        detailGroup.TabIndex = 0;
        detailGroup.TabStop = false;
        detailGroup.Text = "常用标签";
        // 
        // ItemListView
        // 
        ItemListView.BackColor = System.Drawing.Color.White;
        ItemListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        ItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
        ItemListView.Font = new System.Drawing.Font("微软雅黑", 10F);
        ItemListView.HideSelection = false;
        ItemListView.Location = new System.Drawing.Point(3, 19);
        ItemListView.MultiSelect = false;
        ItemListView.Name = "listView_FavoriteTags";
        ItemListView.Size = new System.Drawing.Size(194, 180);
        ItemListView.TabIndex = 1;
        ItemListView.UseCompatibleStateImageBehavior = false;
        ItemListView.ItemSelectionChanged += OnFavoriteTagSelected;
        ItemListView.SelectedIndexChanged += OnFavoriteTagsSelectedIndexChanged;
        ItemListView.Leave += OnFavoriteTagsLeave;
        ItemListView.MouseClick += OnFavoriteTagsClick;
        ItemListView.MouseDown += ShowItemListMenu;
        // 
        // MainTabs
        // 
        MainTabs.Controls.Add(localTab);
        MainTabs.Controls.Add(outlinesTab);
        MainTabs.Controls.Add(sentencesTab);
        MainTabs.Controls.Add(sentenceStructuresTab);
        MainTabs.Controls.Add(wordsTab);
        MainTabs.Controls.Add(articlesTab);
        MainTabs.Controls.Add(webTab);
        MainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
        MainTabs.Font = new System.Drawing.Font("微软雅黑", 10F);
        MainTabs.ImageList = iconList;
        MainTabs.Location = new System.Drawing.Point(1, 0);
        MainTabs.Name = "tabControl2";
        MainTabs.Padding = new System.Drawing.Point(12, 5);
        MainTabs.SelectedIndex = 0;
        MainTabs.Size = new System.Drawing.Size(967, 614);
        MainTabs.TabIndex = 0;
        MainTabs.Selected += OnTabSelected;
        MainTabs.KeyUp += HandleGridKeyUp;
        // 
        // localTab
        // 
        localTab.Controls.Add(hintLinkLabel);
        localTab.Controls.Add(AllTypesGrid);
        localTab.ForeColor = System.Drawing.SystemColors.ControlText;
        localTab.Location = new System.Drawing.Point(4, 32);
        localTab.Name = "tabPage3";
        localTab.Padding = new System.Windows.Forms.Padding(3);
        localTab.Size = new System.Drawing.Size(959, 578);
        localTab.TabIndex = 0;
        localTab.Text = "本地检索";
        localTab.UseVisualStyleBackColor = true;
        // 
        // hintLinkLabel
        // 
        hintLinkLabel.BackColor = System.Drawing.SystemColors.Control;
        hintLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        hintLinkLabel.Location = new System.Drawing.Point(3, 3);
        hintLinkLabel.Margin = new System.Windows.Forms.Padding(0);
        hintLinkLabel.Name = "linkLabel_ToggleWebSearch";
        hintLinkLabel.Size = new System.Drawing.Size(953, 572);
        hintLinkLabel.TabIndex = 2;
        hintLinkLabel.TabStop = true;
        hintLinkLabel.Tag = "";
        hintLinkLabel.Text = "网络搜索";
        hintLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        hintLinkLabel.Visible = false;
        hintLinkLabel.LinkClicked += OnHintLinkLabelClicked;
        // 
        // AllTypesGrid
        // 
        AllTypesGrid.AllowUserToAddRows = false;
        AllTypesGrid.AllowUserToResizeColumns = false;
        AllTypesGrid.AllowUserToResizeRows = false;
        AllTypesGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        AllTypesGrid.BackgroundColor = System.Drawing.SystemColors.Control;
        AllTypesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        AllTypesGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        AllTypesGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle9.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle9.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
        dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        AllTypesGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
        AllTypesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        AllTypesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { titleColumn, sourceColumn, dateColumn, authorColumn, titleFilter, sourceFilter, dateFilter, pathColumn });
        dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle10.Padding = new System.Windows.Forms.Padding(6, 10, 6, 10);
        dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        AllTypesGrid.DefaultCellStyle = dataGridViewCellStyle10;
        AllTypesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        AllTypesGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        AllTypesGrid.EnableHeadersVisualStyles = false;
        AllTypesGrid.GridColor = System.Drawing.Color.LightGray;
        AllTypesGrid.ImeMode = System.Windows.Forms.ImeMode.On;
        AllTypesGrid.Location = new System.Drawing.Point(3, 3);
        AllTypesGrid.Name = "dataGridView_AllTypes";
        AllTypesGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        AllTypesGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
        AllTypesGrid.RowHeadersWidth = 32;
        AllTypesGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        AllTypesGrid.RowTemplate.Height = 50;
        AllTypesGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        AllTypesGrid.ShowCellToolTips = false;
        AllTypesGrid.Size = new System.Drawing.Size(953, 572);
        AllTypesGrid.TabIndex = 0;
        AllTypesGrid.DataSourceChanged += OnGridDataSourceChanged;
        AllTypesGrid.CellBeginEdit += CaptureEditOriginal;
        AllTypesGrid.CellClick += SelectGridCell;
        AllTypesGrid.CellDoubleClick += OnArticleGridCellClick;
        AllTypesGrid.CellEndEdit += CommitCellEdit;
        AllTypesGrid.CellMouseDown += ShowGridContextMenu;
        AllTypesGrid.CellPainting += Grid_CellPainting;
        AllTypesGrid.DataBindingComplete += OnGridBindingComplete;
        AllTypesGrid.EditingControlShowing += Grid_EditingControlShowing;
        AllTypesGrid.RowPostPaint += OnRowPostPaint;
        AllTypesGrid.Scroll += OnGridScroll;
        AllTypesGrid.SizeChanged += OnGridResize;
        AllTypesGrid.KeyDown += CopyOnCtrlC;
        AllTypesGrid.KeyUp += HandleGridKeyUp;
        AllTypesGrid.MouseWheel += OnGridMouseWheel;
        // 
        // titleColumn
        // 
        titleColumn.DataPropertyName = "序号";
        dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle12.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
        titleColumn.DefaultCellStyle = dataGridViewCellStyle12;
        titleColumn.FillWeight = 28F;
        titleColumn.HeaderText = "序号";
        titleColumn.Name = "序号";
        titleColumn.ReadOnly = true;
        titleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        titleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // sourceColumn
        // 
        sourceColumn.DataPropertyName = "UID";
        sourceColumn.HeaderText = "UID";
        sourceColumn.Name = "UID";
        sourceColumn.ReadOnly = true;
        sourceColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        sourceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        sourceColumn.Visible = false;
        // 
        // dateColumn
        // 
        dateColumn.DataPropertyName = "Type";
        dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle13.Padding = new System.Windows.Forms.Padding(4, 12, 4, 12);
        dateColumn.DefaultCellStyle = dataGridViewCellStyle13;
        dateColumn.FillWeight = 28F;
        dateColumn.HeaderText = "类型";
        dateColumn.Name = "Type";
        dateColumn.ReadOnly = true;
        dateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        dateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // authorColumn
        // 
        authorColumn.DataPropertyName = "TypeIndex";
        authorColumn.HeaderText = "TypeIndex";
        authorColumn.Name = "TypeIndex";
        authorColumn.ReadOnly = true;
        authorColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        authorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        authorColumn.Visible = false;
        // 
        // titleFilter
        // 
        titleFilter.DataPropertyName = "Text1";
        titleFilter.FillWeight = 150F;
        titleFilter.HeaderText = "内容1";
        titleFilter.MinimumWidth = 50;
        titleFilter.Name = "Text1";
        // 
        // sourceFilter
        // 
        sourceFilter.DataPropertyName = "Text2";
        sourceFilter.FillWeight = 110F;
        sourceFilter.HeaderText = "内容2";
        sourceFilter.MinimumWidth = 50;
        sourceFilter.Name = "Text2";
        // 
        // dateFilter
        // 
        dateFilter.DataPropertyName = "Tags";
        dateFilter.FillWeight = 70F;
        dateFilter.HeaderText = "标签";
        dateFilter.MinimumWidth = 50;
        dateFilter.Name = "Tags";
        // 
        // pathColumn
        // 
        pathColumn.DataPropertyName = "Relation";
        pathColumn.HeaderText = "Relation";
        pathColumn.Name = "Relation";
        pathColumn.ReadOnly = true;
        pathColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        pathColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        pathColumn.Visible = false;
        // 
        // outlinesTab
        // 
        outlinesTab.Controls.Add(outlinesGrid);
        outlinesTab.Location = new System.Drawing.Point(4, 32);
        outlinesTab.Name = "tabPage4";
        outlinesTab.Padding = new System.Windows.Forms.Padding(3);
        outlinesTab.Size = new System.Drawing.Size(959, 578);
        outlinesTab.TabIndex = 1;
        outlinesTab.Text = "提纲";
        outlinesTab.UseVisualStyleBackColor = true;
        // 
        // outlinesGrid
        // 
        outlinesGrid.AllowUserToAddRows = false;
        outlinesGrid.AllowUserToResizeColumns = false;
        outlinesGrid.AllowUserToResizeRows = false;
        outlinesGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        outlinesGrid.BackgroundColor = System.Drawing.SystemColors.Control;
        outlinesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        outlinesGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        outlinesGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle14.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle14.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
        dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        outlinesGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
        outlinesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        outlinesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { numberColumn, nameColumn, typeColumn, sizeColumn, numberFilter, nameFilter, typeFilter, modifiedColumn });
        dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle15.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(6, 10, 6, 10);
        dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        outlinesGrid.DefaultCellStyle = dataGridViewCellStyle15;
        outlinesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        outlinesGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        outlinesGrid.EnableHeadersVisualStyles = false;
        outlinesGrid.GridColor = System.Drawing.Color.LightGray;
        outlinesGrid.ImeMode = System.Windows.Forms.ImeMode.On;
        outlinesGrid.Location = new System.Drawing.Point(3, 3);
        outlinesGrid.Name = "dataGridView_Outlines";
        outlinesGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        outlinesGrid.RowHeadersWidth = 32;
        outlinesGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        outlinesGrid.RowTemplate.Height = 50;
        outlinesGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        outlinesGrid.ShowCellToolTips = false;
        outlinesGrid.Size = new System.Drawing.Size(953, 572);
        outlinesGrid.TabIndex = 1;
        outlinesGrid.DataSourceChanged += OnGridDataSourceChanged;
        outlinesGrid.CellBeginEdit += CaptureEditOriginal;
        outlinesGrid.CellClick += SelectGridCell;
        outlinesGrid.CellEndEdit += CommitCellEdit;
        outlinesGrid.CellMouseDown += ShowGridContextMenu;
        outlinesGrid.CellPainting += Grid_CellPainting;
        outlinesGrid.DataBindingComplete += OnGridBindingComplete;
        outlinesGrid.EditingControlShowing += Grid_EditingControlShowing;
        outlinesGrid.RowPostPaint += OnRowPostPaint;
        outlinesGrid.Scroll += OnGridScroll;
        outlinesGrid.SizeChanged += OnGridResize;
        outlinesGrid.KeyDown += CopyOnCtrlC;
        outlinesGrid.KeyUp += HandleGridKeyUp;
        outlinesGrid.MouseWheel += OnGridMouseWheel;
        // 
        // numberColumn
        // 
        numberColumn.DataPropertyName = "序号";
        dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle17.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
        numberColumn.DefaultCellStyle = dataGridViewCellStyle17;
        numberColumn.FillWeight = 27F;
        numberColumn.HeaderText = "序号";
        numberColumn.Name = "dataGridViewTextBoxColumn1";
        numberColumn.ReadOnly = true;
        numberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        numberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // nameColumn
        // 
        nameColumn.DataPropertyName = "UID";
        nameColumn.HeaderText = "UID";
        nameColumn.Name = "dataGridViewTextBoxColumn2";
        nameColumn.ReadOnly = true;
        nameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        nameColumn.Visible = false;
        // 
        // typeColumn
        // 
        typeColumn.DataPropertyName = "Type";
        dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle18.Padding = new System.Windows.Forms.Padding(4, 12, 4, 12);
        typeColumn.DefaultCellStyle = dataGridViewCellStyle18;
        typeColumn.HeaderText = "类型";
        typeColumn.Name = "dataGridViewTextBoxColumn3";
        typeColumn.ReadOnly = true;
        typeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        typeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        typeColumn.Visible = false;
        // 
        // sizeColumn
        // 
        sizeColumn.DataPropertyName = "TypeIndex";
        sizeColumn.HeaderText = "TypeIndex";
        sizeColumn.Name = "dataGridViewTextBoxColumn4";
        sizeColumn.ReadOnly = true;
        sizeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        sizeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        sizeColumn.Visible = false;
        // 
        // numberFilter
        // 
        numberFilter.DataPropertyName = "Text1";
        numberFilter.FillWeight = 150F;
        numberFilter.HeaderText = "提纲";
        numberFilter.MinimumWidth = 50;
        numberFilter.Name = "dataGridViewTextBoxColumn5";
        // 
        // nameFilter
        // 
        nameFilter.DataPropertyName = "Text2";
        nameFilter.FillWeight = 110F;
        nameFilter.HeaderText = "词汇";
        nameFilter.MinimumWidth = 50;
        nameFilter.Name = "dataGridViewTextBoxColumn6";
        // 
        // typeFilter
        // 
        typeFilter.DataPropertyName = "Tags";
        typeFilter.FillWeight = 70F;
        typeFilter.HeaderText = "标签";
        typeFilter.MinimumWidth = 50;
        typeFilter.Name = "dataGridViewTextBoxColumn7";
        // 
        // modifiedColumn
        // 
        modifiedColumn.DataPropertyName = "Relation";
        modifiedColumn.HeaderText = "Relation";
        modifiedColumn.Name = "dataGridViewTextBoxColumn8";
        modifiedColumn.ReadOnly = true;
        modifiedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        modifiedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        modifiedColumn.Visible = false;
        // 
        // sentencesTab
        // 
        sentencesTab.Controls.Add(sentencesGrid);
        sentencesTab.Location = new System.Drawing.Point(4, 32);
        sentencesTab.Name = "tabPage5";
        sentencesTab.Padding = new System.Windows.Forms.Padding(3);
        sentencesTab.Size = new System.Drawing.Size(959, 578);
        sentencesTab.TabIndex = 2;
        sentencesTab.Text = "词句";
        sentencesTab.UseVisualStyleBackColor = true;
        // 
        // sentencesGrid
        // 
        sentencesGrid.AllowUserToAddRows = false;
        sentencesGrid.AllowUserToResizeColumns = false;
        sentencesGrid.AllowUserToResizeRows = false;
        sentencesGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        sentencesGrid.BackgroundColor = System.Drawing.SystemColors.Control;
        sentencesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        sentencesGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        sentencesGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle19.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle19.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
        dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        sentencesGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
        sentencesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        sentencesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { createdColumn, lengthColumn, countColumn, noteColumn, modifiedFilter, createdFilter, lengthFilter, fileColumn });
        dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle20.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle20.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle20.Padding = new System.Windows.Forms.Padding(6, 10, 6, 10);
        dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        sentencesGrid.DefaultCellStyle = dataGridViewCellStyle20;
        sentencesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        sentencesGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        sentencesGrid.EnableHeadersVisualStyles = false;
        sentencesGrid.GridColor = System.Drawing.Color.LightGray;
        sentencesGrid.ImeMode = System.Windows.Forms.ImeMode.On;
        sentencesGrid.Location = new System.Drawing.Point(3, 3);
        sentencesGrid.Name = "dataGridView_Sentences";
        sentencesGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        sentencesGrid.RowHeadersWidth = 32;
        sentencesGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        sentencesGrid.RowTemplate.Height = 50;
        sentencesGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        sentencesGrid.ShowCellToolTips = false;
        sentencesGrid.Size = new System.Drawing.Size(953, 572);
        sentencesGrid.TabIndex = 2;
        sentencesGrid.DataSourceChanged += OnGridDataSourceChanged;
        sentencesGrid.CellBeginEdit += CaptureEditOriginal;
        sentencesGrid.CellClick += SelectGridCell;
        sentencesGrid.CellEndEdit += CommitCellEdit;
        sentencesGrid.CellMouseDown += ShowGridContextMenu;
        sentencesGrid.CellPainting += Grid_CellPainting;
        sentencesGrid.DataBindingComplete += OnGridBindingComplete;
        sentencesGrid.EditingControlShowing += Grid_EditingControlShowing;
        sentencesGrid.RowPostPaint += OnRowPostPaint;
        sentencesGrid.Scroll += OnGridScroll;
        sentencesGrid.SizeChanged += OnGridResize;
        sentencesGrid.KeyDown += CopyOnCtrlC;
        sentencesGrid.KeyUp += HandleGridKeyUp;
        sentencesGrid.MouseWheel += OnGridMouseWheel;
        // 
        // createdColumn
        // 
        createdColumn.DataPropertyName = "序号";
        dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle22.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
        createdColumn.DefaultCellStyle = dataGridViewCellStyle22;
        createdColumn.FillWeight = 19F;
        createdColumn.HeaderText = "序号";
        createdColumn.Name = "dataGridViewTextBoxColumn9";
        createdColumn.ReadOnly = true;
        createdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        createdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // lengthColumn
        // 
        lengthColumn.DataPropertyName = "UID";
        lengthColumn.HeaderText = "UID";
        lengthColumn.Name = "dataGridViewTextBoxColumn10";
        lengthColumn.ReadOnly = true;
        lengthColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        lengthColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        lengthColumn.Visible = false;
        // 
        // countColumn
        // 
        countColumn.DataPropertyName = "Type";
        dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle23.Padding = new System.Windows.Forms.Padding(4, 12, 4, 12);
        countColumn.DefaultCellStyle = dataGridViewCellStyle23;
        countColumn.HeaderText = "类型";
        countColumn.Name = "dataGridViewTextBoxColumn11";
        countColumn.ReadOnly = true;
        countColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        countColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        countColumn.Visible = false;
        // 
        // noteColumn
        // 
        noteColumn.DataPropertyName = "TypeIndex";
        noteColumn.HeaderText = "TypeIndex";
        noteColumn.Name = "dataGridViewTextBoxColumn12";
        noteColumn.ReadOnly = true;
        noteColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        noteColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        noteColumn.Visible = false;
        // 
        // modifiedFilter
        // 
        modifiedFilter.DataPropertyName = "Text1";
        modifiedFilter.FillWeight = 150F;
        modifiedFilter.HeaderText = "词句";
        modifiedFilter.MinimumWidth = 50;
        modifiedFilter.Name = "dataGridViewTextBoxColumn13";
        // 
        // createdFilter
        // 
        createdFilter.DataPropertyName = "Text2";
        createdFilter.FillWeight = 110F;
        createdFilter.HeaderText = "词汇";
        createdFilter.MinimumWidth = 50;
        createdFilter.Name = "dataGridViewTextBoxColumn14";
        createdFilter.Visible = false;
        // 
        // lengthFilter
        // 
        lengthFilter.DataPropertyName = "Tags";
        lengthFilter.FillWeight = 70F;
        lengthFilter.HeaderText = "标签";
        lengthFilter.MinimumWidth = 50;
        lengthFilter.Name = "dataGridViewTextBoxColumn15";
        // 
        // fileColumn
        // 
        fileColumn.DataPropertyName = "Relation";
        fileColumn.HeaderText = "Relation";
        fileColumn.Name = "dataGridViewTextBoxColumn16";
        fileColumn.ReadOnly = true;
        fileColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        fileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        fileColumn.Visible = false;
        // 
        // sentenceStructuresTab
        // 
        sentenceStructuresTab.Controls.Add(sentenceStructuresGrid);
        sentenceStructuresTab.Location = new System.Drawing.Point(4, 32);
        sentenceStructuresTab.Name = "tabPage6";
        sentenceStructuresTab.Padding = new System.Windows.Forms.Padding(3);
        sentenceStructuresTab.Size = new System.Drawing.Size(959, 578);
        sentenceStructuresTab.TabIndex = 3;
        sentenceStructuresTab.Text = "句式";
        sentenceStructuresTab.UseVisualStyleBackColor = true;
        // 
        // sentenceStructuresGrid
        // 
        sentenceStructuresGrid.AllowUserToAddRows = false;
        sentenceStructuresGrid.AllowUserToResizeColumns = false;
        sentenceStructuresGrid.AllowUserToResizeRows = false;
        sentenceStructuresGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        sentenceStructuresGrid.BackgroundColor = System.Drawing.SystemColors.Control;
        sentenceStructuresGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        sentenceStructuresGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        sentenceStructuresGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle24.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle24.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
        dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        sentenceStructuresGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
        sentenceStructuresGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        sentenceStructuresGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { lineColumn, positionColumn, valueColumn, extraColumn, valueFilter, extraFilter, lineFilter, wordColumn });
        dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle25.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle25.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle25.Padding = new System.Windows.Forms.Padding(6, 10, 6, 10);
        dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        sentenceStructuresGrid.DefaultCellStyle = dataGridViewCellStyle25;
        sentenceStructuresGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        sentenceStructuresGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        sentenceStructuresGrid.EnableHeadersVisualStyles = false;
        sentenceStructuresGrid.GridColor = System.Drawing.Color.LightGray;
        sentenceStructuresGrid.ImeMode = System.Windows.Forms.ImeMode.On;
        sentenceStructuresGrid.Location = new System.Drawing.Point(3, 3);
        sentenceStructuresGrid.Name = "dataGridView_SentenceStructures";
        sentenceStructuresGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        sentenceStructuresGrid.RowHeadersWidth = 32;
        sentenceStructuresGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        sentenceStructuresGrid.RowTemplate.Height = 50;
        sentenceStructuresGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        sentenceStructuresGrid.ShowCellToolTips = false;
        sentenceStructuresGrid.Size = new System.Drawing.Size(953, 572);
        sentenceStructuresGrid.TabIndex = 2;
        sentenceStructuresGrid.DataSourceChanged += OnGridDataSourceChanged;
        sentenceStructuresGrid.CellBeginEdit += CaptureEditOriginal;
        sentenceStructuresGrid.CellClick += SelectGridCell;
        sentenceStructuresGrid.CellEndEdit += CommitCellEdit;
        sentenceStructuresGrid.CellMouseDown += ShowGridContextMenu;
        sentenceStructuresGrid.CellPainting += Grid_CellPainting;
        sentenceStructuresGrid.DataBindingComplete += OnGridBindingComplete;
        sentenceStructuresGrid.EditingControlShowing += Grid_EditingControlShowing;
        sentenceStructuresGrid.RowPostPaint += OnRowPostPaint;
        sentenceStructuresGrid.Scroll += OnGridScroll;
        sentenceStructuresGrid.SizeChanged += OnGridResize;
        sentenceStructuresGrid.KeyDown += CopyOnCtrlC;
        sentenceStructuresGrid.KeyUp += HandleGridKeyUp;
        sentenceStructuresGrid.MouseWheel += OnGridMouseWheel;
        // 
        // lineColumn
        // 
        lineColumn.DataPropertyName = "序号";
        dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle27.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
        lineColumn.DefaultCellStyle = dataGridViewCellStyle27;
        lineColumn.FillWeight = 27F;
        lineColumn.HeaderText = "序号";
        lineColumn.Name = "dataGridViewTextBoxColumn17";
        lineColumn.ReadOnly = true;
        lineColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        lineColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // positionColumn
        // 
        positionColumn.DataPropertyName = "UID";
        positionColumn.HeaderText = "UID";
        positionColumn.Name = "dataGridViewTextBoxColumn18";
        positionColumn.ReadOnly = true;
        positionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        positionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        positionColumn.Visible = false;
        // 
        // valueColumn
        // 
        valueColumn.DataPropertyName = "Type";
        dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle28.Padding = new System.Windows.Forms.Padding(4, 12, 4, 12);
        valueColumn.DefaultCellStyle = dataGridViewCellStyle28;
        valueColumn.HeaderText = "类型";
        valueColumn.Name = "dataGridViewTextBoxColumn19";
        valueColumn.ReadOnly = true;
        valueColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        valueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        valueColumn.Visible = false;
        // 
        // extraColumn
        // 
        extraColumn.DataPropertyName = "TypeIndex";
        extraColumn.HeaderText = "TypeIndex";
        extraColumn.Name = "dataGridViewTextBoxColumn20";
        extraColumn.ReadOnly = true;
        extraColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        extraColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        extraColumn.Visible = false;
        // 
        // valueFilter
        // 
        valueFilter.DataPropertyName = "Text1";
        valueFilter.FillWeight = 130F;
        valueFilter.HeaderText = "句式";
        valueFilter.MinimumWidth = 50;
        valueFilter.Name = "dataGridViewTextBoxColumn21";
        // 
        // extraFilter
        // 
        extraFilter.DataPropertyName = "Text2";
        extraFilter.FillWeight = 130F;
        extraFilter.HeaderText = "举例";
        extraFilter.MinimumWidth = 50;
        extraFilter.Name = "dataGridViewTextBoxColumn22";
        // 
        // lineFilter
        // 
        lineFilter.DataPropertyName = "Tags";
        lineFilter.FillWeight = 70F;
        lineFilter.HeaderText = "标签";
        lineFilter.MinimumWidth = 50;
        lineFilter.Name = "dataGridViewTextBoxColumn23";
        // 
        // wordColumn
        // 
        wordColumn.DataPropertyName = "Relation";
        wordColumn.HeaderText = "Relation";
        wordColumn.Name = "dataGridViewTextBoxColumn24";
        wordColumn.ReadOnly = true;
        wordColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        wordColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        wordColumn.Visible = false;
        // 
        // wordsTab
        // 
        wordsTab.Controls.Add(wordsGrid);
        wordsTab.Location = new System.Drawing.Point(4, 32);
        wordsTab.Name = "tabPage9";
        wordsTab.Padding = new System.Windows.Forms.Padding(3);
        wordsTab.Size = new System.Drawing.Size(959, 578);
        wordsTab.TabIndex = 6;
        wordsTab.Text = "搭配";
        wordsTab.UseVisualStyleBackColor = true;
        // 
        // wordsGrid
        // 
        wordsGrid.AllowUserToAddRows = false;
        wordsGrid.AllowUserToResizeColumns = false;
        wordsGrid.AllowUserToResizeRows = false;
        wordsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        wordsGrid.BackgroundColor = System.Drawing.SystemColors.Control;
        wordsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        wordsGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
        wordsGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle29.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle29.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
        dataGridViewCellStyle29.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        wordsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle29;
        wordsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        wordsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { phraseColumn, keyColumn, linkColumn, markColumn, wordFilter, phraseFilter, keyFilter, linkCountColumn });
        dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle30.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle30.Font = new System.Drawing.Font("微软雅黑", 10F);
        dataGridViewCellStyle30.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle30.Padding = new System.Windows.Forms.Padding(6, 10, 6, 10);
        dataGridViewCellStyle30.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle30.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        wordsGrid.DefaultCellStyle = dataGridViewCellStyle30;
        wordsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        wordsGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        wordsGrid.EnableHeadersVisualStyles = false;
        wordsGrid.GridColor = System.Drawing.Color.LightGray;
        wordsGrid.ImeMode = System.Windows.Forms.ImeMode.On;
        wordsGrid.Location = new System.Drawing.Point(3, 3);
        wordsGrid.Name = "dataGridView_Words";
        wordsGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        wordsGrid.RowHeadersWidth = 32;
        wordsGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        wordsGrid.RowTemplate.Height = 50;
        wordsGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        wordsGrid.ShowCellToolTips = false;
        wordsGrid.Size = new System.Drawing.Size(953, 572);
        wordsGrid.TabIndex = 3;
        wordsGrid.DataSourceChanged += OnGridDataSourceChanged;
        wordsGrid.CellBeginEdit += CaptureEditOriginal;
        wordsGrid.CellClick += SelectGridCell;
        wordsGrid.CellEndEdit += CommitCellEdit;
        wordsGrid.CellMouseDown += ShowGridContextMenu;
        wordsGrid.CellPainting += Grid_CellPainting;
        wordsGrid.DataBindingComplete += OnGridBindingComplete;
        wordsGrid.EditingControlShowing += Grid_EditingControlShowing;
        wordsGrid.RowPostPaint += OnRowPostPaint;
        wordsGrid.Scroll += OnGridScroll;
        wordsGrid.SizeChanged += OnGridResize;
        wordsGrid.KeyDown += CopyOnCtrlC;
        wordsGrid.KeyUp += HandleGridKeyUp;
        wordsGrid.MouseWheel += OnGridMouseWheel;
        // 
        // phraseColumn
        // 
        phraseColumn.DataPropertyName = "序号";
        dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle32.Padding = new System.Windows.Forms.Padding(0, 12, 0, 12);
        phraseColumn.DefaultCellStyle = dataGridViewCellStyle32;
        phraseColumn.FillWeight = 26F;
        phraseColumn.HeaderText = "序号";
        phraseColumn.Name = "dataGridViewTextBoxColumn25";
        phraseColumn.ReadOnly = true;
        phraseColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        phraseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // keyColumn
        // 
        keyColumn.DataPropertyName = "UID";
        keyColumn.HeaderText = "UID";
        keyColumn.Name = "dataGridViewTextBoxColumn26";
        keyColumn.ReadOnly = true;
        keyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        keyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        keyColumn.Visible = false;
        // 
        // linkColumn
        // 
        linkColumn.DataPropertyName = "Type";
        dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle33.Padding = new System.Windows.Forms.Padding(4, 12, 4, 12);
        linkColumn.DefaultCellStyle = dataGridViewCellStyle33;
        linkColumn.HeaderText = "类型";
        linkColumn.Name = "dataGridViewTextBoxColumn27";
        linkColumn.ReadOnly = true;
        linkColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        linkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        linkColumn.Visible = false;
        // 
        // markColumn
        // 
        markColumn.DataPropertyName = "TypeIndex";
        markColumn.HeaderText = "TypeIndex";
        markColumn.Name = "dataGridViewTextBoxColumn28";
        markColumn.ReadOnly = true;
        markColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        markColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        markColumn.Visible = false;
        // 
        // wordFilter
        // 
        wordFilter.DataPropertyName = "Text1";
        wordFilter.FillWeight = 70F;
        wordFilter.HeaderText = "词汇";
        wordFilter.MinimumWidth = 50;
        wordFilter.Name = "dataGridViewTextBoxColumn29";
        // 
        // phraseFilter
        // 
        phraseFilter.DataPropertyName = "Text2";
        phraseFilter.FillWeight = 170F;
        phraseFilter.HeaderText = "搭配";
        phraseFilter.MinimumWidth = 50;
        phraseFilter.Name = "dataGridViewTextBoxColumn30";
        // 
        // keyFilter
        // 
        keyFilter.DataPropertyName = "Tags";
        keyFilter.FillWeight = 70F;
        keyFilter.HeaderText = "标签";
        keyFilter.MinimumWidth = 50;
        keyFilter.Name = "dataGridViewTextBoxColumn31";
        // 
        // linkCountColumn
        // 
        linkCountColumn.DataPropertyName = "Relation";
        linkCountColumn.HeaderText = "Relation";
        linkCountColumn.Name = "dataGridViewTextBoxColumn32";
        linkCountColumn.ReadOnly = true;
        linkCountColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        linkCountColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        linkCountColumn.Visible = false;
        // 
        // articlesTab
        // 
        articlesTab.Controls.Add(sideSplitter);
        articlesTab.Location = new System.Drawing.Point(4, 32);
        articlesTab.Name = "tabPage7";
        articlesTab.Padding = new System.Windows.Forms.Padding(3);
        articlesTab.Size = new System.Drawing.Size(959, 578);
        articlesTab.TabIndex = 4;
        articlesTab.Text = "全文";
        articlesTab.UseVisualStyleBackColor = true;
        // 
        // sideSplitter
        // 
        sideSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
        sideSplitter.Location = new System.Drawing.Point(3, 3);
        sideSplitter.Name = "splitContainer2";
        // 
        // sideSplitter.Panel1
        // 
        sideSplitter.Panel1.Controls.Add(helpLinkLabel);
        sideSplitter.Panel1.Controls.Add(ArticleListBox);
        // 
        // sideSplitter.Panel2
        // 
        sideSplitter.Panel2.Controls.Add(searchLayout);
        sideSplitter.Size = new System.Drawing.Size(953, 572);
        sideSplitter.SplitterDistance = 269;
        sideSplitter.TabIndex = 0;
        sideSplitter.TabStop = false;
        // 
        // helpLinkLabel
        // 
        helpLinkLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        helpLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        helpLinkLabel.Location = new System.Drawing.Point(0, 0);
        helpLinkLabel.Margin = new System.Windows.Forms.Padding(0);
        helpLinkLabel.Name = "linkLabel_ShowAllArticles";
        helpLinkLabel.Size = new System.Drawing.Size(269, 572);
        helpLinkLabel.TabIndex = 1;
        helpLinkLabel.TabStop = true;
        helpLinkLabel.Tag = "";
        helpLinkLabel.Text = "查看全部文章";
        helpLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        helpLinkLabel.Visible = false;
        helpLinkLabel.LinkClicked += OpenArticlesLink;
        // 
        // ArticleListBox
        // 
        ArticleListBox.BackColor = System.Drawing.Color.White;
        ArticleListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        ArticleListBox.Dock = System.Windows.Forms.DockStyle.Fill;
        ArticleListBox.FormattingEnabled = true;
        ArticleListBox.HorizontalScrollbar = true;
        ArticleListBox.IntegralHeight = false;
        ArticleListBox.ItemHeight = 19;
        ArticleListBox.Location = new System.Drawing.Point(0, 0);
        ArticleListBox.Margin = new System.Windows.Forms.Padding(0);
        ArticleListBox.Name = "listBox_ArticleTitles";
        ArticleListBox.Size = new System.Drawing.Size(269, 572);
        ArticleListBox.TabIndex = 0;
        ArticleListBox.SelectedIndexChanged += OnArticleSelected;
        ArticleListBox.DoubleClick += OpenInNewWindowButton_Click;
        ArticleListBox.MouseDown += ShowArticleListMenu;
        // 
        // searchLayout
        // 
        searchLayout.ColumnCount = 1;
        searchLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        searchLayout.Controls.Add(TitleBox, 0, 0);
        searchLayout.Controls.Add(EditorPanel, 0, 2);
        searchLayout.Controls.Add(TagsBox, 0, 1);
        searchLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        searchLayout.Location = new System.Drawing.Point(0, 0);
        searchLayout.Name = "tableLayoutPanel1";
        searchLayout.RowCount = 3;
        searchLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        searchLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        searchLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        searchLayout.Size = new System.Drawing.Size(680, 572);
        searchLayout.TabIndex = 3;
        // 
        // TitleBox
        // 
        TitleBox.BackColor = System.Drawing.Color.White;
        TitleBox.Dock = System.Windows.Forms.DockStyle.Fill;
        TitleBox.Font = new System.Drawing.Font("微软雅黑", 12F);
        TitleBox.ForeColor = System.Drawing.SystemColors.WindowText;
        TitleBox.ImeMode = System.Windows.Forms.ImeMode.On;
        TitleBox.Location = new System.Drawing.Point(3, 3);
        TitleBox.MaxLength = 80;
        TitleBox.Name = "textBox_ArticleTitle";
        TitleBox.Size = new System.Drawing.Size(674, 29);
        TitleBox.TabIndex = 2;
        TitleBox.KeyDown += FocusEditorOnEnter;
        TitleBox.Validating += RestoreTitleOnInvalid;
        TitleBox.Validated += SaveTitle;
        // 
        // EditorPanel
        // 
        EditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        EditorPanel.ImeMode = System.Windows.Forms.ImeMode.On;
        EditorPanel.IsReadOnly = false;
        EditorPanel.Location = new System.Drawing.Point(5, 67);
        EditorPanel.Margin = new System.Windows.Forms.Padding(5, 8, 5, 0);
        EditorPanel.Name = "customRichTextBox_ArticleContent";
        EditorPanel.SearchTerm = "";
        EditorPanel.Size = new System.Drawing.Size(670, 505);
        EditorPanel.TabIndex = 3;
        // 
        // TagsBox
        // 
        TagsBox.BackColor = System.Drawing.Color.White;
        TagsBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        TagsBox.Dock = System.Windows.Forms.DockStyle.Fill;
        TagsBox.ImeMode = System.Windows.Forms.ImeMode.On;
        TagsBox.Location = new System.Drawing.Point(3, 38);
        TagsBox.MaxLength = 600;
        TagsBox.Name = "textBox_ArticleTags";
        TagsBox.Size = new System.Drawing.Size(674, 18);
        TagsBox.TabIndex = 4;
        TagsBox.Enter += OnTagsBoxEnter;
        TagsBox.KeyDown += FocusEditorOnEnterKey;
        TagsBox.Validating += OnTagsBoxValidating;
        TagsBox.Validated += OnTagsBoxValidated;
        // 
        // webTab
        // 
        webTab.Controls.Add(WebBrowserPanel);
        webTab.Controls.Add(hintLink);
        webTab.Font = new System.Drawing.Font("微软雅黑", 10F);
        webTab.ForeColor = System.Drawing.SystemColors.ControlText;
        webTab.ImageKey = "iconfinder_language_326663.png";
        webTab.Location = new System.Drawing.Point(4, 32);
        webTab.Name = "tabPage8";
        webTab.Padding = new System.Windows.Forms.Padding(3);
        webTab.Size = new System.Drawing.Size(959, 578);
        webTab.TabIndex = 7;
        webTab.Text = "网络搜索";
        webTab.UseVisualStyleBackColor = true;
        // 
        // WebBrowserPanel
        // 
        WebBrowserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        WebBrowserPanel.Location = new System.Drawing.Point(3, 3);
        WebBrowserPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        WebBrowserPanel.Name = "webBrowserWithToolStrip1";
        WebBrowserPanel.Size = new System.Drawing.Size(953, 572);
        WebBrowserPanel.TabIndex = 0;
        // 
        // hintLink
        // 
        hintLink.BackColor = System.Drawing.SystemColors.Control;
        hintLink.Dock = System.Windows.Forms.DockStyle.Fill;
        hintLink.Location = new System.Drawing.Point(3, 3);
        hintLink.Margin = new System.Windows.Forms.Padding(0);
        hintLink.Name = "linkLabel_ExitFullScreenMode";
        hintLink.Size = new System.Drawing.Size(953, 572);
        hintLink.TabIndex = 3;
        hintLink.TabStop = true;
        hintLink.Tag = "";
        hintLink.Text = "关闭网络搜索全屏模式";
        hintLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        hintLink.Visible = false;
        hintLink.LinkClicked += HintLink_LinkClicked;
        // 
        // rightLayout
        // 
        rightLayout.AutoSize = true;
        rightLayout.ColumnCount = 5;
        rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        rightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        rightLayout.Controls.Add(searchBox, 0, 0);
        rightLayout.Controls.Add(searchScopeButton, 1, 0);
        rightLayout.Controls.Add(scopeMenuButton, 2, 0);
        rightLayout.Controls.Add(CategoryButton, 3, 0);
        rightLayout.Controls.Add(CategoryMenuButton, 4, 0);
        rightLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        rightLayout.Location = new System.Drawing.Point(3, 3);
        rightLayout.Name = "tableLayoutPanel_SearchControl";
        rightLayout.RowCount = 1;
        rightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        rightLayout.Size = new System.Drawing.Size(1178, 34);
        rightLayout.TabIndex = 13;
        // 
        // searchBox
        // 
        searchBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        searchBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        searchBox.BackColor = System.Drawing.Color.WhiteSmoke;
        searchBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        searchBox.Dock = System.Windows.Forms.DockStyle.Fill;
        searchBox.Font = new System.Drawing.Font("微软雅黑", 11F);
        searchBox.Placeholder = null;
        searchBox.Location = new System.Drawing.Point(5, 3);
        searchBox.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
        searchBox.Name = "textBox_SearchInput";
        searchBox.Size = new System.Drawing.Size(880, 27);
        searchBox.TabIndex = 3;
        searchBox.TextChanged += OnSearchTextChanged;
        searchBox.Enter += OnSearchFocusIn;
        searchBox.KeyDown += OnKeyDown;
        searchBox.Leave += OnSearchFocusOut;
        // 
        // MainForm
        // 
        AllowDrop = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(1184, 737);
        Controls.Add(bottomLayout);
        Controls.Add(toolStrip);
        Controls.Add(mainMenu);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MainMenuStrip = mainMenu;
        MinimumSize = new System.Drawing.Size(700, 450);
        Name = "FormMain";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "公文写作神器";
        Activated += OnFormActivated;
        Deactivate += ValidateUnlessExiting;
        FormClosing += OnFormClosing;
        Load += OnFormLoad;
        Shown += OnFormShown;
        DragDrop += HandleFileDrop;
        DragEnter += UpdateFileDragEffect;
        Resize += PathLabel_TextChanged;
        mainMenu.ResumeLayout(false);
        mainMenu.PerformLayout();
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ItemContextMenu.ResumeLayout(false);
        folderContextMenu.ResumeLayout(false);
        nodeContextMenu.ResumeLayout(false);
        statusBar.ResumeLayout(false);
        statusBar.PerformLayout();
        GridContextMenu.ResumeLayout(false);
        CategoryContextMenu.ResumeLayout(false);
        ArticleContextMenu.ResumeLayout(false);
        statusContextMenu.ResumeLayout(false);
        bottomLayout.ResumeLayout(false);
        bottomLayout.PerformLayout();
        mainSplitter.Panel1.ResumeLayout(false);
        mainSplitter.Panel2.ResumeLayout(false);
        mainSplitter.ResumeLayout(false);
        webSplitter.Panel1.ResumeLayout(false);
        webSplitter.Panel2.ResumeLayout(false);
        webSplitter.ResumeLayout(false);
        filterGroup.ResumeLayout(false);
        filterGroup.PerformLayout();
        detailGroup.ResumeLayout(false);
        MainTabs.ResumeLayout(false);
        localTab.ResumeLayout(false);
        ((ISupportInitialize)AllTypesGrid).EndInit();
        outlinesTab.ResumeLayout(false);
        ((ISupportInitialize)outlinesGrid).EndInit();
        sentencesTab.ResumeLayout(false);
        ((ISupportInitialize)sentencesGrid).EndInit();
        sentenceStructuresTab.ResumeLayout(false);
        ((ISupportInitialize)sentenceStructuresGrid).EndInit();
        wordsTab.ResumeLayout(false);
        ((ISupportInitialize)wordsGrid).EndInit();
        articlesTab.ResumeLayout(false);
        sideSplitter.Panel1.ResumeLayout(false);
        sideSplitter.Panel2.ResumeLayout(false);
        sideSplitter.ResumeLayout(false);
        searchLayout.ResumeLayout(false);
        searchLayout.PerformLayout();
        webTab.ResumeLayout(false);
        rightLayout.ResumeLayout(false);
        rightLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
