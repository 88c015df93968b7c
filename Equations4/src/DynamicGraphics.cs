using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Equations4
{
    /// <summary>The size of a text with its sub- and superscripts: its width, and its height above (Up) and below (Down) the middle.</summary>
    [Serializable]
    public struct VCSize
    {
        public float Width, Up, Down;

        public VCSize(float Width, float Up, float Down)
        {
            this.Width = Width;
            this.Up = Up;
            this.Down = Down;
        }

        public float Height { get { return Up + Down; } }
    }
}

namespace Equations4.DynamicGraphics
{
    public enum eArrowShape { Thin, aArrow }

    /// <summary>
    /// How dimensions are drawn: the text brush and number format, the factor from drawing units
    /// to the shown numbers (1000: metres shown in millimetres), the distance of the dimension
    /// line from the measured points in pixels, and an optional fixed length of the extension lines.
    /// </summary>
    public class TDimStyle
    {
        public Brush Brush = Brushes.Black;
        public Pen Pen = Pens.Gray;
        public Font Font = new Font(FontFamily.GenericSansSerif, 8);
        public string Format = "0";
        public double Scale = 1000;
        public float LineOffset = 30;
        public float FixedDimLength;
    }

    /// <summary>Operations on polylines of points.</summary>
    public static class Polyline
    {
        /// <summary>
        /// The polyline with each inner corner replaced by an arc of radius R made of Segments
        /// straight pieces; the end points stay. An arc that does not fit leaves its corner sharp.
        /// </summary>
        public static PointD[] Round(PointD[] Points, double R, int Segments)
        {
            if (Points == null || Points.Length < 3 || R <= 0) return Points;
            var Result = new List<PointD> { Points[0] };
            for (int i = 1; i < Points.Length - 1; i++)
            {
                PointD A = Points[i - 1], B = Points[i], C = Points[i + 1];
                double ux = A.X - B.X, uy = A.Y - B.Y, vx = C.X - B.X, vy = C.Y - B.Y;
                double lu = Math.Sqrt(ux * ux + uy * uy), lv = Math.Sqrt(vx * vx + vy * vy);
                double Angle = Math.Acos(Math.Max(-1, Math.Min(1, (ux * vx + uy * vy) / (lu * lv))));
                double T = R / Math.Tan(Angle / 2);
                if (lu == 0 || lv == 0 || Angle < 1e-6 || Math.PI - Angle < 1e-6 || T > lu / 2 || T > lv / 2)
                {
                    Result.Add(B);
                    continue;
                }
                ux /= lu; uy /= lu; vx /= lv; vy /= lv;
                PointD P1 = new PointD(B.X + ux * T, B.Y + uy * T), P2 = new PointD(B.X + vx * T, B.Y + vy * T);
                double bx = ux + vx, by = uy + vy, lb = Math.Sqrt(bx * bx + by * by), D = R / Math.Sin(Angle / 2);
                PointD M = new PointD(B.X + bx / lb * D, B.Y + by / lb * D);
                double a1 = Math.Atan2(P1.Y - M.Y, P1.X - M.X), a2 = Math.Atan2(P2.Y - M.Y, P2.X - M.X);
                double Sweep = a2 - a1;
                if (Sweep > Math.PI) Sweep -= 2 * Math.PI;
                if (Sweep < -Math.PI) Sweep += 2 * Math.PI;
                for (int s = 0; s <= Segments; s++)
                {
                    double a = a1 + Sweep * s / Segments;
                    Result.Add(new PointD(M.X + R * Math.Cos(a), M.Y + R * Math.Sin(a)));
                }
            }
            Result.Add(Points[Points.Length - 1]);
            return Result.ToArray();
        }
    }

    /// <summary>How a control draws a TGraphics: GetSize fits the drawing into the area, Draw paints it there.</summary>
    public interface IInternalGraphics
    {
        void GetSize(Graphics G, int Width, int Height);
        void Draw(Graphics G, int Width, int Height);
    }

    /// <summary>
    /// A drawing in model units (metres, Y up): polygons, polylines, circles, arrows, texts and
    /// dimensions. Drawn into an area it is scaled to fit with a margin for the dimensions, and
    /// centred.
    /// </summary>
    public class TGraphics : IInternalGraphics
    {
        public TDimStyle DefaultDimStyle = new TDimStyle();
        /// <summary>Images a drawing may refer to by name (the calculation's library).</summary>
        public object Images;

        readonly List<Action<Graphics, Func<double, double, PointF>>> Items = new List<Action<Graphics, Func<double, double, PointF>>>();
        readonly List<PointD> Extent = new List<PointD>();
        float Scale = 1, OffsetX, OffsetY;

