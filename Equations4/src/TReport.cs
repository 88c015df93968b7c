using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml;

namespace Equations4
{
    /// <summary>
    /// The report of a drawn run. Visual statements add lines (texts, formulas, headings, images)
    /// unless their component is hidden in the layout; the lines are also written to the XML
    /// output when the context has an output node. Finish lays the lines out on pages, one
    /// TParagraph per page, each line where the style of its component in the layout puts it.
    /// </summary>
    public class TReport
    {
        public const float PageWidth = 794, PageHeight = 1123, Margin = 48;

        readonly int Layout;
        readonly TCalculation Calc;
        readonly List<TReportLine> Lines;
        XmlNode XmlNode;
        int Indent;

        public TReport(TCalculation Calc, int Layout, XmlNode XmlOutputNode)
        {
            this.Calc = Calc;
            this.Layout = Layout;
            Lines = new List<TReportLine>();
            if (XmlOutputNode != null)
                XmlNode = XmlOutputNode.AppendChild((XmlOutputNode.OwnerDocument ?? (XmlDocument)XmlOutputNode).CreateElement("Output"));
        }

        /// <summary>True for the report an extern calculation draws into; its lines belong to the outer report.</summary>
        public readonly bool IsContainer;

        TReport(TReport Parent, TCalculation Calc, XmlNode XmlNode)
        {
            IsContainer = true;
            this.Calc = Calc;
            Layout = Parent.Layout;
            Lines = Parent.Lines;
            Indent = Parent.Indent;
            this.XmlNode = XmlNode;
        }

        /// <summary>The component of the running statement, if it has one.</summary>
        VisualComponent Component(TContext Context)
        {
            return Calc.VisualComponents.TryGetValue(Context.VC_ID ?? "", out VisualComponent VC) ? VC : null;
        }

        /// <summary>Whether the component of the running statement is shown in the layout.</summary>
        bool Visible(TContext Context)
        {
            VisualComponent VC = Component(Context);
            return VC == null || VC.Settings[Layout].Visible;
        }

        string StyleName(TContext Context)
        {
            VisualComponent VC = Component(Context);
            return VC != null && VC.Settings[Layout].StyleName != "" ? VC.Settings[Layout].StyleName : "%Def";
        }

        XmlElement AddXml(TContext Context, string Type, string Text)
        {
            if (XmlNode == null) return null;
            XmlElement E = XmlNode.OwnerDocument.CreateElement("VC");
            E.SetAttribute("Type", Type);
            E.SetAttribute("Style", StyleName(Context));
            if (Text != null) E.InnerText = Text;
            XmlNode.AppendChild(E);
            return E;
        }

        /// <summary>The count of collapsed blocks the running statement stands in: their lines are not shown.</summary>
        internal int Collapsed;

        public void Add(TContext Context, string Type, string Text)
        {
            if (!Visible(Context) || Collapsed > 0) return;
            Lines.Add(new TReportLine(Type, Text, Indent) { VC = Component(Context) });
            AddXml(Context, Type, Text);
        }

        /// <summary>
        /// "Name = expression = value" of an assignment to a number, text or yes/no variable; the
        /// formula and the value only where the layout draws them. The name is the translated one
        /// where the variable's name is translated.
        /// </summary>
        public void AddAssignment(TContext Context, TAssignment A)
        {
            if (!(A.Left is VarPointer VP) || VP.Variable == null || VP.Variable.VariableType == eOpType.otObject) return;
            TVariable V = VP.Variable;
            string Name = Context.DisplayNames.TryGetValue(V.Name, out string N) ? N
                : V.TranslateName && Context.Language < V.LocalNames.Length && V.LocalNames[Context.Language] != "" ? V.LocalNames[Context.Language] : V.Name;
            string Expression = A.Op == null ? A.Right.Text(Context) : new TBinaryOperation(A.Op.Value, A.Left, A.Right).Text(Context);
            TEqStyle Eq = A.Settings[Layout].EqStyle;
            string Text = Name + (Eq.DrawFormula ? " = " + Expression : "") + (Eq.DrawResult || !Eq.DrawFormula ? " = " + V.ValueText : "");
            if (!Visible(Context)) return;
            Lines.Add(new TReportLine("TAssignment", Text, Indent) { VC = Component(Context), InFont1 = true });
            AddXml(Context, "TAssignment", Name + " = " + Expression + " = " + V.ValueText);
        }

