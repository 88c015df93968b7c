using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// The box of a statement in the flow chart: X is its middle, Left the part of it left of X,
    /// Y its top.
    /// </summary>
    public struct TSchemaSize
    {
        public float X, Y, Left, Width, Height;

        public RectangleF Bounds { get { return new RectangleF(X - Left, Y, Width, Height); } }
        public bool Contains(PointF P) { return Bounds.Contains(P); }
        public bool IntersectWith(RectangleF R) { return Bounds.IntersectsWith(R); }
    }

    /// <summary>What the flow chart knows of a statement: its box, and the size of its box with the statements nested in it.</summary>
    public partial class TInstInfo
    {
        public TSchemaSize SchemaSize;
        public SizeF TotalSize;
        public string Caption = "";
    }

    /// <summary>
    /// The flow chart of a list of statements: a box for each, one under the other and joined by
    /// lines, the statements nested in one (the branches of an IF, the body of a loop or block)
    /// drawn indented below its box. GetSchemaSize measures the boxes, DrawSchema places and draws them.
    /// </summary>
    public partial class TInstructionList
    {
        const float Pad = 6, Gap = 12, Indent = 24;

        static IEnumerable<TInstructionList> Nested(Instruction I)
        {
            return (I.Op ?? I).Children.OfType<TInstructionList>();
        }

        static string Caption(Instruction I)
        {
            TOperation Op = I.Op ?? I;
            string Kind = Op.GetType().Name.TrimStart('T'), Text;
            try { Text = Op.Text(new TContext()); } catch { Text = ""; }
            string C = I.CodeLine + ": " + Kind + (Text != "" ? "  " + Text : "");
            return C.Length > 80 ? C.Substring(0, 77) + "..." : C;
        }

        /// <summary>Measures the boxes of the statements and gives the size of the whole chart.</summary>
        public SizeF GetSchemaSize(Font Font)
        {
            float W = 0, H = 0;
            foreach (Instruction I in Instructions)
            {
                TInstInfo Info = I.InstInfo = new TInstInfo { Caption = Caption(I) };
                if (I.Op is VisualComponent VC) VC.InstInfo = Info;
                SizeF T = CF.MeasureText(Info.Caption, Font);
                Info.SchemaSize.Width = T.Width + 2 * Pad;
                Info.SchemaSize.Height = T.Height + 2 * Pad;
                Info.SchemaSize.Left = Info.SchemaSize.Width / 2;
                float TW = Info.SchemaSize.Width, TH = Info.SchemaSize.Height;
                foreach (TInstructionList L in Nested(I))
                {
                    SizeF S = L.GetSchemaSize(Font);
                    if (S.Height == 0) continue;
                    TW = Math.Max(TW, Indent + S.Width);
                    TH += Gap + S.Height;
                }
                Info.TotalSize = new SizeF(TW, TH);
                W = Math.Max(W, TW);
                H += (H > 0 ? Gap : 0) + TH;
            }
            return new SizeF(W, H);
        }

        /// <summary>Draws the chart measured by GetSchemaSize with its top left at (X, Y), placing the boxes.</summary>
        public void DrawSchema(Graphics G, Font Font, float X, float Y)
        {
            PointF? Last = null;
            foreach (Instruction I in Instructions)
            {
                TInstInfo Info = I.InstInfo;
                Info.SchemaSize.X = X + Info.SchemaSize.Left;
                Info.SchemaSize.Y = Y;
                RectangleF R = Info.SchemaSize.Bounds;
                if (Last != null) G.DrawLine(Pens.Gray, Last.Value, new PointF(X + Pad, Y));
                G.FillRectangle(I.Op is VisualComponent ? Brushes.LightYellow : Brushes.WhiteSmoke, R);
                G.DrawRectangle(Pens.Black, R.X, R.Y, R.Width, R.Height);
                G.DrawString(Info.Caption, Font, Brushes.Black, R.X + Pad, R.Y + Pad);
                float NY = R.Bottom;
                foreach (TInstructionList L in Nested(I).Where(L => L.Instructions.Length > 0))
                {
                    G.DrawLine(Pens.Gray, X + Pad, NY, X + Pad, NY + Gap + Pad);
                    G.DrawLine(Pens.Gray, X + Pad, NY + Gap + Pad, X + Indent, NY + Gap + Pad);
                    L.DrawSchema(G, Font, X + Indent, NY + Gap);
                    NY += Gap + L.GetChartHeight();
                }
                Last = new PointF(X + Pad, R.Bottom);
                Y += Info.TotalSize.Height + Gap;
            }
        }

        float GetChartHeight()
        {
            return Instructions.Sum(I => I.InstInfo.TotalSize.Height) + Gap * Math.Max(0, Instructions.Length - 1);
        }
    }
}
