/*
 * Modal dialog that edits the page settings of a TProjectSettings. MyShow copies the settings into
 * the controls, showing margins in millimetres, and on OK writes them back and calls NotifyChange.
 * UpdatePageSize rebuilds PageBounds when paper or orientation changes, and DrawPreview scales it
 * into the Preview panel with the ticked margin lines. Changing the printer reloads the paper size
 * and source lists.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace User
{
    public partial class TPageSetupDialog : Form
    {
        /// <summary>
        /// Set at the start of MyShow; the printer and paper handlers read it, so it must be
        /// assigned before any selection change fires.
        /// </summary>
        TProjectSettings ProjectSettings;

        RectangleF PageBounds;
        /// <summary>
        /// Margin positions in hundredths of an inch from the page's top-left corner; _Right and
        /// _Bottom subtract from the page size, e.g. width 850 with a 15 mm right margin gives 850
        /// - 59.06 = 790.94, rounded to 791.
        /// </summary>
        int _Left { get { return Convert.ToInt32(Convert.ToDouble(this.MarginLeft.Value) / 0.254); } }
        int _Top { get { return Convert.ToInt32(Convert.ToDouble(this.MarginTop.Value) / 0.254); } }
        int _Right { get { return Convert.ToInt32(PageBounds.Width - Convert.ToDouble(this.MarginRight.Value) / 0.254); } }
        int _Bottom { get { return Convert.ToInt32(PageBounds.Height - Convert.ToDouble(this.MarginBottom.Value) / 0.254); } }

        /// <summary>
        /// Header and footer lines sit this far inside the top and bottom margins, e.g. 110 for a
        /// page 1100 high.
        /// </summary>
        int HF { get { return Convert.ToInt32(PageBounds.Height / 10f); } }
        public TPageSetupDialog()
        {
            InitializeComponent();
            // The handler is attached after binding so that binding does not run it while
            // ProjectSettings is still null.
            CB_Printer.DataSource = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            CB_Printer.SelectedIndexChanged += new EventHandler(CB_Printer_SelectedIndexChanged);
        }

        public bool MyShow(TProjectSettings _ProjectSettings)
        {

            this.ProjectSettings = _ProjectSettings;

            // Fires CB_Printer_SelectedIndexChanged, which refills both paper lists; an unknown
            // name gives -1, so SelectedValue is null and the handler returns early.
            CB_Printer.SelectedIndex = CB_Printer.FindString(ProjectSettings.PageSettings.PrinterSettings.PrinterName);

            CB_PaperSize.DisplayMember = "PaperName";
            // Binding fires CB_PaperSize_SelectedIndexChanged, so PageBounds is set before the
            // margin values below trigger DrawPreview.
            CB_PaperSize.DataSource = ProjectSettings.PageSettings.PrinterSettings.PaperSizes.Cast<System.Drawing.Printing.PaperSize>().ToList();
            CB_PaperSize.SelectedIndex = this.CB_PaperSize.FindString(ProjectSettings.PageSettings.PaperSize.PaperName);

            CB_PaperSource.DisplayMember = "SourceName";
            CB_PaperSource.DataSource = ProjectSettings.PageSettings.PrinterSettings.PaperSources.Cast<System.Drawing.Printing.PaperSource>().ToList();
            CB_PaperSource.SelectedIndex = this.CB_PaperSource.FindString(ProjectSettings.PageSettings.PaperSource.SourceName);

            RB_Landscape.Checked = ProjectSettings.PageSettings.Landscape;
            RB_Portrait.Checked = !ProjectSettings.PageSettings.Landscape;

            this.CHB_LineLeft.Checked = ProjectSettings.PageSettings.DrawLineLeft;
            this.CHB_LineRight.Checked = ProjectSettings.PageSettings.DrawLineRight;
            this.CHB_LineTop.Checked = ProjectSettings.PageSettings.DrawLineTop;
            this.CHB_LineBottom.Checked = ProjectSettings.PageSettings.DrawLineBottom;
            this.CHB_LineHeader.Checked = ProjectSettings.PageSettings.DrawLineHeader;
            this.CHB_LineFooter.Checked = ProjectSettings.PageSettings.DrawLineFooter;

            // 98 hundredths of an inch shows as 24.892 mm.
            this.MarginLeft.Value = ProjectSettings.PageSettings.Margins.Left * 0.254m;
            this.MarginRight.Value = ProjectSettings.PageSettings.Margins.Right * 0.254m;
            this.MarginTop.Value = ProjectSettings.PageSettings.Margins.Top * 0.254m;
            this.MarginBottom.Value = ProjectSettings.PageSettings.Margins.Bottom * 0.254m;

            if (this.ShowDialog() == DialogResult.OK)
            {
                this.ProjectSettings.PageSettings.DrawLineLeft = CHB_LineLeft.Checked;
                this.ProjectSettings.PageSettings.DrawLineRight = CHB_LineRight.Checked;
                this.ProjectSettings.PageSettings.DrawLineTop = CHB_LineTop.Checked;
                this.ProjectSettings.PageSettings.DrawLineBottom = CHB_LineBottom.Checked;
                this.ProjectSettings.PageSettings.DrawLineHeader = CHB_LineHeader.Checked;
                this.ProjectSettings.PageSettings.DrawLineFooter = CHB_LineFooter.Checked;

                // Rounds to the nearest integer, so 25 mm gives 98.
                this.ProjectSettings.PageSettings.Margins.Left = Convert.ToInt32(this.MarginLeft.Value / 0.254m);
                this.ProjectSettings.PageSettings.Margins.Top = Convert.ToInt32(this.MarginTop.Value / 0.254m);
                this.ProjectSettings.PageSettings.Margins.Right = Convert.ToInt32(this.MarginRight.Value / 0.254m);
                this.ProjectSettings.PageSettings.Margins.Bottom = Convert.ToInt32(this.MarginBottom.Value / 0.254m);

                this.ProjectSettings.PageSettings.Landscape = RB_Landscape.Checked;
                // With no ValueMember set, SelectedValue is the bound PaperSize object itself.
                this.ProjectSettings.PageSettings.PaperSize = CB_PaperSize.SelectedValue as System.Drawing.Printing.PaperSize;
                this.ProjectSettings.PageSettings.PaperSource = CB_PaperSource.SelectedValue as System.Drawing.Printing.PaperSource;
                this.ProjectSettings.NotifyChange();
                return true;
            }
            return false;
        }

        private void Preview_Paint(object sender, PaintEventArgs e)
        {
            DrawPreview();
        }

        private void CB_Printer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_Printer.SelectedValue == null)
            {
                return;
            }
            // The printer name is written to the project settings at once, not only on OK.
            ProjectSettings.PageSettings.PrinterSettings.PrinterName = CB_Printer.SelectedValue.ToString();
            CB_PaperSize.DataSource = ProjectSettings.PageSettings.PrinterSettings.PaperSizes.Cast<System.Drawing.Printing.PaperSize>().ToList();
            CB_PaperSource.DataSource = ProjectSettings.PageSettings.PrinterSettings.PaperSources.Cast<System.Drawing.Printing.PaperSource>().ToList();
        }
        private void CB_PaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePageSize();
            ProjectSettings.PageSettings.RefreshPageSize();
        }
        /// <summary>
        /// Runs for both radio buttons on each toggle, since one is unchecked and the other
        /// checked.
        /// </summary>
        private void RB_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePageSize();
        }

        private void Margin_ValueChanged(object sender, EventArgs e)
        {
            DrawPreview();
        }

        private void CHB_CheckedChanged(object sender, EventArgs e)
        {
            DrawPreview();
        }

        private void DrawPreview()
        {
            // Fits the page into the panel with 5% to spare: a 300 by 400 panel and an 850 by 1100
            // page give 0.95 × min(0.353, 0.364) ≈ 0.335.
            float D = 0.95f * Math.Min(Preview.Width / PageBounds.Width, Preview.Height / PageBounds.Height);

            RectangleF PageR = new RectangleF(D * PageBounds.Left, D * PageBounds.Top, D * PageBounds.Width, D * PageBounds.Height);

            // One extra pixel each way keeps the right and bottom edges of the outline inside the
            // bitmap.
            using (Bitmap B = new Bitmap(Convert.ToInt32(PageR.Width + 1), Convert.ToInt32(PageR.Height + 1)))
            {
                using (Graphics G = Graphics.FromImage(B))
                {
                    G.FillRectangle(Brushes.White, PageR);
                    G.DrawRectangle(Pens.Black, PageR.Left, PageR.Top, PageR.Width, PageR.Height);
                 
                    if (this.CHB_LineLeft.Checked)
                    { G.DrawLine(Pens.DarkGray, D * _Left, D * _Top, D * _Left, D * _Bottom); }

                    if (this.CHB_LineRight.Checked)
                    { G.DrawLine(Pens.DarkGray, D * _Right, D * _Top, D * _Right, D * _Bottom); }

                    if (this.CHB_LineTop.Checked)
                    { G.DrawLine(Pens.DarkGray, D * _Left, D * _Top, D * _Right, D * _Top); }

                    if (this.CHB_LineBottom.Checked)
                    { G.DrawLine(Pens.DarkGray, D * _Left, D * _Bottom, D * _Right, D * _Bottom); }


                    if (this.CHB_LineHeader.Checked)
                    { G.DrawLine(Pens.DarkGray, D * _Left, D * (_Top + HF), D * _Right, D * (_Top + HF)); }


                    if (this.CHB_LineFooter.Checked)
                    { G.DrawLine(Pens.DarkGray, D * _Left, D * (_Bottom- HF), D * _Right, D * (_Bottom - HF)); }

                }
                // Integer division, so an odd remainder drops half a pixel.
                float X = (Preview.Width - B.Width) / 2;
                float Y = (Preview.Height - B.Height) / 2;
                // Draws straight onto the panel, so margin and checkbox changes can redraw without
                // going through Paint.
                Preview.CreateGraphics().DrawImage(B, X, Y, B.Width, B.Height);
            }
            return;
        }

        private void UpdatePageSize()
        {
            // An index of -1, left when FindString found no match, is replaced by the first entry.
            if (!(CB_PaperSize.SelectedValue is System.Drawing.Printing.PaperSize))
            {
                CB_PaperSize.SelectedIndex = 0;
            }

            System.Drawing.Printing.PaperSize PS = CB_PaperSize.SelectedValue as System.Drawing.Printing.PaperSize;
           
            PageBounds = RB_Landscape.Checked
                ? new RectangleF(0, 0, PS.Height, PS.Width)
                : new RectangleF(0, 0, PS.Width, PS.Height);

            // Makes the panel raise Paint, which redraws with the new bounds.
            Preview.Invalidate();
        }
    }
}
