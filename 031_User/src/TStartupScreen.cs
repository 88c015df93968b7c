/*
 * A start page that lists recently used projects and forms and opens them on click, next to a
 * browser pane showing a local HTML page. LoadMRUDs splits the two recent lists from the settings
 * on "|||" and must run first: it sets MF, and Add_CLP and Add_CLC do nothing while the lists are
 * null. Every change rebuilds the whole list view and then calls MF.UpdateRecentCLPs. The list
 * view is owner-drawn, and mouse moves track one hovered item, which is drawn in bold.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace User
{
    public partial class TStartupScreen : UserControl {
        internal MainForm MF;
        /// <summary>
        /// Recent project paths, newest first; any Add_CLP trims the list to ten.
        /// </summary>
        public List<string> CLPs;
        /// <summary>
        /// Recent form paths, in the same order and with the same limit through Add_CLC.
        /// </summary>
        public List<string> CLCs;
        private ListViewItem HighlightedItem = null; // Initialize to null

        public TStartupScreen() {
            InitializeComponent();
            ListView.Groups[0].Header = SM.Get("MR_Projects");
            ListView.Groups[1].Header = SM.Get("MR_Forms");
            try {
                // The page is looked up in the current working directory, and any exception from
                // navigating is swallowed.
                string path = Path.Combine(Environment.CurrentDirectory, "drabetorforms.html");
                WebBrowser.Navigate(path);
            } catch { }
        }
        public void LoadMRUDs(MainForm _MF) {
            MF = _MF;
            // RemoveEmptyEntries drops empty segments, so an empty setting yields an empty list
            // rather than one blank entry.
            CLPs = User.Properties.Settings.Default.MRUDs.Split(new string[] { "|||" }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
            CLCs = User.Properties.Settings.Default.MRFs.Split(new string[] { "|||" }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
            UpdateListView();
        }
        public void Add_CLC(string CLC) {
            if (CLCs != null) {
                // A repeated entry is moved to the front instead of being added twice, and entries
                // past the tenth are dropped. Example: adding B to [A, B, C] gives [B, A, C].
                if (CLCs.Contains(CLC)) { CLCs.Remove(CLC); }
                CLCs.Insert(0, CLC);
                while (CLCs.Count > 10) CLCs.RemoveAt(10);
                UpdateListView();
            }
        }
        public void Add_CLP(string CLP) {
            if (CLPs != null) {
                if (CLPs.Contains(CLP)) { CLPs.Remove(CLP); }
                CLPs.Insert(0, CLP);
                while (CLPs.Count > 10) { CLPs.RemoveAt(10); }
                UpdateListView();
            }
        }
        private void UpdateListView() {
            ListView.Items.Clear();
            foreach (string CLP in CLPs) {
                ListViewItem LVI = new ListViewItem();
                LVI.Group = ListView.Groups[0];
                LVI.ImageIndex = 0;
                // A project shows its file name without the extension, and its full path goes into
                // the tooltip, which ListView_Click reads back.
                LVI.Text = Path.GetFileNameWithoutExtension(CLP);
                LVI.ToolTipText = CLP;
                ListView.Items.Add(LVI);
            }
            foreach (string CLC in CLCs) {
                string Name = SF.GetCalcName(CLC, System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName);
                // A form whose name lookup returns null gets no item, but its path stays in CLCs.
                if (Name != null) {
                    ListViewItem LVI = new ListViewItem();
                    LVI.Group = ListView.Groups[1];
                    LVI.ImageIndex = 1;
                    LVI.Text = Name;
                    LVI.ToolTipText = CLC;
                    ListView.Items.Add(LVI);
                }
            }
            MF.UpdateRecentCLPs();
        }
        private void ListView_Click(object sender, System.EventArgs e) {
            // The action is chosen by the extension of the tooltip path, compared in upper case,
            // and other extensions do nothing. A project opens by its path; a form starts a new
            // form from the shown name and the path.
            switch(Path.GetExtension(ListView.SelectedItems[0].ToolTipText).ToUpper()) {
                case ".CLP":
                MF.OpenProject(ListView.SelectedItems[0].ToolTipText);
                break;
                case ".CLC":
                MF.NewForm(ListView.SelectedItems[0].Text, ListView.SelectedItems[0].ToolTipText);
                break;
            }
        }
        private void ListView_DrawItem(object sender, DrawListViewItemEventArgs e) {
            e.DrawBackground();
            // The hovered item gets a bold copy of the list font, and the image and text are
            // placed at fixed offsets inside the tile bounds.
            Font Font=(e.Item == HighlightedItem) ? new System.Drawing.Font(ListView.Font, FontStyle.Bold) : ListView.Font;
            e.Graphics.DrawImage(Images.Images[e.Item.ImageIndex], e.Bounds.Left + 20, e.Bounds.Top + 5);
            e.Graphics.DrawString(e.Item.Text, Font, new SolidBrush(ListView.ForeColor), e.Bounds.Left + 40, e.Bounds.Top + 7);
        }

        private void ListView_MouseMove(object sender, MouseEventArgs e) {
            // Did the mouse move over an item ?
            ListViewItem lviCurrentItem = ListView.GetItemAt(e.Location.X, e.Location.Y);
            ListView.Cursor = (lviCurrentItem != null) ? Cursors.Hand : Cursors.Default;
            // Only the previously hovered item and the newly hovered one are redrawn, not the
            // whole list.
            if (HighlightedItem != lviCurrentItem) {
                int iIndex;
                if (HighlightedItem != null) {
                    // Remove the highlight from the item that contained the cursor
                    iIndex = HighlightedItem.Index;
                    HighlightedItem = null;
                    // An index below zero means the item is no longer in the list, so there is
                    // nothing to redraw.
                    if (iIndex >= 0) { ListView.RedrawItems(iIndex, iIndex, false); }
                }
                HighlightedItem = lviCurrentItem;
                if (HighlightedItem != null) {
                    // Add the highlight to the item that contains the cursor
                    iIndex = HighlightedItem.Index;
                    if (iIndex >= 0) { ListView.RedrawItems(iIndex, iIndex, false); }
                }
            }
            return;
        }

        private void ListView_MouseLeave(object sender, EventArgs e) {
            ListView.Cursor = Cursors.Default;
        }
    }
}