        readonly List<KeyValuePair<string, int>> BookMarks = new List<KeyValuePair<string, int>>();

        /// <summary>A named place of the report; Finish gives its height in Context.Bookmarks.</summary>
        public void AddBookMark(TContext Context, string Name)
        {
            BookMarks.Add(new KeyValuePair<string, int>(Name, Lines.Count));
            AddXml(Context, "TBookMark", Name);
        }

        public void AddPageBreak(TContext Context)
        {
            if (!Visible(Context) || Collapsed > 0) return;
            Lines.Add(new TReportLine("TPageBreak", "", Indent) { VC = Component(Context) });
            AddXml(Context, "TPageBreak", null);
        }

        readonly Stack<XmlNode> Blocks = new Stack<XmlNode>();

        public void BeginBlock(TContext Context, string Title)
        {
            if (Collapsed == 0) Lines.Add(new TReportLine("TBlock", Title, Indent) { VC = Component(Context) });
            Indent++;
            Blocks.Push(XmlNode);
            XmlElement E = AddXml(Context, "TBlock", null);
            if (E != null) { E.SetAttribute("Title", Title); XmlNode = E; }
        }

        public void EndBlock()
        {
            Indent--;
            XmlNode = Blocks.Pop();
            if (Collapsed == 0) Lines.Add(new TReportLine("TBlockEnd", "", Indent));
        }

        /// <summary>The report into which an extern calculation draws: a container of this one.</summary>
        public TReport BeginContainer(TContext Context, TCalculation Extern)
        {
            XmlElement E = AddXml(Context, "TContainer", null);
            E?.SetAttribute("ContentType", "ExternCLC");
            return new TReport(this, Extern, E);
        }

        /// <summary>The errors of the run, shown where it stopped.</summary>
        public void AddErrors(IEnumerable<TErrorHandler> Errors)
        {
            foreach (TErrorHandler E in Errors)
                if (E.Settings[Layout].Visible) Lines.Add(new TReportLine("TError", E.Message, 0) { VC = E });
        }

