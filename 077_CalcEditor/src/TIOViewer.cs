/*
 * Shows the IO structure of the editor's master calculation as a tree in a user control. The tree
 * is rebuilt only when UpdateTree runs, for example from the refresh button. Selecting a node
 * shows its path in a label, and the context menu copies that path to the clipboard. AutoRefresh
 * mirrors a checkbox bound to a saved setting.
 */
using System;
using System.Windows.Forms;

namespace CalcEditor
{
    public partial class TIOViewer : UserControl
    {
        private TCalcEditor CalcEditor;

        public TIOViewer(TCalcEditor _CalcEditor)
        {
            CalcEditor = _CalcEditor;

            InitializeComponent();            
        } 
            
        public bool AutoRefresh {
            get {
                return CHB_AutoRefresh.Checked;
            }
            set {
                CHB_AutoRefresh.Checked = value;
            }
        }

        public void UpdateTree()
        {
            // Clearing first stops a refresh from adding a second IO root beside the old one.
            Tree.Clear();
            Tree.AddNode("IO", CalcEditor.MasterCLC.IO, true);
        }

        private void IM_Refresh_Click(object sender, EventArgs e)
        {
            UpdateTree();
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null) L_Path.Text = Tree.GetPath(e.Node);
        }

        private void CM_CopyPath_Click(object sender, EventArgs e)
        {
            if (Tree.SelectedNode != null) {
                Clipboard.SetText(Tree.GetPath(Tree.SelectedNode));                
            } 
        }
    }
}
