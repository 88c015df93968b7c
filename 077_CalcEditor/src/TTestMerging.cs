/*
 * A dialog that asks for one or more test files, merges all their tests into one grid, and returns
 * the selected rows as TTest objects. It returns null if the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Ionic.Zip;

namespace CalcEditor
{
    public partial class TTestMerging : Form
    {
        public TTestMerging()
        {
            InitializeComponent();
            Grid.AutoGenerateColumns = false;
            StartPosition = FormStartPosition.CenterParent;
        }//TTestMerging

        public List<TTest> MyShow()
        {
            // The file picker opens before the form is shown. Cancelling it leaves the grid bound
            // to an empty list.
            IM_Load_Click(null, null);
            if (ShowDialog() == DialogResult.OK)
                return Grid.SelectedRows.Cast<DataGridViewRow>().Select(R => R.DataBoundItem as TTest)
                       .ToList();
            else
                return null;
        }//MyShow

        private void IM_Load_Click(object sender, EventArgs e)
        {
            List<TTest> AllTestList = new List<TTest>();

            // Tests from every chosen file are concatenated in the order OpenDialog returns the
            // file names.
            if (OpenDialog.ShowDialog() == DialogResult.OK)
                foreach (string S in OpenDialog.FileNames)
                    foreach (TTest T in new TTestCollection(S).Tests)
                        AllTestList.Add(T);
            //EndForeach
            Grid.DataSource = AllTestList;
        }//IM_Load_Click

        private void IM_Finish_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }//IM_Finish_Click

        private void IM_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }//IM_Cancel_Click
    }//EndClass
}
