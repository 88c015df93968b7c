/*
 * Shows a library of records loaded from a data file as a category list, an item list and a
 * read-only grid of property values, and saves or restores the chosen record through XML. LoadData
 * builds the table DT, adds one grid row per data column from index 2 on, fills GroupList with the
 * distinct categories, and binds ItemList and Combo_Item to DT. Picking a group sets
 * DT.DefaultView.RowFilter, which narrows the bound item list; picking an item calls FillGrid and
 * updates the navigation buttons. SaveValuesToDB writes the selected record's structure into the
 * dialog's IO tree. The static GetNADValues flattens every row of a file into path-to-text maps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Linq;
using System.Data;
using Equations4;
namespace ControlsLibrary
{
    public partial class TCustomLibrary : TLibrary
    {
        #region PROPERTIES, INSTANCE VARIABLES  
        #region HIDDEN INSTANCE VARIABLES
        /// <summary>
        /// Holds the file name with the custom library and public data folder prefixes removed;
        /// LoadData adds the library folder back when it opens the file.
        /// </summary>
        string _DataFile = "";
        bool _UseCombo;
        bool _Collapsed;
        /// <summary>
        /// Snapshot of the record stored in the form's Data element; SaveToXML writes its first row
        /// when no record is selected, so the stored values are kept.
        /// </summary>
        Equations4.TCustomLibraryDataTable BackupTable = null;
        /// <summary>
        /// Table read from the data file, or null before loading or after a failed load. Its first
        /// two columns are never shown or looped over; the rows' Category and Item fields drive the
        /// lists.
        /// </summary>
        Equations4.TCustomLibraryDataTable DT;
        /// <summary>
        /// Structure written by SaveValuesToDB. It is refreshed from the selected record, taken
        /// from the snapshot in the XML constructor, and cleared when LoadValuesFromXML finds no
        /// record.
        /// </summary>
        Equations4.TStructure TargetNodeChilds;
        #endregion

        #region PUBLIC PROPERTIES
        [SDF(), Category("Data"), Browsable(true), Editor(typeof(TOpenDialogUIEditor), typeof(System.Drawing.Design.UITypeEditor)), OpenDialogSetup(0)] 
        public string DataFile
        {
            get { return _DataFile; }
            set
            {
                _DataFile = value;
                // Loading comes first so that the preferred size and the first group selection
                // reflect the new table; selecting group 0 applies the row filter and fills the
                // grid.
                LoadData(value);                
                Size = PreferredSize;
                if (GroupList.Items.Count > 0) GroupList.SelectedIndex = 0;
            }
        }
        [SDF(), Category("Appearance"), Browsable(true)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // The control itself stays transparent. Only a fully opaque colour (alpha 255) is
                // passed on to the grid, lists and combo.
                base.BackColor = Color.Transparent;
                if (value.A == 255)
                   Grid.DefaultCellStyle.BackColor = GroupList.BackColor = ItemList.BackColor = Combo_Item.BackColor = value;
                // Headers get 80% of each channel: (200,100,50) gives (160,80,40). This step runs
                // even for a translucent colour.
                Color C = Color.FromArgb(Convert.ToInt32(0.8 * value.R), Convert.ToInt32(0.8 * value.G), Convert.ToInt32(0.8 * value.B));
                foreach (DataGridViewColumn Col in Grid.Columns)
                    Col.HeaderCell.Style.BackColor = C;
            }
        }
        [SDF(), Category("Appearance"), Browsable(true)]
        public bool UseCombo
        {
            get { return _UseCombo; }
            // The combo panel and the button panel are never visible together.
            set { _UseCombo = value; Panel_Combo.Visible = value; Panel_BTN.Visible = !value; }
        }
        /// <summary>
        /// Joins the data file and the target path with '|', so the same file bound to two paths
        /// gives two identifiers.
        /// </summary>
        public override string Identifier { get { return DataFile + "|" + TargetNodeIO; } }
        public override Font Font
        {
            get { return Grid.Font; }
            set { Grid.Font = Combo_Item.Font = value; }
        }
        /// <summary>
        /// True whenever the label holds any text, even while it is hidden.
        /// </summary>
        public bool IsError { get { return L_Error.Text != ""; } }
        public System.Data.DataRow SelectedRecord
        {
            // ItemList is bound to DT, so its items are DataRowView objects; null when nothing is
            // selected.
            get { return (ItemList.SelectedItem == null ? null : (ItemList.SelectedItem as DataRowView).Row); }
        }
        /// <summary>
        /// Clamps to -1..Count-1: with 3 groups, 7 gives 2 and -5 gives -1 (no selection).
        /// </summary>
        public int SelectedGroup { get { return GroupList.SelectedIndex; } set { GroupList.SelectedIndex = Math.Max(-1, Math.Min(value, GroupList.Items.Count - 1)); } }
        public int SelectedItem { get { return ItemList.SelectedIndex; } set { ItemList.SelectedIndex = Math.Max(-1, Math.Min(value, ItemList.Items.Count - 1)); } }
        /// <summary>
        /// Collapsing hides the lists and the grid, leaving only the top panel and the error label.
        /// </summary>
        public bool Collapsed { get { return _Collapsed; } set { _Collapsed = value; BTN_Collapse.Text = _Collapsed ? "↘" : "↗"; Split_Main.Visible = !value; } }
        #endregion
        #endregion

        #region CONSTRUCTORS
        public TCustomLibrary(TDialog _Dialog, string FileName) : base(_Dialog)
        {
            // Keeps the error text wrapping inside the control's current size.
            this.Resize += (sender, e) => { L_Error.MaximumSize = new Size(Width, Height); };
            TargetNodeIO = "";
            // An empty name leaves DT null, so the lists stay empty.
            if (FileName != "") LoadData(FileName);
            if (GroupList.Items.Count > 0) GroupList.SelectedIndex = 0;
        }

        public TCustomLibrary(TDialog _Dialog, XmlNode Node, Control _Parent) : base(_Dialog, Node, _Parent)
        {
            this.Resize += (sender, e) => { L_Error.MaximumSize = new Size(Width, Height); };
            // The DataFile, Collapsed and Item attributes are read without null checks, so the
            // node must carry them.
            if (!string.IsNullOrEmpty(Node.Attributes["DataFile"].Value)) LoadData(Node.Attributes["DataFile"].Value);
            if (Node.Attributes["ID"] != null) ComponentID = CF.StrToInt(Node.Attributes["ID"].Value);
            if (Node.Attributes["TargetNodeURL"] != null) TargetNodeIO = Node.Attributes["TargetNodeURL"].Value;
            else TargetNodeIO = "";
            if (Node.Attributes["UseCombo"] != null) UseCombo = CF.StrToBool(Node.Attributes["UseCombo"].Value);
            Collapsed = CF.StrToBool(Node.Attributes["Collapsed"].Value);
            // Category is preferred, with Group as a fallback. Setting the group first applies the
            // row filter, so the item search that follows only looks within that category.
            GroupList.SelectedIndex = GroupList.FindString( (Node.Attributes["Category"] ?? Node.Attributes["Group"]).Value );
            ItemList.SelectedIndex = ItemList.FindString(Node.Attributes["Item"].Value);
            try
            {
                // The stored snapshot is wrapped in a Root element and parsed as a table. If the
                // current record's structure no longer matches it, and the dialog does not ignore
                // such changes, a warning is appended and the selection is cleared. Any exception
                // here is swallowed.
                if (Node["Data"] != null)
                {
                    BackupTable = new TCustomLibraryDataTable("<Root>" + Node["Data"].InnerXml + "</Root>",false);
                    TargetNodeChilds = BackupTable.GetStructure(BackupTable.Rows[0]);
                    if (!Dialog.IgnoreCustomLibChanges && CF.Compare(DT.GetStructure(SelectedRecord), TargetNodeChilds, 6) != 0)
                    {
                        L_Error.Text += SM.Get("CL_RecordChanged");
                        L_Error.Visible = true;
                        ItemList.SelectedIndex = -1;
                    }
                }
            }
            catch { }
        }
        #endregion

        #region METHODS
        #region SAVE-LOAD VALUES TO XML
        /// <summary>
        /// Writes the control's settings and a Data element. The element has a Header with the
        /// property sets of columns 2 and up, and a single Item whose P children hold every value
        /// of the selected row, including Category and Item, or else the snapshot's first row.
        /// </summary>
        public override XmlElement SaveToXML(XmlElement ParentElement, Equations4.TSaveContext SaveContext)
        {
            XmlElement Node = base.SaveToXML(ParentElement, SaveContext);
            Node.SetAttribute("DataFile", DataFile);
            Node.SetAttribute("Collapsed", CF.BoolToStr(Collapsed));
            Node.SetAttribute("UseCombo", CF.BoolToStr(UseCombo));
            if (SelectedRecord != null)
            {
                Node.SetAttribute("Category", SelectedRecord["Category"].ToString());
                Node.SetAttribute("Item", SelectedRecord["Item"].ToString());
            }
            else
            {
                Node.SetAttribute("Category", "");
                Node.SetAttribute("Item", "");
            }
            if (DT != null)
            {
                XmlNode Data = Node.AppendChild(Node.OwnerDocument.CreateElement("Data"));
                XmlNode Header = Data.AppendChild(Node.OwnerDocument.CreateElement("Header"));
                for (int i = 2; i < DT.Columns.Count; i++)
                    (DT.Columns[i] as TCustomLibraryDataColumn).PropertySet.SaveToXML(Header, false);
                XmlNode ItemValues = Data.AppendChild(Data.OwnerDocument.CreateElement("Items")).AppendChild(Data.OwnerDocument.CreateElement("Item"));
                if (SelectedRecord != null) foreach (object o in SelectedRecord.ItemArray) ItemValues.AppendChild(Data.OwnerDocument.CreateElement("P")).InnerText = o.ToString();
                else if (BackupTable != null && BackupTable.Rows.Count > 0)
                    foreach (object o in BackupTable.Rows[0].ItemArray)
                        ItemValues.AppendChild(Data.OwnerDocument.CreateElement("P")).InnerText = o.ToString();
            }
            return Node;
        }
        public override void LoadValuesFromXML(XmlNode N)
        {
            // Looks up the item only when the group is found. A missing record clears
            // TargetNodeChilds, so SaveValuesToDB then writes nothing. It also shows the message
            // and throws it as an exception.
            Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
            string Group = (N.Attributes["Category"] ?? N.Attributes["Group"]).Value;
            string Item = N.Attributes["Item"].Value;
            GroupList.SelectedIndex = GroupList.FindString(Group);
            if (GroupList.SelectedIndex >= 0) ItemList.SelectedIndex = ItemList.FindString(Item);
            else ItemList.SelectedIndex = -1;
            if (SelectedRecord==null)
            {
                TargetNodeChilds = null;
                L_Error.Text = String.Format(SM.Get("CustomLibrary_RecordNotFound"), DataFile, Group, Item);
                L_Error.Visible = true;
                ItemList.SelectedIndex = -1;
                throw new Exception(string.Format(SM.Get("CustomLibrary_RecordNotFound"), DataFile, Group, Item));
            }
            else
            {
                L_Error.Text = "";
                L_Error.Visible = false;
            }
        }
        public override void SaveValuesToXML(XmlNode ValuesNode)
        {
            // Unlike SaveToXML, this writes only the identifier, the selection and the collapsed
            // state, with no data snapshot.
            XmlElement Node = ValuesNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("CustomLibrary")) as XmlElement;
            Node.SetAttribute("Identifier", Identifier);
            if (SelectedRecord != null)
            {
                Node.SetAttribute("Category", SelectedRecord["Category"].ToString());
                Node.SetAttribute("Item", SelectedRecord["Item"].ToString());
            }
            else
            {
                Node.SetAttribute("Category", "");
                Node.SetAttribute("Item", "");
            }
            Node.SetAttribute("Collapsed", CF.BoolToStr(Collapsed));
        }
        #endregion

        #region INTERNAL METHODS
        public override Size GetPreferredSize(Size proposedSize)
        {
            // Adds the top panel, the padding, the error label if shown, and the lists and grid if
            // expanded, minus 15. For example, 36 + 0 + 200 + 97 - 15 = 318. With AutoHeight the
            // result is capped at 800.
            int H = TopPanel.Height + Padding.Top + Padding.Bottom;
            if (L_Error.Visible) H += L_Error.PreferredHeight;
            if (Split_Main.Visible) H += GroupList.Height + Grid.PreferredSize.Height-15;
            return new Size(Width, AutoHeight ? Math.Min(800, H) : Height);
        }
        public override string ToString()
        {
            return "CustomLibrary (" + DataFile + ") (" + TargetNodeIO + ")";
        }
        internal override void SetLanguage(int NewLanguage)
        {
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                // Grid row i maps to DT column i+2. The description follows the dialog culture's
                // three-letter language name, while LoadData starts with "ENU".
                Grid[0, i].Value = (DT.Columns[i + 2] as TCustomLibraryDataColumn).PropertySet.GetDescription(Dialog.CI.ThreeLetterWindowsLanguageName);
                Grid[1, i].Value = (DT.Columns[i + 2] as TCustomLibraryDataColumn).PropertySet.Symbol;
                if (SelectedRecord != null) Grid[2, i].Value = SelectedRecord.ItemArray[i + 2];
                Grid[3, i].Value = (DT.Columns[i + 2] as TCustomLibraryDataColumn).PropertySet.Unit;
            }
        }
        internal override void SaveValuesToDB(Equations4.TStructure IO)
        {
            // With nothing selected, the earlier structure is kept, such as the snapshot loaded by
            // the constructor.
            if (SelectedRecord != null) TargetNodeChilds = DT.GetStructure(SelectedRecord);
            if (TargetNodeChilds != null)
            {
                // With no target path, the record's fields are merged straight into IO's root;
                // otherwise the whole structure is placed at the path.
                if (string.IsNullOrEmpty(TargetNodeIO)) 
                    foreach (KeyValuePair<string, object> KVP in TargetNodeChilds) 
                        IO.AddChild(KVP.Key, KVP.Value);
                else IO[TargetNodeIO, true] = TargetNodeChilds;
            }
        }
        internal override void UpdateContent()
        {
            // Reselects from the Category and Item values found under the target path in the
            // master IO. Nothing changes unless both paths exist.
            if (Dialog.MasterCLC.IO.ContainsPath(TargetNodeIO + ".Category") && Dialog.MasterCLC.IO.ContainsPath(TargetNodeIO + ".Item"))
            {
                string Group = Dialog.MasterCLC.IO[TargetNodeIO + ".Category", false].ToString();
                string Item = Dialog.MasterCLC.IO[TargetNodeIO + ".Item", false].ToString();
                GroupList.SelectedIndex = GroupList.FindString(Group);
                if (GroupList.SelectedIndex >= 0) ItemList.SelectedIndex = ItemList.FindString(Item);
                else ItemList.SelectedIndex = -1;
            }
        }
        #endregion

        #region PRIVATE METHODS
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            TopPanel.Invalidate();
        }
                public void LoadData(string FileName)
        {
            _DataFile = FileName.Replace(Constants.CustomLibraryFolder, "");
            _DataFile = _DataFile.Replace(Constants.PublicDataFolder, "");
            // The listed legacy names are all redirected to one XML file.
            if (_DataFile == "Reinf_EC.db" || DataFile == "Reinf_EC.txt") _DataFile = "EC_Reinf.xml";
            L_Error.Visible = false;
            L_Error.Text = "";
            try
            {
                // The path is rebuilt under the custom library folder, so only files inside it can
                // load; OpenDialog_FileOk enforces this.
                DT = new Equations4.TCustomLibraryDataTable(Constants.CustomLibraryFolder + DataFile, true);
                GroupList.Items.Clear();
                Grid.Rows.Clear();
                for (int i = 2; i < DT.Columns.Count; i++)
                {
                    TPropertySet PS = (DT.Columns[i] as TCustomLibraryDataColumn).PropertySet;
                    // The Value cell starts at 0 until FillGrid copies in the selected record.
                    Grid.Rows.Add(PS.GetDescription("ENU"), PS.Symbol, 0, PS.Unit);
                }
                foreach (object O in DT.AsEnumerable().Select(Row => Row["Category"]).Distinct())
                    GroupList.Items.Add(O);
                ItemList.DisplayMember = "Item";
                ItemList.DataSource = DT;
                Combo_Item.DisplayMember = "Item";
                Combo_Item.DataSource = DT;
                // With fewer than two categories, the group list is hidden and the item list takes
                // the space.
                Split_Lists.Panel1Collapsed = GroupList.Items.Count < 2;
            }
            catch (Exception e)
            {
                DT = null;
                GroupList.Items.Clear();
                L_Error.Visible = true;
                // Messages are appended rather than replaced, so earlier warnings stay visible.
                L_Error.Text += e.Message + "\n";
            }
        }
        void FillGrid()
        {
            Grid.Visible = SelectedRecord != null;
            if (SelectedRecord != null)
            {
                // Record column i goes to grid row i-2, which matches the rows LoadData created.
                // The dialog is then told that input changed.
                for (int i = 2; i < SelectedRecord.ItemArray.Length; i++)
                    Grid[2, i - 2].Value = SelectedRecord.ItemArray[i];
                Dialog.OnInputChanged(null, null);
            }
        }
        void OpenDialog_FileOk(object sender, CancelEventArgs e)
        {
            // Rejects any file outside the custom library folder, because LoadData only reads from
            // that folder.
            e.Cancel = !OpenDialog.FileName.StartsWith(Constants.CustomLibraryFolder);
            if (e.Cancel) MessageBox.Show(string.Format(SM.Get("CustomLibDirError"), Constants.CustomLibraryFolder));
        }
        XmlDocument GetXmlDoc()
        {
            // Works on a clone, so DT's own document keeps all its items. The copy holds only the
            // selected row, and SelectedRecord must not be null.
            XmlDocument XD = DT.XmlDoc.Clone() as XmlDocument;
            XD["Root"]["Items"].RemoveAll();
            XmlNode Item = XD["Root"]["Items"].AppendChild(XD.CreateElement("Item"));
            foreach (object O in SelectedRecord.ItemArray)
                Item.AppendChild(XD.CreateElement("P")).InnerText = O.ToString();
            return XD;
        }
        #endregion

        #region EVENT HANDLERS
        private void BTN_Section_Click(object sender, EventArgs e)
        {Collapsed = false;}
        private void BTN_Collapse_Click(object sender, EventArgs e)
        {Collapsed = !Collapsed;}
        private void BTN_Prev_Click(object sender, EventArgs e)
        { ItemList.SelectedIndex = Math.Max(-1, Math.Min(ItemList.Items.Count - 1, ItemList.SelectedIndex - 1)); }
        private void BTN_Next_Click(object sender, EventArgs e)
        { ItemList.SelectedIndex = Math.Max(-1, Math.Min(ItemList.Items.Count - 1, ItemList.SelectedIndex + 1)); }
        private void GroupList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GroupList.SelectedItem != null)
            {
                // Single quotes are doubled for the DataView filter syntax, so a'b becomes 'a''b'.
                DT.DefaultView.RowFilter = "Category='" + GroupList.SelectedItem.ToString().Replace("'", "''") + "'";
                // Mono's bound list selects nothing of its own: the category's first item is taken.
                if (ItemList.SelectedIndex < 0 && ItemList.Items.Count > 0) ItemList.SelectedIndex = 0;
                // Called directly because a new filter may leave the index unchanged, in which
                // case the list raises no change event.
                ItemList_SelectedIndexChanged(sender, e);
            }
            else DT.DefaultView.RowFilter = "Category='No GroupList item selected'";
        }
        private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGrid();
            // The section button shows the current item's name.
            BTN_Section.Text = SelectedRecord != null ? SelectedRecord["Item"].ToString() : "Record not found";
            BTN_Prev.Enabled = ItemList.SelectedIndex > 0;
            BTN_Next.Enabled = ItemList.SelectedIndex < ItemList.Items.Count - 1;
        }
        #endregion
        #region STATIC METHODS
        public static Dictionary<string, Dictionary<string, string>> GetNADValues(string FileName)
        {
            Dictionary<string, Dictionary<string, string>> D = new Dictionary<string, Dictionary<string, string>>();
            Equations4.TCustomLibraryDataTable CLDT = new Equations4.TCustomLibraryDataTable(FileName, true);
            foreach (DataRow DR in CLDT.Rows)
            {
                Equations4.TStructure S = CLDT.GetStructure(DR);
                // Each row is stored under the text at EC_NA.Code. A later row with the same code
                // replaces the earlier one.
                Export(D[S["EC_NA.Code", false].ToString()] = new Dictionary<string, string>(), "", S);
            }
            return D;
        }
        private static void Export(Dictionary<string, string> D, string Key, object Value)
        {
            // Flattens values recursively into path keys, joining names with '.' and list entries
            // as [i]. For example, A:{B:[2,"x"]} gives keys A.B[0] and A.B[1], the second holding
            // "x" in quotes. Numbers go through CF.DoubleToStr with 6, bools become 1 or 0, and
            // any other type throws.
            if (Value is Equations4.TStructure)
                foreach (KeyValuePair<string, object> KVP in Value as Equations4.TStructure)
                    Export(D, Key + (Key != "" ? "." : "") + KVP.Key, KVP.Value);
            else if (Value is IDictionary)
                foreach (DictionaryEntry E in Value as IDictionary)
                    Export(D, Key + (Key != "" ? "." : "") + E.Key.ToString(), E.Value);
            else if (Value is IList)
            {
                int i = 0;
                foreach (object O in Value as IList)
                    Export(D, Key + "[" + (i++).ToString() + "]", O);
            }
            else if (CF.IsNumber(Value))
                D[Key] = CF.DoubleToStr(Convert.ToDouble(Value), 6);
            else if (Value is string)
                D[Key] = "\"" + Value + "\"";
            else if (Value is bool)
                D[Key] = (bool)Value ? "1" : "0";
            else
                throw new Exception("Unsupported value type in Custom library!");
        }
        #endregion
        #endregion
    }
}
