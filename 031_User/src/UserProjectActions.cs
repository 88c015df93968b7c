/*
 * Stores a project's page, header/footer and property settings in one XML file, and lays a flat
 * list of rendered paragraphs out onto pages. ReformatPages fills pages in order: each page
 * accepts paragraphs while their vertical span fits its canvas, then a new page is started. Each
 * page takes its geometry from the shared settings when it is built, and reads them again when
 * drawing header, footer, frame lines and, under any licence but Full, a watermark. TProjectItem
 * listens to the Changed event to drop its cached pages.
 */
namespace User  //Project, OutputPage classes
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using Equations4;
    using Tortetra.ALRILIX.Framework.Protection;
    using Ionic.Zip;

    public class TProjectSettings
    {
        public TPageSettings PageSettings = new TPageSettings();
        public THeaderFooter HF = new THeaderFooter();
        public TProjectProperties Properties = new TProjectProperties();
        public event EventHandler Changed;

        #region XML
        /// <summary>
        /// Writes Root with Properties, HF and Page children and saves over Filename. With
        /// HandleExceptions set, a failure only shows its message; otherwise it goes back to the
        /// caller.
        /// </summary>
        public void SaveToXML(string Filename, bool HandleExceptions)
        {
            try
            {
                XmlDocument D = new XmlDocument();
                XmlNode R = D.AppendChild(D.CreateElement("Root"));

                XmlNode P = R.AppendChild(D.CreateElement("Properties"));
                Properties.SaveToXML(P);

                XmlNode H = R.AppendChild(D.CreateElement("HF"));
                HF.SaveToXML(H);

                XmlNode PG = R.AppendChild(D.CreateElement("Page"));
                PageSettings.SaveToXml(PG as XmlElement);

                D.Save(Filename);
            }
            catch (Exception ex)
            {
                if (HandleExceptions) MessageBox.Show(ex.Message);
                else throw ex;
            }
        }
        
        public void LoadFromXML(string Filename, bool HandleExceptions)
        {
            try
            {
                XmlDocument D = new XmlDocument();
                D.Load(Filename);

                // Each section is optional, and one missing from the file leaves the matching
                // in-memory settings untouched. A file without a Root element makes D["Root"]
                // null, so the indexer on it throws.
                if (D["Root"]["HF"] != null) HF.LoadFromXML(D["Root"]["HF"]);
                if (D["Root"]["Properties"] != null) Properties.LoadFromXML(D["Root"]["Properties"]);
                if (D["Root"]["Page"] != null) PageSettings.LoadFromXML(D["Root"]["Page"]);
            }
            catch (Exception ex)
            {
                if (HandleExceptions) MessageBox.Show(ex.Message);
                else throw ex; 
            }
        }
        #endregion

        public void Clear()
        {
            PageSettings.Clear();
            HF.Clear();
            Properties.Clear();
        }

        public void NotifyChange()
        {
            // Raised with null event arguments, so subscribers must not rely on e.
            if (Changed != null) Changed(this, null);
        }
    }
    
    public class TOutputPage
    {
        public TProjectSettings Project;

        public Bitmap BMP;
        public int Page;
        public RectangleF PageRect, HeaderRect, CanvasRect, FooterRect;
        private RectangleF _ContentRect = RectangleF.Empty;
        public RectangleF ContentRect
        {
            get
            {
                // Computed on first read from the paragraph bounds and kept afterwards. With no
                // paragraphs, Min throws InvalidOperationException.
                if (_ContentRect.IsEmpty)
                {
                    float L = Pars.Min(P => P.Bounds.Left);
                    float T = Pars.Min(P => P.Bounds.Top);
                    float R = Pars.Max(P => P.Bounds.Right);
                    float B = Pars.Max(P => P.Bounds.Bottom);
                    _ContentRect = new RectangleF(L, T, R - L, B - T);
                }
                return _ContentRect;
            }
        }

        public List<TParagraph> Pars = new List<TParagraph>();

        public TOutputPage(TProjectSettings _Project)
        {
            Project = _Project;
            // The canvas is the page less the side margins in width, and less both vertical
            // margins and the header and footer heights in height. Header, canvas and footer are
            // then stacked from the top margin down. Example: page height 297, margins 10 and 10,
            // header 20 and footer 15 give a canvas 242 high, with bands 10–30, 30–272 and
            // 272–287.
            var Canvas = new SizeF(Project.PageSettings.Page.Width - Project.PageSettings.Margins.Left - Project.PageSettings.Margins.Right, Project.PageSettings.Page.Height - Project.PageSettings.Margins.Top - Project.HF.HeaderHeight - Project.HF.FooterHeight - Project.PageSettings.Margins.Bottom);
            HeaderRect = new RectangleF(Project.PageSettings.Margins.Left, Project.PageSettings.Margins.Top, Canvas.Width, Project.HF.HeaderHeight);
            CanvasRect = new RectangleF(Project.PageSettings.Margins.Left, HeaderRect.Bottom, Canvas.Width, Canvas.Height);
            FooterRect = new RectangleF(Project.PageSettings.Margins.Left, CanvasRect.Bottom, Canvas.Width, Project.HF.FooterHeight);
        }

        public bool TryAddPar(TParagraph Par)
        {
            // A first paragraph is always taken, even if it is taller than the canvas. A later one
            // fits if the span from the first paragraph's top to its own bottom stays within the
            // canvas height. Example: canvas 700 high and first top 100; a bottom of 780 gives 680
            // and fits, while a bottom of 820 gives 720 and is refused.
            if (Pars.Count == 0 || Par.Bounds.Bottom - Pars[0].Bounds.Top <= CanvasRect.Height) 
            {
                Pars.Add(Par);
                return true; 
            }
            return false;
        }

        public void CacheBMP(int PageIndex, int PageCount, float Zoom)
        {
            // The bitmap is the zoomed page size plus one, rounded to whole pixels; at zoom 1.5 a
            // page width of 210 gives 316.
            BMP = new Bitmap(Convert.ToInt32(Zoom * Project.PageSettings.Page.Width + 1), Convert.ToInt32(Zoom * Project.PageSettings.Page.Height + 1));

            using (Graphics G = Graphics.FromImage(BMP))
            {
                Draw(G, PageIndex, PageCount, Zoom);
            }
        }

        public void Draw(Graphics G, int PageIndex, int PageCount, float Zoom)
        {
            G.Clear(Color.White);

            foreach (TParagraph P in Pars)
            {
                // Paragraphs keep their flowing layout coordinates. Each is shifted up by the
                // first paragraph's top so the page starts at the canvas top, plus one pixel.
                P.Draw(G, Convert.ToInt32(Zoom * CanvasRect.Left) + 1, (float)Convert.ToInt32(Zoom * (CanvasRect.Top - Pars[0].Bounds.Top)) + 1, Zoom);
            }

            Metafile Header = Project.HF.GetHeaderMF(Project, PageIndex, PageCount);
            Metafile Footer = Project.HF.GetFooterMF(Project, PageIndex, PageCount);

            G.DrawImage(Header, Zoom * HeaderRect.Left, Zoom * HeaderRect.Top, Zoom * Header.Width, Zoom * Header.Height);
            G.DrawImage(Footer, Zoom * FooterRect.Left, Zoom * FooterRect.Top, Zoom * Footer.Width, Zoom * Footer.Height);

            if (Project.PageSettings.DrawLineLeft) G.DrawLine(Pens.Silver, Zoom * HeaderRect.Left, Zoom * HeaderRect.Top, Zoom * FooterRect.Left, Zoom * FooterRect.Bottom);
            if (Project.PageSettings.DrawLineRight) G.DrawLine(Pens.Silver, Zoom * HeaderRect.Right, Zoom * HeaderRect.Top, Zoom * FooterRect.Right, Zoom * FooterRect.Bottom);
            if (Project.PageSettings.DrawLineTop) G.DrawLine(Pens.Silver, Zoom * HeaderRect.Left, Zoom * HeaderRect.Top, Zoom * HeaderRect.Right, Zoom * HeaderRect.Top);
            if (Project.PageSettings.DrawLineBottom) G.DrawLine(Pens.Silver, Zoom * FooterRect.Left, Zoom * FooterRect.Bottom, Zoom * FooterRect.Right, Zoom * FooterRect.Bottom);
            if (Project.PageSettings.DrawLineHeader) G.DrawLine(Pens.Silver, Zoom * HeaderRect.Left, Zoom * HeaderRect.Bottom, Zoom * HeaderRect.Right, Zoom * HeaderRect.Bottom);
            if (Project.PageSettings.DrawLineFooter) G.DrawLine(Pens.Silver, Zoom * FooterRect.Left, Zoom * FooterRect.Top, Zoom * FooterRect.Right, Zoom * FooterRect.Top);

            eLicence Lice = DefenderBind.Licence;
            if (Lice != eLicence.Full)
            {
                // Any licence other than Full, Demo or Student falls back to the Professional
                // watermark, which is drawn over the band between header and footer.
                CF.eWatermarkType WMT = CF.eWatermarkType.Professional;
                switch (Lice)
                {
                    case eLicence.Demo: WMT = CF.eWatermarkType.Demo; break;
                    case eLicence.Student: WMT = CF.eWatermarkType.Student; break;
                }
                CF.DrawWaterMarks(G, Zoom * HeaderRect.Left, Zoom * (FooterRect.Bottom - HeaderRect.Top) / 4, new RectangleF(Zoom * HeaderRect.Left, Zoom * HeaderRect.Bottom, Zoom * HeaderRect.Width, Zoom * (FooterRect.Top - HeaderRect.Bottom)), WMT);
            }
        }

        public static List<TOutputPage> ReformatPages(TProjectSettings Project, List<TParagraph> Pars)
        {
            List<TOutputPage> Result = new List<TOutputPage>();
            // The first page is created before the loop, so an empty paragraph list still yields
            // one blank page.
            TOutputPage CurrentPage = new TOutputPage(Project);
            Result.Add(CurrentPage);

            foreach (TParagraph Par in Pars)
            {
                if (!CurrentPage.TryAddPar(Par))
                {
                    CurrentPage = new TOutputPage(Project);
                    Result.Add(CurrentPage);
                    // A fresh page has no paragraphs, so this add always succeeds and an oversized
                    // paragraph gets a page of its own.
                    CurrentPage.TryAddPar(Par);
                }
            }
            return Result;
        }
    }
}
