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
    /// TParagraph per page.
    /// </summary>
    public class TReport
    {
        public const float PageWidth = 794, PageHeight = 1123, Margin = 48, LineHeight = 20;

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

        /// <summary>Whether the component of the running statement is shown in the layout.</summary>
        bool Visible(TContext Context)
        {
            return !(Calc.VisualComponents.TryGetValue(Context.VC_ID ?? "", out VisualComponent VC) && VC.Settings.Count > Layout && !VC.Settings[Layout].Visible);
        }

        string StyleName(TContext Context)
        {
            return Calc.VisualComponents.TryGetValue(Context.VC_ID ?? "", out VisualComponent VC) && VC.Settings.Count > Layout && VC.Settings[Layout].StyleName != "" ? VC.Settings[Layout].StyleName : "%Def";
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
            Lines.Add(new TReportLine(Type, Text, Indent));
            AddXml(Context, Type, Text);
        }

        /// <summary>"Name = expression = value" of an assignment to a number, text or yes/no variable.</summary>
        public void AddAssignment(TContext Context, TAssignment A)
        {
            if (!(A.Left is VarPointer VP) || VP.Variable == null || VP.Variable.VariableType == eOpType.otObject) return;
            string Name = Context.DisplayNames.TryGetValue(VP.Variable.Name, out string N) ? N : VP.Variable.Name;
            string Expression = A.Op == null ? A.Right.Text(Context) : new TBinaryOperation(A.Op.Value, A.Left, A.Right).Text(Context);
            Add(Context, "TAssignment", Name + " = " + Expression + " = " + VP.Variable.ValueText);
        }

        public void AddBookMark(TContext Context, string Name) { AddXml(Context, "TBookMark", Name); }

        public void AddPageBreak(TContext Context)
        {
            if (!Visible(Context) || Collapsed > 0) return;
            Lines.Add(new TReportLine("TPageBreak", "", Indent));
            AddXml(Context, "TPageBreak", null);
        }

        readonly Stack<XmlNode> Blocks = new Stack<XmlNode>();

        public void BeginBlock(TContext Context, string Title)
        {
            if (Collapsed == 0) Lines.Add(new TReportLine("TBlock", Title, Indent));
            Indent++;
            Blocks.Push(XmlNode);
            XmlElement E = AddXml(Context, "TBlock", null);
            if (E != null) { E.SetAttribute("Title", Title); XmlNode = E; }
        }

        public void EndBlock()
        {
            Indent--;
            XmlNode = Blocks.Pop();
        }

        /// <summary>The report into which an extern calculation draws: a container of this one.</summary>
        public TReport BeginContainer(TContext Context, TCalculation Extern)
        {
            XmlElement E = AddXml(Context, "TContainer", null);
            E?.SetAttribute("ContentType", "ExternCLC");
            return new TReport(this, Extern, E);
        }

        /// <summary>The pages of the report; a page break or a full page starts a new one.</summary>
        public List<TParagraph> Finish()
        {
            List<TParagraph> Pages = new List<TParagraph>();
            TParagraph Page = null;
            foreach (TReportLine L in Lines)
            {
                if (Page == null || L.Type == "TPageBreak" || Page.Lines.Count * LineHeight >= PageHeight - 2 * Margin)
                {
                    Page = new TParagraph { Bounds = new RectangleF(0, Pages.Count * PageHeight, PageWidth, PageHeight) };
                    Pages.Add(Page);
                }
                if (L.Type != "TPageBreak") Page.Lines.Add(L);
            }
            return Pages;
        }
    }

    public class TReportLine
    {
        public readonly string Type, Text;
        public readonly int Indent;

        public TReportLine(string Type, string Text, int Indent)
        {
            this.Type = Type;
            this.Text = Text;
            this.Indent = Indent;
        }
    }

    /// <summary>
    /// A page of a report: its lines and its place in the report (Bounds). GetMF gives it as a
    /// metafile; MetaFiles writes its image.
    /// </summary>
    public class TParagraph
    {
        public readonly List<TReportLine> Lines = new List<TReportLine>();
        public RectangleF Bounds;

        /// <summary>Draws the page with its top left corner at (0, 0).</summary>
        public void Draw(Graphics G)
        {
            G.Clear(Color.White);
            using (Font Normal = new Font(FontFamily.GenericSansSerif, 10), Bold = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold))
            {
                float Y = TReport.Margin;
                foreach (TReportLine L in Lines)
                {
                    float X = TReport.Margin + 16 * L.Indent;
                    if (L.Type == "TImage")
                        G.DrawRectangle(Pens.Gray, X, Y + 2, 120, TReport.LineHeight - 4);
                    G.DrawString(L.Text, L.Type == "TBlock" ? Bold : Normal, Brushes.Black, L.Type == "TImage" ? X + 4 : X, Y);
                    Y += TReport.LineHeight;
                }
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
    }
}
