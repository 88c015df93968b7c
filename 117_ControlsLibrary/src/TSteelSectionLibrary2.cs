/*
 * Lets the user pick a steel section from a three-level catalogue (category, group, section),
 * draws its outline with dimensions, lists its geometry and properties, and writes the choice to
 * XML and to a data structure. A category button sets SelectedCategoryIndex, which refills
 * GroupList and selects the first group. The group selection refills SectionList, and the section
 * selection refreshes the grids, the preview and the dialog. Each level's setter resets the level
 * below it, so saved positions must be restored in the order category, group, section.
 * ShowJustImperial, UseImperialUnits and SectionFilter change which groups are listed, how values
 * are shown and which category buttons are enabled.
 */
using Equations4;
using Equations4.DynamicGraphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace ControlsLibrary
{
    /// <summary>
    /// Library control whose state is the three cascading selection indexes. CF.SteelSectionsDB
    /// supplies the catalogue, and Graphics draws the preview on SectionPage.
    /// </summary>
    public class TSteelSectionLibrary2 : TLibrary
    {
        /// <summary>
        /// Backing fields. Each index is written only by its property setter, so any change also
        /// runs the refresh for the levels below it.
        /// </summary>
        private int _SelectedCategoryIndex;
        private int _SelectedGroupIndex;
        private int _SelectedSectionIndex;
        private bool _Collapsed;
        private bool _ShowJustImperial;
        private bool _UseImperialUnits;


        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private IContainer components;
        private Panel TopPanel;
        private Button BTN_Next;
        private Button BTN_Prev;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Button BTN_Section;
        private SplitContainer MainSplitter;
        private SplitContainer ListSplitter;
        private ListBox GroupList;
        private ListBox SectionList;
        private ETBColumn rtbColumn1;
        private ETBColumn rtbColumn2;
        private Button BTN_Collapse;
        private System.Windows.Forms.ToolStrip CategoryMenu;
        private System.Windows.Forms.ToolStripButton IM_Section_I;
        private System.Windows.Forms.ToolStripButton IM_Section_L;
        private System.Windows.Forms.ToolStripButton IM_Section_Tube;
        private System.Windows.Forms.ToolStripButton IM_Section_T;
        private System.Windows.Forms.ToolStripButton IM_Section_Circle;
        private System.Windows.Forms.ToolStripButton IM_Section_Cold;
        private System.Windows.Forms.ToolStripButton IM_Section_Rail;
        private System.Windows.Forms.ToolStripButton IM_Section_Hollow;
        private System.Windows.Forms.ToolStripButton IM_Section_AsymI;
        private System.Windows.Forms.ToolStripButton IM_Section_U;
        private System.Windows.Forms.ToolStripButton IM_Section_Rect;
        private System.Windows.Forms.ToolStripButton IM_Section_Z;
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage SectionPage;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView GeometryGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.DataGridView CharsGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.ToolStripButton IM_Section_Pairs;

        //Main properties
        public int SelectedCategoryIndex 
        { 
            get => _SelectedCategoryIndex; 
            set 
            { 
                // The field is stored before FillGroupList runs, because FillGroupList reads
                // SelectedCategoryIndex to choose which catalogue entry to list.
                _SelectedCategoryIndex = value;
                FillGroupList();
                // Selecting the first group goes through GroupList_SelectedIndexChanged into
                // SelectedGroupIndex. An empty list sets -1 directly so the section list and grids
                // still clear.
                if (GroupList.Items.Count > 0)
                    GroupList.SelectedIndex = 0;
                else
                    SelectedGroupIndex = -1;
            }
        }
        public TSectionGroup SelectedGroup
        {
            get
            {
                // Returns null while no group is selected, even if the list box still holds a
                // value.
                return SelectedGroupIndex >= 0? GroupList.SelectedValue as TSectionGroup : null;
            }
        }
        public int SelectedGroupIndex 
        { 
            get => _SelectedGroupIndex; 
            set 
            { 
                // Clamps the index to the last item, so restoring index 7 in a 3-item list selects
                // 2. An empty list gives Count - 1 = -1, which clears the selection. A ListBox
                // rejects values below -1.
                _SelectedGroupIndex = GroupList.SelectedIndex = Math.Min(value, GroupList.Items.Count - 1); 
                FillSectionList();
                if (SectionList.Items.Count > 0)
                    SectionList.SelectedIndex = 0;
                else
                    SelectedSectionIndex = -1;
            } 
        }
        /// <summary>
        /// Null when nothing is selected or the section list has no data source. Every reader here
        /// checks for null first.
        /// </summary>
        public TSteelSection2 SelectedSection { get => SectionList.SelectedValue as TSteelSection2; }
        
        public int SelectedSectionIndex 
        { 
            get => _SelectedSectionIndex; 
            set 
            { 
                // Uses the same clamping as SelectedGroupIndex, so an out-of-range saved position
                // lands on the last section.
                _SelectedSectionIndex = SectionList.SelectedIndex = Math.Min(value, SectionList.Items.Count - 1);
                BTN_Prev.Enabled = SelectedGroup != null && _SelectedSectionIndex > 0;
                // With 5 sections, index 4 disables Next and index 0 disables Prev. Both are
                // disabled when no group is selected.
                BTN_Next.Enabled = SelectedGroup != null && _SelectedSectionIndex < (SelectedGroup.Sections.Count - 1);
                FillSectionGrid();
                // Invalidating the page raises SectionPage_Paint, which redraws the preview for
                // the new section.
                SectionPage.Invalidate();
                // Tells the owning dialog that the input changed. Null sender and args are passed.
                Dialog.OnInputChanged(null, null);
            } 
        }
        
        public bool Collapsed
        { 
            get => _Collapsed; 
            set
            {
                _Collapsed = value;
                // The arrow glyph shows the state the button will switch to.
                BTN_Collapse.Text = _Collapsed? "↘" : "↗";
                MainSplitter.Visible = !value;
                // Reapplies the size from GetPreferredSize, which uses only the top panel's height
                // while collapsed.
                Size = PreferredSize;
            }
        }

        //Additional properties
        private Equations4.eRolledSections _SectionFilter = (Equations4.eRolledSections)int.MaxValue;

        [SDF]
        [Category("Data")]
        [Browsable(true)]
        public bool ShowJustImperial
        {
            get => _ShowJustImperial; 
            set 
            {
                _ShowJustImperial = value;
                FillGroupList();
            }
        }

        [SDF]
        [Category("Appearance")]
        [Browsable(true)]
        public bool UseImperialUnits 
        { 
            get => _UseImperialUnits; 
            set 
            { 
                _UseImperialUnits = value;
                // Factor applied to dimension lengths given in metres: 39.370079 gives inches,
                // 1000 gives millimetres. The format shows two decimals for inches and none for
                // millimetres.
                Graphics.DefaultDimStyle.Scale = _UseImperialUnits? 39.370079 : 1000; // m to in or m to mm
                Graphics.DefaultDimStyle.Format = _UseImperialUnits ? "0.00" : "0";
                SectionPage.Invalidate();
                FillSectionGrid();
            }
        }
        [SDF]
        [Category("Data")]
        [Browsable(true)]
        [Editor(typeof(TSteelSectionFilterEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Equations4.eRolledSections SectionFilter
        {
            // Each category button is enabled only when its flag is set. The buttons stay visible,
            // and the selected category is not changed here.
            get => _SectionFilter; set
            {
                _SectionFilter = value;
                IM_Section_I.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.I);
                IM_Section_Hollow.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Hollow);
                IM_Section_Tube.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Tube);
                IM_Section_L.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.L);
                IM_Section_U.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.U);
                IM_Section_T.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.T);
                IM_Section_Rect.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Rect);
                IM_Section_Circle.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Circle);
                IM_Section_AsymI.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.AsymI);
                IM_Section_Z.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Z);
                IM_Section_Cold.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Cold);
                IM_Section_Rail.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Rail);
                IM_Section_Pairs.Enabled = _SectionFilter.HasFlag(Equations4.eRolledSections.Pairs);
            }
        }

        //Shared objects
        private TGraphics Graphics = new TGraphics();
        /// <summary>
        /// Pens and brush shared by every repaint of the preview.
        /// </summary>
        private Pen OutlinePen = new Pen(Color.Black, 3);
        private Pen ArrowPen = new Pen(Color.Green, 1);
        private Brush SectionBrush = new SolidBrush(Color.Silver);

        //Constructors
        public TSteelSectionLibrary2() : base() => InitializeComponent();
        /// <summary>
        /// The setters called here touch child controls, so those controls must already exist when
        /// this body runs.
        /// </summary>
        public TSteelSectionLibrary2(TDialog _Dialog) : base(_Dialog)
        {
            // Default structure path that SaveValuesToDB writes to.
            TargetNodeIO = "CS";
            Graphics.DefaultDimStyle.Brush = new SolidBrush(Color.Blue);
            Graphics.DefaultDimStyle.Scale = 1000;
            Graphics.DefaultDimStyle.LineOffset = 50;
            // Selects the first category, which cascades to its first group and first section.
            SelectedCategoryIndex = 0;
        }
        public TSteelSectionLibrary2(TDialog _Dialog, XmlNode Node, Control _Parent) : base(_Dialog, Node, _Parent)
        {
            // TargetNodeURL is required. A missing attribute makes Attributes[...] return null and
            // the Value access fails.
            TargetNodeIO = Node.Attributes["TargetNodeURL"].Value;
            if (Node.Attributes["SectionFilter"] != null)
                SectionFilter = (eRolledSections)CF.StrToInt(Node.Attributes["SectionFilter"].Value);

            // Sets the field without FillGroupList. LoadValuesFromXML below refills the group list
            // through SelectedCategoryIndex, and that refill reads this flag.
            if (Node.Attributes["JustImp"] != null)
                _ShowJustImperial = CF.StrToBool(Node.Attributes["JustImp"].Value);

            // Runs the setter so the dimension scale and format are set before the selection is
            // restored.
            if (Node.Attributes["ImpUnits"] != null)
                UseImperialUnits = CF.StrToBool(Node.Attributes["ImpUnits"].Value);
            // Needs the Collapsed, P2, P3 and P4 attributes to be present.
            LoadValuesFromXML(Node);
            Graphics.DefaultDimStyle.Brush = new SolidBrush(Color.Blue);
            Graphics.DefaultDimStyle.LineOffset = 50;
        }

        //Events
        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement N = base.SaveToXML(ParentElement, SaveContext);
            // The section's form code and name are saved only when a section is selected. P2 to P4
            // are saved even when it is empty.
            N.SetAttribute("Collapsed", CF.BoolToStr(Collapsed));
            N.SetAttribute("Type", "0");
            // SubType and P1 are read from the selected section and are left out when none is
            // selected. P2 to P4 are list positions, not names.
            if (SelectedSection != null)
            {
                N.SetAttribute("SubType", CF.IntToStr((int)SelectedSection.FormCode));
                N.SetAttribute("P1", SelectedSection.Name);
            }
            N.SetAttribute("P2", CF.IntToStr(SelectedCategoryIndex));
            N.SetAttribute("P3", CF.IntToStr(SelectedGroupIndex));
            N.SetAttribute("P4", CF.IntToStr(SelectedSectionIndex));
            // The filter is saved as its integer bit value and read back with StrToInt in the XML
            // constructor.
            N.SetAttribute("SectionFilter", CF.IntToStr((int)SectionFilter));
            N.SetAttribute("JustImp", CF.BoolToStr(ShowJustImperial));
            N.SetAttribute("ImpUnits", CF.BoolToStr(UseImperialUnits));
            
            return N;
        }
        public override void SaveValuesToXML(XmlNode ValuesNode)
        {
            // Saves only the selection and the collapsed state. Filter and unit flags stay in the
            // definition written by SaveToXML.
            var N = ValuesNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("SteelSectionLibrary2")) as XmlElement;
            N.SetAttribute("Identifier", Identifier);
            N.SetAttribute("Collapsed", CF.BoolToStr(Collapsed));
            N.SetAttribute("Type", "0");
            if (SelectedSection != null)
            {
                N.SetAttribute("SubType", CF.IntToStr((int)SelectedSection.FormCode));
                N.SetAttribute("P1", SelectedSection.Name);
            }
            N.SetAttribute("P2", CF.IntToStr(SelectedCategoryIndex));
            N.SetAttribute("P3", CF.IntToStr(SelectedGroupIndex));
            N.SetAttribute("P4", CF.IntToStr(SelectedSectionIndex));
        }
        public override void LoadValuesFromXML(XmlNode N)
        {
            // Order matters: each setter resets the level below it to its first item, so P3 must
            // follow P2 and P4 must follow P3.
            Collapsed = CF.StrToBool(N.Attributes["Collapsed"].Value);
            SelectedCategoryIndex = CF.StrToInt(N.Attributes["P2"].Value);
            SelectedGroupIndex = CF.StrToInt(N.Attributes["P3"].Value);
            SelectedSectionIndex = CF.StrToInt(N.Attributes["P4"].Value);
        }

        //Methods
        public override string ToString() => $"SteelSectionLibrary2 ({TargetNodeIO})";
        public override Size GetPreferredSize(Size proposedSize)
        {
            // Collapsed height is the top panel plus vertical padding. Expanded height is fixed at
            // 500. Each dimension follows the proposal only when AutoWidth or AutoHeight is set.
            int PreferredHeight = Collapsed ? TopPanel.Height + Padding.Top + Padding.Bottom : 500;
            return new Size(AutoWidth ? proposedSize.Width : Width, AutoHeight ? PreferredHeight : Height);
        }
        internal override void SaveValuesToDB(TStructure IO)
        {
            {
                // Nothing is written when no section is selected, but CreatePath is still called
                // for TargetNodeIO.
                var Path = IO.CreatePath(TargetNodeIO);

                if (SelectedSection != null)
                {
                    // The section name is stored under both SectionName and Description.
                    Path["SectionName"] = Path["Description"] = SelectedSection.Name;
                    Path["Geometry"] = SelectedSection.GetGeometryStructure();
                    Path["Chars"] = SelectedSection.GetCharsStructure();
                    Path["Component"] = SelectedSection.GetComponentStructure();
                }
            }
        }

        //Overriden methods
        internal override void SetLanguage(int NewLanguage)
        {
            base.SetLanguage(NewLanguage);
            
            // Shows "None" on the section button when nothing is selected.
            BTN_Section.Text = SelectedSection != null? SelectedSection.Name : "None";
            // Running the Collapsed setter again reapplies the glyph, splitter visibility and size
            // after the language change.
            Collapsed = _Collapsed;
        }
        
        //Private methods
        private void FillGroupList()
        {
            
            // The data source is cleared before Items.Clear, because a ListBox does not allow its
            // Items to be changed while it is bound.
            GroupList.DataSource = null;
            GroupList.Items.Clear();

            if (ShowJustImperial)
            {
                // Keeps only groups whose names contain "(Imp" or "(ICHS". The result is
                // materialised into an array so it can be bound.
                GroupList.DataSource = CF.SteelSectionsDB[SelectedCategoryIndex].Groups.Where(G => G.Name.Contains("(Imp") || G.Name.Contains("(ICHS")).ToArray();
            }
            else
            {
                GroupList.DataSource = CF.SteelSectionsDB[SelectedCategoryIndex].Groups;
            }
            
        }
        private void FillSectionList()
        {
            if (SelectedGroupIndex >= 0)
            {
                // Binds to the selected group's Sections collection, so list positions match
                // indexes into that collection.
                SectionList.DataSource = (GroupList.SelectedValue as TSectionGroup).Sections;
            }
            else
                SectionList.DataSource = null;
        }
        private void FillSectionGrid()
        {
            // Both grids are cleared even when no section is selected, which leaves them empty.
            GeometryGrid.Rows.Clear();
            CharsGrid.Rows.Clear();

            if (SelectedSection != null)
            {
                BTN_Section.Text = SelectedSection.Name;

                double xu, yu, au, Au, mu, Wu, Iu;
                string su, sv, sa, sA, sm, sW, sI;
                // Values are divided by these factors. In imperial mode, a geometry length of 0.1
                // m divided by 0.0254 gives 3.937 in, and areas, moduli, second moments and
                // warping use 0.0254 raised to the power 2, 3, 4 and 6.
                if (UseImperialUnits)
                {
                    xu = 0.0254; //in to m
                    yu = 0.0254; //in to m
                    
                    au = Math.Pow(yu, 2);
                    Au = Math.Pow(yu, 3);
                    mu = Math.Pow(yu, 4);
                    Wu = Math.Pow(yu, 6);
                    Iu = 0.112984; //lbf*in to Nm
                    
                    su = "in";
                    sv = "in";
                    sa = "in2";
                    sA = "in3";
                    sm = "in4";
                    sW = "in6";
                    sI = "lb*in";
                }
                else
                {
                    // In metric mode only geometry lengths are scaled, so 0.3 m divided by 0.001
                    // gives 300 mm. All characteristics stay in metre-based units with a factor of
                    // 1.
                    xu = 0.001; //mm to m
                    yu = 1; //m to m
                    Iu = 1;
                    Wu = mu = Au = au = yu;
                    
                    su = "mm";
                    sv = "m";
                    sa = "m2";
                    sA = "m3";
                    sm = "m4";
                    sW = "m6";
                    sI = "NM";
                }
                
                foreach (var X in SelectedSection.Geometry)
                    GeometryGrid.Rows.Add(X.Key, CF.DoubleToStr(Convert.ToDouble(X.Value)/ (X.Key != "FormCode" ? xu : 1), 3), (X.Key != "FormCode" ? su : ""));

                CharsGrid.Rows.Add("A", CF.DoubleToStr(SelectedSection.A / au, 3), sa);
                CharsGrid.Rows.Add("Ay", CF.DoubleToStr(SelectedSection.Ay / au, 3), sa); 
                CharsGrid.Rows.Add("Az", CF.DoubleToStr(SelectedSection.Az / au, 3),sa);
                CharsGrid.Rows.Add("AL", CF.DoubleToStr(SelectedSection.AL / au, 3), sa);
                CharsGrid.Rows.Add("AD", CF.DoubleToStr(SelectedSection.AD / au, 3), sa);
                CharsGrid.Rows.Add("cYUCS", CF.DoubleToStr(SelectedSection.cYUCS / yu, 3), sv);
                CharsGrid.Rows.Add("cZUCS", CF.DoubleToStr(SelectedSection.cZUCS / yu, 3), sv);
                CharsGrid.Rows.Add("IYLCS", CF.DoubleToStr(SelectedSection.IYLCS / mu, 3), sm);
                CharsGrid.Rows.Add("IZLCS", CF.DoubleToStr(SelectedSection.IZLCS / mu, 3), sm);
                CharsGrid.Rows.Add("IYZLCS", CF.DoubleToStr(SelectedSection.IYZLCS / mu, 3), sm);
                // The alpha angle and the beta values are shown without any unit conversion.
                CharsGrid.Rows.Add("alpha", CF.DoubleToStr(SelectedSection.alpha, 3), "°");
                CharsGrid.Rows.Add("Iy", CF.DoubleToStr(SelectedSection.Iy / mu, 3), sm);
                CharsGrid.Rows.Add("Iz", CF.DoubleToStr(SelectedSection.Iz / mu, 3), sm);
                CharsGrid.Rows.Add("iy", CF.DoubleToStr(SelectedSection.iy / yu, 3), sv);
                CharsGrid.Rows.Add("iz", CF.DoubleToStr(SelectedSection.iz / yu, 3), sv);
                CharsGrid.Rows.Add("Wely", CF.DoubleToStr(SelectedSection.Wely / Au, 3), sA);
                CharsGrid.Rows.Add("Welz", CF.DoubleToStr(SelectedSection.Welz / Au, 3), sA);
                CharsGrid.Rows.Add("Wply", CF.DoubleToStr(SelectedSection.Wply / Au, 3), sA);
                CharsGrid.Rows.Add("Wplz", CF.DoubleToStr(SelectedSection.Wplz / Au, 3), sA);
                CharsGrid.Rows.Add("Mplyp", CF.DoubleToStr(SelectedSection.Mplyp / Iu, 3),sI);
                CharsGrid.Rows.Add("Mplyn", CF.DoubleToStr(SelectedSection.Mplyn / Iu, 3), sI);
                CharsGrid.Rows.Add("Mplzp", CF.DoubleToStr(SelectedSection.Mplzp / Iu, 3), sI);
                CharsGrid.Rows.Add("Mplzn", CF.DoubleToStr(SelectedSection.Mplzn / Iu, 3), sI);
                CharsGrid.Rows.Add("dy", CF.DoubleToStr(SelectedSection.dy / yu, 3), sv);
                CharsGrid.Rows.Add("dz", CF.DoubleToStr(SelectedSection.dz / yu, 3), sv);
                // It is shown with 4 decimals. The other numeric rows use 3.
                CharsGrid.Rows.Add("It", CF.DoubleToStr(SelectedSection.It / mu, 4), sm);
                CharsGrid.Rows.Add("Iw", CF.DoubleToStr(SelectedSection.Iw / Wu, 3), sW);
                CharsGrid.Rows.Add("beta_y", CF.DoubleToStr(SelectedSection.beta_y, 3), "");
                CharsGrid.Rows.Add("beta_z", CF.DoubleToStr(SelectedSection.beta_z, 3), "");
                CharsGrid.Rows.Add("Fabrication", SelectedSection.Fabrication.ToString(), "");
            }
        }

        //Events
        private void BTN_Category_Click(object sender, EventArgs e) => SelectedCategoryIndex = Convert.ToInt32((sender as ToolStripButton).Tag);
        /// <summary>
        /// Changing the list selection goes through SectionList_SelectedIndexChanged. The buttons
        /// are disabled at the ends of the list.
        /// </summary>
        private void BTN_Prev_Click(object sender, EventArgs e) => SectionList.SelectedIndex = SelectedSectionIndex - 1;
        private void BTN_Section_Click(object sender, EventArgs e)
        {
            // Shows the list panel again after a double-click hid it, and expands the whole
            // control.
            MainSplitter.Panel1Collapsed = false;
            Collapsed = false;
            Size = PreferredSize;
        }
        private void BTN_Next_Click(object sender, EventArgs e) => SectionList.SelectedIndex = SelectedSectionIndex + 1;
        private void BTN_Collapse_Click(object sender, EventArgs e) => Collapsed = !Collapsed;
        /// <summary>
        /// Called when the list selection changes and forwards the index to the matching setter.
        /// Neither handler is subscribed in InitializeComponent; the custom list boxes receive this
        /// control as LibraryParent.
        /// </summary>
        internal void GroupList_SelectedIndexChanged(object sender, EventArgs e) => SelectedGroupIndex = GroupList.SelectedIndex;
        internal void SectionList_SelectedIndexChanged(object sender, EventArgs e) => SelectedSectionIndex = SectionList.SelectedIndex;
        /// <summary>
        /// Hides the list panel so the preview and grids take the full width.
        /// </summary>
        internal void SectionList_DoubleClick(object sender, EventArgs e) => MainSplitter.Panel1Collapsed = true;
        private void SectionPage_Paint(object sender, PaintEventArgs e)
        {
            if (SelectedSection != null)
            {
                // Bounds are taken over the points of every shape. Shapes and each shape must be
                // non-empty, because Max and Min throw on empty sequences.
                float PMaxx = SelectedSection.Shapes.Max(Shape => Shape.Max(Pt => Pt.X));
                float PMaxy = SelectedSection.Shapes.Max(Shape => Shape.Max(Pt => Pt.Y));
                float PMinx = SelectedSection.Shapes.Min(Shape => Shape.Min(Pt => Pt.X));
                float PMiny = SelectedSection.Shapes.Min(Shape => Shape.Min(Pt => Pt.Y));
                float dx = PMaxx - PMinx;
                float dy = PMaxy - PMiny;
                // The axis margin is 20% of the larger extent. With dx = 0.2 and dy = 0.3 it is
                // 0.06, so the axes run 0.06 beyond the outline.
                float disp = Math.Max(0.2f * dx, 0.2f * dy);

                Graphics.Clear();
                // Only a single-outline section is filled. Multi-part sections get outlines only.
                if(SelectedSection.Shapes.Count == 1)
                    Graphics.FillPolygon(SelectedSection.Shapes[0], SectionBrush);
                for (int i = 0; i < SelectedSection.Shapes.Count; i++)
                    Graphics.DrawPolyLine(SelectedSection.Shapes[i], OutlinePen);
                // Axis arrows pass through the origin, not through the centre of the shape.
                Graphics.DrawArrow(new PointF(0, PMaxy + disp), new PointF(0, PMiny - disp), eArrowShape.aArrow, 10, ArrowPen);
                Graphics.DrawArrow(new PointF(PMaxx + disp, 0), new PointF(PMinx - disp, 0), eArrowShape.aArrow, 10, ArrowPen);
                // Width is dimensioned along the bottom edge and height along the right edge,
                // using the dimension style's scale and format.
                Graphics.DrawDimX(new PointF(PMinx, PMiny), new PointF(PMaxx, PMiny));
                Graphics.DrawDimY(new PointF(PMaxx , PMiny), new PointF(PMaxx, PMaxy));
                (Graphics as IInternalGraphics).GetSize(e.Graphics, e.ClipRectangle.Width, e.ClipRectangle.Height);
                (Graphics as IInternalGraphics).Draw(e.Graphics, e.ClipRectangle.Width, e.ClipRectangle.Height);
            }
        }

        //Auto generated code
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose. The base class handles the
            // rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. The top panel holds the section, previous, next and collapse buttons.
        /// MainSplitter has the category toolstrip and group list above the section list, and a tab
        /// control with the preview page and the geometry and property grids. Each category button
        /// carries its index in Tag and shares BTN_Category_Click. Sizes, positions and texts come
        /// from the resource file.
        /// </summary>
        override protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlsLibrary.TSteelSectionLibrary2));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainSplitter = new System.Windows.Forms.SplitContainer();
            this.ListSplitter = new System.Windows.Forms.SplitContainer();
            this.GroupList = new ControlsLibrary.SectionGroupListBox();
            (this.GroupList as SectionGroupListBox).LibraryParent = this;
            this.CategoryMenu = new System.Windows.Forms.ToolStrip();
            this.IM_Section_I = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Hollow = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Tube = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_L = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_U = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_T = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Rect = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Circle = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_AsymI = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Z = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Cold = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Rail = new System.Windows.Forms.ToolStripButton();
            this.IM_Section_Pairs = new System.Windows.Forms.ToolStripButton();
            this.SectionList = new ControlsLibrary.SectionListListBox();
            (this.SectionList as SectionListListBox).LibraryParent = this;
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.SectionPage = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.GeometryGrid = new System.Windows.Forms.DataGridView();
            this.Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CharsGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.BTN_Section = new System.Windows.Forms.Button();
            this.BTN_Next = new System.Windows.Forms.Button();
            this.BTN_Prev = new System.Windows.Forms.Button();
            this.BTN_Collapse = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbColumn1 = new ControlsLibrary.ETBColumn();
            this.rtbColumn2 = new ControlsLibrary.ETBColumn();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitter)).BeginInit();
            this.MainSplitter.Panel1.SuspendLayout();
            this.MainSplitter.Panel2.SuspendLayout();
            this.MainSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListSplitter)).BeginInit();
            this.ListSplitter.Panel1.SuspendLayout();
            this.ListSplitter.Panel2.SuspendLayout();
            this.ListSplitter.SuspendLayout();
            this.CategoryMenu.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeometryGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CharsGrid)).BeginInit();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainSplitter
            // 
            resources.ApplyResources(this.MainSplitter, "MainSplitter");
            this.MainSplitter.Name = "MainSplitter";
            // 
            // MainSplitter.Panel1
            // 
            this.MainSplitter.Panel1.Controls.Add(this.ListSplitter);
            // 
            // MainSplitter.Panel2
            // 
            this.MainSplitter.Panel2.Controls.Add(this.TabCtrl);
            // 
            // ListSplitter
            // 
            resources.ApplyResources(this.ListSplitter, "ListSplitter");
            this.ListSplitter.Name = "ListSplitter";
            // 
            // ListSplitter.Panel1
            // 
            this.ListSplitter.Panel1.Controls.Add(this.GroupList);
            this.ListSplitter.Panel1.Controls.Add(this.CategoryMenu);
            // 
            // ListSplitter.Panel2
            // 
            this.ListSplitter.Panel2.Controls.Add(this.SectionList);
            // 
            // GroupList
            // 
            resources.ApplyResources(this.GroupList, "GroupList");
            this.GroupList.FormattingEnabled = true;
            this.GroupList.Name = "GroupList";
            // 
            // CategoryMenu
            // 
            resources.ApplyResources(this.CategoryMenu, "CategoryMenu");
            this.CategoryMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.CategoryMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Section_I,
            this.IM_Section_Hollow,
            this.IM_Section_Tube,
            this.IM_Section_L,
            this.IM_Section_U,
            this.IM_Section_T,
            this.IM_Section_Rect,
            this.IM_Section_Circle,
            this.IM_Section_AsymI,
            this.IM_Section_Z,
            this.IM_Section_Cold,
            this.IM_Section_Rail,
            this.IM_Section_Pairs});
            this.CategoryMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.CategoryMenu.Name = "CategoryMenu";
            this.CategoryMenu.ShowItemToolTips = false;
            // 
            // IM_Section_I
            // 
            this.IM_Section_I.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_I.Image = global::ControlsLibrary.Properties.Resources.I;
            resources.ApplyResources(this.IM_Section_I, "IM_Section_I");
            this.IM_Section_I.Name = "IM_Section_I";
            this.IM_Section_I.Tag = "0";
            this.IM_Section_I.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Hollow
            // 
            this.IM_Section_Hollow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Hollow.Image = global::ControlsLibrary.Properties.Resources.Hollow;
            resources.ApplyResources(this.IM_Section_Hollow, "IM_Section_Hollow");
            this.IM_Section_Hollow.Name = "IM_Section_Hollow";
            this.IM_Section_Hollow.Tag = "1";
            this.IM_Section_Hollow.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Tube
            // 
            this.IM_Section_Tube.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Tube.Image = global::ControlsLibrary.Properties.Resources.TR;
            resources.ApplyResources(this.IM_Section_Tube, "IM_Section_Tube");
            this.IM_Section_Tube.Name = "IM_Section_Tube";
            this.IM_Section_Tube.Tag = "2";
            this.IM_Section_Tube.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_L
            // 
            this.IM_Section_L.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_L.Image = global::ControlsLibrary.Properties.Resources.L1;
            resources.ApplyResources(this.IM_Section_L, "IM_Section_L");
            this.IM_Section_L.Name = "IM_Section_L";
            this.IM_Section_L.Tag = "3";
            this.IM_Section_L.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_U
            // 
            this.IM_Section_U.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_U.Image = global::ControlsLibrary.Properties.Resources.U;
            resources.ApplyResources(this.IM_Section_U, "IM_Section_U");
            this.IM_Section_U.Name = "IM_Section_U";
            this.IM_Section_U.Tag = "4";
            this.IM_Section_U.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_T
            // 
            this.IM_Section_T.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_T.Image = global::ControlsLibrary.Properties.Resources.T;
            resources.ApplyResources(this.IM_Section_T, "IM_Section_T");
            this.IM_Section_T.Name = "IM_Section_T";
            this.IM_Section_T.Tag = "5";
            this.IM_Section_T.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Rect
            // 
            this.IM_Section_Rect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Rect.Image = global::ControlsLibrary.Properties.Resources.Rect;
            resources.ApplyResources(this.IM_Section_Rect, "IM_Section_Rect");
            this.IM_Section_Rect.Name = "IM_Section_Rect";
            this.IM_Section_Rect.Tag = "6";
            this.IM_Section_Rect.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Circle
            // 
            this.IM_Section_Circle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Circle.Image = global::ControlsLibrary.Properties.Resources.R;
            resources.ApplyResources(this.IM_Section_Circle, "IM_Section_Circle");
            this.IM_Section_Circle.Name = "IM_Section_Circle";
            this.IM_Section_Circle.Tag = "7";
            this.IM_Section_Circle.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_AsymI
            // 
            this.IM_Section_AsymI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_AsymI.Image = global::ControlsLibrary.Properties.Resources.SFB;
            resources.ApplyResources(this.IM_Section_AsymI, "IM_Section_AsymI");
            this.IM_Section_AsymI.Name = "IM_Section_AsymI";
            this.IM_Section_AsymI.Tag = "8";
            this.IM_Section_AsymI.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Z
            // 
            this.IM_Section_Z.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Z.Image = global::ControlsLibrary.Properties.Resources.Z;
            resources.ApplyResources(this.IM_Section_Z, "IM_Section_Z");
            this.IM_Section_Z.Name = "IM_Section_Z";
            this.IM_Section_Z.Tag = "9";
            this.IM_Section_Z.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Cold
            // 
            this.IM_Section_Cold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Cold.Image = global::ControlsLibrary.Properties.Resources.Cold;
            resources.ApplyResources(this.IM_Section_Cold, "IM_Section_Cold");
            this.IM_Section_Cold.Name = "IM_Section_Cold";
            this.IM_Section_Cold.Tag = "10";
            this.IM_Section_Cold.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Rail
            // 
            this.IM_Section_Rail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Rail.Image = global::ControlsLibrary.Properties.Resources.Rail;
            resources.ApplyResources(this.IM_Section_Rail, "IM_Section_Rail");
            this.IM_Section_Rail.Name = "IM_Section_Rail";
            this.IM_Section_Rail.Tag = "11";
            this.IM_Section_Rail.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // IM_Section_Pairs
            // 
            this.IM_Section_Pairs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Section_Pairs.Image = global::ControlsLibrary.Properties.Resources.Pair;
            resources.ApplyResources(this.IM_Section_Pairs, "IM_Section_Pairs");
            this.IM_Section_Pairs.Name = "IM_Section_Pairs";
            this.IM_Section_Pairs.Tag = "12";
            this.IM_Section_Pairs.Click += new System.EventHandler(this.BTN_Category_Click);
            // 
            // SectionList
            // 
            resources.ApplyResources(this.SectionList, "SectionList");
            this.SectionList.FormattingEnabled = true;
            this.SectionList.Name = "SectionList";
            this.SectionList.DoubleClick += new System.EventHandler(this.SectionList_DoubleClick);
            // 
            // TabCtrl
            // 
            resources.ApplyResources(this.TabCtrl, "TabCtrl");
            this.TabCtrl.Controls.Add(this.SectionPage);
            this.TabCtrl.Controls.Add(this.tabPage2);
            this.TabCtrl.Multiline = true;
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            // 
            // SectionPage
            // 
            resources.ApplyResources(this.SectionPage, "SectionPage");
            this.SectionPage.Name = "SectionPage";
            this.SectionPage.UseVisualStyleBackColor = true;
            this.SectionPage.Paint += new System.Windows.Forms.PaintEventHandler(this.SectionPage_Paint);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.GeometryGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.CharsGrid);
            // 
            // GeometryGrid
            // 
            this.GeometryGrid.AllowUserToAddRows = false;
            this.GeometryGrid.AllowUserToDeleteRows = false;
            this.GeometryGrid.AllowUserToResizeRows = false;
            this.GeometryGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GeometryGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GeometryGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Symbol,
            this.Value,
            this.Unit});
            resources.ApplyResources(this.GeometryGrid, "GeometryGrid");
            this.GeometryGrid.Name = "GeometryGrid";
            this.GeometryGrid.ReadOnly = true;
            this.GeometryGrid.RowHeadersVisible = false;
            // 
            // Symbol
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Symbol.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.Symbol, "Symbol");
            this.Symbol.Name = "Symbol";
            this.Symbol.ReadOnly = true;
            // 
            // Value
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Value.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // Unit
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Unit.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Unit, "Unit");
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            // 
            // CharsGrid
            // 
            this.CharsGrid.AllowUserToAddRows = false;
            this.CharsGrid.AllowUserToDeleteRows = false;
            this.CharsGrid.AllowUserToResizeRows = false;
            this.CharsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.CharsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CharsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
            resources.ApplyResources(this.CharsGrid, "CharsGrid");
            this.CharsGrid.Name = "CharsGrid";
            this.CharsGrid.ReadOnly = true;
            this.CharsGrid.RowHeadersVisible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.BTN_Section);
            this.TopPanel.Controls.Add(this.BTN_Next);
            this.TopPanel.Controls.Add(this.BTN_Prev);
            this.TopPanel.Controls.Add(this.BTN_Collapse);
            resources.ApplyResources(this.TopPanel, "TopPanel");
            this.TopPanel.Name = "TopPanel";
            // 
            // BTN_Section
            // 
            resources.ApplyResources(this.BTN_Section, "BTN_Section");
            this.BTN_Section.Name = "BTN_Section";
            this.BTN_Section.UseVisualStyleBackColor = true;
            this.BTN_Section.Click += new System.EventHandler(this.BTN_Section_Click);
            // 
            // BTN_Next
            // 
            resources.ApplyResources(this.BTN_Next, "BTN_Next");
            this.BTN_Next.Name = "BTN_Next";
            this.BTN_Next.UseVisualStyleBackColor = true;
            this.BTN_Next.Click += new System.EventHandler(this.BTN_Next_Click);
            // 
            // BTN_Prev
            // 
            resources.ApplyResources(this.BTN_Prev, "BTN_Prev");
            this.BTN_Prev.Name = "BTN_Prev";
            this.BTN_Prev.UseVisualStyleBackColor = true;
            this.BTN_Prev.Click += new System.EventHandler(this.BTN_Prev_Click);
            // 
            // BTN_Collapse
            // 
            resources.ApplyResources(this.BTN_Collapse, "BTN_Collapse");
            this.BTN_Collapse.Name = "BTN_Collapse";
            this.BTN_Collapse.UseVisualStyleBackColor = true;
            this.BTN_Collapse.Click += new System.EventHandler(this.BTN_Collapse_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn1.FillWeight = 400F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // rtbColumn1
            // 
            this.rtbColumn1.Name = "rtbColumn1";
            resources.ApplyResources(this.rtbColumn1, "rtbColumn1");
            // 
            // rtbColumn2
            // 
            this.rtbColumn2.Name = "rtbColumn2";
            resources.ApplyResources(this.rtbColumn2, "rtbColumn2");
            // 
            // TSteelSectionLibrary2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainSplitter);
            this.Controls.Add(this.TopPanel);
            this.MinimumSize = new System.Drawing.Size(300, 30);
            this.Name = "TSteelSectionLibrary2";
            this.MainSplitter.Panel1.ResumeLayout(false);
            this.MainSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitter)).EndInit();
            this.MainSplitter.ResumeLayout(false);
            this.ListSplitter.Panel1.ResumeLayout(false);
            this.ListSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListSplitter)).EndInit();
            this.ListSplitter.ResumeLayout(false);
            this.CategoryMenu.ResumeLayout(false);
            this.CategoryMenu.PerformLayout();
            this.TabCtrl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeometryGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CharsGrid)).EndInit();
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
