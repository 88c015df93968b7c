/*
 * A Windows Forms editor for a concrete cross-section that is a rectangle, a T or a free polygon,
 * chosen by Combo_CSType's index 0, 1 or 2. Reinforcement is entered either as top and bottom rows
 * of evenly spaced bars or as a free list of bars in a grid. Numeric box values are divided by
 * 1000 on the way out. That happens both when a box pushes its value into Dialog.MasterCLC and
 * when SaveValuesToDB writes geometry, bar rows, the section polygon and the bar list under the
 * TargetNodeIO path of a TStructure. Layout and values round-trip through XML: SaveToXML pairs
 * with the XmlNode constructor, and SaveValuesToXML with LoadValuesFromXML. Numeric edits and type
 * changes end in UpdateCSS, which tells the dialog that input changed. The ApplyChanges flag
 * silences that call, and SaveValuesToDB, while the constructors fill the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Equations4;

namespace ControlsLibrary
{
    /// <summary>
    /// Dialog, ComponentID, TargetNodeIO, Identifier and AutoHeight are inherited. This class adds
    /// the section-type switch, the three input panels and the conversions to XML and to the
    /// structure.
    /// </summary>
    public class TOldConcreteSectionLibrary : TLibrary
    {
        private System.ComponentModel.IContainer components;

        #region Properties

        /// <summary>
        /// Section type as the combo index: 0 rectangle, 1 T, 2 custom polygon, -1 none. The setter
        /// clamps into -1..Items.Count-1, so with three items 7 becomes 2 and -5 becomes -1. A real
        /// change raises Combo_CSType_SelectedIndexChanged.
        /// </summary>
        public int CSType
        {
            get { return this.Combo_CSType.SelectedIndex; }
            set { this.Combo_CSType.SelectedIndex = Math.Max(-1, Math.Min(this.Combo_CSType.Items.Count - 1, value)); }
        }

        /// <summary>
        /// Requested visibility of the bar-row inputs. The getter returns the request, not the
        /// panel state, because the panel stays hidden for the custom type, where bars come from
        /// Grid_Reinf.
        /// </summary>
        public bool ReinfVisible
        {
            get { return this._ReinfVisible; }
            set
            {
                this._ReinfVisible = value;
                this.ReinfPanel.Visible = value && this.Combo_CSType.SelectedIndex <= 1;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Kept apart from ReinfPanel.Visible so the request survives switching to the custom type
        /// and back; Combo_CSType_SelectedIndexChanged reapplies it.
        /// </summary>
        private bool _ReinfVisible = true;
        /// <summary>
        /// While false, UpdateCSS does not notify the dialog and SaveValuesToDB writes nothing. The
        /// constructors clear it while filling controls, so the ValueChanged and
        /// SelectedIndexChanged handlers they trigger stay silent.
        /// </summary>
        private bool ApplyChanges = true;
        private readonly TObject Shape = new TObject("Point");
        private readonly TObject Reinf = new TObject("Bar");
        /// <summary>
        /// Indexed by Combo_CSType.SelectedIndex in SaveValuesToDB, so its order must follow the
        /// combo items, with one code per item; an index of -1 is out of range for it.
        /// </summary>
        private readonly eFormCodes[] FormCodes = new[] {eFormCodes.fcSpacingReinf, eFormCodes.fcDistributedReinf, eFormCodes.fcCode2};

        #endregion

        #region Constructors

        /// <summary>
        /// Starts on the rectangle. Selecting index 0 runs the type-change handler (panel
        /// visibility, resize, MasterCLC values) with notifications off, then one UpdateCSS reports
        /// the finished state.
        /// </summary>
        public TOldConcreteSectionLibrary(TDialog _Dialog) : base(_Dialog)
        {
            this.ApplyChanges = false;
            this.Combo_CSType.SelectedIndex = 0;
            this.Size = this.PreferredSize;
            this.ApplyChanges = true;
            this.UpdateCSS();
        }

        /// <summary>
        /// Restores a layout written by SaveToXML. SelIndex must be present, and for indices 0 and
        /// 1 so must all ten size attributes named after the numeric controls, since a missing
        /// attribute is null and its .Value throws. It ends without calling UpdateCSS.
        /// </summary>
        public TOldConcreteSectionLibrary(TDialog _Dialog, XmlNode Node, Control _Parent) : base(_Dialog, Node, _Parent)
        {
            this.ApplyChanges = false;

            //   The shape Type
            this.Combo_CSType.SelectedIndex = CF.StrToInt(Node.Attributes["SelIndex"].Value);

            //   Target Node Id
            if (Node.Attributes["ID"] != null)
            {
                this.ComponentID = CF.StrToInt(Node.Attributes["ID"].Value);
            }

            //   Target Node URL
            if (Node.Attributes["TargetNodeURL"] != null)
            {
                this.TargetNodeIO = Node.Attributes["TargetNodeURL"].Value;
            }
            else
            {
                this.TargetNodeIO = string.Empty;
            }

            // Both the rectangle and the T boxes receive the stored H and B, so switching between
            // rectangle and T after loading shows the same sizes.
            if (this.Combo_CSType.SelectedIndex <= 1)
            {
                // Each value must lie within the box's Minimum..Maximum (from 1 for sizes, from 0
                // for counts), or NumericUpDown throws ArgumentOutOfRangeException.
                this.Num_Rect_H.Value = this.Num_T_H.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_Rect_H.Name].Value);
                this.Num_Rect_B.Value = this.Num_T_B.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_Rect_B.Name].Value);
                this.Num_T_th.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_T_th.Name].Value);
                this.Num_T_sh.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_T_sh.Name].Value);

                this.Num_CR_Count.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_CR_Count.Name].Value);
                this.Num_CR_Diam.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_CR_Diam.Name].Value);
                this.Num_CR_Cover.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_CR_Cover.Name].Value);

                this.Num_TR_Count.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_TR_Count.Name].Value);
                this.Num_TR_Diam.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_TR_Diam.Name].Value);
                this.Num_TR_Cover.Value = (decimal) CF.StrToDouble(Node.Attributes[this.Num_TR_Cover.Name].Value);
            }
            else
            {
                // Custom sections rebuild the grids from child elements in document order; column
                // 0 gets an empty string and other element names are ignored. Rows are appended to
                // whatever the grids already hold.
                foreach (XmlNode N in Node.ChildNodes)

                    switch (N.Name)
                    {
                        case "Point":
                            this.Grid_CS.Rows.Add("", N.Attributes["X"].Value, N.Attributes["Y"].Value);
                            break;

                        case "Reinf":
                            this.Grid_Reinf.Rows.Add("", N.Attributes["X"].Value, N.Attributes["Y"].Value,
                                                     N.Attributes["D"].Value);
                            break;
                    }
            }

            // Set back only after every control is filled, so later edits notify the dialog.
            this.ApplyChanges = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Extends the base element with ReinfVisible and SelIndex. It then adds either the ten
        /// numeric values as attributes or one Point child per shape row and one Reinf child per
        /// bar row.
        /// </summary>
        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement X = base.SaveToXML(ParentElement, SaveContext);

            X.SetAttribute("ReinfVisible", CF.BoolToStr(this.ReinfVisible));

            X.SetAttribute("SelIndex", CF.IntToStr(this.Combo_CSType.SelectedIndex));

            // The shown section's H and B are written under the rectangle's control names. The
            // constructor reads them back into both pairs.
            if (this.Combo_CSType.SelectedIndex <= 1)
            {
                X.SetAttribute(this.Num_Rect_H.Name, CF.DoubleToStr(this.Combo_CSType.SelectedIndex == 0 ? (double) this.Num_Rect_H.Value : (double) this.Num_T_H.Value, 2));
                X.SetAttribute(this.Num_Rect_B.Name, CF.DoubleToStr(this.Combo_CSType.SelectedIndex == 0 ? (double) this.Num_Rect_B.Value : (double) this.Num_T_B.Value, 2));
                X.SetAttribute(this.Num_T_th.Name, CF.DoubleToStr((double) this.Num_T_th.Value, 2));
                X.SetAttribute(this.Num_T_sh.Name, CF.DoubleToStr((double) this.Num_T_sh.Value, 2));

                X.SetAttribute(this.Num_CR_Count.Name, CF.DoubleToStr((double) this.Num_CR_Count.Value, 2));
                X.SetAttribute(this.Num_CR_Diam.Name, CF.DoubleToStr((double) this.Num_CR_Diam.Value, 2));
                X.SetAttribute(this.Num_CR_Cover.Name, CF.DoubleToStr((double) this.Num_CR_Cover.Value, 2));

                X.SetAttribute(this.Num_TR_Count.Name, CF.DoubleToStr((double) this.Num_TR_Count.Value, 2));
                X.SetAttribute(this.Num_TR_Diam.Name, CF.DoubleToStr((double) this.Num_TR_Diam.Value, 2));
                X.SetAttribute(this.Num_TR_Cover.Name, CF.DoubleToStr((double) this.Num_TR_Cover.Value, 2));
            }
            else
            {
                // Stops one short of Rows.Count, leaving out the grid's last row, which in a
                // DataGridView that allows adding rows is the empty new-row line. Every saved row
                // needs its X and Y cells filled, since a null cell Value has no ToString.
                for (int i = 0; i < this.Grid_CS.Rows.Count - 1; i++)
                {
                    XmlElement E = X.AppendChild(X.OwnerDocument.CreateElement("Point")) as XmlElement;
                    E.SetAttribute("X", Grid_CS[1, i].Value.ToString());
                    E.SetAttribute("Y", Grid_CS[2, i].Value.ToString());
                }

                // Reinf rows carry X, Y and D from columns 1 to 3, saved as the cell text without
                // conversion.
                for (int i = 0; i < this.Grid_Reinf.Rows.Count - 1; i++)
                {
                    XmlElement E = X.AppendChild(X.OwnerDocument.CreateElement("Reinf")) as XmlElement;
                    E.SetAttribute("X", this.Grid_Reinf[1, i].Value.ToString());
                    E.SetAttribute("Y", this.Grid_Reinf[2, i].Value.ToString());
                    E.SetAttribute("D", this.Grid_Reinf[3, i].Value.ToString());
                }
            }

            return X;
        }

        /// <summary>
        /// Stores only the values, under a ConcreteSectionLibrary element tagged with Identifier,
        /// for LoadValuesFromXML. H and B use the fixed names Num_H and Num_B rather than the
        /// control names used by SaveToXML, so the two formats are not interchangeable.
        /// </summary>
        public override void SaveValuesToXML(XmlNode ValuesNode)
        {
            XmlElement LibNode = ValuesNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("ConcreteSectionLibrary")) as XmlElement;
            LibNode.SetAttribute("Identifier", this.Identifier);
            LibNode.SetAttribute("SelIndex", CF.IntToStr(this.Combo_CSType.SelectedIndex));

            if (this.Combo_CSType.SelectedIndex <= 1)
            {
                LibNode.SetAttribute("Num_H", CF.DoubleToStr(this.Combo_CSType.SelectedIndex == 0 ? (double) this.Num_Rect_H.Value : (double) this.Num_T_H.Value, 2));
                LibNode.SetAttribute("Num_B", CF.DoubleToStr(this.Combo_CSType.SelectedIndex == 0 ? (double) this.Num_Rect_B.Value : (double) this.Num_T_B.Value, 2));
                LibNode.SetAttribute(this.Num_T_th.Name, CF.DoubleToStr((double) this.Num_T_th.Value, 2));
                LibNode.SetAttribute(this.Num_T_sh.Name, CF.DoubleToStr((double) this.Num_T_sh.Value, 2));

                LibNode.SetAttribute(this.Num_CR_Count.Name, CF.DoubleToStr((double) this.Num_CR_Count.Value, 2));
                LibNode.SetAttribute(this.Num_CR_Diam.Name, CF.DoubleToStr((double) this.Num_CR_Diam.Value, 2));
                LibNode.SetAttribute(this.Num_CR_Cover.Name, CF.DoubleToStr((double) this.Num_CR_Cover.Value, 2));

                LibNode.SetAttribute(this.Num_TR_Count.Name, CF.DoubleToStr((double) this.Num_TR_Count.Value, 2));
                LibNode.SetAttribute(this.Num_TR_Diam.Name, CF.DoubleToStr((double) this.Num_TR_Diam.Value, 2));
                LibNode.SetAttribute(this.Num_TR_Cover.Name, CF.DoubleToStr((double) this.Num_TR_Cover.Value, 2));
            }
            else
            {
                // Same last-row cut as in SaveToXML. The cell text is stored as typed and is
                // parsed only later, in GetSectionPolygon and GetReinfPolygon.
                for (int i = 0; i < this.Grid_CS.Rows.Count - 1; i++)
                {
                    XmlElement PointNode = LibNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("Point")) as XmlElement;
                    PointNode.SetAttribute("X", this.Grid_CS[1, i].Value.ToString());
                    PointNode.SetAttribute("Y", this.Grid_CS[2, i].Value.ToString());
                }

                for (int i = 0; i < this.Grid_Reinf.Rows.Count - 1; i++)
                {
                    XmlElement ReinfTag = LibNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("Reinf")) as XmlElement;
                    ReinfTag.SetAttribute("X", this.Grid_Reinf[1, i].Value.ToString());
                    ReinfTag.SetAttribute("Y", this.Grid_Reinf[2, i].Value.ToString());
                    ReinfTag.SetAttribute("D", this.Grid_Reinf[3, i].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Reverses SaveValuesToXML. Unlike the constructor it leaves ApplyChanges set, so setting
        /// the combo and each changed box runs its handler, and each of those calls UpdateCSS.
        /// </summary>
        public override void LoadValuesFromXML(XmlNode N)
        {
            this.Combo_CSType.SelectedIndex = CF.StrToInt(N.Attributes["SelIndex"].Value);

            if (this.Combo_CSType.SelectedIndex <= 1)
            {
                // The stored H and B go into both the rectangle and the T boxes, as in the
                // constructor.
                this.Num_Rect_H.Value = this.Num_T_H.Value = (decimal) CF.StrToDouble(N.Attributes["Num_H"].Value);
                this.Num_Rect_B.Value = this.Num_T_B.Value = (decimal) CF.StrToDouble(N.Attributes["Num_B"].Value);
                this.Num_T_th.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_T_th.Name].Value);
                this.Num_T_sh.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_T_sh.Name].Value);

                this.Num_CR_Count.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_CR_Count.Name].Value);
                this.Num_CR_Diam.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_CR_Diam.Name].Value);
                this.Num_CR_Cover.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_CR_Cover.Name].Value);

                this.Num_TR_Count.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_TR_Count.Name].Value);
                this.Num_TR_Diam.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_TR_Diam.Name].Value);
                this.Num_TR_Cover.Value = (decimal) CF.StrToDouble(N.Attributes[this.Num_TR_Cover.Name].Value);
            }
            else
            {
                // Clearing first makes a reload replace the grid contents, where the constructor
                // only appends.
                this.Grid_CS.Rows.Clear();
                this.Grid_Reinf.Rows.Clear();
                foreach (XmlNode n in N.ChildNodes)

                    switch (n.Name)
                    {
                        case "Point":
                            this.Grid_CS.Rows.Add("", n.Attributes["X"].Value, n.Attributes["Y"].Value);
                            break;

                        case "Reinf":
                            this.Grid_Reinf.Rows.Add("", n.Attributes["X"].Value, n.Attributes["Y"].Value, n.Attributes["D"].Value);
                            break;
                    }
            }
        }

        /// <summary>
        /// Shows the target path, e.g. "ConcreteSectionLibrary (Beam1)" for a TargetNodeIO of
        /// "Beam1".
        /// </summary>
        public override string ToString()
        {
            return $"ConcreteSectionLibrary ({this.TargetNodeIO})";
        }
        
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            // Keeps the current width, and also the current height unless AutoHeight is set; with
            // AutoHeight the base computes the height for the panels now shown.
            return new Size(this.Width, this.AutoHeight ? base.GetPreferredSize(proposedSize).Height : this.Height);
        }

        /// <summary>
        /// Pushes the section into the structure under TargetNodeIO. Sizes are divided by 1000 in
        /// decimal arithmetic, so the default rectangle 500 by 300 gives H 0.5 and B 0.3. th and sh
        /// are written for every type.
        /// </summary>
        internal override void SaveValuesToDB(TStructure IO)
        {
            if(!this.ApplyChanges)
            {
                return;
            }

            TStructure S = IO.CreatePath(this.TargetNodeIO + ".CS.Geometry");
            // Index 0 reads the rectangle boxes; any other index, the custom one included, reads
            // the T boxes.
            S["H"] = this.Combo_CSType.SelectedIndex == 0 ? this.Num_Rect_H.Value / 1000 : this.Num_T_H.Value / 1000;
            S["B"] = this.Combo_CSType.SelectedIndex == 0 ? this.Num_Rect_B.Value / 1000 : this.Num_T_B.Value / 1000;
            S["th"] = this.Num_T_th.Value / 1000;
            S["sh"] = this.Num_T_sh.Value / 1000;
            S["FormCode"] = (int) this.FormCodes[this.Combo_CSType.SelectedIndex];

            TStructure R = IO.CreatePath(this.TargetNodeIO + ".CS.Reinf");
            // Slot 1 takes the bottom (TR) row and slot 2 the top (CR) row; counts are passed
            // without scaling.
            R["n1"] = this.Num_TR_Count.Value;
            R["Cover1"] = this.Num_TR_Cover.Value / 1000;
            R["ϕ1"] = this.Num_TR_Diam.Value / 1000;

            R["n2"] = this.Num_CR_Count.Value;
            R["Cover2"] = this.Num_CR_Cover.Value / 1000;
            R["ϕ2"] = this.Num_CR_Diam.Value / 1000;

            // The polygon and the bar list are rebuilt from the controls on each call, so custom
            // grid edits take effect here rather than as they are typed.
            IO[this.TargetNodeIO + ".CS.Component.Shape.Point", true] = this.GetSectionPolygon();
            IO[this.TargetNodeIO + ".Beam.Reinforcement.Bar", true] = this.GetReinfPolygon();
        }

        #endregion

        #region Events

        /// <summary>
        /// Swaps the panels for the new type, resizes, then reloads MasterCLC with the shown type's
        /// sizes, since each box otherwise reports only on its own ValueChanged. For the custom
        /// type, MasterCLC is left as it was.
        /// </summary>
        private void Combo_CSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Panel_Rectangle.Visible = this.Combo_CSType.SelectedIndex == 0;
            this.Panel_T.Visible = this.Combo_CSType.SelectedIndex == 1;
            this.ReinfPanel.Visible = this._ReinfVisible && this.Combo_CSType.SelectedIndex <= 1;
            this.CustomPanel.Visible = this.Combo_CSType.SelectedIndex == 2;

            // Set after the visibility changes so that, with AutoHeight, PreferredSize measures
            // the panels now shown.
            this.Size = this.PreferredSize;

            switch(this.Combo_CSType.SelectedIndex)
            {
                case 0:
                    if(this.Num_Rect_H.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_Rect_H.Tag as TDouble] = (double) this.Num_Rect_H.Value / 1000;
                    }

                    if(this.Num_Rect_B.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_Rect_B.Tag as TDouble] = (double) this.Num_Rect_B.Value / 1000;
                    }

                    // A rectangle has no flange, so th and sh are sent as NaN instead of their
                    // hidden values.
                    if(this.Num_T_th.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_T_th.Tag as TDouble] = double.NaN;
                    }

                    if(this.Num_T_sh.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_T_sh.Tag as TDouble] = double.NaN;
                    }

                    break;
                case 1:
                    if(this.Num_T_H.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_T_H.Tag as TDouble] = (double) this.Num_T_H.Value / 1000;
                    }

                    if(this.Num_T_B.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_T_B.Tag as TDouble] = (double) this.Num_T_B.Value / 1000;
                    }

                    if(this.Num_T_th.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_T_th.Tag as TDouble] = (double) this.Num_T_th.Value / 1000;
                    }

                    if(this.Num_T_sh.Tag is TDouble)
                    {
                        this.Dialog.MasterCLC[this.Num_T_sh.Tag as TDouble] = (double) this.Num_T_sh.Value / 1000;
                    }

                    break;
            }

            this.UpdateCSS();
        }

        /// <summary>
        /// Selects the whole text on entry, 9999 characters being more than any value here can
        /// hold, so typing replaces the number.
        /// </summary>
        private void Num_Enter(object sender, EventArgs e)
        {
            (sender as NumericUpDown).Select(0, 9999);
        }

        /// <summary>
        /// Return moves focus to the next tab stop, entering nested containers and wrapping at the
        /// end, so values can be keyed in one after another.
        /// </summary>
        private void Num_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(sender as Control, true, true, true, true);
            }
        }

        /// <summary>
        /// Shared by every numeric box. A change sends Value/1000 to the MasterCLC entry held in
        /// the box's Tag when that is a TDouble (250 becomes 0.25), then calls UpdateCSS. It also
        /// runs for hidden boxes, for example T boxes filled while the rectangle is shown.
        /// </summary>
        private void Num_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown N = sender as NumericUpDown;

            if(N.Tag is TDouble)
            {
                this.Dialog.MasterCLC[N.Tag as TDouble] = (double) N.Value / 1000;
            }

            this.UpdateCSS();
        }

        /// <summary>
        /// Clears both grids without calling UpdateCSS, so the dialog is not notified until the
        /// next UpdateCSS.
        /// </summary>
        private void BTN_Clear_Click(object sender, EventArgs e)
        {
            this.Grid_CS.Rows.Clear();
            this.Grid_Reinf.Rows.Clear();
        }

        /// <summary>
        /// Grid edits raise no notification of their own; this button is what calls UpdateCSS for
        /// them.
        /// </summary>
        private void BTN_Save_Click(object sender, EventArgs e)
        {
            UpdateCSS();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The single path to the dialog: it returns at once while ApplyChanges is false, otherwise
        /// it calls Dialog.OnInputChanged with this control as sender and null arguments.
        /// </summary>
        public void UpdateCSS()
        {
            if(!this.ApplyChanges)
            {
                return;
            }

            this.Dialog.OnInputChanged(this, null);
        }

        /// <summary>
        /// Builds the outline from box values divided by 1000, with x centred on 0 and the bottom
        /// at y 0; rectangle and T outlines are closed by repeating the first point. Example T with
        /// H 500, B 1000, th 150, sh 300: (-0.15,0), (0.15,0), (0.15,0.35), (0.5,0.35), (0.5,0.5),
        /// (-0.5,0.5), (-0.5,0.35), (-0.15,0.35), (-0.15,0).
        /// </summary>
        private PointF[] GetSectionPolygon()
        {
            List<PointF> PL = new List<PointF>();

            float H, B, b, h, sh, th;

            switch(this.Combo_CSType.SelectedIndex)
            {
                case 0:
                    H = (float) this.Num_Rect_H.Value / 1000;
                    // Half the width, so the rectangle spans -B..B; a width of 300 gives ±0.15.
                    B = (float) this.Num_Rect_B.Value / 2000;
                    PL.Add(new PointF(-B, 0));
                    PL.Add(new PointF(B, 0));
                    PL.Add(new PointF(B, H));
                    PL.Add(new PointF(-B, H));
                    PL.Add(new PointF(-B, 0));
                    break;
                case 1:
                    H = (float) this.Num_T_H.Value / 1000;
                    th = (float) this.Num_T_th.Value / 1000;
                    sh = (float) this.Num_T_sh.Value / 2000;
                    B = (float) this.Num_T_B.Value / 2000;

                    PL.Add(new PointF(-sh, 0));
                    PL.Add(new PointF(sh, 0));
                    PL.Add(new PointF(sh, H - th));
                    PL.Add(new PointF(B, H - th));
                    PL.Add(new PointF(B, H));
                    PL.Add(new PointF(-B, H));
                    PL.Add(new PointF(-B, H - th));
                    PL.Add(new PointF(-sh, H - th));
                    PL.Add(new PointF(-sh, 0));
                    break;
                case 2:
                    // Custom points are taken in grid order, skipping the last row, and are not
                    // closed here. Convert.ToSingle parses the cell text with the current culture,
                    // so non-numeric text throws a FormatException.
                    for(int i = 0; i < this.Grid_CS.Rows.Count - 1; i++)
                    {
                        PL.Add(new PointF(Convert.ToSingle(this.Grid_CS[1, i].Value) / 1000, Convert.ToSingle(this.Grid_CS[2, i].Value) / 1000));
                    }

                    break;
            }


            // With no selection (-1) no case matches and the array is empty.
            return PL.ToArray();
        }

        /// <summary>
        /// Returns bar centres plus diameter, in the same units as GetSectionPolygon. For rectangle
        /// and T, each row of Count bars is spread evenly between two end positions; Count 1 puts
        /// one bar at x 0, and Count 0 adds none. Top (CR) bars sit at y = H - Cover - Diam/2 and
        /// bottom (TR) bars at y = Cover + Diam/2.
        /// </summary>
        private TReinfBar[] GetReinfPolygon()
        {
            List<TReinfBar> RL = new List<TReinfBar>();

            float Cover, Diam, Distance, Inc, H, B;
            int Count;

            switch(this.Combo_CSType.SelectedIndex)
            {
                case 0:

                    H = (float) this.Num_Rect_H.Value / 1000;
                    B = (float) this.Num_Rect_B.Value / 1000;

                    //   Compressed reinforcement
                    Count = Convert.ToInt32(this.Num_CR_Count.Value);
                    Diam = (float) this.Num_CR_Diam.Value / 1000;
                    Cover = (float) this.Num_CR_Cover.Value / 1000;

                    if(Count > 1)
                    {
                        // The first centre is one cover plus one radius in from the left face.
                        // Example with B 300, Cover 30, Diam 20 and Count 3: Distance = 0.03 -
                        // 0.15 + 0.01 = -0.11 and Inc = (0.3 - 0.06 - 0.02) / 2 = 0.11, giving x =
                        // -0.11, 0, 0.11.
                        Distance = Cover - B / 2 + Diam / 2;
                        Inc = (B - 2 * Cover - Diam) / (Count - 1);
                    }
                    else
                    {
                        // A single bar sits on the centre line; the spacing formula would
                        // otherwise divide by Count-1 = 0.
                        Distance = Inc = 0;
                    }

                    for(int i = 0; i < Count; i++)
                    {
                        RL.Add(new TReinfBar(Distance + i * Inc, H - Cover - Diam / 2, Diam));
                    }

                    //   Tensioned reinforcement
                    Count = Convert.ToInt32(this.Num_TR_Count.Value);
                    Diam = (float) this.Num_TR_Diam.Value / 1000;
                    Cover = (float) this.Num_TR_Cover.Value / 1000;

                    if(Count > 1)
                    {
                        Distance = Cover - B / 2 + Diam / 2;
                        Inc = (B - 2 * Cover - Diam) / (Count - 1);
                    }
                    else
                    {
                        Distance = Inc = 0;
                    }

                    for(int i = 0; i < Count; i++)
                    {
                        // Same spacing, placed at the bottom: with Cover 30 and Diam 20 the
                        // centres lie at y 0.04.
                        RL.Add(new TReinfBar(Distance + i * Inc, Cover + Diam / 2, Diam));
                    }

                    break;
                case 1:

                    H = (float) this.Num_T_H.Value / 1000;
                    // For the T, both rows are spread across the web width sh, not the flange
                    // width, the top row included.
                    B = (float) this.Num_T_sh.Value / 1000;

                    // Compressed reinforcement
                    Count = Convert.ToInt32(this.Num_CR_Count.Value);
                    Diam = (float) this.Num_CR_Diam.Value / 1000;
                    Cover = (float) this.Num_CR_Cover.Value / 1000;

                    if(Count > 1)
                    {
                        // Here the end centres sit Cover in from the web faces, without the
                        // half-diameter term used for the rectangle. Example with sh 300, Cover 30
                        // and Count 2: Distance = -0.12 and Inc = 0.24, giving x = -0.12 and 0.12.
                        Distance = Cover - B / 2;
                        Inc = (B - 2 * Cover) / (Count - 1);
                    }
                    else
                    {
                        Distance = Inc = 0;
                    }

                    for(int i = 0; i < Count; i++)
                    {
                        RL.Add(new TReinfBar(Distance + i * Inc, H - Cover - Diam / 2, Diam));
                    }

                    //   Tensioned reinforcement
                    Count = Convert.ToInt32(this.Num_TR_Count.Value);
                    Diam = (float) this.Num_TR_Diam.Value / 1000;
                    Cover = (float) this.Num_TR_Cover.Value / 1000;

                    if(Count > 1)
                    {
                        Distance = Cover - B / 2;
                        Inc = (B - 2 * Cover) / (Count - 1);
                    }
                    else
                    {
                        Distance = Inc = 0;
                    }

                    for(int i = 0; i < Count; i++)
                    {
                        RL.Add(new TReinfBar(Distance + i * Inc, Cover + Diam / 2, Diam));
                    }

                    break;
                case 2:

                    //   Tensioned reinforcement
                    for(int i = 0; i < this.Grid_Reinf.Rows.Count - 1; i++)
                    {
                        // Each row gives X, Y and D from columns 1 to 3, each divided by 1000,
                        // with the last grid row skipped as elsewhere.
                        RL.Add(new TReinfBar(Convert.ToSingle(Grid_Reinf[1, i].Value) / 1000, Convert.ToSingle(Grid_Reinf[2, i].Value) / 1000, Convert.ToSingle(Grid_Reinf[3, i].Value) / 1000));
                    }

                    break;
            }

            return RL.ToArray();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container, when there is one, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the child controls. Defaults are: rectangle H 500 and B 300; T H 500, B
        /// 1000, th 150 and sh 300; covers 30 and diameters 20, with one decimal place; bar counts
        /// 0. Every box except the two counts has minimum 1, and all numeric boxes share
        /// Num_ValueChanged, Num_Enter and Num_KeyDown.
        /// </summary>
        protected override void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TOldConcreteSectionLibrary));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.Combo_CSType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Panel_Rectangle = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Num_Rect_B = new System.Windows.Forms.NumericUpDown();
            this.Num_Rect_H = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Panel_T = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.Num_T_B = new System.Windows.Forms.NumericUpDown();
            this.Num_T_H = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.Num_T_sh = new System.Windows.Forms.NumericUpDown();
            this.Num_T_th = new System.Windows.Forms.NumericUpDown();
            this.ReinfPanel = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.Num_TR_Cover = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.Num_CR_Cover = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.Num_TR_Diam = new System.Windows.Forms.NumericUpDown();
            this.Num_TR_Count = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.Num_CR_Diam = new System.Windows.Forms.NumericUpDown();
            this.Num_CR_Count = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.CustomPanel = new System.Windows.Forms.Panel();
            this.GridTabs = new System.Windows.Forms.TabControl();
            this.ShapeTab = new System.Windows.Forms.TabPage();
            this.Grid_CS = new ControlsLibrary.TPointGrid();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReinfTab = new System.Windows.Forms.TabPage();
            this.Grid_Reinf = new ControlsLibrary.TPointGrid();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BTN_Clear = new System.Windows.Forms.Button();
            this.BTN_Save = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbColumn1 = new ControlsLibrary.ETBColumn();
            this.rtbColumn2 = new ControlsLibrary.ETBColumn();
            this.Panel_Rectangle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Rect_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Rect_H)).BeginInit();
            this.panel2.SuspendLayout();
            this.Panel_T.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_H)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_sh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_th)).BeginInit();
            this.ReinfPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_TR_Cover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_CR_Cover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_TR_Diam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_TR_Count)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_CR_Diam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_CR_Count)).BeginInit();
            this.CustomPanel.SuspendLayout();
            this.GridTabs.SuspendLayout();
            this.ShapeTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_CS)).BeginInit();
            this.ReinfTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Reinf)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Combo_CSType
            // 
            resources.ApplyResources(this.Combo_CSType, "Combo_CSType");
            this.Combo_CSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_CSType.FormattingEnabled = true;
            this.Combo_CSType.Items.AddRange(new object[] {
            resources.GetString("Combo_CSType.Items"),
            resources.GetString("Combo_CSType.Items1"),
            resources.GetString("Combo_CSType.Items2")});
            this.Combo_CSType.Name = "Combo_CSType";
            this.Combo_CSType.TabStop = false;
            this.Combo_CSType.SelectedIndexChanged += new System.EventHandler(this.Combo_CSType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // Panel_Rectangle
            // 
            this.Panel_Rectangle.Controls.Add(this.label24);
            this.Panel_Rectangle.Controls.Add(this.label25);
            this.Panel_Rectangle.Controls.Add(this.label5);
            this.Panel_Rectangle.Controls.Add(this.label4);
            this.Panel_Rectangle.Controls.Add(this.Num_Rect_B);
            this.Panel_Rectangle.Controls.Add(this.Num_Rect_H);
            this.Panel_Rectangle.Controls.Add(this.label2);
            this.Panel_Rectangle.Controls.Add(this.label3);
            resources.ApplyResources(this.Panel_Rectangle, "Panel_Rectangle");
            this.Panel_Rectangle.Name = "Panel_Rectangle";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // Num_Rect_B
            // 
            resources.ApplyResources(this.Num_Rect_B, "Num_Rect_B");
            this.Num_Rect_B.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_Rect_B.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_Rect_B.Name = "Num_Rect_B";
            this.Num_Rect_B.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.Num_Rect_B.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_Rect_B.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_Rect_B.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // Num_Rect_H
            // 
            resources.ApplyResources(this.Num_Rect_H, "Num_Rect_H");
            this.Num_Rect_H.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_Rect_H.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_Rect_H.Name = "Num_Rect_H";
            this.Num_Rect_H.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.Num_Rect_H.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_Rect_H.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_Rect_H.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Combo_CSType);
            this.panel2.Controls.Add(this.label1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // Panel_T
            // 
            this.Panel_T.Controls.Add(this.label7);
            this.Panel_T.Controls.Add(this.label9);
            this.Panel_T.Controls.Add(this.pictureBox1);
            this.Panel_T.Controls.Add(this.label20);
            this.Panel_T.Controls.Add(this.label21);
            this.Panel_T.Controls.Add(this.Num_T_B);
            this.Panel_T.Controls.Add(this.Num_T_H);
            this.Panel_T.Controls.Add(this.label22);
            this.Panel_T.Controls.Add(this.label23);
            this.Panel_T.Controls.Add(this.label8);
            this.Panel_T.Controls.Add(this.label6);
            this.Panel_T.Controls.Add(this.Num_T_sh);
            this.Panel_T.Controls.Add(this.Num_T_th);
            resources.ApplyResources(this.Panel_T, "Panel_T");
            this.Panel_T.Name = "Panel_T";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // Num_T_B
            // 
            resources.ApplyResources(this.Num_T_B, "Num_T_B");
            this.Num_T_B.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_T_B.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_T_B.Name = "Num_T_B";
            this.Num_T_B.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.Num_T_B.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_T_B.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_T_B.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // Num_T_H
            // 
            resources.ApplyResources(this.Num_T_H, "Num_T_H");
            this.Num_T_H.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_T_H.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_T_H.Name = "Num_T_H";
            this.Num_T_H.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.Num_T_H.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_T_H.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_T_H.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // Num_T_sh
            // 
            resources.ApplyResources(this.Num_T_sh, "Num_T_sh");
            this.Num_T_sh.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_T_sh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_T_sh.Name = "Num_T_sh";
            this.Num_T_sh.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.Num_T_sh.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_T_sh.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_T_sh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // Num_T_th
            // 
            resources.ApplyResources(this.Num_T_th, "Num_T_th");
            this.Num_T_th.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_T_th.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_T_th.Name = "Num_T_th";
            this.Num_T_th.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.Num_T_th.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_T_th.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_T_th.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // ReinfPanel
            // 
            this.ReinfPanel.Controls.Add(this.label19);
            this.ReinfPanel.Controls.Add(this.label18);
            this.ReinfPanel.Controls.Add(this.Num_TR_Cover);
            this.ReinfPanel.Controls.Add(this.label17);
            this.ReinfPanel.Controls.Add(this.Num_CR_Cover);
            this.ReinfPanel.Controls.Add(this.label16);
            this.ReinfPanel.Controls.Add(this.Num_TR_Diam);
            this.ReinfPanel.Controls.Add(this.Num_TR_Count);
            this.ReinfPanel.Controls.Add(this.label14);
            this.ReinfPanel.Controls.Add(this.label15);
            this.ReinfPanel.Controls.Add(this.label10);
            this.ReinfPanel.Controls.Add(this.label11);
            this.ReinfPanel.Controls.Add(this.Num_CR_Diam);
            this.ReinfPanel.Controls.Add(this.Num_CR_Count);
            this.ReinfPanel.Controls.Add(this.label12);
            this.ReinfPanel.Controls.Add(this.label13);
            resources.ApplyResources(this.ReinfPanel, "ReinfPanel");
            this.ReinfPanel.Name = "ReinfPanel";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // Num_TR_Cover
            // 
            resources.ApplyResources(this.Num_TR_Cover, "Num_TR_Cover");
            this.Num_TR_Cover.DecimalPlaces = 1;
            this.Num_TR_Cover.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_TR_Cover.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_TR_Cover.Name = "Num_TR_Cover";
            this.Num_TR_Cover.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Num_TR_Cover.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_TR_Cover.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_TR_Cover.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // Num_CR_Cover
            // 
            resources.ApplyResources(this.Num_CR_Cover, "Num_CR_Cover");
            this.Num_CR_Cover.DecimalPlaces = 1;
            this.Num_CR_Cover.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_CR_Cover.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_CR_Cover.Name = "Num_CR_Cover";
            this.Num_CR_Cover.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Num_CR_Cover.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_CR_Cover.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_CR_Cover.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // Num_TR_Diam
            // 
            resources.ApplyResources(this.Num_TR_Diam, "Num_TR_Diam");
            this.Num_TR_Diam.DecimalPlaces = 1;
            this.Num_TR_Diam.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_TR_Diam.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_TR_Diam.Name = "Num_TR_Diam";
            this.Num_TR_Diam.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.Num_TR_Diam.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_TR_Diam.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_TR_Diam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // Num_TR_Count
            // 
            resources.ApplyResources(this.Num_TR_Count, "Num_TR_Count");
            this.Num_TR_Count.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_TR_Count.Name = "Num_TR_Count";
            this.Num_TR_Count.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_TR_Count.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_TR_Count.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // Num_CR_Diam
            // 
            resources.ApplyResources(this.Num_CR_Diam, "Num_CR_Diam");
            this.Num_CR_Diam.DecimalPlaces = 1;
            this.Num_CR_Diam.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_CR_Diam.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Num_CR_Diam.Name = "Num_CR_Diam";
            this.Num_CR_Diam.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.Num_CR_Diam.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_CR_Diam.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_CR_Diam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // Num_CR_Count
            // 
            resources.ApplyResources(this.Num_CR_Count, "Num_CR_Count");
            this.Num_CR_Count.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.Num_CR_Count.Name = "Num_CR_Count";
            this.Num_CR_Count.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.Num_CR_Count.Enter += new System.EventHandler(this.Num_Enter);
            this.Num_CR_Count.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Num_KeyDown);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // CustomPanel
            // 
            this.CustomPanel.Controls.Add(this.GridTabs);
            this.CustomPanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.CustomPanel, "CustomPanel");
            this.CustomPanel.Name = "CustomPanel";
            // 
            // GridTabs
            // 
            this.GridTabs.Controls.Add(this.ShapeTab);
            this.GridTabs.Controls.Add(this.ReinfTab);
            resources.ApplyResources(this.GridTabs, "GridTabs");
            this.GridTabs.Name = "GridTabs";
            this.GridTabs.SelectedIndex = 0;
            // 
            // ShapeTab
            // 
            this.ShapeTab.Controls.Add(this.Grid_CS);
            resources.ApplyResources(this.ShapeTab, "ShapeTab");
            this.ShapeTab.Name = "ShapeTab";
            this.ShapeTab.UseVisualStyleBackColor = true;
            // 
            // Grid_CS
            // 
            this.Grid_CS.AllowUserToResizeColumns = false;
            this.Grid_CS.AllowUserToResizeRows = false;
            this.Grid_CS.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid_CS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid_CS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            resources.ApplyResources(this.Grid_CS, "Grid_CS");
            this.Grid_CS.Name = "Grid_CS";
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ReinfTab
            // 
            this.ReinfTab.Controls.Add(this.Grid_Reinf);
            resources.ApplyResources(this.ReinfTab, "ReinfTab");
            this.ReinfTab.Name = "ReinfTab";
            this.ReinfTab.UseVisualStyleBackColor = true;
            // 
            // Grid_Reinf
            // 
            this.Grid_Reinf.AllowUserToResizeColumns = false;
            this.Grid_Reinf.AllowUserToResizeRows = false;
            this.Grid_Reinf.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid_Reinf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid_Reinf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.Column4});
            resources.ApplyResources(this.Grid_Reinf, "Grid_Reinf");
            this.Grid_Reinf.Name = "Grid_Reinf";
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // Column4
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BTN_Clear);
            this.panel1.Controls.Add(this.BTN_Save);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // BTN_Clear
            // 
            resources.ApplyResources(this.BTN_Clear, "BTN_Clear");
            this.BTN_Clear.Name = "BTN_Clear";
            this.BTN_Clear.UseVisualStyleBackColor = true;
            this.BTN_Clear.Click += new System.EventHandler(this.BTN_Clear_Click);
            // 
            // BTN_Save
            // 
            resources.ApplyResources(this.BTN_Save, "BTN_Save");
            this.BTN_Save.Name = "BTN_Save";
            this.BTN_Save.UseVisualStyleBackColor = true;
            this.BTN_Save.Click += new System.EventHandler(this.BTN_Save_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn1.FillWeight = 400F;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // rtbColumn1
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn1.DefaultCellStyle = dataGridViewCellStyle11;
            this.rtbColumn1.Name = "rtbColumn1";
            this.rtbColumn1.ReadOnly = true;
            resources.ApplyResources(this.rtbColumn1, "rtbColumn1");
            // 
            // rtbColumn2
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.rtbColumn2.DefaultCellStyle = dataGridViewCellStyle12;
            this.rtbColumn2.Name = "rtbColumn2";
            resources.ApplyResources(this.rtbColumn2, "rtbColumn2");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.CustomPanel);
            this.Controls.Add(this.ReinfPanel);
            this.Controls.Add(this.Panel_T);
            this.Controls.Add(this.Panel_Rectangle);
            this.Controls.Add(this.panel2);
            this.MinimumSize = new System.Drawing.Size(300, 50);
            this.Name = "TConcreteSectionLibrary";
            this.Panel_Rectangle.ResumeLayout(false);
            this.Panel_Rectangle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Rect_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Rect_H)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.Panel_T.ResumeLayout(false);
            this.Panel_T.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_H)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_sh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_T_th)).EndInit();
            this.ReinfPanel.ResumeLayout(false);
            this.ReinfPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Num_TR_Cover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_CR_Cover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_TR_Diam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_TR_Count)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_CR_Diam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_CR_Count)).EndInit();
            this.CustomPanel.ResumeLayout(false);
            this.GridTabs.ResumeLayout(false);
            this.ShapeTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid_CS)).EndInit();
            this.ReinfTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Reinf)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        internal ETBColumn rtbColumn1;
        internal System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        internal ETBColumn rtbColumn2;
        internal System.Windows.Forms.Label label1;
        /// <summary>
        /// Its index selects the section type throughout this class: 0 rectangle, 1 T, 2 custom
        /// grids.
        /// </summary>
        internal System.Windows.Forms.ComboBox Combo_CSType;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Panel Panel_Rectangle;
        internal System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Panel Panel_T;
        internal System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        internal System.Windows.Forms.NumericUpDown Num_Rect_B;
        internal System.Windows.Forms.NumericUpDown Num_Rect_H;
        /// <summary>
        /// Web width of the T; GetSectionPolygon halves it, and GetReinfPolygon spreads both bar
        /// rows across it.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown Num_T_sh;
        /// <summary>
        /// Flange thickness, measured down from the top of the T.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown Num_T_th;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.Label label6;
        /// <summary>
        /// Holds the two bar-row inputs; shown only for indices 0 and 1, and only while
        /// ReinfVisible is set.
        /// </summary>
        internal System.Windows.Forms.Panel ReinfPanel;
        internal System.Windows.Forms.NumericUpDown Num_TR_Diam;
        internal System.Windows.Forms.NumericUpDown Num_TR_Count;
        internal System.Windows.Forms.Label label14;
        internal System.Windows.Forms.Label label15;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.NumericUpDown Num_CR_Diam;
        internal System.Windows.Forms.NumericUpDown Num_CR_Count;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.Label label13;
        internal System.Windows.Forms.Label label19;
        internal System.Windows.Forms.Label label18;
        internal System.Windows.Forms.NumericUpDown Num_TR_Cover;
        internal System.Windows.Forms.Label label17;
        internal System.Windows.Forms.NumericUpDown Num_CR_Cover;
        internal System.Windows.Forms.Label label16;
        internal System.Windows.Forms.TabControl GridTabs;
        internal System.Windows.Forms.TabPage ShapeTab;
        /// <summary>
        /// Column 0 is read-only and filled with empty strings by the loaders; columns 1 and 2 hold
        /// X and Y as text, scaled by 1000 like the numeric boxes.
        /// </summary>
        internal TPointGrid Grid_CS;
        internal System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        internal System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        internal System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        internal System.Windows.Forms.TabPage ReinfTab;
        /// <summary>
        /// Columns 1 to 3 hold X, Y and D as text; column 0 is read-only and filled with empty
        /// strings.
        /// </summary>
        internal TPointGrid Grid_Reinf;
        internal System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        internal System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        internal System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        internal System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        internal System.Windows.Forms.Label label20;
        internal System.Windows.Forms.Label label21;
        /// <summary>
        /// Flange width of the T, written as B by SaveValuesToDB whenever the type is not 0.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown Num_T_B;
        internal System.Windows.Forms.NumericUpDown Num_T_H;
        internal System.Windows.Forms.Label label22;
        internal System.Windows.Forms.Label label23;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.Label label24;
        internal System.Windows.Forms.Label label25;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button BTN_Clear;
        internal System.Windows.Forms.Button BTN_Save;
        /// <summary>
        /// Shown only for index 2; holds the two grid tabs and the Clear and Save buttons.
        /// </summary>
        internal System.Windows.Forms.Panel CustomPanel;
    }
}
