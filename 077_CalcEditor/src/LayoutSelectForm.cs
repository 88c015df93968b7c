/*
 * Asks the user for one source layout and any number of target layouts, both listed by Name[0],
 * and reports the picks through public fields, which callers should read only when MyShow returns
 * more than zero.
 */
using Equations4;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CalcEditor
{
    public partial class LayoutSelectForm : Form
    {
        public int TemplateIndex;
        public int[] TargetIndex;

        public LayoutSelectForm()
        {
            InitializeComponent();
        }

        public int MyShow(TCalculation Calculation, int ActiveSet)
        {
            Targets.Rows.Clear();
            Template.Rows.Clear();

            for (int i = 0; i < Calculation.Layouts.Count; i++)
            {
                Targets.Rows.Add(new object[] { Calculation.Layouts[i].Name[0] });
                Template.Rows.Add(new object[] { Calculation.Layouts[i].Name[0] });
            }
            Template.Rows[0].Selected = true;

            if (this.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Returns 0, like Cancel, when no source row is selected.
                if (Template.SelectedRows.Count != 1)
                    return 0;

                TemplateIndex = Template.SelectedRows[0].Index;
                // Resize also creates the array when it is null, and its length equals the
                // returned count.
                Array.Resize(ref TargetIndex, Targets.SelectedRows.Count);
                for (int i = 0; i < Targets.SelectedRows.Count; i++)
                    TargetIndex[i] = Targets.SelectedRows[i].Index;

                return Targets.SelectedRows.Count;
            }
            else
                return 0;
        }
    }
}
