/*
 * Thin wrappers over a ListView's item collection. FillItems rebuilds the view from a string list,
 * with one item per string.
 */
using System.Collections.Generic;
using System.Windows.Forms;

public static class ListViewHelper
{
    public static void FillItems(ListView lv, List<string> list)
    {
        // Clearing first makes the view hold only the given strings, in list order.
        lv.Items.Clear();
        foreach (string item in list)
        {
            lv.Items.Add(item);
        }
    }
    internal static ListView.ListViewItemCollection GetItems(ListView lvX)
    {
        return lvX.Items;
    }
    internal static void ClearItems(ListView.ListViewItemCollection lvIX)
    {
        lvIX.Clear();
    }
    internal static ListViewItem AddItem(ListView.ListViewItemCollection lvIX, string text)
    {
        return lvIX.Add(text);
    }
}
