/*
 * Shows a print preview of a project's items and prints them. A checkbox grid chooses which items
 * print. The preview and real printing both run through PrintDoc's BeginPrint, PrintPage and
 * EndPrint handlers. BeginPrint rebuilds Pages from the items whose Print flag is set, PrintPage
 * draws one page per call using PageIndex, and EndPrint sizes the scroll bar to the page count.
 * InvalidatePreview after a checkbox edit or a margin change re-runs that cycle. PrintDialog is
 * bound to PrintDoc, so the range picked there is also the range the preview uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace User
{
    public partial class PrintForm : Form
    {
        /// <summary>
        /// Set by MyShow; it is the grid's data source and is enumerated as TProjectItem when pages
        /// are collected.
        /// </summary>
        public TUserProject Project;
        /// <summary>
        /// One-based number of the next page to draw; BeginPrint resets it to 1.
        /// </summary>
        int PageIndex;
        List<TOutputPage> Pages;
        /// <summary>
        /// Zero-based page at the top of the preview. The setter clamps to 0..Pages.Count-1 and
        /// moves the scroll bar too, e.g. with 5 pages a value of 7 becomes 4 and -1 becomes 0.
        /// </summary>
        private int DisplayedPage
        {
            get
            {
                return Preview.StartPage;
            }
            set
            {
                ScrollBar.Value = Preview.StartPage = Math.Max(0, Math.Min(Pages.Count - 1, value));
            }
        }

        public PrintForm()
        {
            InitializeComponent();

            // Columns are bound by DataPropertyName ("Print", "Caption"), so only the designer's
            // columns appear.
            Grid.AutoGenerateColumns = false;
            // Wheel turns pages; Preview_MouseEnter gives the preview focus so it receives these
            // events.
            Preview.MouseWheel += new MouseEventHandler(Preview_MouseWheel);
        }
        public void MyShow(TUserProject _Project)
        {
            Grid.DataSource = Project = _Project;
            // The project's stored page settings become the default for every generated page.
            PrintDoc.DefaultPageSettings = (PageSettings)Project.ProjectSettings.PageSettings;

            // Starting zoom only; any split-container resize switches the preview to AutoZoom.
            Preview.Zoom = 0.75;
            Preview.InvalidatePreview();

            // Modal, so MyShow returns only when the form closes.
            ShowDialog();
        }

        private void PrintForm_Load(object sender, EventArgs e)
        {
            // A saved position beyond the virtual screen falls back to 100 and a negative one to
            // 0, e.g. a saved top of 3000 on a 1080-pixel-high desktop opens at 100.
            int T = User.Properties.Settings.Default.PrintFormTop;
            if (T > SystemInformation.VirtualScreen.Height)
                T = 100;
            Top = Math.Max(0, T);

            int L = User.Properties.Settings.Default.PrintFormLeft;
            if (L > SystemInformation.VirtualScreen.Width)
                L = 100;
            Left = Math.Max(0, L);

            Width = User.Properties.Settings.Default.PrintFormWidth;
            Height = User.Properties.Settings.Default.PrintFormHeight;

        }
        private void PrintForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Saved on every close and read back by PrintForm_Load the next time the form opens.
            User.Properties.Settings.Default.PrintFormTop = Top;
            User.Properties.Settings.Default.PrintFormLeft = Left;
            User.Properties.Settings.Default.PrintFormWidth = Width;
            User.Properties.Settings.Default.PrintFormHeight = Height;
            User.Properties.Settings.Default.Save();
        }

        //Events
        private void Preview_MouseWheel(object sender, MouseEventArgs e)
        {
            // Negative delta (wheel turned toward the user) goes to the next page; DisplayedPage
            // clamps at both ends.
            if (e.Delta < 0)
                DisplayedPage++;
            else
                DisplayedPage--;
        }
        private void Preview_MouseEnter(object sender, EventArgs e)
        {
            ActiveControl = Preview;
        }
        private void BTN_Print_Click(object sender, EventArgs e)
        {
            // Limits follow the page list the preview last built, with at least 1 so an empty list
            // still gives a valid range.
            PrintDialog.PrinterSettings.MinimumPage = 1;
            PrintDialog.PrinterSettings.MaximumPage = Math.Max(1, Pages.Count);
            PrintDialog.PrinterSettings.FromPage = 1;
            PrintDialog.PrinterSettings.ToPage = Math.Max(1, Pages.Count);
            PrintDialog.PrinterSettings.PrintRange = PrintRange.AllPages;
            if (PrintDialog.ShowDialog() == DialogResult.OK)
            {
                PrintDoc.Print();
                // The preview uses the same settings, so leaving SomePages or CurrentPage here
                // would make the next preview show only those pages.
                PrintDialog.PrinterSettings.PrintRange = PrintRange.AllPages;
            }
        }
        private void BTN_SetMargin_Click(object sender, EventArgs e)
        {
            TPageSetupDialog PageSetupDlg = new TPageSetupDialog();
            // The preview is rebuilt only when the dialog reports true.
            if (PageSetupDlg.MyShow(Project.ProjectSettings))
                Preview.InvalidatePreview();
        }
        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // Jumps to the item's first page. Page is filled in by PrintDoc_PrintPage, so this
            // uses the numbering from the last generated preview. Items without the Print flag are
            // ignored.
            if (Grid.SelectedRows.Count > 0 && (Grid.SelectedRows[0].DataBoundItem as TProjectItem).Print)
                Preview.StartPage = (Grid.SelectedRows[0].DataBoundItem as TProjectItem).Pages[0].Page;
        }
        private void Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            //Update printing
            Preview.InvalidatePreview();
        }

        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            DisplayedPage = ScrollBar.Value;
        }
        private void splitContainer1_Resize(object sender, EventArgs e)
        {
            // Fits the page to the new size, replacing the fixed zoom set in MyShow.
            Preview.AutoZoom = true;
        }

        //Printing
        private void PrintDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            //Prepare Pages
            Pages = new List<TOutputPage>();
            // Page order is project item order, then each item's own page order.
            foreach (TProjectItem PI in Project.Where(pi => pi.Print))
                foreach (TOutputPage OP in PI.Pages)
                    Pages.Add(OP);
            PageIndex = 1;
        }
        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // FindNextPrintedPage may first move PageIndex. When it returns false nothing is drawn
            // and HasMorePages stays false, which ends the job.
            if (PageIndex <= Pages.Count && FindNextPrintedPage())
            {
                // Passes the page graphics, the one-based page number, the total page count and 1.
                Pages[PageIndex - 1].Draw(e.Graphics, PageIndex, Pages.Count, 1);
                //Store page index
                Pages[PageIndex - 1].Page = PageIndex - 1;
                //Inc page index
                PageIndex++;
                e.HasMorePages = IsNextPage();
            }


        }
        private void PrintDoc_EndPrint(object sender, PrintEventArgs e)
        {
            // Brings the form back to the front once a job or preview pass finishes.
            Activate();

            //Update preview scrollbar
            ScrollBar.Minimum = 0;
            // With LargeChange 1, a Maximum of Count-1 lets the bar reach the last page.
            ScrollBar.Maximum = Pages.Count - 1;
        }

        bool FindNextPrintedPage()
        {
            switch (PrintDialog.PrinterSettings.PrintRange)
            {
                case PrintRange.AllPages:
                    return true;
                case PrintRange.CurrentPage:
                    // DisplayedPage is zero-based and PageIndex one-based. IsNextPage returns
                    // false for this range, so exactly one page goes out.
                    PageIndex = DisplayedPage + 1;
                    return true;
                case PrintRange.SomePages:
                    // Skips ahead to FromPage without passing the last page. E.g. FromPage 3,
                    // ToPage 4, 5 pages: PageIndex moves 1 to 3 and page 3 prints; IsNextPage sees
                    // 4 <= 4 and page 4 prints; then 5 > 4 ends the job.
                    while(PageIndex < PrintDialog.PrinterSettings.FromPage && PageIndex < Pages.Count)
                        PageIndex++;

                    // False when FromPage lies past the last page, so nothing is printed.
                    return PageIndex >= PrintDialog.PrinterSettings.FromPage && PageIndex <= PrintDialog.PrinterSettings.ToPage;


                default:
                    return true;
            }
        }
        bool IsNextPage()
        {
            switch (PrintDialog.PrinterSettings.PrintRange)
            {
                case PrintRange.AllPages:
                    // PageIndex has already been advanced past the page just drawn.
                    return PageIndex <= Pages.Count;
                case PrintRange.CurrentPage:
                    return false;
                case PrintRange.SomePages:
                   return (PageIndex <= PrintDialog.PrinterSettings.ToPage);

                default:
                    return PageIndex <= Pages.Count;

            }
        }
    }
}
