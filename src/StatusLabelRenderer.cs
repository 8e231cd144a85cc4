/*
 * A system-style tool strip renderer that draws status-label text itself, cutting it with an end
 * ellipsis when it overflows the text rectangle. Every other item keeps the base rendering. The
 * static getters and DrawText just pass through to the event args, the item or TextRenderer.
 */
using System.Windows.Forms;
using System.Drawing;

internal class StatusLabelRenderer : ToolStripSystemRenderer
{
    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        ToolStripStatusLabel toolStripLabel = e.Item as ToolStripStatusLabel;
        // Any item that is not a status label is drawn by the base renderer unchanged.
        if (toolStripLabel == null)
        {
            base.OnRenderItemText(e);
            return;
        }
        // The label's own font and fore color are used, inside the rectangle the renderer computed
        // for the text.
        TextRenderer.DrawText(e.Graphics, toolStripLabel.Text, toolStripLabel.Font, e.TextRectangle, toolStripLabel.ForeColor, TextFormatFlags.EndEllipsis);
    }
    internal static ToolStripItem GetItem(ToolStripItemRenderEventArgs e)
    {
        return e.Item;
    }
    internal static Graphics GetGraphics(ToolStripItemRenderEventArgs e)
    {
        return e.Graphics;
    }
    internal static string GetText(ToolStripItem item)
    {
        return item.Text;
    }
    internal static Font GetFont(ToolStripItem item)
    {
        return item.Font;
    }
    internal static Rectangle GetTextRectangle(ToolStripItemTextRenderEventArgs e)
    {
        return e.TextRectangle;
    }
    internal static Color GetForeColor(ToolStripItem item)
    {
        return item.ForeColor;
    }
    internal static void DrawText(IDeviceContext dc, string text, Font font, Rectangle bounds, Color foreColor, TextFormatFlags flags)
    {
        TextRenderer.DrawText(dc, text, font, bounds, foreColor, flags);
    }
}
