/*
 * A grid text cell that draws its value as an image made by one shared rich text box, marking
 * keyword matches in yellow when the cell is not selected. GetPreferredSize and RenderCellImage
 * both set the shared box's Height from a width measurement before rendering through it. Keywords
 * come from the DataTable kept in the grid's Tag: the list stored in this cell's own row and
 * column, plus a list from the table's last row. Paint lets the base class draw everything except
 * the text, then draws the image inside the padding.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


public class HighlightingTextCell : DataGridViewTextBoxCell
{
    #region 变量定义
    /// <summary>
    /// The padding is 12 on each side, so the text width is the cell width minus 24. For example, a
    /// 200 px cell leaves 176 px.
    /// </summary>
    static readonly Padding cellPadding;
    /// <summary>
    /// One box serves every cell. Its height, selection and colors are changed on each measure or
    /// paint, so each use sets them again first.
    /// </summary>
    static readonly MeasuringRichTextBox textBox;
    #endregion

    #region 方法重载

    protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
    {
        textBox.Height = textBox.MeasureTextHeight(this.GetValue(rowIndex).ToString(), cellStyle.Font, this.GetSize(rowIndex).Width - cellPadding.Left - cellPadding.Right);
        int contentHeight;
        // Measure mode is run only to obtain contentHeight; any image it returns is ignored here.
        textBox.RenderContent(textBox.Width, textBox.Height, MeasuringRichTextBox.RenderMode.Measure, out contentHeight);
        // The width stays the current cell width. The height is the content height plus 24 of
        // vertical padding.
        return new Size(this.GetSize(rowIndex).Width, contentHeight + cellPadding.Top + cellPadding.Bottom);
    }
    #endregion

    #region 静态方法
    static HighlightingTextCell()
    {
        cellPadding = new Padding(12, 12, 12, 12);
        textBox = new MeasuringRichTextBox();
        textBox.LanguageOption = RichTextBoxLanguageOptions.AutoFontSizeAdjust | RichTextBoxLanguageOptions.DualFont;
        textBox.DetectUrls = false;
        textBox.ScrollBars = RichTextBoxScrollBars.None;
        textBox.BorderStyle = BorderStyle.None;
        textBox.BackColor = Color.White;
        textBox.ForeColor = SystemColors.ControlText;
        textBox.Margin = new Padding(0, 0, 0, 0);
    }
    #endregion

    #region 函数定义
    private Image RenderCellImage(int rowIndex, object value, bool selected, DataGridViewCellStyle cellStyle, out int contentHeight)
    {
        Size cellSize = this.GetSize(rowIndex);
        contentHeight = 0;
        // If the cell is 24 px wide or less, no width is left for text, so the result is null and
        // contentHeight stays 0.
        if (cellSize.Width - cellPadding.Left - cellPadding.Right >= 1)
        {
            textBox.Height = textBox.MeasureTextHeight(value.ToString(), cellStyle.Font, cellSize.Width - cellPadding.Left - cellPadding.Right);
            if (textBox.Height < 1)
                return null;
            Size imageSize = new Size(textBox.Width, textBox.Height);
            Image image = null;
            if (!selected)
            {
                // Resetting the whole text's background clears any highlights left by an earlier
                // cell.
                textBox.SelectAll();
                textBox.SelectionBackColor = this.DataGridView.DefaultCellStyle.BackColor;
                var table = this.DataGridView.Tag as DataTable;
                if (table != null && table.Rows.Count > 0)
                {
                    List<string> cellKeywords;
                    // A table cell whose value is not a List<string> gives no highlights, but the
                    // text is still rendered.
                    if ((cellKeywords = table.Rows[rowIndex][this.ColumnIndex] as List<string>) != null)
                    {
                        var keywords = new List<string>(cellKeywords);
                        List<string> commonKeywords;
                        // The list in column 4 of the table's last row is added to every cell's
                        // own keywords.
                        if ((commonKeywords = table.Rows[table.Rows.Count - 1][4] as List<string>) != null)
                        {
                            keywords.AddRange(commonKeywords);
                        }
                        string text = textBox.Text;
                        int textLength = text.Length;
                        foreach (string keyword in keywords)
                        {
                            int startIndex = 0;
                            int foundIndex;
                            int keywordLength = keyword.Length;
                            // The search is ordinal and non-overlapping. For example, "aa" in
                            // "aaaa" matches at 0 and 2.
                            while ((foundIndex = text.IndexOf(keyword, startIndex, StringComparison.Ordinal)) != -1)
                            {
                                textBox.Select(foundIndex, keywordLength);
                                textBox.SelectionBackColor = Color.Yellow;
                                startIndex = foundIndex + keywordLength;
                                if (startIndex > textLength)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                image = textBox.RenderContent(imageSize.Width, imageSize.Height, MeasuringRichTextBox.RenderMode.Render, out contentHeight);
            }
            else
            {
                // When selected, no keywords are marked. The selection colors are used only for
                // this render.
                textBox.SelectAll();
                textBox.SelectionBackColor = this.DataGridView.DefaultCellStyle.SelectionBackColor;
                textBox.BackColor = this.DataGridView.DefaultCellStyle.SelectionBackColor;
                textBox.ForeColor = this.DataGridView.DefaultCellStyle.SelectionForeColor;
                image = textBox.RenderContent(imageSize.Width, imageSize.Height, MeasuringRichTextBox.RenderMode.Render, out contentHeight);
                // The colors are restored to the defaults so the next unselected cell does not
                // inherit the selection colors.
                textBox.BackColor = this.DataGridView.DefaultCellStyle.BackColor;
                textBox.ForeColor = this.DataGridView.DefaultCellStyle.ForeColor;
            }
            return image;
        }
        else
        {
            return null;
        }
    }

    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
        // Passing null values lets the base class paint the background, border and error icon
        // without its own text.
        base.Paint(
            graphics,
            clipBounds,
            cellBounds,
            rowIndex,
            cellState,
            null,
            null,
            errorText,
            cellStyle,
            advancedBorderStyle,
            paintParts
            );
        int contentHeight;
        Image image = RenderCellImage(rowIndex, value, this.IsCellSelected(), cellStyle, out contentHeight);
        try
        {
            Size cellSize = this.GetSize(rowIndex);
            // This centers the content vertically, but not above the top padding. For example, a
            // height of 100 with content 40 gives 30, while content 90 gives 5, which is raised to
            // 12.
            int top = (cellSize.Height - contentHeight) / 2;
            top = Math.Max(cellPadding.Top, top);
            if (image != null)
            {
                graphics.DrawImage(image, cellBounds.Left + cellPadding.Left, cellBounds.Top + top + 1);
            }
        }
        finally
        {
            // A new image is made on each paint, so it is disposed even if drawing throws.
            if (image != null)
            {
                image.Dispose();
            }
        }
    }
    #endregion

    #region 内部扩展方法
    internal static string GetValueText(object value)
    {
        return value.ToString();
    }

    internal static Font GetCellFont(DataGridViewCellStyle cellStyle)
    {
        return cellStyle.Font;
    }

    /// <summary>
    /// Paint uses this flag to choose the selection-colored render branch.
    /// </summary>
    internal bool IsCellSelected()
    {
        return base.Selected;
    }
    #endregion
}
