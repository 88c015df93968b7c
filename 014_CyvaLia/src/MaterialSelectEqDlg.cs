/*
 * Lets the user pair each source material with a target material before an import. Two list boxes
 * hold the same rows: row i shows the source name and the mapped target name of m_materials[i], or
 * "***" when no target is set. Selecting a row in either list selects the same row in the other. A
 * pick opens MaterialSelectDlg over m_allMaterials, copies the choice into that entry in place and
 * redraws both lists. convertedMaterials hands the entries back after OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WELBENEX.Mapping;

namespace CyvaLia
{
    public partial class MaterialSelectEqDlg : Form
    {
        public MaterialSelectEqDlg(List<EtabsMaterialMap> _etabsMtrl, List<MaterialMapImpl> _esaMtrl)
        {
            InitializeComponent();
            // OK starts disabled and only validateControl turns it on, which runs only after a
            // pick, so even a fully mapped list needs one pick before OK can be pressed.
            OkBtn.Enabled = false;
            m_materials = _etabsMtrl;
            m_allMaterials = _esaMtrl;
            fillDlgData();
            EsaMtrlList.Select();
            // Needs at least one material: on an empty list, setting index 0 throws
            // ArgumentOutOfRangeException.
            EsaMtrlList.SelectedIndex = 0;
        }
        /// <summary>
        /// Rebuilds both lists from m_materials in order, so index i in either list always refers
        /// to m_materials[i].
        /// </summary>
        private void fillDlgData()
        {
            EsaMtrlList.Items.Clear();
            EtabsMtrlList.Items.Clear();
            foreach (EtabsMaterialMap etabsMaterialMap in m_materials)
            {
                // The placeholder must match the literal that validateControl searches for.
                string viewedEsaMtrlName = "***";

                EtabsMtrlList.Items.Add(etabsMaterialMap.etabsName);
                // A null or empty target name both show as "***".
                if (etabsMaterialMap.esaMaterial != null && etabsMaterialMap.esaMaterial.Length > 0)
                {
                    viewedEsaMtrlName = etabsMaterialMap.esaMaterial;
                }
                EsaMtrlList.Items.Add(viewedEsaMtrlName);
            }
        }
        void validateControl()
        {
            // Enables OK once no row shows the placeholder and never disables it again.
            if (!EsaMtrlList.Items.Contains("***"))
            {
                OkBtn.Enabled = true;
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// Builds a new list on each read, one cast entry per map, in the same order as
        /// m_materials.
        /// </summary>
        public List<MaterialMapImpl> convertedMaterials
        {
            get
            {
                List<MaterialMapImpl> _materials = new List<MaterialMapImpl>();
                foreach (EtabsMaterialMap etabsMapMtrl in m_materials)
                {
                    _materials.Add((MaterialMapImpl)etabsMapMtrl);
                }
                return _materials;
            }
        }

        /// <summary>
        /// The two handlers mirror each other; the echo stops because the other list already has
        /// that index.
        /// </summary>
        private void EtabsMtrlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            EsaMtrlList.SelectedIndex = EtabsMtrlList.SelectedIndex;
        }

        private void EsaMtrlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            EtabsMtrlList.SelectedIndex = EsaMtrlList.SelectedIndex;
        }

        private void EsaMtrlList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelectMtrlBtn_Click(sender, e);
        }

        private void SelectMtrlBtn_Click(object sender, EventArgs e)
        {
            // Depends on a selected row; the constructor selects row 0, and each pick selects a
            // row again after the redraw.
            int pos = EsaMtrlList.SelectedIndex;
            
            MaterialSelectDlg dlg = new MaterialSelectDlg(m_materials[pos].ToString(), m_allMaterials);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // The dialog above is modal, so this index is still pos.
            EtabsMaterialMap map = m_materials[EsaMtrlList.SelectedIndex];
            // Changes the entry inside m_materials, the list the caller passed in.
            map.copy(dlg.getSelectedMtrl());
                fillDlgData();
                // Clearing the lists dropped the selection; it is restored by name, and the mirror
                // handler moves the target list too. When two entries share a name, the first one
                // is selected.
                EtabsMtrlList.SelectedItem = map.etabsName;
                validateControl();
            
        }
  
    }
}