        /// <summary>
        /// Lays the lines out and gives the pages. Each line takes its size from its text in the
        /// font of its style, then its place from the alignments of the style: across the page at
        /// FixX, at its block's left, in the middle, at the right margin or right of the line it
        /// stands on a row with (the set's Previous, else the line before it); down the page at
        /// FixY of the page, aligned with that line, or below all that stands above. A line that
        /// would reach past the bottom margin goes on a new page; so does what follows a page
        /// break. A block spans its title and its lines. The components take the place of their
        /// last line. Bookmarks, when given, get the height of the line each bookmark stands before.
        /// </summary>
        public List<TParagraph> Finish(Dictionary<string, float> Bookmarks = null)
        {
            List<TParagraph> Pages = new List<TParagraph>();
            TParagraph Page = null;
            float Top = 0, Bottom = 0;
            TReportLine Prev = null;
            Stack<TReportLine> Open = new Stack<TReportLine>();
            foreach (TReportLine L in Lines) L.Font = null;
            void NewPage()
            {
                Page = new TParagraph { Bounds = new RectangleF(0, Pages.Count * PageHeight, PageWidth, PageHeight) };
                Pages.Add(Page);
                Top = Page.Bounds.Top;
                Bottom = Top + Margin;
            }
            NewPage();
            foreach (TReportLine L in Lines)
            {
                if (L.Type == "TPageBreak")
                {
                    if (L.VC is TPageBreak PB) { PB.Active = true; PB.X = 0; PB.Y = Top + PageHeight; PB.Size = new VCSize(PageWidth, 0, 0); }
                    NewPage();
                    Prev = null;
                    continue;
                }
                if (L.Type == "TBlockEnd")
                {
                    if (Open.Count > 0) EndBlock(Open.Pop(), Bottom);
                    continue;
                }
                TVCSet Set = L.VC?.Settings[Layout] ?? new TVCSet();
                TStyle S = Set.Style;
                L.Font = L.Type == "TBlock" ? new Font(S.Font2, S.Font2.Style | FontStyle.Bold) : L.InFont1 ? S.Font1 : S.Font2;
                L.Filled = Set.DrawStyle == eDrawStyle.dsFilled;
                L.Size = CF.GetTextSize(L.Font, L.Text ?? "");
                if (L.VC != null) { L.VC.DrawnText = L.Text; L.VC.DrawnInFont1 = L.InFont1; }
                TReportLine Row = Set.Previous_ID != "" && Calc.VisualComponents.TryGetValue(Set.Previous_ID, out VisualComponent P) ? Last(P) : Set.Previous != null ? Last(Set.Previous) : Prev;
                Place(L, S, Row, Top, Bottom);
                if (L.Y + L.Size.Down > Top + PageHeight - Margin && Page.Lines.Count > 0 && S.VAlignment != eVAlignment.Fix)
                {
                    NewPage();
                    Place(L, S, null, Top, Bottom);
                }
                Page.Lines.Add(L);
                Bottom = Math.Max(Bottom, L.Y + L.Size.Down);
                Prev = L;
                if (L.Type == "TBlock") Open.Push(L);
                if (L.VC != null) { L.VC.X = L.X; L.VC.Y = L.Y; L.VC.Size = L.Size; }
            }
            while (Open.Count > 0) EndBlock(Open.Pop(), Bottom);
            if (Bookmarks != null)
                foreach (var B in BookMarks)
                {
                    TReportLine Laid = Lines.Skip(B.Value).FirstOrDefault(L => L.Font != null);
                    Bookmarks[B.Key] = Laid != null ? Laid.Y - Laid.Size.Up : Bottom;
                }
            return Pages;
        }

        /// <summary>The last line laid out of a component.</summary>
        TReportLine Last(VisualComponent VC) { return Lines.LastOrDefault(L => L.VC == VC && L.Font != null); }

        /// <summary>The block's component spans its title and what stands below it down to Bottom.</summary>
        void EndBlock(TReportLine Title, float Bottom)
        {
            if (Title.VC == null) return;
            float Right = Lines.SkipWhile(L => L != Title).TakeWhile(L => L.Font != null || L.Type == "TBlockEnd").Where(L => L.Font != null).Max(L => L.X + L.Size.Width);
            Title.VC.X = Title.X;
            Title.VC.Y = Title.Y - Title.Size.Up;
            Title.VC.Size = new VCSize(Right - Title.X, 0, Bottom - Title.VC.Y);
        }

        /// <summary>Places the line by the style; without a line to align with, it goes below what stands above.</summary>
        static void Place(TReportLine L, TStyle S, TReportLine Row, float Top, float Bottom)
        {
            switch (S.HAlignment)
            {
                case eHAlignment.Fix: L.X = S.FixX; break;
                case eHAlignment.Center: L.X = (PageWidth - L.Size.Width) / 2 + S.SpacingX; break;
                case eHAlignment.Right: L.X = PageWidth - Margin - L.Size.Width - S.SpacingX; break;
                case eHAlignment.OnRow when Row != null: L.X = Row.X + Row.Size.Width + S.SpacingX; break;
                default: L.X = Margin + 16 * L.Indent + S.SpacingX; break;
            }
            if (S.VAlignment == eVAlignment.Fix) { L.Y = Top + S.FixY + L.Size.Up; return; }
            if (Row == null || S.VAlignment == eVAlignment.OnBlock) { L.Y = Bottom + S.SpacingY + L.Size.Up; return; }
            switch (S.VAlignment)
            {
                case eVAlignment.Top: L.Y = Row.Y - Row.Size.Up + L.Size.Up + S.SpacingY; break;
                case eVAlignment.Center: L.Y = Row.Y + S.SpacingY; break;
                default: L.Y = Row.Y + Row.Size.Down - L.Size.Down + S.SpacingY; break;
            }
        }
    }

