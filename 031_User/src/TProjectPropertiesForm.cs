/*
 * A modal PropertyGrid editor for a TProjectProperties object that the caller passes in. The grid
 * edits that object directly, so an XML snapshot is taken before showing and loaded back unless
 * the dialog ends with OK through the Finish button. The toolbar can also load the properties from
 * a file or save them to one, using a Root element that holds a Properties element.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace User
{
    public partial class TProjectPropertiesForm : Form
    {
        private TProjectProperties PP;
        private XmlDocument Backup;
        public TProjectPropertiesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only when Finish set DialogResult.OK. Closing any other way rolls the
        /// object back to the snapshot.
        /// </summary>
        public bool MyShow(TProjectProperties _ProjectProperties)
        {
            PP = _ProjectProperties;
            SaveBackup();
            PropGrid.SelectedObject = PP;
            PropGrid.ExpandAllGridItems();

            if (ShowDialog() == DialogResult.OK)
                return true;
            RestoreBackup();
            return false;
        }

        private void IM_Open_Click(object sender, EventArgs e)
        {
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    XmlDocument XMLD = new XmlDocument();
                    XMLD.Load(OpenDialog.FileName);
                    // The groups load one after another, so an exception partway through leaves
                    // the earlier groups already replaced before the error message appears.
                    PP.LoadFromXML(XMLD["Root"]["Properties"]);
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
        }

        private void IM_Save_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveDialog.ShowDialog() == DialogResult.OK)
                {
                    XmlDocument XMLD = new XmlDocument();
                    XmlNode RootNode = XMLD.AppendChild(XMLD.CreateElement("Root")).AppendChild(XMLD.CreateElement("Properties"));
                    PP.SaveToXML(RootNode);
                    XMLD.Save(SaveDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Error",  MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        private void IM_Finish_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveBackup()
        {
            Backup = new XmlDocument();
            // The snapshot puts the group elements directly under Root, which is the same shape
            // LoadFromXML expects when RestoreBackup passes Backup["Root"].
            PP.SaveToXML(Backup.AppendChild(Backup.CreateElement("Root")));
        }

        private void RestoreBackup()
        {
            PP.LoadFromXML(Backup["Root"]);
        }
    }
}
