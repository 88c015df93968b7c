using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Equations4;

namespace User
{
    /// <summary>
    /// The header and footer of the project's pages: texts (with the project's fields, e.g.
    /// &lt;PAGE&gt;) and pictures placed in two bands, as the editor (THFEditor) lays them out. Saved as
    /// &lt;Header&gt;&lt;Controls/&gt;&lt;/Header&gt;&lt;Footer&gt;&lt;Controls/&gt;&lt;/Footer&gt;; the older .hf files
    /// (binary, and XML with RTF) are read through THeaderFooter_Old.
    /// </summary>
    public class THeaderFooter
    {
        public List<TControl> HeaderContent = new List<TControl>();
        public List<TControl> FooterContent = new List<TControl>();

        /// <summary>The height of a band: down to the bottom of its lowest item (pixels at 96 DPI).</summary>
        public float HeaderHeight { get { return Height(HeaderContent); } }
        public float FooterHeight { get { return Height(FooterContent); } }

        static float Height(List<TControl> Content) { return Content.Count == 0 ? 0 : Content.Max(C => C.Bounds.Bottom) + 2; }

        public void Clear()
        {
            HeaderContent.Clear();
            FooterContent.Clear();
        }

        #region XML and files
        public void SaveToXML(XmlNode HFNode)
        {
            foreach (var Band in new[] { ("Header", HeaderContent), ("Footer", FooterContent) })
            {
                XmlNode Controls = HFNode.AppendChild(HFNode.OwnerDocument.CreateElement(Band.Item1)).AppendChild(HFNode.OwnerDocument.CreateElement("Controls"));
                foreach (TControl C in Band.Item2) C.SaveToXML(Controls);
            }
        }

        public void LoadFromXML(XmlNode HFNode)
        {
            if (HFNode["Header"]?["RTF"] != null)
            {
                THeaderFooter_Old Old = new THeaderFooter_Old();
                Old.LoadFromXML(HFNode);
                Old.ConvertContent(HeaderContent, FooterContent);
                return;
            }
            LoadControls(HFNode["Header"], HeaderContent);
            LoadControls(HFNode["Footer"], FooterContent);
        }

        static void LoadControls(XmlNode Band, List<TControl> Content)
        {
            Content.Clear();
            if (Band?["Controls"] == null) return;
            foreach (XmlNode N in Band["Controls"].ChildNodes)
                switch (N.Name)
                {
                    case "Text": Content.Add(new TTextBox(N)); break;
                    case "Picture": Content.Add(new TPictureBox(N)); break;
                }
        }

        /// <summary>A header/footer file of the versions before 6.0 (binary).</summary>
        public void LoadFromFile_HF(string FileName)
        {
            THeaderFooter_Old Old = new THeaderFooter_Old();
            Old.LoadFromFile(FileName);
            Old.ConvertContent(HeaderContent, FooterContent);
        }

        /// <summary>The header/footer at the end of a project of the versions before 5.1.</summary>
        public void LoadFromStream(TLoadContext LoadContext)
        {
            THeaderFooter_Old Old = new THeaderFooter_Old();
            Old.LoadFromStream(LoadContext.BR, LoadContext.Version);
            Old.ConvertContent(HeaderContent, FooterContent);
        }
        #endregion

        #region Drawing
        public Metafile GetHeaderMF(TProjectSettings Project, int PageIndex, int PageCount) { return GetMF(HeaderContent, Project, PageIndex, PageCount); }
        public Metafile GetFooterMF(TProjectSettings Project, int PageIndex, int PageCount) { return GetMF(FooterContent, Project, PageIndex, PageCount); }

        /// <summary>The band drawn for the page (its fields filled in), as wide as the page's canvas.</summary>
        Metafile GetMF(List<TControl> Content, TProjectSettings Project, int PageIndex, int PageCount)
        {
            Project.Properties.General._Page = PageIndex;
            Project.Properties.General._Pages = PageCount;
            TTextBox.ProjectProperties = Project.Properties;
            Metafile MF;
            using (Bitmap Ref = new Bitmap(1, 1))
            using (Graphics RefG = Graphics.FromImage(Ref))
            {
                IntPtr HDC = RefG.GetHdc();
                try { MF = new Metafile(new MemoryStream(), HDC, new RectangleF(0, 0, Math.Max(1, Project.PageSettings.CanvasSize.Width), Math.Max(1, Height(Content))), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual); }
                finally { RefG.ReleaseHdc(HDC); }
            }
            using (Graphics G = Graphics.FromImage(MF))
                foreach (TControl C in Content) C.Paint(G);
            return MF;
        }
        #endregion

        #region Word
        public Header GetHeader(HeaderPart Part) { return new Header(GetWordBand(Part, HeaderContent)); }
        public Footer GetFooter(FooterPart Part) { return new Footer(GetWordBand(Part, FooterContent)); }

        /// <summary>The band as one paragraph of text boxes and pictures behind the text, at their places (fields keep their Word names' values at export).</summary>
        static Paragraph GetWordBand(OpenXmlPart Part, List<TControl> Content)
        {
            Paragraph P = new Paragraph();
            foreach (TControl C in Content)
            {
                if (C is TTextBox T)
                {
                    if (TTextBox.ProjectProperties != null) T.UpdateFieldValues(true);
                    string Alignment = T.Alignment == HorizontalAlignment.Center ? "center" : T.Alignment == HorizontalAlignment.Right ? "right" : "";
                    P.Append(OpenXMLTools.TextBox(T.Text, T.Font, T.ForeColor, Alignment, T.Bounds.Left, T.Bounds.Top));
                }
                else if (C is TPictureBox I && I.IMG != null)
                    P.Append(OpenXMLTools.ImageBehindText(Part, I.IMG, I.Bounds));
            }
            return P;
        }
        #endregion
    }
}
