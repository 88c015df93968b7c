/*
 * Keeps the user's calculation menu as a tree view that is read from and written back to an XML
 * menu definition, and edited by drag and drop. Loading builds the top-level nodes from the XML,
 * then appends a package node for each package file on disk that the tree does not yet reference.
 * Saving rewrites the user definition after backing it up. The same tree fills two drop-down menus
 * from its top-level nodes, and NodeSorter orders siblings. Drops take tree nodes from the tree
 * itself and rows from a calculation grid; nodes are moved, or copied with Ctrl held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using User.MenuEditor;

namespace User
{
    internal class TMenuTree : TreeView
    {
        /// <summary>
        /// Node last highlighted while dragging, remembered so its background can be reset when the
        /// cursor moves on or the drop completes.
        /// </summary>
        TreeNode DragOverNode;
        /// <summary>
        /// Assigning a sorter makes the tree keep siblings ordered by NodeSorter; the menu is
        /// loaded here, so a missing file or bad XML shows a message box at construction.
        /// </summary>
        public TMenuTree() : base()
        {
            TreeViewNodeSorter = new NodeSorter();
            CheckBoxes = false;
            AllowDrop = true;
            LabelEdit = true;
            ShowNodeToolTips = true;
            LoadFromXML();
        }

        #region Tree functions
        public void LoadFromXML()
        {
            try
            {
                Nodes.Clear();
                // The user's definition wins when it exists, otherwise the public one is read;
                // SaveToXML writes only the user path, so this class never writes the public file.
                string FN = (File.Exists(Equations4.Constants.UserMenuDefinition)) ? Equations4.Constants.UserMenuDefinition : Equations4.Constants.PublicMenuDefinition;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(FN);
                foreach (XmlNode node in xmlDoc["Tree"].ChildNodes)
                {
                    TNode tn = TNode.LoadNode(node);
                    // A null result from LoadNode is skipped, so that element gets no node.
                    if (tn != null) Nodes.Add(tn);
                }

                // Names of package files already placed anywhere in the tree, at any depth,
                // collected into a list once so the directory loop below checks against a fixed
                // set.
                var packageList = FindPackages(Nodes).ToList();
                foreach (FileInfo fi in new DirectoryInfo(Equations4.Constants.PackagesFolder).GetFiles("*.package"))
                {
                    // Removing the folder text turns the full path into the name form that
                    // FindPackages returns, so packages already in the tree match and only new
                    // ones are appended at the top level.
                    string PackageFN = fi.FullName.Replace(Equations4.Constants.PackagesFolder, "");
                    if (!packageList.Contains(PackageFN))
                        Nodes.Add(new TPackageNode(PackageFN));
                }
            }
            catch (Exception ex)
            {   System.Windows.Forms.MessageBox.Show(ex.Message);  }
        }
        public void SaveToXML()
        {
            try
            {
                // The previous user definition is kept as a .backup, overwritten on each save; a
                // failure here, such as there being no user file yet, is ignored so saving still
                // goes on.
                System.IO.File.Copy(Equations4.Constants.UserMenuDefinition, Equations4.Constants.UserMenuDefinition + ".backup", true);
            }
            catch { }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateElement("Tree"));
                // Each top-level node appends itself under the Tree root, the same layout
                // LoadFromXML reads back.
                foreach (TNode T in Nodes)
                    T.SaveToXML(node);
                xmlDoc.Save(Equations4.Constants.UserMenuDefinition);
            }
            catch (Exception ex)
            {   System.Windows.Forms.MessageBox.Show(ex.Message);  }
        }
        public void InsertNode(TreeNode Node, TreeNode ParentNode)
        {
            if (ParentNode != null) ParentNode.Nodes.Add(Node);
            else Nodes.Add(Node);
        }
        public void FillGroupsMenu(ToolStripMenuItem Parent, EventHandler OnItemClick)
        {
            try
            {
                while (Parent.DropDownItems.Count > 2) Parent.DropDownItems.RemoveAt(2);
                // The first two drop-down entries are kept and everything after them removed, so
                // repeated calls rebuild the list instead of appending; each top-level node then
                // becomes a check item whose state mirrors Active.
                foreach (TNode Node in Nodes)
                {
                    ToolStripMenuItem MI = Node.GetMenuItem(false, null);
                    MI.Checked = Node.Active;
                    MI.CheckOnClick = true;
                    MI.Click += OnItemClick;
                    Parent.DropDownItems.Add(MI);
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message); }
        }
        /// <summary>
        /// Unlike FillGroupsMenu, only active top-level nodes are added, the click handler is
        /// passed to GetMenuItem, and errors are not caught here.
        /// </summary>
        public void FillFormsMenu(ToolStripMenuItem Parent, EventHandler OnItemClick)
        {
            while (Parent.DropDownItems.Count > 2) Parent.DropDownItems.RemoveAt(2);
            foreach (TNode Node in Nodes)
                if (Node.Active)
                    Parent.DropDownItems.Add(Node.GetMenuItem(true, OnItemClick));
        }
        #endregion

        #region Drag & drop
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            // Only folder nodes can be renamed in place.
            e.CancelEdit = !(e.Node is TDirNode);
        }
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // The node itself is the drag payload, which OnDragDrop and the editor's grid fetch
            // back by its concrete type.
            DoDragDrop(e.Item as TreeNode, DragDropEffects.All);
        }
        protected override void OnDragOver(DragEventArgs e)
        {
            if (DragOverNode != null)
                DragOverNode.BackColor = BackColor;
            // Drag coordinates are in screen space, so they are converted to client space before
            // hit-testing.
            DragOverNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)).X, PointToClient(new Point(e.X, e.Y)).Y);
            if (DragOverNode != null)
            {
                if (DragOverNode is TDirNode)
                {
                    // Bit 8 of KeyState is the Ctrl key: a folder target takes a copy with Ctrl
                    // and a move without; other nodes refuse the drop, and empty space allows a
                    // move to the top level.
                    if ((e.KeyState & 8) != 8)
                        e.Effect = DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.Copy;
                }
                else e.Effect = DragDropEffects.None;
            }
            else e.Effect = DragDropEffects.Move;

            if(DragOverNode != null)
                DragOverNode.BackColor = Color.LightBlue;
        }
        protected override void OnDragDrop(DragEventArgs e)
        {
            TreeNode DestinationNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)).X, PointToClient(new Point(e.X, e.Y)).Y);

            // Each row dragged from the calculation grid becomes a new calculation node under the
            // target, or at the top level when the drop lands on empty space.
            if (e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) is DataGridViewSelectedRowCollection C)
            {
                foreach (DataGridViewRow Row in C)
                {
                    InsertNode(new TCLCNode(Row.Cells["CalculationName"].Value.ToString(), Row.Cells["FileName"].Value.ToString()), DestinationNode);
                }
            }

            // Data is stored under the payload's runtime type, so each node type is asked for in
            // turn.
            TNode SourceNode = e.Data.GetData(typeof(TDirNode)) as TDirNode;
            if (SourceNode == null) SourceNode = e.Data.GetData(typeof(TCLCNode)) as TCLCNode;
            if (SourceNode == null) SourceNode = e.Data.GetData(typeof(TPackageNode)) as TPackageNode;

            // A move is refused when the target lies inside the dragged node's own subtree; a Ctrl
            // copy skips that check because the clone is a separate branch.
            if (SourceNode != null && DestinationNode != SourceNode && ((e.KeyState & 8) == 8 || !IsInside(DestinationNode, SourceNode)))
            {
                if ((e.KeyState & 8) != 8)
                {
                    // Detaching comes first because a tree node cannot sit in two collections at
                    // once; the node keeps its children, so the whole branch moves.
                    SourceNode.Remove();
                    InsertNode(SourceNode, DestinationNode);
                }
                else
                    InsertNode(SourceNode.Clone() as TNode, DestinationNode);

                if (DestinationNode != null) DestinationNode.Expand();
            }

            if (DragOverNode != null)
                DragOverNode.BackColor = BackColor;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Walks up the parent chain starting at Node itself; a null Node, meaning the top level,
        /// is inside nothing. Example: with A &gt; B &gt; C, IsInside(C, A) is true and IsInside(A,
        /// C) is false.
        /// </summary>
        private static bool IsInside(TreeNode Node, TreeNode Ancestor)
        {
            for (TreeNode P = Node; P != null; P = P.Parent)
                if (P == Ancestor) return true;
            return false;
        }
        /// <summary>
        /// Depth-first walk yielding the stored names of package nodes at every depth.
        /// </summary>
        IEnumerable<string> FindPackages(TreeNodeCollection Nodes)
        {
            foreach (TreeNode N in Nodes)
            {
                if (N is TPackageNode) yield return (N as TPackageNode).ToolTipText;
                foreach (string s in FindPackages(N.Nodes)) yield return s;
            }
        }
        #endregion
    }

    class NodeSorter : IComparer
    {
        /// <summary>
        /// Nodes of the same class sort by label text; mixed classes sort by tooltip length, so a
        /// node with an empty tooltip comes before one with a 12-character tooltip (0 - 12 = -12).
        /// </summary>
        public int Compare(object x, object y)
        {
            TNode t1 = x as TNode;
            TNode t2 = y as TNode;
            if (t1.GetType() == t2.GetType()) return string.Compare(t1.Text, t2.Text);
            else return t1.ToolTipText.Length - t2.ToolTipText.Length;
        }
    }
}
