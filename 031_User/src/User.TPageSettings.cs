/*
 * Holds page setup for printing: a PageSettings plus six line-drawing flags, a cached page
 * rectangle and the area left inside the margins, all in hundredths of an inch. SaveToXml and
 * LoadFromXML write and read margins, flags, paper name and orientation as attributes of one
 * element. After paper or orientation changes, RefreshPageSize must be called so Page is read
 * again.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;

namespace User
{
    public class TPageSettings : PageSettings
    {
        RectangleF _Page = RectangleF.Empty;

        public bool DrawLineLeft { get; set; }
        public bool DrawLineRight { get; set; }
        public bool DrawLineTop { get; set; }
        public bool DrawLineBottom { get; set; }
        public bool DrawLineHeader { get; set; }
        public bool DrawLineFooter { get; set; }

        /// <summary>
        /// Reads Bounds once and keeps it until RefreshPageSize clears the cache, so a later paper
        /// or orientation change is not seen before that call.
        /// </summary>
        public RectangleF Page
        {
            get
            {
                if (_Page.IsEmpty)
                {
                    _Page = (RectangleF)this.Bounds;
                }
                return _Page; 
            }
        }

        /// <summary>
        /// For example an 850 by 1100 page with the default margins (98, 59, 59, 39) gives 693 by
        /// 1002.
        /// </summary>
        public SizeF CanvasSize
        {
            get
            {
                return new SizeF(Page.Width - this.Margins.Left - this.Margins.Right, Page.Height - this.Margins.Top - this.Margins.Bottom);
            }
        }

        public TPageSettings()
        {
            // Dividing millimetres by 0.254 gives hundredths of an inch; Margins takes left,
            // right, top, bottom, so 25, 15, 15 and 10 mm round to 98, 59, 59 and 39.
            this.Margins = new Margins(Convert.ToInt32(25 / 0.254), Convert.ToInt32(15 / 0.254), Convert.ToInt32(15 / 0.254), Convert.ToInt32(10 / 0.254));
            this.PrinterSettings.PrinterName = GetDefaultPrinter();
        }
        public void SaveToXml(XmlElement PageE)
        {
            PageE.SetAttribute("MarginLeft", Margins.Left.ToString());
            PageE.SetAttribute("MarginTop", Margins.Top.ToString());
            PageE.SetAttribute("MarginRight", Margins.Right.ToString());
            PageE.SetAttribute("MarginBottom", Margins.Bottom.ToString());

            PageE.SetAttribute("DrawLeft", DrawLineLeft ? "1" : "0");
            PageE.SetAttribute("DrawRight", DrawLineRight ? "1" : "0");
            PageE.SetAttribute("DrawTop", DrawLineTop ? "1" : "0");
            PageE.SetAttribute("DrawBottom", DrawLineBottom ? "1" : "0");
            PageE.SetAttribute("DrawHeader", DrawLineHeader ? "1" : "0");
            PageE.SetAttribute("DrawFooter", DrawLineFooter ? "1" : "0");

            PageE.SetAttribute("PaperName", this.PaperSize.PaperName);
            PageE.SetAttribute("Landscape", Landscape ? "1" : "0");
        }

        /// <summary>
        /// Every attribute written by SaveToXml must be present, and only the exact value "1" reads
        /// as true.
        /// </summary>
        public void LoadFromXML(XmlNode PageNode)
        {
            this.Margins.Left = Convert.ToInt32(PageNode.Attributes["MarginLeft"].Value);
            this.Margins.Top = Convert.ToInt32(PageNode.Attributes["MarginTop"].Value);
            this.Margins.Right = Convert.ToInt32(PageNode.Attributes["MarginRight"].Value);
            this.Margins.Bottom = Convert.ToInt32(PageNode.Attributes["MarginBottom"].Value);

            DrawLineLeft = PageNode.Attributes["DrawLeft"].Value == "1" ? true : false;
            DrawLineRight = PageNode.Attributes["DrawRight"].Value == "1" ? true : false;
            DrawLineTop = PageNode.Attributes["DrawTop"].Value == "1" ? true : false;
            DrawLineBottom = PageNode.Attributes["DrawBottom"].Value == "1" ? true : false;
            DrawLineHeader = PageNode.Attributes["DrawHeader"].Value == "1" ? true : false;
            DrawLineFooter = PageNode.Attributes["DrawFooter"].Value == "1" ? true : false;

            // The name is matched among the paper sizes of the printer already set, so a name that
            // printer does not list gives null.
            this.PaperSize = this.PrinterSettings.PaperSizes.Cast<PaperSize>().FirstOrDefault(PS => PS.PaperName == PageNode.Attributes["PaperName"].Value);
            this.Landscape = PageNode.Attributes["Landscape"].Value == "1" ? true : false;
        }

        public void Clear()
        {

        }

        /// <summary>
        /// Tries each installed printer name on a scratch PrinterSettings until one reports
        /// IsDefaultPrinter, else returns an empty string.
        /// </summary>
        string GetDefaultPrinter()
        {
            System.Drawing.Printing.PrinterSettings PS = new System.Drawing.Printing.PrinterSettings();
            foreach (string PrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                PS.PrinterName = PrinterName;
                if (PS.IsDefaultPrinter)
                {
                    return PrinterName;
                }
            }

            return string.Empty;
        }

        public void RefreshPageSize()
        {
            _Page = RectangleF.Empty;
        }
    }
}
