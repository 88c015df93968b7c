/*
 * Builds a menu tree from XML and writes it back. LoadNode picks the node kind from the element
 * name: DIR is a folder, CLC a calculation template, PACKAGE a package file. Each kind saves
 * itself as a child element and can build a ToolStripMenuItem. Folders and packages add their
 * Active children recursively to that item. A package keeps only its file path in the parent XML
 * and loads its names and subtree from that file under PackagesFolder. A failed load shows a
 * message and yields null, and callers skip nulls, so one bad element drops only that branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace User
{
    abstract class TNode : TreeNode
    {
        /// <summary>
        /// Inactive nodes stay in the tree and are saved, but GetMenuItem of folders and packages
        /// leaves them out.
        /// </summary>
        public bool Active = true;
        static internal TNode LoadNode(XmlNode N)
        {
            try
            {
                switch (N.Name)
                {
                    // "Node" elements are a folder when FullPath is empty and a calculation
                    // otherwise; a missing FullPath throws and ends as null below.
                    case "Node":
                        if (N.Attributes["FullPath"].Value == "")
                            return new TDirNode(N);
                        return new TCLCNode(N);
                    case "DIR":
                        return new TDirNode(N);
                    case "CLC":
                        return new TCLCNode(N);
                    case "PACKAGE":
                        return new TPackageNode(N);
                    default:
                        throw new Exception("Unknow node type '" + N.Name + "' !");
                }
            }
            catch (Exception E)
            {
                // Covers unknown names and any failure in the constructors, such as a missing
                // attribute or unreadable package file.
                MessageBox.Show(E.Message);
                return null;
            }
        }
        static internal string TranslateDirName(string DirName)
        {
            // Only "@" names are translated: "@Tools" asks SM.Get for "Dir_Tools" and shows
            // "Tools" when the result equals SM.NotFound. Other names are returned unchanged.
            if (DirName.StartsWith("@"))
            {
                DirName = DirName.Substring(1);
                string res = SM.Get("Dir_" + DirName);
                if (res != SM.NotFound)
                    return res;
                else
                    return DirName;
            }
            else
                return DirName;
        }
        internal abstract void SaveToXML(XmlNode ParentNode);
        internal abstract ToolStripMenuItem GetMenuItem(bool AddChilds, EventHandler OnItemClick);
    }
    class TDirNode : TNode
    {
        public TDirNode()
        {
            // A fresh folder starts active (field default) with no children.
            Text = "New folder";
            ImageKey = SelectedImageKey = "Folder";
        }
        public TDirNode(XmlNode DirNode)
        {
            Text = DirNode.Attributes["Text"].Value;
            ImageKey = SelectedImageKey = DirNode.Attributes["ImageKey"].Value;
            // An empty key is normalised to "_None", which GetMenuItem treats as no image.
            if (ImageKey == "")
                ImageKey = SelectedImageKey = "_None";
            // Only "1" means active; a missing attribute means active.
            if (DirNode.Attributes["Active"] != null)
                Active = (DirNode.Attributes["Active"].Value == "1") ? true : false;
            else
                Active = true;
            foreach (XmlNode X in DirNode.ChildNodes)
            {
                // Children load recursively through LoadNode, so folders may nest folders,
                // calculations and packages.
                TNode New = TNode.LoadNode(X);
                if (New != null)
                    Nodes.Add(New);
            }
        }
        internal override void SaveToXML(XmlNode ParentNode)
        {
            //Add node Element
            XmlElement TreeNode = ParentNode.AppendChild(ParentNode.OwnerDocument.CreateElement("DIR")) as XmlElement;

            //Save attributtes
            TreeNode.SetAttribute("Text", Text);
            // Mirrors the attributes the XML constructor reads, so a saved tree reloads unchanged;
            // "_None" is saved as is.
            TreeNode.SetAttribute("ImageKey", ImageKey);
            TreeNode.SetAttribute("Active", (Active) ? "1" : "0");

            // Children are written in tree order inside this element.
            foreach (TNode ChildNode in Nodes)
                ChildNode.SaveToXML(TreeNode);

        }
        internal override ToolStripMenuItem GetMenuItem(bool AddChilds, EventHandler OnItemClick)
        {
            ToolStripMenuItem Root = new ToolStripMenuItem();
            // Tag lets a click handler get back to the node.
            Root.Tag = (object)this;
            Root.Text = TranslateDirName(Text);

            if (ImageKey != "_None")
                Root.Image = User.MenuEditor.Images.ResourceManager.GetObject(ImageKey) as System.Drawing.Image;


            // Folders get no click handler; only calculation items whose header reads get
            // OnItemClick.
            if (AddChilds)
                foreach (TNode ChildNode in Nodes)
                    if (ChildNode.Active)
                        Root.DropDownItems.Add(ChildNode.GetMenuItem(AddChilds, OnItemClick));

            return Root;
        }
        /// <summary>
        /// Writes the same Root/Names/Tree layout LoadContentFromFile reads, so this folder can
        /// later be loaded as a package. Names holds one ENU entry with the folder's text.
        /// </summary>
        internal void SaveAsPackage(string FileName)
        {
            XmlDocument XMLDoc = new XmlDocument();
            XmlNode Root = XMLDoc.AppendChild(XMLDoc.CreateElement("Root"));

            //Names
            //===================================================
            XmlElement Names = Root.AppendChild(XMLDoc.CreateElement("Names")) as XmlElement;
            Names.SetAttribute("TranslateID", "PackageName");
            Names.AppendChild(XMLDoc.CreateElement("ENU")).InnerText = Text;
            //===================================================


            //Root folder
            //===================================================
            XmlElement RootFolder = Root.AppendChild(XMLDoc.CreateElement("Tree")) as XmlElement;
            RootFolder.SetAttribute("ImageKey", ImageKey);
            foreach (TNode ChildNode in Nodes)
                ChildNode.SaveToXML(RootFolder);
            //===================================================

            XMLDoc.Save(FileName);
        }
    }
    class TCLCNode : TNode
    {
        public TCLCNode(string _Text, string _Path)
        {
            Text = _Text;
            // ToolTipText holds the template path relative to TemplatesFolder; that is what gets
            // saved.
            ToolTipText = _Path;
            ImageKey = SelectedImageKey = "_None";
        }
        public TCLCNode(XmlNode N)
        {
            ToolTipText = N.Attributes["FullPath"].Value;
            ImageKey = SelectedImageKey = N.Attributes["ImageKey"].Value;
            if (ImageKey == "")
                ImageKey = SelectedImageKey = "_None";
            //Get monoling name
            try
            {
                Equations4.THeader TempHeader = new Equations4.THeader(Equations4.Constants.TemplatesFolder + ToolTipText);
                // The display name comes from the template header in the current UI language's
                // three-letter code, e.g. "ENU".
                Text = TempHeader.GetCalcName(System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName);
            }
            catch (Exception E)
            {
                // A bad template still produces a node; the error text becomes its label.
                Text = "Error: " + E.Message;
            }

            //Set active
            if (N.Attributes["Active"] != null)
                Active = (N.Attributes["Active"].Value == "1") ? true : false;
            else
                Active = true;
        }
        internal override void SaveToXML(XmlNode ParentNode)
        {
            //Add node Element
            XmlElement TreeNode = ParentNode.AppendChild(ParentNode.OwnerDocument.CreateElement("CLC")) as XmlElement;

            //Save attributtes
            TreeNode.SetAttribute("FullPath", ToolTipText);
            // Only the path, image key and active flag are saved; the label is read again from the
            // header on load.
            TreeNode.SetAttribute("ImageKey", ImageKey);
            TreeNode.SetAttribute("Active", (Active) ? "1" : "0");
        }
        internal override ToolStripMenuItem GetMenuItem(bool AddChilds, EventHandler OnItemClick)
        {
            string LangCode = System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
            ToolStripMenuItem Root = new ToolStripMenuItem();
            Root.Tag = (object)this;
            // Relative path plus TemplatesFolder gives the full template path; it doubles as the
            // item's tooltip.
            Root.ToolTipText = Equations4.Constants.TemplatesFolder + ToolTipText;

            //Name from header
            try
            {
                Root.Text = new Equations4.THeader(Root.ToolTipText).GetCalcName(LangCode);
                // Attached only after the name reads, so a broken template gives an item that does
                // nothing when clicked.
                Root.Click += OnItemClick;
            }
            catch (Exception E)
            {
                // Shows the file name and adds the error message to the tooltip.
                Root.Text = "Error (" + Path.GetFileName(Root.ToolTipText) + ")";
                Root.ToolTipText += "\n" + E.Message;
            }


            //Image
            if (ImageKey != "_None")
                Root.Image = User.MenuEditor.Images.ResourceManager.GetObject(ImageKey) as System.Drawing.Image;



            return Root;
        }
    }
    class TPackageNode : TNode
    {
        /// <summary>
        /// Keys are the element names under Root/Names in the package file, e.g. "ENU"; values are
        /// display names.
        /// </summary>
        public Dictionary<string, string> Names = new Dictionary<string, string>();
        public TPackageNode(string RelativeFileName)
        {
            ToolTipText = RelativeFileName;
            // This constructor does not set Text; the XML constructor sets it from GetName.
            LoadContentFromFile(Equations4.Constants.PackagesFolder + RelativeFileName);
        }
        public TPackageNode(XmlNode N)
        {
            ToolTipText = N.Attributes["FullPath"].Value;
            // Unlike the other kinds, Active must be present; a missing attribute throws and
            // LoadNode turns the node into null.
            Active = (N.Attributes["Active"].Value == "1");
            LoadContentFromFile(Equations4.Constants.PackagesFolder + ToolTipText);
            Text = GetName(null);
        }
        /// <summary>
        /// Only the reference to the package file is written; its contents are saved separately by
        /// SaveContentToFile.
        /// </summary>
        internal override void SaveToXML(XmlNode ParentNode)
        {
            //Add node Element
            XmlElement TreeNode = ParentNode.AppendChild(ParentNode.OwnerDocument.CreateElement("PACKAGE")) as XmlElement;

            //Save attributtes
            TreeNode.SetAttribute("FullPath", ToolTipText);
            TreeNode.SetAttribute("ImageKey", ImageKey);
            TreeNode.SetAttribute("Active", (Active) ? "1" : "0");
        }
        internal override ToolStripMenuItem GetMenuItem(bool AddChilds, EventHandler OnItemClick)
        {
            ToolStripMenuItem Root = new ToolStripMenuItem();
            Root.Tag = (object)this;
            // Empty code means the current UI language, falling back as in GetName.
            Root.Text = GetName("");

            if (ImageKey != "_None")
                Root.Image = User.MenuEditor.Images.ResourceManager.GetObject(ImageKey) as System.Drawing.Image;

            if (AddChilds)
                foreach (TNode ChildNode in Nodes)
                    if (ChildNode.Active)
                        Root.DropDownItems.Add(ChildNode.GetMenuItem(AddChilds, OnItemClick));

            return Root;
        }
        /// <summary>
        /// Requires Root/Names, Root/Tree and Tree's ImageKey attribute; a missing one throws out
        /// of the constructor. Duplicate name elements keep the last value.
        /// </summary>
        void LoadContentFromFile(string FileName)
        {
            XmlDocument XMLDoc = new XmlDocument();
            XMLDoc.Load(FileName);

            foreach (XmlNode Node in XMLDoc["Root"]["Names"].ChildNodes)
                Names[Node.Name] = Node.InnerText;

            foreach (XmlNode Node in XMLDoc["Root"]["Tree"].ChildNodes)
            {
                TNode New = TNode.LoadNode(Node);
                if (New != null)
                    Nodes.Add(New);
            }

            // The package icon comes from the Tree element, not from the parent XML.
            ImageKey = SelectedImageKey = XMLDoc["Root"]["Tree"].Attributes["ImageKey"].Value;
            if (ImageKey == "")
                ImageKey = SelectedImageKey = "_None";
        }
        /// <summary>
        /// Writes every entry in Names and the whole subtree. Errors are shown in a message box
        /// instead of being thrown.
        /// </summary>
        internal void SaveContentToFile(string FileName)
        {
            try
            {
                XmlDocument XMLDoc = new XmlDocument();
                XmlNode Root = XMLDoc.AppendChild(XMLDoc.CreateElement("Root"));

                //Names
                //===================================================
                XmlElement Names = Root.AppendChild(XMLDoc.CreateElement("Names")) as XmlElement;
                Names.SetAttribute("TranslateID", "Names");
                foreach (KeyValuePair<string, string> T in this.Names)
                    Names.AppendChild(XMLDoc.CreateElement(T.Key)).InnerText = T.Value;
                //===================================================


                //Root folder
                //===================================================
                XmlElement RootFolder = Root.AppendChild(XMLDoc.CreateElement("Tree")) as XmlElement;
                RootFolder.SetAttribute("ImageKey", ImageKey);
                foreach (TNode ChildNode in Nodes)
                    ChildNode.SaveToXML(RootFolder);
                //===================================================

                XMLDoc.Save(FileName);
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }
        }
        /// <summary>
        /// Looks up the given three-letter code, or the current UI language when the code is null
        /// or empty. An unknown code falls back to the first entry Names enumerates; an empty Names
        /// makes First throw.
        /// </summary>
        internal string GetName(string LangCode)
        {
            if (string.IsNullOrEmpty(LangCode))
                LangCode = System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;

            if (Names.ContainsKey(LangCode))
                return Names[LangCode];
            else
                return Names.First().Value;
        }
    }
}
