/*
 * Provides an about window that shows a caption and the application version, and a dialog
 * component in which a tree on the left chooses which docked panel on the right is in front. Each
 * tree node is a TPanelNode holding one panel of dialog components. Selecting a node brings its
 * panel to the front. Nodes load recursively from nested Node/Panel/Childs XML and save back in
 * the same shape. Node captions are kept as one pipe-joined string in depth-first order, which
 * SetLanguage splits back onto the nodes by position. In editor mode the tree allows adding,
 * renaming, deleting and drag-and-drop re-parenting of nodes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Equations4;

namespace ControlsLibrary {
    public class TAboutForm : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox PB;
        private System.Windows.Forms.Label L_AppName;
        private System.Windows.Forms.Label L_Version;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// The caption fills the large label and the window title. The version goes into both the
        /// small label and the title, so caption "Demo" with version "1.0" gives the title "Demo
        /// (1.0)".
        /// </summary>
        public TAboutForm(string Caption) {
            InitializeComponent();
            L_AppName.Text = Caption;
            L_Version.Text = "v. " + Constants.ApplicationVersion;
            Text = Caption + " (" + Constants.ApplicationVersion + ")";
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not during finalization,
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře Windows Form 

        // POZNÁMKA: Následující procedura je vyžadována Návrhářem Windows Form
        // Může být změněna pomocí Návrháře Windows Form.  
        // Nemodifikujte ji pomocí editoru kódů.
        private void InitializeComponent() {
            this.L_AppName = new System.Windows.Forms.Label();
            this.L_Version = new System.Windows.Forms.Label();
            this.PB = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.PB)).BeginInit();
            this.SuspendLayout();
            // 
            // L_AppName
            // 
            this.L_AppName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.L_AppName.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_AppName.Location = new System.Drawing.Point(0, 112);
            this.L_AppName.Name = "L_AppName";
            this.L_AppName.Size = new System.Drawing.Size(484, 49);
            this.L_AppName.TabIndex = 1;
            this.L_AppName.Text = "Design Forms User";
            this.L_AppName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_Version
            // 
            this.L_Version.Dock = System.Windows.Forms.DockStyle.Right;
            this.L_Version.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.L_Version.Location = new System.Drawing.Point(484, 112);
            this.L_Version.Name = "L_Version";
            this.L_Version.Size = new System.Drawing.Size(100, 49);
            this.L_Version.TabIndex = 5;
            this.L_Version.Text = "2.1.0.0";
            this.L_Version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PB
            // 
            this.PB.Dock = System.Windows.Forms.DockStyle.Top;
            this.PB.ErrorImage = null;
            this.PB.Image = global::ControlsLibrary.Properties.Resources.SDF_Logo;
            this.PB.InitialImage = null;
            this.PB.Location = new System.Drawing.Point(0, 0);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(584, 110);
            this.PB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PB.TabIndex = 0;
            this.PB.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(92)))), ((int)(((byte)(155))))); 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 110);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 2);
            this.panel1.TabIndex = 6;
            // 
            // ControlsLibrary.AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 161);
            this.Controls.Add(this.L_AppName);
            this.Controls.Add(this.L_Version);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TAboutForm";
            this.Text = "AboutForm";
            ((System.ComponentModel.ISupportInitialize)(this.PB)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// The tree sits in the left pane of SplitCont. Every node's panel is docked to fill the right
    /// pane, so only the frontmost panel is visible.
    /// </summary>
    public class TTreeTabControl : TDialogContainer {
        /// <summary>
        /// Holds the node currently highlighted under the cursor during a drag. Its color is reset
        /// before the highlight moves and after a drop.
        /// </summary>
        private System.Windows.Forms.TreeNode DragOverNode;
        System.ComponentModel.IContainer components;
        public System.Windows.Forms.SplitContainer SplitCont;
        private System.Windows.Forms.TreeView Tree;
        private System.Windows.Forms.ContextMenuStrip ContMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;

        #region Properties
        [SDF, System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true)]
        public override Font Font {
            get { return Tree.Font; }
            set { Tree.Font = value; }
        }

        [SDF, System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true)]
        public override Color BackColor {
            get { return base.BackColor; }
            // The container, split control and right pane always take the new color. The tree
            // takes it only when alpha is 255, so a transparent or semi-transparent color leaves
            // the tree's own color unchanged.
            set {
                base.BackColor = SplitCont.BackColor = SplitCont.Panel2.BackColor = value;
                if (value.A == 255)
                    Tree.BackColor = value;
            }
        }

        [SDF, System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true)]
        public BorderStyle InnerBorderStyle {
            get { return SplitCont.BorderStyle; }
            set { SplitCont.BorderStyle = value; }
        }

        /// <summary>
        /// Hides the inherited Padding and maps it onto the right pane, so page content is inset
        /// while the tree stays flush.
        /// </summary>
        [SDF, System.ComponentModel.Category("Appearance"), System.ComponentModel.Browsable(true)]
        public new System.Windows.Forms.Padding Padding {
            get { return SplitCont.Panel2.Padding; }
            set { SplitCont.Panel2.Padding = value; }
        }

        /// <summary>
        /// Write-only switch that turns the context menu, label editing and dropping on or off
        /// together.
        /// </summary>
        private bool IsEditable {
            set {
                Tree.ContextMenuStrip = value ? ContMenu : null;
                Tree.LabelEdit = value;
                Tree.AllowDrop = value;
            }
        }
        #endregion

        #region Constructors
        public TTreeTabControl(TDialog Dialog) : base(Dialog) {
            IsEditable = Constants.App == eApplication.Editor;
        }

        /// <summary>
        /// Builds the top-level nodes first, each of which recursively builds its subtree and
        /// panel. This must happen before SetLanguage, which assigns captions to nodes by
        /// depth-first position.
        /// </summary>
        public TTreeTabControl(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent) {
            IsEditable = Constants.App == eApplication.Editor;
            foreach (XmlNode Node in N["Nodes"].ChildNodes)
                Tree.Nodes.Add(new TPanelNode(Node, TransDoc, this));

            InnerBorderStyle = (BorderStyle)CF.StrToInt(N.Attributes["InnerBS"].Value);
            if (N.Attributes["Padding"] != null) {
                // When a saved padding exists, it goes to the right pane and the outer padding is
                // zeroed, so the inset is not applied twice.
                Padding = StrToPadding(N.Attributes["Padding"].Value);
                base.Padding = new System.Windows.Forms.Padding(0);
            }

            Texts = CF.LoadTranslatesFromXml(N["Texts"], TransDoc);
            SetLanguage(0); // Default
        }
        #endregion

        // Save
        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext) {
            // The base call writes the shared attributes. Nested node XML follows, which the
            // loading constructor reads back in the same order.
            XmlElement Node = base.SaveToXML(ParentElement, SaveContext);
            Node.SetAttribute("InnerBS", CF.IntToStr((int)InnerBorderStyle));            
            Node.SetAttribute("Padding", PaddingToStr(Padding));
            XmlNode Nodes = Node.AppendChild(Node.OwnerDocument.CreateElement("Nodes"));
            foreach (TPanelNode N in Tree.Nodes)
                N.SaveToXML(Nodes, SaveContext);

            // Refreshes Texts[0] from the current tree before the translations are written. The
            // key pads the ID to six digits, so ID 42 becomes "DIALOG_000042".
            UpdateTexts();
            CF.SaveTranslatesToXml(Node.AppendChild(Node.OwnerDocument.CreateElement("Texts")),
                Translate, "DIALOG_" + ComponentID.ToString("000000"), Texts);
            return Node;
        }

        // Vrací panel, do kterého se ukládají rodičovské prvky (stačí mi přepsat tuto metodu)
        public override Control GetParentAt(Point P) {
            // Ignores the point. BringToFront moves the shown panel to index 0 of the right pane's
            // controls, so index 0 is the visible page. With no pages, the dialog itself is
            // returned.
            return SplitCont.Panel2.Controls.Count > 0 ? SplitCont.Panel2.Controls[0] : Dialog;
        }

        // Jazyky
        internal override void SetLanguage(int NewLanguage) {
            // Names must line up with the depth-first order of GetAllNodes. For a tree A(B), C
            // with text "One|Two|Three", A gets One, B gets Two and C gets Three. Each name also
            // goes to the node's panel Text.
            string[] Names = Texts[NewLanguage].Split('|');
            List<TPanelNode> AllNodes =  GetAllNodes();
            for (int i = 0; i < AllNodes.Count; i++)
                AllNodes[i].Text = AllNodes[i].P.Text = Names[i];
        }

        /// <summary>
        /// The new node becomes a sibling of the selection, or a top-level node when nothing is
        /// selected or the selection is itself top-level, since Parent is then null.
        /// </summary>
        private void CM_AddNode_Click(object sender, EventArgs e) {
            if (Tree.SelectedNode != null)
                AddNode(Tree.SelectedNode.Parent);
            else AddNode(null);
        }

        /// <summary>
        /// The new node becomes a child of the selection, or a top-level node when nothing is
        /// selected.
        /// </summary>
        private void CM_AddSubNode_Click(object sender, EventArgs e) {
            if (Tree.SelectedNode != null)
                AddNode(Tree.SelectedNode);
            else AddNode(null); 
        }

        /// <summary>
        /// Disposing the node also disposes its whole subtree and their panels. The caption string
        /// is then rebuilt, so stored names stay aligned with the remaining nodes.
        /// </summary>
        private void CM_Delete_Click(object sender, EventArgs e) {
            if(Tree.SelectedNode != null)
                (Tree.SelectedNode as TPanelNode).Dispose();
            UpdateTexts();
        }

        /// <summary>
        /// The new panel fills the right pane with a transparent, scrollable background. Selecting
        /// the node runs AfterSelect, which brings the panel forward, and then label editing starts
        /// at once.
        /// </summary>
        private void AddNode(TreeNode Parent) {
            TPanelNode N = new TPanelNode(new Panel { 
                Parent = SplitCont.Panel2,
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent, AutoScroll = true });
            if (Parent != null) {
                Parent.Nodes.Add(N);
                Parent.Expand();
            }
            else Tree.Nodes.Add(N);
                
            Tree.SelectedNode = N;
            N.BeginEdit();
        }

        #region Drag & Drop

        /// <summary>
        /// Returns the previously selected node to a regular font, so only the new selection,
        /// bolded in AfterSelect, stands out.
        /// </summary>
        private void Tree_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            if (Tree.SelectedNode != null)
                Tree.SelectedNode.NodeFont = new Font(Tree.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Bringing the panel to front makes this page visible and also makes it the target of
        /// GetParentAt.
        /// </summary>
        private void Tree_AfterSelect(object sender, TreeViewEventArgs e) {
            (e.Node as TPanelNode).P.BringToFront();
            (e.Node as TPanelNode).NodeFont = new Font(Tree.Font, FontStyle.Bold);
            (e.Node as TPanelNode).Text = (e.Node as TPanelNode).Text;
        }

        /// <summary>
        /// Recomputes the stored caption string from the tree after a label edit.
        /// </summary>
        private void Tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            UpdateTexts();
        }

        /// <summary>
        /// The node itself is the drag data. DragOver and DragDrop retrieve it by the TPanelNode
        /// type.
        /// </summary>
        private void Tree_ItemDrag(object sender, ItemDragEventArgs e) {
            if (e.Item != null)
                DoDragDrop(e.Item, DragDropEffects.All);
        }

        /// <summary>
        /// Drop coordinates arrive in screen space and are converted to tree client space to find
        /// the node under the cursor. Dropping onto the dragged node or any of its descendants is
        /// refused, because it would form a cycle.
        /// </summary>
        private void Tree_DragOver(object sender, DragEventArgs e) {
            if (DragOverNode != null)
                DragOverNode.BackColor = Tree.BackColor;

            // Zjištění TreeNodu v aktuálním místě myši na prvku Tree
            DragOverNode = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)).X, Tree.PointToClient(new Point(e.X, e.Y)).Y);

            // Zkutečnost, zda-li je tažený prvek v prvku nad kterým je myš
            if (IsChild(e.Data.GetData(typeof(TPanelNode)) as TPanelNode, DragOverNode))
                e.Effect = DragDropEffects.None;// DragDropEffects.None značí nepovolené přetahování
            else e.Effect = DragDropEffects.Move;

            // Obarvení potřeba
            if (DragOverNode != null)
                DragOverNode.BackColor = Color.LightBlue;

        }

        private void Tree_DragDrop(object sender, DragEventArgs e) {
            TreeNode DropResult = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)).X, Tree.PointToClient(new Point(e.X, e.Y)).Y);
            TPanelNode Node = e.Data.GetData(typeof(TPanelNode)) as TPanelNode;

            // Pokud nezíská referenci (třeba jsem přetahoval na prázdné místo ve stromu), tak nedělá nic, 
            // jinak provede přidání draggnutého prvku do upuštěné prvku a jeho případné rozbalení
            if (!IsChild(Node, DropResult) && Node != null && DropResult != Node) {
                Node.Remove();
                if (DropResult != null) {
                    DropResult.Nodes.Add(Node);
                    DropResult.Expand();
                }
                else Tree.Nodes.Add(Node);
                UpdateTexts();
            }
            // The highlight is cleared whether or not a move happened.
            if (DragOverNode != null)
                DragOverNode.BackColor = Tree.BackColor;// backColor vrámci Tree

            DragOverNode = null;
        }
        #endregion

        /// <summary>
        /// Only the first language entry is rebuilt, as captions in depth-first order joined by
        /// '|'.
        /// </summary>
        private void UpdateTexts() {
            Texts[0] = string.Join("|", GetAllNodes().Select(N => N.Text));
        }

        /// <summary>
        /// Walks the roots in order and collects a preorder list: parent first, then each child
        /// subtree.
        /// </summary>
        private List<TPanelNode> GetAllNodes() {
            List<TPanelNode> Result = new List<TPanelNode>();
            foreach (TreeNode tn in Tree.Nodes)
                GetAllNodes(tn as TPanelNode, Result);
            return Result;
        }

        private void GetAllNodes(TPanelNode Node, List<TPanelNode> Result) {
            Result.Add(Node);
            foreach (TreeNode tn in Node.Nodes)
                GetAllNodes(tn as TPanelNode, Result);
        }


        // pokud "Tested" je "Dragged" nebo jeho potomkem, vrací true
        private bool IsChild(TreeNode Dragged, TreeNode Tested) {
            // Also returns false when Tested is null, for example when the cursor is over empty
            // space.
            while (Tested != null) {// cyklus končí v moment kdy Tested je null
                if (Tested == Dragged)
                    return true;
                Tested = Tested.Parent;// posunutí na rodiče
            }
            return false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře Windows Form 
        // POZNÁMKA: Následující procedura je vyžadována Návrhářem Windows Form
        // Může být změněna pomocí Návrháře Windows Form.  
        // Nemodifikujte ji pomocí editoru kódů.
        protected override void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.SplitCont = new System.Windows.Forms.SplitContainer();
            this.Tree = new System.Windows.Forms.TreeView();
            this.ContMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).BeginInit();
            this.SplitCont.Panel1.SuspendLayout();
            this.SplitCont.SuspendLayout();
            this.ContMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitCont
            // 
            this.SplitCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitCont.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitCont.Location = new System.Drawing.Point(0, 0);
            this.SplitCont.Margin = new System.Windows.Forms.Padding(0);
            this.SplitCont.Name = "SplitCont";
            // 
            // SplitCont.Panel1
            // 
            this.SplitCont.Panel1.Controls.Add(this.Tree);
            this.SplitCont.Size = new System.Drawing.Size(362, 237);
            this.SplitCont.SplitterDistance = 200;
            this.SplitCont.SplitterWidth = 2;
            this.SplitCont.TabIndex = 0;
            // 
            // Tree
            // 
            this.Tree.AllowDrop = true;
            this.Tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Tree.ContextMenuStrip = this.ContMenu;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.LabelEdit = true;
            this.Tree.Location = new System.Drawing.Point(0, 0);
            this.Tree.Margin = new System.Windows.Forms.Padding(0);
            this.Tree.Name = "Tree";
            this.Tree.Size = new System.Drawing.Size(200, 237);
            this.Tree.TabIndex = 0;
            this.Tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.Tree_AfterLabelEdit);
            this.Tree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tree_ItemDrag);
            this.Tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeSelect);
            this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
            this.Tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.Tree_DragDrop);
            this.Tree.DragOver += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            // 
            // ContMenu
            // 
            this.ContMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.ContMenu.Name = "ContMenu";
            this.ContMenu.Size = new System.Drawing.Size(149, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem1.Text = "Add node";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.CM_AddNode_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem2.Text = "Add sub node";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.CM_AddSubNode_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem3.Text = "Delete node";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.CM_Delete_Click);
            // 
            // TTreeTabControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.SplitCont);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TTreeTabControl";
            this.Size = new System.Drawing.Size(362, 237);
            this.SplitCont.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).EndInit();
            this.SplitCont.ResumeLayout(false);
            this.ContMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Pairs a tree node with the panel P that holds its page of dialog components.
    /// </summary>
    public class TPanelNode : TreeNode {
        public Panel P;

        public TPanelNode(Panel _P) {
            Text = "New node";
            P = _P;
        }

        /// <summary>
        /// Creates this node's panel in the right pane and loads its components into it. Child
        /// nodes are then built recursively from Childs. The Expanded attribute is required here.
        /// </summary>
        public TPanelNode(XmlNode Node, XmlDocument TransDoc, TTreeTabControl TreeTabControl) {
            P = new Panel {
                Parent = TreeTabControl.SplitCont.Panel2,
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent, AutoScroll = true };
            TDialogComponent.LoadChilds(Node["Panel"], TransDoc, P, TreeTabControl.Dialog);
            foreach(XmlNode N in Node["Childs"].ChildNodes)// načtení child
                Nodes.Add(new TPanelNode(N, TransDoc, TreeTabControl));
            if (CF.StrToBool(Node.Attributes["Expanded"].Value))
                Expand();
        }

        /// <summary>
        /// Writes the mirror of the loading constructor. Each control in P is treated as a
        /// TDialogComponent and saves itself under Panel.
        /// </summary>
        public void SaveToXML(XmlNode ParentNode, TSaveContext SaveContext) {
            XmlElement N = ParentNode.AppendChild(ParentNode.OwnerDocument.CreateElement("Node")) as XmlElement;
            N.SetAttribute("Expanded", CF.BoolToStr(IsExpanded));

            XmlElement P_El = N.AppendChild(ParentNode.OwnerDocument.CreateElement("Panel")) as XmlElement;
            foreach (TDialogComponent D in P.Controls)
                D.SaveToXML(P_El, SaveContext);

            XmlElement Child = N.AppendChild(ParentNode.OwnerDocument.CreateElement("Childs")) as XmlElement;
            foreach(TPanelNode T in Nodes)
                T.SaveToXML(Child, SaveContext);
        }

        /// <summary>
        /// Each child's Dispose removes it from Nodes, so index 0 is taken repeatedly until the
        /// collection is empty. The subtree goes first, then this node's panel, then the node
        /// itself is detached.
        /// </summary>
        public void Dispose() {
            while (Nodes.Count > 0)
                (Nodes[0] as TPanelNode).Dispose();
            P.Dispose();
            Remove();
        }
    }
}
