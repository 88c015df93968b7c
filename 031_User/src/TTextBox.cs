/*
 * A text item for the panel whose stored template, OrigText, may contain placeholders from
 * TProjectProperties. Each paint rebuilds Text by replacing every known key with its current
 * value, measures the result and resizes Bounds to fit it. Saving writes the template rather than
 * the substituted text, so the fields stay live after a reload.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace User
{
    public class TTextBox:TControl
    {
        public string OrigText = "", Text = "";
        public Font Font;
        public Color ForeColor;
        /// <summary>
        /// Shared by every text box, and it must be set before any text containing "&lt;" is
        /// painted, since UpdateFieldValues reads it.
        /// </summary>
        public static TProjectProperties ProjectProperties;

        public TTextBox(THFPanel MainPanel, string _Text, Point _Location, Font _Font, Color _ForeColor) : base(MainPanel, _Location)
        {
            OrigText = Text = _Text;
            Font = _Font;
            ForeColor = _ForeColor;
            // The initial bounds come from measuring the raw text, and Paint later replaces them
            // with a measurement of the substituted text.
            SizeF S = Equations4.CF.MeasureText(Text, Font);
            Bounds.Width = (int)S.Width;
            Bounds.Height = (int)S.Height;
        }

        public TTextBox(XmlNode TextNode) : base(TextNode)
        {
            OrigText = Text = TextNode.Attributes["Text"].Value;
            Font = Equations4.CF.StrToFont(TextNode.Attributes["Font"].Value);
            ForeColor = Color.FromArgb(Equations4.CF.StrToInt(TextNode.Attributes["ForeColor"].Value));
        }

        public override void SaveToXML(XmlNode ControlsNode)
        {
            XmlElement TextNode = ControlsNode.AppendChild(ControlsNode.OwnerDocument.CreateElement("Text")) as XmlElement;
            TextNode.SetAttribute("Text", OrigText);
            TextNode.SetAttribute("Font", Equations4.CF.FontToStr(Font));
            TextNode.SetAttribute("ForeColor", ForeColor.ToArgb().ToString());
            TextNode.SetAttribute("Bounds", RectangleToStr(Bounds));
            TextNode.SetAttribute("Alignment", ((int)Alignment).ToString());
        }

        public void UpdateFieldValues(bool SkipActiveFields)
        {
            Text = OrigText;
            // Only text with a "<" is scanned. Replace is case-sensitive, so only upper-case
            // placeholders are substituted. Example: "Page <PAGE> of <PAGES>" with counters 2 and
            // 5 becomes "Page 2 of 5", and an empty project name becomes "???".
            if (Text.Contains("<"))
            {
                foreach (string K in TProjectProperties.ExtendedKeys)
                {
                    string V = ProjectProperties.GetValue(K, SkipActiveFields);
                    if (string.IsNullOrWhiteSpace(V)) V = "???";
                    Text = Text.Replace(K, V);
                }
            }
        }

        public override void Paint(Graphics G)
        {
            UpdateFieldValues(false);
            // Bounds follows the substituted text on every paint, so hit-testing and selection
            // match what is actually drawn.
            SizeF S = G.MeasureString(Text, Font);
            Bounds.Width = (int)S.Width;
            Bounds.Height = (int)S.Height;
            StringFormat SF = new StringFormat();
            // The width equals the measured text, so the three anchors, at the left edge, the
            // centre and the right edge, cover the same span. The choice only changes how the
            // lines of multi-line text line up against each other.
            switch (Alignment)
            {
                case HorizontalAlignment.Left:
                    SF.Alignment = StringAlignment.Near;
                    G.DrawString(Text, Font, new SolidBrush(ForeColor), Bounds.Left, Bounds.Top,SF);
                    break;
                case HorizontalAlignment.Center:
                    SF.Alignment = StringAlignment.Center;
                    G.DrawString(Text, Font, new SolidBrush(ForeColor), Bounds.Left + Bounds.Width/2, Bounds.Top, SF);
                    break;
                case HorizontalAlignment.Right:
                    SF.Alignment = StringAlignment.Far;
                    G.DrawString(Text, Font, new SolidBrush(ForeColor), Bounds.Left + Bounds.Width, Bounds.Top, SF);
                    break;
            }            
            base.Paint(G);
        }

        public override string ToString()
        {
            return "TextBox ("+Text+")";
        }
    }
}
