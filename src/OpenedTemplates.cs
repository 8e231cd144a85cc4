using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Tracks the open template windows so each article opens once and at most twelve are open at a
/// time.
/// </summary>
internal static class OpenedTemplates
{
    internal static MainForm MainWindow;
    internal static TabControl TabPanel;
    internal static DataGridView Grid;
    internal static ListBox ArticleList;
    internal static TreeView TagTree;
    internal static TextBox TitleBox;
    internal static TextBox ContentBox;
    internal static ArticleEditor Editor;
    internal static List<ArticleForm> Templates = new List<ArticleForm>();
    private const int MaxOpenTemplates = 12;
    internal static void Initialize(MainForm form, TabControl tcMain, DataGridView dgvWildCard, ListBox lbTitles, TreeView tvTags, TextBox tbTitle, TextBox tbTags, ArticleEditor editorCore)
    {
        MainWindow = form;
        TabPanel = tcMain;
        Grid = dgvWildCard;
        ArticleList = lbTitles;
        TagTree = tvTags;
        TitleBox = tbTitle;
        ContentBox = tbTags;
        Editor = editorCore;
    }

    /// <summary>
    /// An article that is already open is brought to the front instead of opening a second window
    /// for the same UID.
    /// </summary>
    internal static void OpenTemplate(int UID, string form_Title, string form_Tags, string tempContent, string myWord)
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
            // The limit is written as 12 here rather than through MaxOpenTemplates; both must
            // change together.
            if (Templates.Count() < 12)
            {
                ArticleForm newForm = new ArticleForm(UID, form_Title, form_Tags, tempContent, myWord);
                Templates.Add(newForm);
                newForm.Show();
            }
            else
            {
                UiHelper.ShowInfoMessage("您打开了过多的范文，请关闭一些范文后重试！");
            }
        }
    }
    internal static void OpenTemplateFromBytes(int UID, string form_Title, string form_Tags, byte[] txtBytes, string myWord)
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
            if (Templates.Count() >= 12)
            {
                UiHelper.ShowInfoMessage("您打开了过多的范文，请关闭一些范文后重试！");
            }
            else
            {
                ArticleForm newForm = new ArticleForm(UID, form_Title, form_Tags, txtBytes, myWord);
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
    /// Windows must be removed here when they close, or they keep counting toward the limit and
    /// keep matching their UID.
    /// </summary>
    internal static void RemoveTemplate(ArticleForm form)
    {
        if (form != null)
            Templates.Remove(form);
    }
    internal static void CloseAllTemplates()
    {
        // Closes from the end backwards so that a close handler removing its window from the list
        // does not shift the windows still to be closed.
        for (int i = Templates.Count - 1; i >= 0; --i)
        {
            Templates[i].Close();
        }
        Templates.Clear();
    }
    /// <summary>
    /// Null arguments leave the matching field unchanged; only the first window with this UID is
    /// updated.
    /// </summary>
    internal static void UpdateTemplate(int UID, string form_Title, string form_Tags, string tempContent)
    {
        foreach (ArticleForm form in Templates)
        {
            if (form.ArticleId == UID)
            {
                if (form_Title != null)
                    form.Title = form_Title;
                if (form_Tags != null)
                    form.Body = form_Tags;
                if (tempContent != null)
                    form.RtfContent = tempContent;
                break;
            }
        }
    }

    /// <summary>
    /// Every open template has its body changed.
    /// </summary>
    internal static void ReplaceTemplateText(string title, string aliasTitle)
    {
        foreach (ArticleForm form in Templates)
        {
            form.Body = DataService.ReplaceTag(form.Body, title, aliasTitle, 1);
        }
    }

    internal static void RemoveTemplateText(string title)
    {
        foreach (ArticleForm form in Templates)
        {
            form.Body = DataService.ReplaceTag(form.Body, title, string.Empty, 0);
        }
    }

    internal static void ActivateWindow(Form f)
    {
        f.Activate();
    }
    internal static void ShowWindow(Control c)
    {
        c.Show();
    }
    internal static void CloseWindow(Form f)
    {
        f.Close();
    }
}
