/*
 * Three dialog inputs that let the user pick data from the custom-library tables or build a
 * section, and write it into the calculation's IO. TTableLibrary loads one table and shows its
 * distinct categories in one list. Choosing a category filters the table's view, so the item list
 * shows only that category's rows. The selected row becomes a TStructure that SaveValuesToDB
 * places under TargetNodeIO, or spreads over the IO's top level when that is empty. The steel and
 * bolt libraries reshape that record, and the bolt library adds a second table of diameters. The
 * concrete library keeps one ready-made section per shape, switches between them through its
 * combos and redraws after each edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Equations4;
using Equations4.DynamicGraphics;

namespace ControlsLibrary
{
    /// <summary>
    /// A library over one table of the custom-library format: a list of its categories, a list of
    /// the items of the selected category, and the values of the selected item. Its record goes
    /// into the IO under TargetNodeIO.
    /// </summary>
    public abstract class TTableLibrary : TLibrary
    {
        protected ListBox GroupList, ItemList;
        protected Button BTN_Collapse;
        /// <summary>
        /// The loaded table; its DefaultView is both the item list's data source and the view that
        /// the category filter narrows.
        /// </summary>
        protected TCustomLibraryDataTable DT;
        bool _Collapsed;

        public bool Collapsed
        {
            get { return _Collapsed; }
            // Hiding both lists and taking the preferred size leaves only the button visible when
            // collapsed.
            set { _Collapsed = value; BTN_Collapse.Text = value ? "↘" : "↗"; GroupList.Visible = ItemList.Visible = !value; Size = PreferredSize; }
        }

        public int SelectedGroup
        {
            get { return GroupList.SelectedIndex; }
            // Clamped so that any index from saved XML is safe to set, for example 9 with 3
            // categories selects the last one; -1 or below clears the selection.
            set { GroupList.SelectedIndex = Math.Max(-1, Math.Min(value, GroupList.Items.Count - 1)); }
        }

        public DataRow SelectedRecord { get { return (ItemList.SelectedItem as DataRowView)?.Row; } }

        /// <summary>
        /// This constructor sets TargetNodeIO itself, while the XML one leaves it to the base.
        /// </summary>
        protected TTableLibrary(TDialog Dialog, string DataFile, string TargetNodeIO) : base(Dialog)
        {
            this.TargetNodeIO = TargetNodeIO;
            // This needs GroupList and ItemList to exist already, because LoadTable fills them.
            LoadTable(DataFile);
        }

        protected TTableLibrary(TDialog Dialog, XmlNode N, Control _Parent, string DataFile) : base(Dialog, N, _Parent)
        {
            LoadTable(DataFile);
            // The attribute is optional; without it the library stays expanded.
            if (N.Attributes["Collapsed"] != null) Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
        }

        protected override void InitializeComponent()
        {
            BTN_Collapse = new Button { Dock = DockStyle.Top, Height = 24, Text = "↗", TextAlign = ContentAlignment.MiddleRight, FlatStyle = FlatStyle.Flat };
            GroupList = new ListBox { Dock = DockStyle.Left, Width = 100, IntegralHeight = false };
            ItemList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = "Item" };
            Controls.Add(ItemList);
            Controls.Add(GroupList);
            Controls.Add(BTN_Collapse);
            BTN_Collapse.Click += (s, e) => Collapsed = !Collapsed;
            GroupList.SelectedIndexChanged += (s, e) =>
            {
                if (DT == null) return;
                DT.DefaultView.RowFilter = "Category='" + (GroupList.SelectedItem ?? "").ToString().Replace("'", "''") + "'";
                if (ItemList.Items.Count > 0) ItemList.SelectedIndex = 0;
            };
            ItemList.SelectedIndexChanged += (s, e) =>
            {
                BTN_Collapse.Text = (SelectedRecord != null ? SelectedRecord["Item"].ToString() : "") + (Collapsed ? "  ↘" : "  ↗");
                Dialog?.OnInputChanged(this, EventArgs.Empty);
            };
            Size = new Size(300, 200);
        }

        /// <summary>
        /// Category values are listed once each, in the order they first appear in the table.
        /// Selecting the first category then filters the items through the GroupList handler.
        /// </summary>
        void LoadTable(string DataFile)
        {
            // The file name is appended to the library folder as a plain string, so the folder
            // constant has to end with its separator.
            DT = new TCustomLibraryDataTable(Constants.CustomLibraryFolder + DataFile, true);
            GroupList.Items.Clear();
            foreach (object O in DT.AsEnumerable().Select(R => R["Category"]).Distinct()) GroupList.Items.Add(O);
            ItemList.DataSource = DT;
            if (GroupList.Items.Count > 0) GroupList.SelectedIndex = 0;
        }

        /// <summary>Selects the item of that position in the selected category.</summary>
        protected void SelectItem(int Index) { ItemList.SelectedIndex = Math.Max(-1, Math.Min(Index, ItemList.Items.Count - 1)); }

        /// <summary>The record of the selected item as the IO takes it.</summary>
        protected virtual TStructure GetRecord() { return DT.GetStructure(SelectedRecord); }

        /// <summary>
        /// Without a selected item the IO is left as it was.
        /// </summary>
        internal override void SaveValuesToDB(TStructure IO)
        {
            if (SelectedRecord == null) return;
            TStructure S = GetRecord();
            // With no target node, each key of the record is written at the IO's top level and
            // overwrites any value of the same name.
            if (string.IsNullOrEmpty(TargetNodeIO)) foreach (var KVP in S) IO[KVP.Key] = KVP.Value;
            else IO[TargetNodeIO, true] = S;
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("Collapsed", CF.BoolToStr(Collapsed));
            // Both values are positions, not names, so they only restore the same item while the
            // table keeps its order.
            E.SetAttribute("Group", CF.IntToStr(SelectedGroup));
            E.SetAttribute("Item", CF.IntToStr(ItemList.SelectedIndex));
            return E;
        }

        public override void SaveValuesToXML(XmlNode ValuesNode)
        {
            XmlElement E = (XmlElement)ValuesNode.AppendChild(ValuesNode.OwnerDocument.CreateElement(GetType().Name));
            E.SetAttribute("Identifier", Identifier);
            E.SetAttribute("Group", CF.IntToStr(SelectedGroup));
            E.SetAttribute("Item", CF.IntToStr(ItemList.SelectedIndex));
        }

        public override void LoadValuesFromXML(XmlNode N)
        {
            // The category is set before the item: selecting a category filters the items and
            // moves the selection to the first one, which would overwrite an item chosen earlier.
            SelectedGroup = CF.StrToInt(N.Attributes["Group"].Value);
            SelectItem(CF.StrToInt(N.Attributes["Item"].Value));
        }

        /// <summary>The library's own captions come from its resources, not from the calculation's texts.</summary>
        internal override void SetLanguage(int NewLanguage) { }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // For example, when collapsed with a 24-pixel button and 2 pixels of padding at top
            // and bottom, the height is 28. When expanded it is a fixed 200 plus padding. The
            // width never changes here.
            return new Size(Width, AutoHeight ? (Collapsed ? BTN_Collapse.Height : 200) + Padding.Vertical : Height);
        }
    }

    /// <summary>
    /// Rolled steel sections from the section table (SteelSections.xml of the custom libraries):
    /// the series as categories, the sections as items. The record goes to TargetNodeIO (CS) as
    /// SectionName, SectionImage (SSL_ and the series) and Geometry with the section's
    /// dimensions and properties (FormCode a whole number).
    /// </summary>
    public class TSteelSectionLibrary : TTableLibrary
    {
        public const string DataFile = "SteelSections.xml";

        public int SelectedSection { get { return ItemList.SelectedIndex; } set { SelectItem(value); } }

        public TSteelSectionLibrary(TDialog Dialog) : base(Dialog, DataFile, "CS") { }

        /// <summary>
        /// The section is set after the series because changing the series resets the selection to
        /// the series' first section.
        /// </summary>
        public TSteelSectionLibrary(TDialog Dialog, XmlNode N, Control _Parent) : base(Dialog, N, _Parent, DataFile)
        {
            SelectedGroup = CF.StrToInt(N.Attributes["Group"].Value);
            SelectedSection = CF.StrToInt(N.Attributes["Item"].Value);
        }

        /// <summary>
        /// The table's flat record is reshaped into the three keys that the CS node takes.
        /// </summary>
        protected override TStructure GetRecord()
        {
            TStructure R = DT.GetStructure(SelectedRecord);
            TStructure S = new TStructure(TargetNodeIO);
            S["SectionName"] = R["Item"];
            // For example, a row in category "IPE" gives the image name "SSL_IPE".
            S["SectionImage"] = "SSL_" + R["Category"];
            TStructure G = (TStructure)R["Geometry"];
            // A value read as 3.0 becomes 3. Convert.ToInt32 rounds a fraction to the nearest
            // whole number, with halves going to the even one.
            G["FormCode"] = Convert.ToInt32(G["FormCode"]);
            S["Geometry"] = G;
            return S;
        }

        public override string ToString() { return "SteelSectionLibrary (" + TargetNodeIO + ")"; }
    }

    /// <summary>
    /// Bolts: their grade (BoltMaterials.xml) and their size (BoltDiameters.xml). The record of
    /// both goes to TargetNodeIO (Bolt); the strengths are whole numbers of Pa.
    /// </summary>
    public class TBoltsLibrary : TTableLibrary
    {
        /// <summary>
        /// Lists the diameters table through its "Item" column, beside the grade list of the base.
        /// </summary>
        ComboBox Combo_Diameter;
        TCustomLibraryDataTable Diameters;

        public int SelectedMaterial { get { return ItemList.SelectedIndex; } set { SelectItem(value); } }
        public int SelectedDiameter { get { return Combo_Diameter.SelectedIndex; } set { Combo_Diameter.SelectedIndex = Math.Max(-1, Math.Min(value, Combo_Diameter.Items.Count - 1)); } }

        public TBoltsLibrary(TDialog Dialog) : base(Dialog, "BoltMaterials.xml", "Bolt") { LoadDiameters(); }

        /// <summary>
        /// The base has already selected the first category. The grade is then picked inside it,
        /// because the category list is hidden here.
        /// </summary>
        public TBoltsLibrary(TDialog Dialog, XmlNode N, Control _Parent) : base(Dialog, N, _Parent, "BoltMaterials.xml")
        {
            LoadDiameters();
            SelectedMaterial = CF.StrToInt(N.Attributes["Item"].Value);
            SelectedDiameter = CF.StrToInt(N.Attributes["Diameter"].Value);
        }

        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            GroupList.Visible = false;
            Combo_Diameter = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Item" };
            Controls.Add(Combo_Diameter);
            Combo_Diameter.BringToFront();
            Combo_Diameter.SelectedIndexChanged += (s, e) => Dialog?.OnInputChanged(this, EventArgs.Empty);
        }

        void LoadDiameters()
        {
            Diameters = new TCustomLibraryDataTable(Constants.CustomLibraryFolder + "BoltDiameters.xml", true);
            Combo_Diameter.DataSource = Diameters;
            if (Combo_Diameter.Items.Count > 0) Combo_Diameter.SelectedIndex = 0;
        }

        /// <summary>
        /// The grade's record is the base, and the diameter's fields are merged into it. A field
        /// present in both takes the diameter's value, but the diameter's Category and Item are
        /// skipped so that the grade's name survives.
        /// </summary>
        protected override TStructure GetRecord()
        {
            TStructure S = DT.GetStructure(SelectedRecord);
            if (Combo_Diameter.SelectedItem is DataRowView D)
                foreach (var KVP in Diameters.GetStructure(D.Row).Where(K => K.Key != "Category" && K.Key != "Item")) S[KVP.Key] = KVP.Value;
            // Copies the grade name under its own key. The shown code also leaves the generic
            // "Item" key in place.
            S["Bolt_Material"] = S["Item"];
            foreach (string K in new[] { "Bolt_fyb", "Bolt_fub" })
                if (S.ContainsKey(K)) S[K] = Convert.ToInt32(S[K]);
            return S;
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("Diameter", CF.IntToStr(SelectedDiameter));
            return E;
        }

        public override string ToString() { return "BoltsLibrary (" + TargetNodeIO + ")"; }
    }

    /// <summary>
    /// A concrete section: its shape (rectangle, T, reversed T, I, circle, oval or a free outline)
    /// with its dimensions, and one of the shape's reinforcement layouts with its covers, bar
    /// diameters and counts, edited in a property grid and drawn with its bars and stirrups. A free
    /// outline, its bars and stirrups are given in the grids, in millimetres (Unit). The section
    /// goes to TargetNodeIO: its properties, outline, bars and stirrups. A section that the IO
    /// already holds (bars and stirrups) is taken over by the layout that can make it.
    /// </summary>
    public class TConcreteSectionLibrary : TLibrary
    {
        public ConcreteCrossSection CS;
        public TGrid OutlineGrid, ReinfGrid, StirrupGrid;
        public TUnit Unit = new TUnit(SIUnit.Empty, 0.001, "mm");
        ComboBox Combo_Shape, Combo_Reinf;
        PropertyGrid Props;
        Panel Drawing;
        TabControl Tabs;
        readonly List<ConcreteCrossSection> Shapes;

        public TConcreteSectionLibrary(TDialog Dialog) : base(Dialog)
        {
            // One section object is kept per shape, so edits to a shape stay when another shape is
            // picked and picked again. The combo index matches this list's order.
            Shapes = new List<ConcreteCrossSection> { new TCS_Rectangle(0.5, 0.3), new TCS_T(), new TCS_TRev(), new TCS_I(), new TCS_Circle(0.5), new TCS_Oval(), new TCS_Custom(this) };
            // Each shape's type name without its first four characters is shown, for example
            // "TCS_Rectangle" gives "Rectangle".
            Combo_Shape.Items.AddRange(Shapes.Select(S => (object)S.GetType().Name.Substring(4)).ToArray());
            TargetNodeIO = "CSS";
            // Setting the index runs the shape handler, which sets CS, fills the layout combo and
            // runs UpdateCSS.
            Combo_Shape.SelectedIndex = 0;
        }

        /// <summary>
        /// This chains to the plain constructor, so it reads the target, ID, size and dock from the
        /// node itself. When Width is present, Height must be present too.
        /// </summary>
        public TConcreteSectionLibrary(TDialog Dialog, XmlNode N, Control _Parent) : this(Dialog)
        {
            TargetNodeIO = N.Attributes["TargetNodeURL"]?.Value ?? TargetNodeIO;
            if (N.Attributes["ID"] != null) ComponentID = CF.StrToInt(N.Attributes["ID"].Value);
            if (N.Attributes["Width"] != null) Size = new Size(CF.StrToInt(N.Attributes["Width"].Value), CF.StrToInt(N.Attributes["Height"].Value));
            if (N.Attributes["Dock"] != null) Dock = (DockStyle)CF.StrToInt(N.Attributes["Dock"].Value);
            XmlElement CSNode = N["CS"];
            if (CSNode != null)
            {
                int Shape = CF.StrToInt(N.Attributes["Shape"].Value);
                // The shape is chosen first, so CS points at the right section before it loads the
                // saved values.
                Combo_Shape.SelectedIndex = Shape;
                CS.LoadFromXML(CSNode);
                if (CS is TCS_Custom)
                {
                    // The free outline is shown in the grid from the loaded section, while its
                    // bars are read from the Bar elements as the strings that were saved in
                    // millimetres. GetElementsByTagName also finds Bar elements nested at any
                    // depth under the node.
                    FillGrid(OutlineGrid, CS.Outline.Select(P => new[] { P.X, P.Y }));
                    foreach (XmlElement R in ((XmlElement)N).GetElementsByTagName("Bar"))
                        ReinfGrid.Rows.Add(R.GetAttribute("X"), R.GetAttribute("Y"), R.GetAttribute("D"));
                }
                if (CSNode["Reinf"] != null) CS.Reinf.LoadFromXML(CSNode["Reinf"]);
                // The layout combo follows the loaded section's choice, then the section is
                // rebuilt and drawn.
                Combo_Reinf.SelectedIndex = CS.SelectedReinf;
                UpdateCSS();
            }
        }

        protected override void InitializeComponent()
        {
            Combo_Shape = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            Combo_Reinf = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            Props = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
            OutlineGrid = NewGrid("X", "Y");
            ReinfGrid = NewGrid("X", "Y", "D");
            StirrupGrid = NewGrid("Index", "X", "Y");
            Tabs = new TabControl { Dock = DockStyle.Left, Width = 260 };
            foreach (var T in new[] { ("Properties", (Control)Props), ("Outline", OutlineGrid), ("Bars", ReinfGrid), ("Stirrups", StirrupGrid) })
            {
                TabPage P = new TabPage(T.Item1);
                T.Item2.Dock = DockStyle.Fill;
                P.Controls.Add(T.Item2);
                Tabs.TabPages.Add(P);
            }
            Drawing = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            Controls.Add(Drawing);
            Controls.Add(Tabs);
            Controls.Add(Combo_Reinf);
            Controls.Add(Combo_Shape);
            Size = new Size(600, 350);
            Combo_Shape.SelectedIndexChanged += (s, e) =>
            {
                CS = Shapes[Combo_Shape.SelectedIndex];
                Combo_Reinf.Items.Clear();
                for (int i = 0; i < CS.Reinfs.Count; i++) Combo_Reinf.Items.Add((i + 1) + ": " + CS.Reinfs[i].GetType().Name.Substring(4));
                Combo_Reinf.SelectedIndex = CS.SelectedReinf;
                UpdateCSS();
            };
            Combo_Reinf.SelectedIndexChanged += (s, e) => { CS.SelectedReinf = Combo_Reinf.SelectedIndex; UpdateCSS(); };
            Props.PropertyValueChanged += (s, e) => UpdateCSS();
            Drawing.Paint += (s, e) =>
            {
                if (CS?.Outline == null || CS.Outline.Length == 0) return;
                CS.PrepareGr(new TDimStyle(), null, true);
                ((IInternalGraphics)CS.Gr).GetSize(e.Graphics, Drawing.Width, Drawing.Height);
                ((IInternalGraphics)CS.Gr).Draw(e.Graphics, Drawing.Width, Drawing.Height);
            };
        }

        /// <summary>
        /// Each grid lets the user add rows. Its edits rebuild the section only for the free
        /// outline, since the other shapes fill their grids from the section they compute.
        /// </summary>
        TGrid NewGrid(params string[] Columns)
        {
            TGrid G = new TGrid { AllowUserToAddRows = true, RowHeadersWidth = 40 };
            foreach (string C in Columns) G.Columns.Add(C, C);
            G.CellValueChanged += (s, e) => { if (CS is TCS_Custom) UpdateCSS(); };
            return G;
        }

        static void FillGrid(TGrid G, IEnumerable<double[]> Rows)
        {
            G.Rows.Clear();
            // Values held in metres are shown in millimetres with three decimals, for example 0.3
            // gives 300.
            foreach (double[] R in Rows) G.Rows.Add(R.Select(V => (object)CF.DoubleToStr(V * 1000, 3)).ToArray());
        }

        /// <summary>The section and its bars again from the shape's properties; the grids show the result.</summary>
        public void UpdateCSS()
        {
            if (CS == null) return;
            // The section is rebuilt before the grids and drawing read its outline and bars.
            CS.Update();
            Props.SelectedObjects = new object[] { CS, CS.Reinf, CS.Reinf.StirrupSet };
            // A free outline keeps the user's own grid rows; other shapes overwrite the grids with
            // their computed outline and bars.
            if (!(CS is TCS_Custom))
            {
                FillGrid(OutlineGrid, CS.Outline.Select(P => new[] { P.X, P.Y }));
                FillGrid(ReinfGrid, CS.Reinf.Bars.Select(B => new[] { B.X, B.Y, B.D }));
            }
            Drawing.Invalidate();
            // The dialog is told of every rebuild, including those from loading.
            Dialog?.OnInputChanged(this, EventArgs.Empty);
        }

        /// <summary>The section as the IO takes it: its properties, outline, bars and stirrups.</summary>
        public TStructure GetStructure()
        {
            TStructure S = CS.GetPropStructure();
            // Every property that the reinforcement reports by reflection is copied into the
            // structure, with the property's name as its key.
            foreach (PropertyInfo PI in CS.Reinf.GetProperties()) S[PI.Name] = PI.GetValue(CS.Reinf, null);
            // Copies each outline point into a new PointD.
            S["Outline"] = CS.Outline.Select(P => (object)new PointD(P.X, P.Y)).ToList();
            S["Bars"] = CS.Reinf.Bars.Select(B => (object)B).ToList();
            S["Stirrups"] = CS.Reinf.StirrupSet.GetPropStructure();
            return S;
        }

        internal override void SaveValuesToDB(TStructure IO)
        {
            // With no target node, the section's keys are written at the IO's top level; otherwise
            // the whole structure goes under the node.
            if (string.IsNullOrEmpty(TargetNodeIO)) foreach (var KVP in GetStructure()) IO[KVP.Key] = KVP.Value;
            else IO[TargetNodeIO, true] = GetStructure();
        }

        /// <summary>Takes over the bars and stirrups that the IO holds, when the selected layout can make them.</summary>
        internal override void UpdateContent()
        {
            TStructure IO = Dialog?.MasterCLC?.IO;
            // Nothing is taken over unless the IO already holds both bars and stirrups for this
            // target.
            if (IO == null || !IO.ContainsPath(TargetNodeIO + ".Bars") || !IO.ContainsPath(TargetNodeIO + ".Stirrups")) return;
            if (!(IO[TargetNodeIO + ".Bars", false] is IEnumerable<object> Bars) || !(IO[TargetNodeIO + ".Stirrups", false] is TStructure St)) return;
            // The stirrup keys are read by the names used in the IO ("ss", "Angle") and mapped to
            // the set's own members.
            var Stirrups = new TCrossSectionStirrupSet { D = Convert.ToDouble(St["D"]), Ss = Convert.ToDouble(St["ss"]), Ns = Convert.ToDouble(St["Ns"]), α = Convert.ToDouble(St["Angle"]) };
            // Elements of the bar list that are not TReinfBar are dropped. The section is redrawn
            // only when the layout accepts these bars and stirrups.
            if (CS.Reinf.TryUpdateFromIO(Bars.OfType<TReinfBar>().ToArray(), Stirrups)) UpdateCSS();
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("Shape", CF.IntToStr(Combo_Shape.SelectedIndex));
            // The reinforcement is saved inside the section's element, where the XML constructor
            // looks for it under "Reinf".
            XmlElement CSNode = CS.SaveToXML(E);
            CS.Reinf.SaveToXML(CSNode);
            if (CS is TCS_Custom)
                foreach (TReinfBar B in CS.Reinf.Bars)
                {
                    XmlElement BE = (XmlElement)CSNode.AppendChild(E.OwnerDocument.CreateElement("Bar"));
                    // Dividing by Unit.Coef (0.001) stores metres as millimetres, for example
                    // 0.025 becomes 25. This matches the grid values that the constructor reads
                    // back.
                    BE.SetAttribute("X", CF.DoubleToStr(B.X / Unit.Coef, 3));
                    BE.SetAttribute("Y", CF.DoubleToStr(B.Y / Unit.Coef, 3));
                    BE.SetAttribute("D", CF.DoubleToStr(B.D / Unit.Coef, 3));
                }
            return E;
        }

        public override string ToString() { return "ConcreteSectionLibrary (" + TargetNodeIO + ")"; }
    }
}