    /// <summary>A line of the report: its text and component; laid out, its font, place (X, middle line Y) and size.</summary>
    public class TReportLine
    {
        public readonly string Type, Text;
        public readonly int Indent;
        public VisualComponent VC;
        public bool InFont1, Filled;
        public Font Font;
        public float X, Y;
        public VCSize Size;

        public TReportLine(string Type, string Text, int Indent)
        {
            this.Type = Type;
            this.Text = Text;
            this.Indent = Indent;
        }

        public RectangleF Bounds { get { return new RectangleF(X, Y - Size.Up, Size.Width, Size.Height); } }
    }

    /// <summary>
    /// A page of a report: its lines and its place in the report (Bounds). GetMF gives it as a
    /// metafile; MetaFiles writes its image.
    /// </summary>
    public class TParagraph
    {
        public readonly List<TReportLine> Lines = new List<TReportLine>();
        public RectangleF Bounds;
        /// <summary>The scale the lines are drawn at (Bounds is given at it).</summary>
        public float Zoom = 1;

        /// <summary>Draws the page with its top left corner at (0, 0).</summary>
        public void Draw(Graphics G)
        {
            G.Clear(Color.White);
            System.Drawing.Drawing2D.GraphicsState State = G.Save();
            G.ScaleTransform(Zoom, Zoom);
            DrawLines(G);
            G.Restore(State);
        }

        /// <summary>Draws the page's lines at (X, Y) of a larger drawing, at the zoom.</summary>
        public void Draw(Graphics G, float X, float Y, float Zoom)
        {
            System.Drawing.Drawing2D.GraphicsState State = G.Save();
            G.TranslateTransform(X, Y);
            G.ScaleTransform(Zoom, Zoom);
            DrawLines(G);
            G.Restore(State);
        }

        void DrawLines(Graphics G)
        {
            foreach (TReportLine L in Lines)
            {
                RectangleF R = L.Bounds;
                R.Offset(0, -Bounds.Top);
                if (L.Filled) G.FillRectangle(Brushes.WhiteSmoke, R);
                if (L.Type == "TImage") G.DrawRectangle(Pens.Gray, R.X - 2, R.Y, R.Width + 4, R.Height);
                G.DrawString(L.Text, L.Font, L.Type == "TError" ? Brushes.Red : Brushes.Black, R.X, R.Y);
            }
        }

        /// <summary>Whether the page meets the area (in report units).</summary>
        public bool VisibleAt(RectangleF Area) { return Bounds.IntersectsWith(Area); }

        /// <summary>The page as an image at the zoom.</summary>
        public Bitmap GetBMP(float Zoom)
        {
            Bitmap B = new Bitmap(Math.Max(1, (int)(Bounds.Width * Zoom)), Math.Max(1, (int)(Bounds.Height * Zoom)));
            using (Graphics G = Graphics.FromImage(B))
            {
                G.ScaleTransform(Zoom, Zoom);
                Draw(G);
            }
            return B;
        }

        public Bitmap GetImage()
        {
            Bitmap B = new Bitmap((int)Bounds.Width, (int)Bounds.Height);
            using (Graphics G = Graphics.FromImage(B)) Draw(G);
            return B;
        }

