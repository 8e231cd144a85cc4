/*
 * Keeps one registry, for the whole process, of open article windows, plus the main-window
 * controls that Initialize stores. Opening by article id brings an existing window with that id to
 * the front, or else creates and shows one, up to 12 at a time. The list only shrinks through
 * RemoveTemplate or CloseAllTemplates, so a closed window still counts against the cap until it is
 * removed. UpdateTemplate and the two tag methods push edits into the windows already open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal static class OpenedTemplates
{
    internal static MainForm MainWindow;
    internal static TabControl TabPanel;
    internal static DataGridView Grid;
    internal static ListBox ArticleList;
    internal static TreeView TagTree;
    internal static TextBox TitleBox;
    internal static TextBox TagsBox;
    internal static ArticleEditor Editor;
    /// <summary>
    /// Each entry counts toward MaxOpenTemplates. The open methods check ArticleId before adding,
    /// so they never add a second window for the same id.
    /// </summary>
    internal static List<ArticleForm> Templates = new List<ArticleForm>();
    private const int MaxOpenTemplates = 12;
    /// <summary>
    /// Only stores references. The control fields stay null until this runs.
    /// </summary>
    internal static void Initialize(MainForm form, TabControl tcMain, DataGridView dgvWildCard, ListBox lbTitles, TreeView tvTags, TextBox tbTitle, TextBox tbTags, ArticleEditor editorCore)
    {
        MainWindow = form;
        TabPanel = tcMain;
        Grid = dgvWildCard;
        ArticleList = lbTitles;
        TagTree = tvTags;
        TitleBox = tbTitle;
        TagsBox = tbTags;
        Editor = editorCore;
    }

    /// <summary>
    /// A window that is already open is only activated, and the title, tags and content passed in
    /// are ignored for it.
    /// </summary>
    internal static void OpenTemplate(int UID, string title, string tags, string contentRtf, string searchWord)
    {
        bool isOpen = false;
        foreach (ArticleForm form in Templates)
        {
            if (form.ArticleId == UID)
            {
                isOpen = true;
                form.Activate();
                break;
            }
        }
        if (!isOpen)
        {
            // With 12 windows listed, another request shows an info message and adds nothing.
            // Count() is LINQ and gives the same value as Count.
            if (Templates.Count() < MaxOpenTemplates)
            {
                ArticleForm newForm = new ArticleForm(UID, title, tags, contentRtf, searchWord);
                Templates.Add(newForm);
                newForm.Show();
            }
            else
            {
                UiHelper.ShowInfoMessage("您打开了过多的范文，请关闭一些范文后重试！");
            }
        }
    }
    /// <summary>
    /// Follows the same flow as OpenTemplate but hands raw content bytes to the other ArticleForm
    /// constructor. The inverted test (&gt;= 12 refuses) is equivalent.
    /// </summary>
    internal static void OpenTemplateFromBytes(int UID, string title, string tags, byte[] content, string searchWord)
    {
        bool isOpen = false;
        foreach (ArticleForm form in Templates)
        {
            if (form.ArticleId == UID)
            {
                isOpen = true;
                form.Activate();
                break;
            }
        }
        if (!isOpen)
        {
            if (Templates.Count() >= MaxOpenTemplates)
            {
                UiHelper.ShowInfoMessage("您打开了过多的范文，请关闭一些范文后重试！");
            }
            else
            {
                ArticleForm newForm = new ArticleForm(UID, title, tags, content, searchWord);
                Templates.Add(newForm);
                newForm.Show();
            }
        }
    }
    internal static void FindTemplate(int UID)
    {
        foreach (ArticleForm form in Templates)
        {
            if (form.ArticleId == UID)
            {
                break;
            }
        }
    }
    /// <summary>
    /// Null is ignored, and a form that is not in the list leaves the list unchanged.
    /// </summary>
    internal static void RemoveTemplate(ArticleForm form)
    {
        if (form != null)
            Templates.Remove(form);
    }
    internal static void CloseAllTemplates()
    {
        // Walks from the end, so a Close that removes its own entry does not shift the entries not
        // yet visited. The Clear afterwards empties the list either way.
        for (int i = Templates.Count - 1; i >= 0; --i)
        {
            Templates[i].Close();
        }
        Templates.Clear();
    }
    /// <summary>
    /// A null argument leaves that part as it is, so a caller can change only the title. Only the
    /// first window with the id is updated, and an id that is not open is ignored.
    /// </summary>
    internal static void UpdateTemplate(int UID, string title, string tags, string contentRtf)
    {
        foreach (ArticleForm form in Templates)
        {
            if (form.ArticleId == UID)
            {
                if (title != null)
                    form.Title = title;
                if (tags != null)
                    form.Tags = tags;
                if (contentRtf != null)
                    form.RtfContent = contentRtf;
                break;
            }
        }
    }

    /// <summary>
    /// Every open template has its tags changed.
    /// </summary>
    internal static void ReplaceTemplateText(string tag, string newTag)
    {
        foreach (ArticleForm form in Templates)
        {
            form.Tags = DataService.ReplaceTag(form.Tags, tag, newTag, 1);
        }
    }

    /// <summary>
    /// Like ReplaceTemplateText, but with an empty replacement and 0 as the last ReplaceTag
    /// argument, applied to every open window's tags.
    /// </summary>
    internal static void RemoveTemplateText(string tag)
    {
        foreach (ArticleForm form in Templates)
        {
            form.Tags = DataService.ReplaceTag(form.Tags, tag, string.Empty, 0);
        }
    }

    internal static void ActivateWindow(Form form)
    {
        form.Activate();
    }
    internal static void ShowWindow(Control c)
    {
        c.Show();
    }
    internal static void CloseWindow(Form form)
    {
        form.Close();
    }
}
