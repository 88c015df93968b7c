/*
 * Lets the user choose one material from a given list, narrowed by a combo whose first entry shows
 * all materials and whose other entries are the distinct material types. OK or a double-click
 * closes with OK, and the caller then reads the choice with getSelectedMtrl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using WELBENEX.Mapping;

namespace CyvaLia
{
    public partial class MaterialSelectDlg : Form
    {
        private List<MaterialMapImpl> m_esaMtrl;

        public MaterialSelectDlg(String _selectedName, List<MaterialMapImpl> _esaMtrl)
        {
            m_esaMtrl = _esaMtrl;

            InitializeComponent();

            fillData();
            // Setting the index fires the filter handler, which rebuilds the list just filled and
            // selects its first entry.
            MaterialFilterCombo.SelectedIndex = 0;
        }

        public void fillData()
        {
            MaterialFilterCombo.Items.Add("All Materials");

            foreach (MaterialMapImpl _mtrl in m_esaMtrl) {
                MaterialList.Items.Add(_mtrl);

                // Adds each material type once, in first-seen order.
                if (MaterialFilterCombo.Items.IndexOf(_mtrl.materialType) == -1)
                {
                    MaterialFilterCombo.Items.Add(_mtrl.materialType);
                }
            }
        }
        private void OkBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public MaterialMapImpl getSelectedMtrl()
        {
            // Expects a selection; the filter handler selects the first item whenever the list is
            // not empty.
            return MaterialList.Items[MaterialList.SelectedIndex] as MaterialMapImpl;
        }
        private void MaterialList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void MaterialFilterCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            MaterialList.Items.Clear();

            String _sFilter = MaterialFilterCombo.SelectedItem as String;

            foreach (MaterialMapImpl _mtrl in m_esaMtrl)
            {
                if (_sFilter == "All Materials")
                {
                    MaterialList.Items.Add(_mtrl);
                }
                else if (_mtrl.materialType == _sFilter)
                {
                    MaterialList.Items.Add(_mtrl);
                }
            }
            if (MaterialList.Items.Count > 0)
            {
                MaterialList.SelectedIndex = 0;
            }
        }
    }
}
