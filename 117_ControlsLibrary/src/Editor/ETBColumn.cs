/*
 * A DataGridView column whose cells paint their formatted text themselves, so that sub- and
 * superscripts can be shown, while editing stays a plain text box. The cell lets the base painter
 * draw everything except the text, then draws the text itself in the colour that matches its
 * selected state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Equations4;

namespace ControlsLibrary
{
    /// <summary>A grid column whose texts show their sub- and superscripts (↓..←, ↑..←).</summary>
    public class ETBColumn : DataGridViewColumn
    {
        public ETBColumn() : base(new ETBCell()) { }
    }

    /// <summary>A cell of an ETBColumn: drawn with its indexes, edited as plain text.</summary>
    public class ETBCell : DataGridViewTextBoxCell
    {
        public override Type EditType { get { return typeof(ETBEditingControl); } }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue,
                                      string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // An empty formatted value and the ContentForeground part masked off make the base
            // draw only background, border, selection and error icon, so the text is never drawn
            // twice.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            string Text = Convert.ToString(formattedValue);
            if (string.IsNullOrEmpty(Text)) return;
            bool Selected = (cellState & DataGridViewElementStates.Selected) != 0;
            using (Brush B = new SolidBrush(Selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor))
            {
                // The clip keeps long text inside this cell, and ResetClip lets later drawing on
                // the same Graphics go unclipped.
                graphics.SetClip(cellBounds);
                CF.DrawText(graphics, cellStyle.Font, Text, cellBounds.Left + 2, cellBounds.Top + cellBounds.Height / 2f, B);
                graphics.ResetClip();
            }
        }
    }

    /// <summary>The editor of an ETBCell.</summary>
    public class ETBEditingControl : DataGridViewTextBoxEditingControl { }
}
