/*
 * Shows the current mandant's production facilities as a tree and returns the chosen one in
 * selectedElement. On Load, GetProductionFacilitiesLst fills the flat prodFacilityLst from the
 * database, and CreateHierarchy then nests TreeNodes by ParentID. When the form closes with OK,
 * FormClosing accepts the selected node only if it, its descendants and its ancestors all have no
 * resource. Otherwise closing is cancelled and an error is shown.
 */
using System;
using System.Windows.Forms;
using Dormebex.Talrinix.Logistics.DbCore;
using System.Collections.Generic;
using Dormebex.Talrinix.Logistics.Resources;
namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class ResourcesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used by both the facility query and the resource check. It is set in the constructor and
        /// must be non-null before Load runs.
        /// </summary>
        private CDatabase m_Database = null;
        /// <summary>
        /// Stays null unless FormClosing accepts a selection, so after Cancel or closing with
        /// nothing selected it holds no facility.
        /// </summary>
        public CProductionFacility selectedElement = null;
        private System.ComponentModel.IContainer components;
        private Guid mandantID = Guid.Empty;
        /// <summary>
        /// Filled in the order of the type list, company first. CreateHierarchy relies on that
        /// order: a node whose parent appears later in the list cannot be nested in the first pass.
        /// </summary>
        private List<CProductionFacility> prodFacilityLst = new List<CProductionFacility>();

        private System.Windows.Forms.Button OK_button;
        private System.Windows.Forms.Button Cancel_button;
        private System.Windows.Forms.TreeView treeView1;

        /// <summary>
        /// Runs one query per facility type, limited to the database's current mandant and to valid
        /// objects, and appends the rows. Each row's ProductionFacilityTyp is overwritten with the
        /// type it was queried with.
        /// </summary>
        private void GetProductionFacilitiesLst()
        {
            List<Guid> guidLst = new List<Guid>();
            guidLst.Add(ProductionFacilityMediator.TypeCompany);
            guidLst.Add(ProductionFacilityMediator.TypeFactory);
            guidLst.Add(ProductionFacilityMediator.TypeHall);
            guidLst.Add(ProductionFacilityMediator.TypeStack);
            guidLst.Add(ProductionFacilityMediator.TypeBed);
            guidLst.Add(ProductionFacilityMediator.TypeTable);
            guidLst.Add(ProductionFacilityMediator.TypeStackContainer);
            guidLst.Add(ProductionFacilityMediator.TypeStock);
            guidLst.Add(ProductionFacilityMediator.TypeSpareStock);
            guidLst.Add(ProductionFacilityMediator.TypeSteelProductionFacilty);
            for (int i = 0; i < guidLst.Count; i++)
            {
                Guid id = guidLst[i];
                string sQuery = "SELECT  DISTINCT * FROM viewProductionFacility \r\n                    WHERE Typ = '" + id.ToString() + "'" + " AND MandantID='" + m_Database.CurrentTIMMandant.ToString() + "'  AND IsObjectValid = 1 ";
                CProductionFacilitySet prodFacilitySet = m_Database.GetViewProductionFacilitySet(sQuery);
                for (int j = 0; j < prodFacilitySet.Count; j++)
                {
                    CProductionFacility gp = prodFacilitySet[j];
                    gp.AttribProductionFacility.ProductionFacilityTyp = id;
                    prodFacilityLst.Add(gp);
                }
            }
        }
        private void CreateHierarchy()
        {

            // Pass one places roots, and nodes whose parent is already in the tree, directly. A
            // node whose parent comes later in the list is put at the root for now.
            foreach (CProductionFacility prodFacility in prodFacilityLst)
            {
                Create_TreeNodeHierarchy(prodFacility);
            }

            // Pass two: each root node that has a ParentID looks for its parent among the other
            // root nodes and their subtrees, and a copy of it is attached there. Clone is needed
            // because the original stays in the root collection until pass three; the clone
            // carries its child nodes and the same Tag. Example: if a Stack's parent is a
            // StackContainer, which is queried later, the Stack sits at the root after pass one
            // and a copy of it ends up under the container here.
            for (int i_tree = 0; i_tree < treeView1.Nodes.Count; i_tree++)
            {
                CProductionFacility productionFacility = (CProductionFacility)treeView1.Nodes[i_tree].Tag;
                if (productionFacility.ParentID != Guid.Empty)
                {
                    for (int i_parent = 0; i_parent < treeView1.Nodes.Count; i_parent++)
                    {
                        CProductionFacility parentFacility = (CProductionFacility)treeView1.Nodes[i_parent].Tag;
                        if (productionFacility.ObjectID != parentFacility.ObjectID)
                        {
                            if (parentFacility.ObjectID == productionFacility.ParentID)
                            {
                                treeView1.Nodes[i_parent].Nodes.Add((TreeNode)treeView1.Nodes[i_tree].Clone());
                            }
                            else
                            {
                                Move_TreeNode(treeView1.Nodes[i_parent].Nodes, treeView1.Nodes[i_tree]);
                            }
                        }
                    }
                }
            }

            // Pass three removes every root node that has a ParentID, including any whose parent
            // was never loaded, so such facilities are not shown at all.
            for (int i_tree = 0; i_tree < treeView1.Nodes.Count; i_tree++)
            {
                CProductionFacility productionFacility = (CProductionFacility)treeView1.Nodes[i_tree].Tag;
                if (productionFacility.ParentID != Guid.Empty)
                {
                    treeView1.Nodes[i_tree].Remove();
                    // Remove shifts the following nodes down by one, so the same index is checked
                    // again.
                    i_tree--;
                }
            }
            treeView1.ExpandAll();
        } 
        private void Create_TreeNodeHierarchy(CProductionFacility productionFacility)
        {
            TreeNode treeNode = Create_TreeNode(productionFacility);
            if (productionFacility.ParentID == Guid.Empty)
            {
                treeView1.Nodes.Add(treeNode);
            }
            else
            {
                if (Add_TreeNode(treeView1.Nodes, ref treeNode) == false) /*  genericpart with parent not found -> add to root  */
                {
                    treeView1.Nodes.Add(treeNode);
                }
            }
        }

        private TreeNode Create_TreeNode(CProductionFacility productionFacility)
        {
            TreeNode treeNode = new TreeNode();
            treeNode.Tag = productionFacility;
            treeNode.Text = productionFacility.Name;
            return treeNode;
        }

        /// <summary>
        /// Depth-first search for the node whose facility ObjectID equals the new node's ParentID;
        /// the node is added under the first match. A node with a null Tag ends the whole search
        /// with false, so its later siblings are not searched.
        /// </summary>
        private bool Add_TreeNode(TreeNodeCollection nodes, ref TreeNode treeNode_par)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if ((CProductionFacility)nodes[i].Tag == null)
                {
                    return false;
                }
                if (((CProductionFacility)nodes[i].Tag).ObjectID == ((CProductionFacility)treeNode_par.Tag).ParentID)
                {
                    nodes[i].Nodes.Add(treeNode_par);
                    return true;
                }
                if (Add_TreeNode(nodes[i].Nodes, ref treeNode_par) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same depth-first search as Add_TreeNode, but it adds a clone and has no null-Tag check,
        /// so every node it visits must carry a CProductionFacility.
        /// </summary>
        private bool Move_TreeNode(TreeNodeCollection nodes, TreeNode treeNode)
        {
            for (int i = 0; i < nodes.Count; i++)
            {

                if (((CProductionFacility)nodes[i].Tag).ObjectID == ((CProductionFacility)treeNode.Tag).ParentID)
                {

                    nodes[i].Nodes.Add((TreeNode)treeNode.Clone());
                    return true;
                }
                if (Move_TreeNode(nodes[i].Nodes, treeNode) == true) /*  next Level  */
                {
                    return true;
                }
            }
            return false;
        }
        private void InitializeControls()
        {
            GetProductionFacilitiesLst();
            CreateHierarchy();
        }

        /// <summary>
        /// Only stores state and builds the controls. The database is first queried in the Load
        /// handler.
        /// </summary>
        public ResourcesForm(CDatabase database, Guid _mandantID)
        {
            prodFacilityLst.Clear();
            mandantID = _mandantID;
            m_Database = database;
            InitializeComponent();
        }

        private void ResourcesForm_Load(object sender, System.EventArgs e)
        {
            InitializeControls();
        }

        /// <summary>
        /// Closing with Cancel, or with no node selected, leaves selectedElement unchanged. An OK
        /// on a node that fails the resource check sets e.Cancel, which keeps the dialog open.
        /// </summary>
        private void ResourcesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            TreeNode selectedNode = this.treeView1.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }
            if (CheckExistingResources(selectedNode) == false)
            {
                e.Cancel = true;
                MessageBox.Show(ResourceManagerForms.GetText("ResourceForm.ResourceNotAllowed"),
                    Dormebex.Talrinix.Logistics.Resources.ResourceManagerApplication.GetText("App_0002"),
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            CProductionFacility selectedResource = (CProductionFacility)selectedNode.Tag;
            this.selectedElement = selectedResource;
        }

        /// <summary>
        /// The selection is refused if the node, any descendant at any depth, or any ancestor up to
        /// the root has a resource. For example, choosing a hall whose stack has a resource fails
        /// in CheckChildren.
        /// </summary>
        private bool CheckExistingResources(TreeNode selectedNode)
        {
            if (CheckItem(selectedNode) == false) { return false; }
            if (CheckChildren(selectedNode) == false) { return false; }
            if (CheckParent(selectedNode) == false) { return false; }
            return true;
        }

        private bool CheckParent(TreeNode node)
        {
            TreeNode nodeParent = node.Parent;
            if (nodeParent == null) { return true; }
            if (CheckItem(nodeParent) == false) { return false; }
            if (CheckParent(nodeParent) == false) { return false; }
            return true;
        }

        private bool CheckChildren(TreeNode node)
        {
            foreach (TreeNode item in node.Nodes)
            {
                if (CheckItem(item) == false) { return false; }
                if (CheckChildren(item) == false) { return false; }
            }
            return true;
        }


        /// <summary>
        /// Returns true (allowed) when there is no node, no facility, or HasResource is false. Only
        /// a facility that has a resource gives false.
        /// </summary>
        private bool CheckItem(TreeNode node)
        {
            if (node == null) { return true; }
            CProductionFacility productionFacility = (CProductionFacility)node.Tag;
            if (productionFacility == null) { return true; }
            bool result = m_Database.ResourceMediator.HasResource(productionFacility.ObjectID);
            if (result == false) { return true; }
            return false;
        }

        private void OK_button_Click(object sender, System.EventArgs e)
        {
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OK_button = new System.Windows.Forms.Button();
            this.Cancel_button = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // OK_button
            // 
            this.OK_button.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(43, 439);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 1;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
            // 
            // Cancel_button
            // 
            this.Cancel_button.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.Cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_button.Location = new System.Drawing.Point(158, 439);
            this.Cancel_button.Name = "Cancel_button";
            this.Cancel_button.Size = new System.Drawing.Size(75, 23);
            this.Cancel_button.TabIndex = 2;
            this.Cancel_button.Text = "Cancel";
            this.Cancel_button.UseVisualStyleBackColor = true;
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.treeView1.Location = new System.Drawing.Point(12, 12);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(330, 405);
            this.treeView1.TabIndex = 3;
            // 
            // ResourcesForm
            // 
            this.AcceptButton = this.OK_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel_button;
            this.ClientSize = new System.Drawing.Size(354, 474);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.Cancel_button);
            this.Controls.Add(this.OK_button);
            this.Name = "ResourcesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Production Facilities";
            this.Load += new System.EventHandler(this.ResourcesForm_Load);
            this.FormClosing += new FormClosingEventHandler(ResourcesForm_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
