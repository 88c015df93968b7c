/*
 * Tool window that shows a data cache as a tree, with the cache itself, its library items and its
 * members as three root nodes.
 */
using Equations4;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalcExe
    {
    public class TDataCacheViewer : Form
        {
        private IContainer components;
        private TStructureViewer Tree;

        public TDataCacheViewer()
            {
            InitializeComponent();
            }

        /// <summary>
        /// The tree is cleared first, so repeated calls don't stack nodes; a null cache opens an
        /// empty window without blocking the caller.
        /// </summary>
        public void MyShow(TDataCache DataCache)
            {
            Tree.Clear();
            if (DataCache != null)
                {
                Tree.AddNode("DataCache", DataCache, true);
                Tree.AddNode("LibraryItems", DataCache.LibraryItems, true);
                Tree.AddNode("Members", DataCache.Members, true);
                }
            Show();
            }

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            this.Tree = new TStructureViewer();
            this.SuspendLayout();
            // 
            // Tree
            // 
            this.Tree.Dock = DockStyle.Fill;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Name = "Tree";
            this.Tree.Size = new System.Drawing.Size(292, 559);
            this.Tree.TabIndex = 0;
            // 
            // TDataCacheViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 559);
            this.Controls.Add(this.Tree);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "TDataCacheViewer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TDataCacheViewer";
            this.ResumeLayout(false);
            }
        }
    }
