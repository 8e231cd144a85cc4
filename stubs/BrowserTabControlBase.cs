// Stands in for the outside Chrome-style tab control library (a TabControl that draws its own
// tabs after a style provider) that WebTabControl derives from; it is not on NuGet. Only what the
// program calls: Theme / BrowserTheme.Chrome, StyleProvider with its colours and sizes,
// HotTrackEnabled, GetTabText, ExtendPaneString and PlaceholderTabPage. With the Chrome theme the
// tabs are drawn here with the StyleProvider's colours, rounded by Radius, with a closer (×) when
// ShowTabCloser is set that closes the tab on a left click (deselecting it first, as a middle
// click in WebTabControl does). Overlap and ImageAlign are kept but not drawn (tabs sit side by
// side and carry no images).
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public enum BrowserTheme
{
    Default,
    Chrome,
}

public class BrowserTabStyleProvider
{
    private readonly TabControl tabControl;
    private Point padding = new Point(6, 3);

    internal BrowserTabStyleProvider(TabControl tabControl)
    {
        this.tabControl = tabControl;
    }

    public Color BorderColor { get; set; } = SystemColors.ControlDark;
    public Color BorderColorHot { get; set; } = SystemColors.ControlDark;
    public Color BorderColorSelected { get; set; } = SystemColors.ControlDark;
    public Color CloserColor { get; set; } = Color.DarkGray;
    public Color CloserColorActive { get; set; } = Color.Black;
    /// <summary>Marks the selected tab with a highlight line while the control has focus.</summary>
    public bool FocusTrack { get; set; }
    /// <summary>Draws the border of the tab under the mouse in BorderColorHot.</summary>
    public bool HotTrack { get; set; }
    public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleLeft;
    /// <summary>Opacity of the tab background, 0 to 1.</summary>
    public float Opacity { get; set; } = 1F;
    public int Overlap { get; set; }
    public int Radius { get; set; } = 1;
    public bool ShowTabCloser { get; set; }
    public Color TextColor { get; set; } = SystemColors.ControlText;
    public Color TextColorDisabled { get; set; } = SystemColors.ControlDark;
    public Color TextColorSelected { get; set; } = SystemColors.ControlText;

    /// <summary>Space around the tab text; it is the tab control's Padding.</summary>
    public Point Padding
    {
        get { return padding; }
        set
        {
            padding = value;
            tabControl.Padding = value;
        }
    }
}

public class BrowserTabControlBase : TabControl
{
    private const int CloserSize = 8;

    /// <summary>
    /// Text of tabs that stand for the extended pane area rather than a page: a private-use
    /// character, so no page title holds it.
    /// </summary>
    protected const string ExtendPaneString = "\uE000";

    private BrowserTheme theme;
    private int hotIndex = -1;
    private bool closerHot;