        /// <summary>The page recorded as a metafile (where the platform can record one).</summary>
        public Metafile GetMF()
        {
            return MetaFiles.Create(Bounds.Size, Draw, GetBMP);
        }
    }

    /// <summary>The pages that drawing a layout produced.</summary>
    public partial class TMFList { public List<TParagraph> Pars = new List<TParagraph>(); }

    /// <summary>
    /// Writes report pages. A page is written as a PNG image (Mono cannot record metafiles), to a
    /// file or as base64 text, whatever the file's extension.
    /// </summary>
    public static class MetaFiles
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Metafile, Func<float, Bitmap>> Images = new System.Runtime.CompilerServices.ConditionalWeakTable<Metafile, Func<float, Bitmap>>();

        /// <summary>
        /// A metafile of the size, recorded by Draw; Image gives its picture at a zoom, which is
        /// what is written and compared.
        /// </summary>
        internal static Metafile Create(SizeF Size, Action<Graphics> Draw, Func<float, Bitmap> Image)
        {
            Metafile MF;
            using (Bitmap Ref = new Bitmap(1, 1))
            using (Graphics RefG = Graphics.FromImage(Ref))
            {
                IntPtr HDC = RefG.GetHdc();
                try { MF = new Metafile(new System.IO.MemoryStream(), HDC, new RectangleF(0, 0, Size.Width, Size.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual); }
                finally { RefG.ReleaseHdc(HDC); }
            }
            using (Graphics G = Graphics.FromImage(MF)) Draw(G);
            Images.Add(MF, Image);
            return MF;
        }

        /// <summary>The picture of a metafile at the zoom; null for none.</summary>
        public static Bitmap ConvertToBMP(Metafile MF, float Zoom = 1)
        {
            if (MF == null) return null;
            if (!Images.TryGetValue(MF, out Func<float, Bitmap> Image)) throw new Exception("The metafile is no page of a report !");
            return Image(Zoom);
        }

        /// <summary>A new metafile to draw into; its bounds are those of what is drawn.</summary>
        public static Metafile CreateMF()
        {
            using (Bitmap Ref = new Bitmap(1, 1))
            using (Graphics RefG = Graphics.FromImage(Ref))
            {
                IntPtr HDC = RefG.GetHdc();
                try { return new Metafile(new System.IO.MemoryStream(), HDC, EmfType.EmfPlusDual); }
                finally { RefG.ReleaseHdc(HDC); }
            }
        }

        static byte[] GetPNG(Metafile MF)
        {
            using (Bitmap B = ConvertToBMP(MF))
            using (var MS = new System.IO.MemoryStream())
            {
                B.Save(MS, ImageFormat.Png);
                return MS.ToArray();
            }
        }

        public static string SaveToString(Metafile MF) { return Convert.ToBase64String(GetPNG(MF)); }

        public static void SaveToFile(Metafile MF, string FileName) { System.IO.File.WriteAllBytes(FileName, GetPNG(MF)); }

        /// <summary>A metafile written by SaveToString, read back.</summary>
        public static Metafile LoadFromString(string S)
        {
            Bitmap B;
            using (var MS = new System.IO.MemoryStream(Convert.FromBase64String(S)))
            using (Bitmap Read = new Bitmap(MS)) B = new Bitmap(Read);
            return Create(B.Size, G => G.DrawImage(B, 0, 0), Z => new Bitmap(B, Math.Max(1, (int)(B.Width * Z)), Math.Max(1, (int)(B.Height * Z))));
        }

        /// <summary>Puts the page's image on the clipboard; false when the clipboard takes none.</summary>
        public static bool SavetoClipBoard(Metafile MF)
        {
            using (var MS = new System.IO.MemoryStream(GetPNG(MF)))
            using (Image I = Image.FromStream(MS))
            {
                try { System.Windows.Forms.Clipboard.SetImage(I); return true; }
                catch (System.Runtime.InteropServices.ExternalException) { return false; }
            }
        }
    }
}
