using System.Drawing;

namespace Solver
{
    /// <summary>
    /// Draws the nonlinear graph: grid lines, curves and the load bar, in picture coordinates with
    /// Y growing upward.
    /// </summary>
    public class LibDrawingTools
    {
        public enum eLine
        {
            Horizontal,
            Vertical
        }

        private Graphics graphics { get; set; }

        public LibDrawingTools(Graphics p_graphics)
        {
            graphics = p_graphics;
        }

        public void FillRectangle_SolidBrush_(Rectangle rectangle, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color))
                graphics.FillRectangle(brush, rectangle);
        }

        /// <summary>
        /// Line number ii of count dividing the rectangle.
        /// </summary>
        public void DrawLine_HorizontalVertical(Rectangle rectangle, Color color, eLine line, int ii, int count)
        {
            using (Pen pen = new Pen(color))
            {
                if (line == eLine.Horizontal)
                {
                    int y = rectangle.Top + rectangle.Height * ii / count;
                    graphics.DrawLine(pen, rectangle.Left, y, rectangle.Right, y);
                }
                else
                {
                    int x = rectangle.Left + rectangle.Width * ii / count;
                    graphics.DrawLine(pen, x, rectangle.Top, x, rectangle.Bottom);
                }
            }
        }

        /// <summary>
        /// Names of the parameters on the graph, e.g. "u, fix".
        /// </summary>
        public string GetParText(ParColor[] arr_par_color)
        {
            string text = "";
            foreach (ParColor par_color in arr_par_color)
                if (par_color.is_show_graph)
                    text += (text == "" ? "" : ", ") + par_color.par;
            return text;
        }

        /// <summary>
        /// Point of step ii with the value: step_x is the width share of one step and step_y the value
        /// at the top edge; a zero step_y puts the point on the bottom edge.
        /// </summary>
        public PointF GetPointF(Rectangle rectangle, int ii, float value_min_x, float step_x, float value, float value_min_y, float step_y)
        {
            float x = rectangle.Left + (ii - value_min_x) * step_x * rectangle.Width;
            float y = rectangle.Bottom - (step_y == 0 ? 0 : (value - value_min_y) / step_y * rectangle.Height);
            return new PointF(x, y);
        }

        public void DrawLines_Graf(Color color, PointF[] points)
        {
            using (Pen pen = new Pen(color))
                graphics.DrawLines(pen, points);
        }
    }
}