    public BrowserTabControlBase()
    {
        StyleProvider = new BrowserTabStyleProvider(this);
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public BrowserTabStyleProvider StyleProvider { get; private set; }

    /// <summary>
    /// A page that is in no tab. The Deselecting raised for a tab that is being closed carries it,
    /// which tells that deselection from the one a new selection raises.
    /// </summary>
    protected TabPage PlaceholderTabPage { get; } = new TabPage(ExtendPaneString);

    /// <summary>
    /// Chrome draws the tabs here; Default leaves them to the TabControl.
    /// </summary>
    public BrowserTheme Theme
    {
        get { return theme; }
        set
        {
            theme = value;
            DrawMode = value == BrowserTheme.Chrome ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
            Invalidate();
        }
    }

    public bool HotTrackEnabled
    {
        get { return HotTrack; }
        set { HotTrack = value; }
    }

    public string GetTabText(int index)
    {
        return TabPages[index].Text;
    }

    private Rectangle GetCloserRect(int index)
    {
        Rectangle tabRect = GetTabRect(index);
        return new Rectangle(tabRect.Right - StyleProvider.Padding.X - CloserSize,
                             tabRect.Top + (tabRect.Height - CloserSize) / 2, CloserSize, CloserSize);
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        Rectangle tabRect = GetTabRect(e.Index);
        bool selected = e.Index == SelectedIndex;
        bool hot = e.Index == hotIndex;
        Color borderColor = selected ? StyleProvider.BorderColorSelected
                          : hot && StyleProvider.HotTrack ? StyleProvider.BorderColorHot : StyleProvider.BorderColor;
        Color backColor = Color.FromArgb((int)(255 * StyleProvider.Opacity), selected ? Color.White : Color.WhiteSmoke);
        int radius = System.Math.Max(1, System.Math.Min(StyleProvider.Radius, tabRect.Height / 2));
        using (GraphicsPath path = new GraphicsPath())
        {
            // Rounded top corners, straight sides down to the page.
            path.AddLine(tabRect.Left, tabRect.Bottom, tabRect.Left, tabRect.Top + radius);
            path.AddArc(tabRect.Left, tabRect.Top, radius * 2, radius * 2, 180, 90);
            path.AddArc(tabRect.Right - radius * 2 - 1, tabRect.Top, radius * 2, radius * 2, 270, 90);
            path.AddLine(tabRect.Right - 1, tabRect.Top + radius, tabRect.Right - 1, tabRect.Bottom);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush brush = new SolidBrush(backColor))
                e.Graphics.FillPath(brush, path);
            using (Pen pen = new Pen(borderColor))
                e.Graphics.DrawPath(pen, path);
        }
        if (StyleProvider.FocusTrack && selected && Focused)
        {
            using (Pen pen = new Pen(SystemColors.Highlight, 2))
                e.Graphics.DrawLine(pen, tabRect.Left + radius, tabRect.Top + 1, tabRect.Right - radius, tabRect.Top + 1);
        }

        Color textColor = !Enabled ? StyleProvider.TextColorDisabled : selected ? StyleProvider.TextColorSelected : StyleProvider.TextColor;
        Rectangle textRect = Rectangle.FromLTRB(tabRect.Left + StyleProvider.Padding.X, tabRect.Top,
                                                tabRect.Right - StyleProvider.Padding.X - (StyleProvider.ShowTabCloser ? CloserSize + 2 : 0), tabRect.Bottom);
        TextRenderer.DrawText(e.Graphics, GetTabText(e.Index), Font, textRect, textColor,
                              TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);

        if (StyleProvider.ShowTabCloser)
        {
            Rectangle closer = GetCloserRect(e.Index);
            using (Pen pen = new Pen(hot && closerHot ? StyleProvider.CloserColorActive : StyleProvider.CloserColor, 1.6F))
            {
                e.Graphics.DrawLine(pen, closer.Left, closer.Top, closer.Right, closer.Bottom);
                e.Graphics.DrawLine(pen, closer.Left, closer.Bottom, closer.Right, closer.Top);
            }
        }
        base.OnDrawItem(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        int index = -1;
        for (int i = 0; i < TabCount; i++)
        {
            if (GetTabRect(i).Contains(e.Location))
            {
                index = i;
                break;
            }
        }
        bool onCloser = index >= 0 && GetCloserRect(index).Contains(e.Location);
        if (index != hotIndex || onCloser != closerHot)
        {
            hotIndex = index;
            closerHot = onCloser;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(System.EventArgs e)
    {
        base.OnMouseLeave(e);
        hotIndex = -1;
        closerHot = false;
        Invalidate();
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        if (e.Button != MouseButtons.Left || !StyleProvider.ShowTabCloser)
            return;
        for (int i = 0; i < TabCount; i++)
        {
            if (GetCloserRect(i).Contains(e.Location))
            {
                OnDeselecting(new TabControlCancelEventArgs(PlaceholderTabPage, i, false, TabControlAction.Deselecting));
                TabPages.RemoveAt(i);
                break;
            }
        }
    }
}