        public TGraphics() { }
        public TGraphics(object Images) { this.Images = Images; }

        public void Clear()
        {
            Items.Clear();
            Extent.Clear();
        }

        static PointD D(PointF P) { return new PointD(P.X, P.Y); }
        static PointD[] D(PointF[] P) { return P.Select(D).ToArray(); }

        void Add(IEnumerable<PointD> Points, Action<Graphics, Func<double, double, PointF>> Item)
        {
            Extent.AddRange(Points);
            Items.Add(Item);
        }

        public void FillPolygon(PointD[] Points, Brush Brush)
        {
            Add(Points, (G, T) => G.FillPolygon(Brush, Points.Select(P => T(P.X, P.Y)).ToArray()));
        }

        public void FillPolygon(PointF[] Points, Brush Brush) { FillPolygon(D(Points), Brush); }

        public void DrawPolyLine(PointD[] Points, Pen Pen)
        {
            Add(Points, (G, T) => { if (Points.Length > 1) G.DrawLines(Pen, Points.Select(P => T(P.X, P.Y)).ToArray()); });
        }

        public void DrawPolyLine(PointF[] Points, Pen Pen) { DrawPolyLine(D(Points), Pen); }

        /// <summary>A filled circle of diameter Diameter around (X, Y).</summary>
        public void FillCircle(double X, double Y, double Diameter, Brush Brush)
        {
            Add(new[] { new PointD(X - Diameter / 2, Y - Diameter / 2), new PointD(X + Diameter / 2, Y + Diameter / 2) }, (G, T) =>
            {
                PointF P1 = T(X - Diameter / 2, Y + Diameter / 2), P2 = T(X + Diameter / 2, Y - Diameter / 2);
                G.FillEllipse(Brush, P1.X, P1.Y, Math.Max(1, P2.X - P1.X), Math.Max(1, P2.Y - P1.Y));
            });
        }

        /// <summary>An arrow from P1 to the head at P2, the head Size pixels long.</summary>
        public void DrawArrow(PointD P1, PointD P2, eArrowShape Shape, float Size, Pen Pen)
        {
            Add(new[] { P1, P2 }, (G, T) =>
            {
                PointF A = T(P1.X, P1.Y), B = T(P2.X, P2.Y);
                G.DrawLine(Pen, A, B);
                double L = Math.Sqrt((B.X - A.X) * (B.X - A.X) + (B.Y - A.Y) * (B.Y - A.Y));
                if (L == 0) return;
                float ux = (float)((B.X - A.X) / L), uy = (float)((B.Y - A.Y) / L), w = Shape == eArrowShape.Thin ? Size / 4 : Size / 2.5f;
                PointF[] Head = { B, new PointF(B.X - ux * Size - uy * w, B.Y - uy * Size + ux * w), new PointF(B.X - ux * Size + uy * w, B.Y - uy * Size - ux * w) };
                if (Shape == eArrowShape.Thin) G.DrawLines(Pen, new[] { Head[1], B, Head[2] });
                else using (var Br = new SolidBrush(Pen.Color)) G.FillPolygon(Br, Head);
            });
        }

        public void DrawArrow(PointF P1, PointF P2, eArrowShape Shape, float Size, Pen Pen) { DrawArrow(D(P1), D(P2), Shape, Size, Pen); }

        /// <summary>A text at (X, Y) placed by its alignment to that point.</summary>
        public void DrawText(string Text, Font Font, double X, double Y, ContentAlignment Align, Color Color)
        {
            Add(new[] { new PointD(X, Y) }, (G, T) =>
            {
                PointF P = T(X, Y);
                SizeF S = G.MeasureString(Text, Font);
                string A = Align.ToString();
                float x = A.EndsWith("Left") ? P.X : A.EndsWith("Right") ? P.X - S.Width : P.X - S.Width / 2;
                float y = A.StartsWith("Top") ? P.Y : A.StartsWith("Bottom") ? P.Y - S.Height : P.Y - S.Height / 2;
                using (var Br = new SolidBrush(Color)) G.DrawString(Text, Font, Br, x, y);
            });
        }

