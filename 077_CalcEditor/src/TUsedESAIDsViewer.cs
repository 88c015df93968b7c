/*
 * Shows the IDs that the parent calculation returns for the master calculation, one per line in a
 * read-only text box; the list changes only when UpdateList runs, as the toolbar button does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CalcEditor
{
    public partial class TUsedESAIDsViewer : UserControl
    {
        internal TCalcEditor CalcEditor;
        public TUsedESAIDsViewer(TCalcEditor _CalcEditor)
        {
            InitializeComponent();

            CalcEditor = _CalcEditor;
        }

        public void UpdateList()
        {
            UsedESAIDs = CalcEditor.MasterCLC.ParentCalc.GetListOfESAIDs(CalcEditor.MasterCLC);
        }

        public IEnumerable<string> UsedESAIDs { // List of all esa IDs that any small equation or assignment uses
            get {
                return TB.Lines;
            }
            set {
                // ToArray throws on a null value.
                TB.Lines = value.ToArray();
            }
        }

        private void IM_UpdateList_Click(object sender, EventArgs e)
        {
            UpdateList();
        }
    }
}