        /// <summary>
        /// A dimension of the distance between P1 and P2 along the axis (Horizontal: X), its line
        /// Offset pixels below (X) or right of (Y) the points.
        /// </summary>
        void DrawDim(PointD P1, PointD P2, bool Horizontal, float Offset)
        {
            TDimStyle Style = DefaultDimStyle;
            double Value = Math.Abs(Horizontal ? P2.X - P1.X : P2.Y - P1.Y) * Style.Scale;
            Add(new[] { P1, P2 }, (G, T) =>
            {
                PointF A = T(P1.X, P1.Y), B = T(P2.X, P2.Y);
                string Text = Value.ToString(Style.Format, System.Globalization.CultureInfo.InvariantCulture);
                SizeF S = G.MeasureString(Text, Style.Font);
                if (Horizontal)
                {
                    float y = Math.Max(A.Y, B.Y) + Offset;
                    G.DrawLine(Style.Pen, A.X, Style.FixedDimLength > 0 ? y - Style.FixedDimLength : A.Y, A.X, y + 3);
                    G.DrawLine(Style.Pen, B.X, Style.FixedDimLength > 0 ? y - Style.FixedDimLength : B.Y, B.X, y + 3);
                    G.DrawLine(Style.Pen, A.X, y, B.X, y);
                    G.DrawString(Text, Style.Font, Style.Brush, (A.X + B.X) / 2 - S.Width / 2, y - S.Height);
                }
                else
                {
                    float x = Math.Max(A.X, B.X) + Offset;
                    G.DrawLine(Style.Pen, Style.FixedDimLength > 0 ? x - Style.FixedDimLength : A.X, A.Y, x + 3, A.Y);
                    G.DrawLine(Style.Pen, Style.FixedDimLength > 0 ? x - Style.FixedDimLength : B.X, B.Y, x + 3, B.Y);
                    G.DrawLine(Style.Pen, x, A.Y, x, B.Y);
                    G.DrawString(Text, Style.Font, Style.Brush, x + 2, (A.Y + B.Y) / 2 - S.Height / 2);
                }
            });
        }

        public void DrawDimX(PointD P1, PointD P2) { DrawDimX(P1, P2, DefaultDimStyle.LineOffset); }
        public void DrawDimX(PointD P1, PointD P2, float Offset) { DrawDim(P1, P2, true, Offset); }
        public void DrawDimX(PointF P1, PointF P2) { DrawDimX(D(P1), D(P2)); }
        public void DrawDimY(PointD P1, PointD P2) { DrawDimY(P1, P2, DefaultDimStyle.LineOffset); }
        public void DrawDimY(PointD P1, PointD P2, float Offset) { DrawDim(P1, P2, false, Offset); }
        public void DrawDimY(PointF P1, PointF P2) { DrawDimY(D(P1), D(P2)); }

        /// <summary>Dimensions between each two neighbouring points, on one line.</summary>
        public void DrawChainDimX(PointD[] Points)
        {
            for (int i = 1; i < Points.Length; i++) DrawDimX(Points[i - 1], Points[i]);
        }

        public void DrawChainDimY(PointD[] Points)
        {
            for (int i = 1; i < Points.Length; i++) DrawDimY(Points[i - 1], Points[i]);
        }

        /// <summary>The diameter between two opposite points: a line with its length written above.</summary>
        public void DrawDiameterDim(PointD P1, PointD P2)
        {
            TDimStyle Style = DefaultDimStyle;
            double Value = Math.Sqrt(Math.Pow(P2.X - P1.X, 2) + Math.Pow(P2.Y - P1.Y, 2)) * Style.Scale;
            Add(new[] { P1, P2 }, (G, T) =>
            {
                PointF A = T(P1.X, P1.Y), B = T(P2.X, P2.Y);
                G.DrawLine(Style.Pen, A, B);
                G.DrawString("⌀" + Value.ToString(Style.Format, System.Globalization.CultureInfo.InvariantCulture), Style.Font, Style.Brush, (A.X + B.X) / 2, (A.Y + B.Y) / 2 - Style.Font.Height);
            });
        }

        /// <summary>Fits the drawing into Width × Height pixels, leaving room for the dimensions.</summary>
        void IInternalGraphics.GetSize(Graphics G, int Width, int Height)
        {
            if (Extent.Count == 0) return;
            double MinX = Extent.Min(P => P.X), MaxX = Extent.Max(P => P.X), MinY = Extent.Min(P => P.Y), MaxY = Extent.Max(P => P.Y);
            float Margin = DefaultDimStyle.LineOffset + 30;
            double W = Math.Max(MaxX - MinX, 1e-9), H = Math.Max(MaxY - MinY, 1e-9);
            Scale = (float)Math.Max(1e-9, Math.Min((Width - 2 * Margin) / W, (Height - 2 * Margin) / H));
            OffsetX = (float)(Width / 2 - (MinX + MaxX) / 2 * Scale);
            OffsetY = (float)(Height / 2 + (MinY + MaxY) / 2 * Scale);
        }

        void IInternalGraphics.Draw(Graphics G, int Width, int Height)
        {
            Func<double, double, PointF> T = (X, Y) => new PointF(OffsetX + (float)X * Scale, OffsetY - (float)Y * Scale);
            foreach (var Item in Items) Item(G, T);
        }
    }
}
