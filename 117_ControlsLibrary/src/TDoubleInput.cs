/*
 * A dialog input for a numeric TDouble variable. It shows a description label, a variable-name
 * label, a text box (or a read-only value label when the variable is not an input) and a units
 * label. On Validating the typed text is parsed, clamped to the min/max limits, stored in the
 * variable and in MasterCLC, and Dialog.OnInputChanged is raised when the value changed.
 * UpdateContent pulls the value back from MasterCLC. The XML constructor and SaveToXML persist the
 * layout properties, and most setters clear the cached preferred size so that GetPreferredSize
 * recomputes it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Equations4;
using System.Drawing;
using System.ComponentModel;

namespace ControlsLibrary
{
    public class TDoubleInput : TInput
    {
        /// <summary>
        /// Null when there is no variable or the variable is not a TDouble, which is why most
        /// members check D before using it.
        /// </summary>
        TDouble D
        {
            get { return Variable as TDouble; }
        }
        bool _IsInput = true;
        /// <summary>
        /// The setter is only called from UpdateContent, with D.IsInput as the value. It switches
        /// between the editable text box and the read-only value label, and it also removes the
        /// control from the tab order when the variable is not an input.
        /// </summary>
        bool IsInput
        {
            set
            {
                if (D.IsInput != _IsInput)
                {
                    _IsInput = value;
                    this.TabStop = value;
                    PanelTB.Visible = value;
                    L_Value.Visible = !value;
                }
            }
        }

        eDescriptionPosition _DescriptionPosition = eDescriptionPosition.Left;
        [SDF, Category("Appearance")]
        public eDescriptionPosition DescriptionPosition
        {
            get { return _DescriptionPosition; }
            set
            {
                _DescriptionPosition = value;
                // Docking follows z-order. For Left, the description is brought to front so it
                // fills the space that VarPanel, docked right, leaves over. For Top, it is sent to
                // back so it docks first across the top, and VarPanel docks left below it.
                switch (_DescriptionPosition)
                {
                    case eDescriptionPosition.Invisible:
                        L_Description.Visible = false;
                        VarPanel.Dock = DockStyle.Right;
                        break;
                    case eDescriptionPosition.Left:
                        L_Description.Visible = true;
                        L_Description.Padding = new Padding(0, 0, 0, 0);
                        VarPanel.Dock = DockStyle.Right;
                        L_Description.Dock = DockStyle.Fill;
                        L_Description.BringToFront();
                        break;
                    case eDescriptionPosition.Top:
                        L_Description.Visible = true;
                        L_Description.Padding = new Padding(0, 0, 0, 5);
                        VarPanel.Dock = DockStyle.Left;
                        L_Description.Dock = DockStyle.Top;
                        L_Description.SendToBack();
                        break;
                }
                // The heights in the layout may have changed, so the text box is centred
                // vertically in its panel again and the cached size is dropped.
                TB.Top = (PanelTB.Height - TB.Height) / 2;
                _PrefferedSize = null;
            }
        }

        Color _InputColor = Color.FromArgb(192, 255, 192);
        [SDF, Category("Appearance")]
        public Color InputColor
        {
            get { return _InputColor; }
            // ReadValue restores this colour after a parse error has turned the box red.
            set { _InputColor = TB.BackColor = value; }
        }

        [SDF, Category("Size")]
        public int InputWidth
        {
            get { return PanelTB.Width; }
            // The value label gets the same width, so the row keeps its alignment when the text
            // box and the label swap visibility.
            set { PanelTB.Width = L_Value.Width = value; }
        }

        [SDF, Category("Size")]
        public int DimWidth
        {
            get { return L_Dim.Width; }
            set { L_Dim.Width = value; }
        }

        [SDF, Category("Appearance"), Browsable(true)]
        public override Font Font
        {
            get { return L_Description.Font; }
            // The getter reads the description label only; the setter applies the font to every
            // label and to the text box.
            set { L_Description.Font = L_VarName.Font = TB.Font = L_Value.Font = L_Dim.Font = value; _PrefferedSize = null; }
        }

        bool _VarNameVisible = true;
        [SDF, Category("Appearance")]
        public bool VarNameVisible
        {
            get { return _VarNameVisible; }
            // The control is resized at once to the recomputed preferred size; UnitsVisible below
            // does the same.
            set { _VarNameVisible = L_VarName.Visible = value; _PrefferedSize = null; Size = PreferredSize; }
        }

        bool _UnitsVisible = true;
        [SDF, Category("Appearance")]
        public bool UnitsVisible
        {
            get { return _UnitsVisible; }
            set { _UnitsVisible = L_Dim.Visible = value; _PrefferedSize = null; Size = PreferredSize; }
        }

        double _MaxValue = double.PositiveInfinity;
        [SDF, Category("Data")]
        public double MaxValueWithDim
        {
            // The limit is stored multiplied by the unit's Coef and shown divided by it. For
            // example, with Coef 0.001 a shown limit of 5 is stored as 0.005 and read back as 5.
            // Setting the limit also lowers the current stored value to it when the value is
            // above.
            get { return ((D == null) ? _MaxValue : _MaxValue / D.Unit.Coef); }
            set
            {
                if (D != null)
                {
                    _MaxValue = value * D.Unit.Coef;
                    VariableValue = Math.Min(Convert.ToDouble(VariableValue), _MaxValue);
                }
                else
                    _MaxValue = value;
            }
        }

        /// <summary>
        /// The stored limit without unit conversion and without clamping the current value;
        /// MinValue below is the same.
        /// </summary>
        public double MaxValue
        {
            get { return _MaxValue; }
            set { _MaxValue = value; }
        }

        double _MinValue = double.NegativeInfinity;
        [SDF, Category("Data")]
        public double MinValueWithDim
        {
            // The counterpart of MaxValueWithDim: the limit is stored times Coef, and setting it
            // raises the current stored value to the limit if it is below.
            get { return ((D == null) ? _MinValue : _MinValue / D.Unit.Coef); }
            set
            {
                if (D != null)
                {
                    _MinValue = value * D.Unit.Coef;
                    VariableValue = Math.Max(Convert.ToDouble(VariableValue), _MinValue);
                }
                else
                    _MinValue = value;
            }
        }

        public double MinValue
        {
            get { return _MinValue; }
            set { _MinValue = value; }
        }

        /// <summary>
        /// The last committed displayed value; ReadValue raises a change only when the new value
        /// differs from it.
        /// </summary>
        double OldValue = double.NaN;
        /// <summary>
        /// Set and cleared by the text box focus events, so that UpdateContent does not overwrite
        /// text while the user is typing.
        /// </summary>
        bool IsFocused;

        public TDoubleInput(TDialog Dialog): base(Dialog)
        {
            Width = 300;
        }

        public TDoubleInput(TDialog Dialog, XmlNode N, Control _Parent)
            : base(Dialog, N, _Parent)
        {
            // Variable has already been resolved from VarName by the TInput constructor, so the
            // starting displayed value can be read here.
            if (Variable is TDouble) OldValue = (Variable as TDouble).DimValue;
            // VarNameVisible, InputColor, MaxValueWithDim and MinValueWithDim must be present in
            // the node; the other attributes are optional and fall back to their defaults.
            L_VarName.Visible = _VarNameVisible = CF.StrToBool(N.Attributes["VarNameVisible"].Value);
            if (N.Attributes["UnitsVisible"] != null)
                L_Dim.Visible = _UnitsVisible = CF.StrToBool(N.Attributes["UnitsVisible"].Value);
            InputColor = Color.FromArgb(CF.StrToInt(N.Attributes["InputColor"].Value));
            if (N.Attributes["InputWidth"] != null)
                InputWidth = CF.StrToInt(N.Attributes["InputWidth"].Value);
            if (N.Attributes["DimWidth"] != null)
                DimWidth = CF.StrToInt(N.Attributes["DimWidth"].Value);
            // The maximum is set before the minimum, and each setter clamps the current value
            // against its new limit.
            MaxValueWithDim = CF.StrToDouble(N.Attributes["MaxValueWithDim"].Value);
            MinValueWithDim = CF.StrToDouble(N.Attributes["MinValueWithDim"].Value);
            if (N.Attributes["DescPos"] != null)
                DescriptionPosition = (eDescriptionPosition)CF.StrToInt(N.Attributes["DescPos"].Value);
            else DescriptionPosition = eDescriptionPosition.Left;
        }

        /// <summary>
        /// Writes the same attribute names that the XML constructor reads. DescPos is stored as the
        /// integer value of the enum, and an empty VarName is written when there is no TDouble.
        /// </summary>
        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            if (D != null)
                E.SetAttribute("VarName", D.Name);
            else E.SetAttribute("VarName", "");
            E.SetAttribute("VarNameVisible", CF.BoolToStr(VarNameVisible));
            E.SetAttribute("UnitsVisible", CF.BoolToStr(UnitsVisible));
            E.SetAttribute("InputColor", CF.IntToStr(InputColor.ToArgb()));
            E.SetAttribute("InputWidth", InputWidth.ToString());
            E.SetAttribute("DimWidth", DimWidth.ToString());
            E.SetAttribute("MaxValueWithDim", CF.DoubleToStr(MaxValueWithDim));
            E.SetAttribute("MinValueWithDim", CF.DoubleToStr(MinValueWithDim));
            E.SetAttribute("DescPos", ((int)DescriptionPosition).ToString());
            return E;
        }

        /// <summary>
        /// Computes the size for the current description layout and caches it until a property
        /// clears _PrefferedSize. Example for Left: description 100, variable name 30, text box 75,
        /// units 50 gives 20+100+30+75+50 = 275, plus padding.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (_PrefferedSize != null)
                return (Size)_PrefferedSize;
            int W = 0, H = 0;
            switch (DescriptionPosition)
            {
                case eDescriptionPosition.Invisible:
                    W = (_VarNameVisible ? L_VarName.PreferredSize.Width : 0) + TB.Width + (_UnitsVisible ? L_Dim.Width : 0);
                    H = Math.Max(L_VarName.PreferredSize.Height, TB.PreferredHeight);
                    break;
                case eDescriptionPosition.Left:
                    W = 20 + L_Description.PreferredSize.Width + (_VarNameVisible ? L_VarName.PreferredSize.Width : 0) + TB.Width + (_UnitsVisible ? L_Dim.Width : 0);
                    H = Math.Max(L_Description.PreferredSize.Height, Math.Max(L_VarName.PreferredSize.Height, TB.PreferredSize.Height));
                    break;
                case eDescriptionPosition.Top:
                    W = Math.Max(L_Description.PreferredSize.Width, (_VarNameVisible ? L_VarName.PreferredSize.Width : 0) + TB.Width + (_UnitsVisible ? L_Dim.Width : 0));
                    H = L_Description.PreferredSize.Height + Math.Max(L_VarName.PreferredSize.Height, TB.Height);
                    break;
            }
            W += Padding.Left + Padding.Right;
            H += Padding.Top + Padding.Bottom;
            // The computed width and height are used only when AutoWidth or AutoHeight is set;
            // otherwise the current Width or Height is kept.
            _PrefferedSize = new Size(AutoWidth ? W : Width, AutoHeight ? H : Height);
            return (Size)_PrefferedSize;
        }

        public override string ToString()
        {
            return "Double input (" + ((D != null) ? D.Name : " ") + ")";
        }

        /// <summary>
        /// Refreshes the display from MasterCLC and copies that value into D.DefaultValue. The text
        /// box is updated only when it does not have focus, and IgnoreChanges is held true during
        /// the write; ReadValue checks this flag before raising OnInputChanged.
        /// </summary>
        internal override void UpdateContent()
        {
            if (D != null)
            {
                IsInput = D.IsInput;
                D.DefaultValue = Dialog.MasterCLC[D];
                L_Value.Text = D.GridString;
                if (!IsFocused)
                {
                    IgnoreChanges = true;
                    TB.Text = L_Value.Text;
                    IgnoreChanges = false;
                }
            }
        }

        /// <summary>
        /// Description is indexed by language number. When there is no TDouble, every text is
        /// cleared. Either way the cached size is dropped, because the label widths change.
        /// </summary>
        internal override void SetLanguage(int NewLanguage)
        {
            if (D != null)
            {
                L_Description.Text = D.Description[NewLanguage];
                L_VarName.Text = D.Name;
                L_Dim.Text = D.Unit.Text;
            }
            else
            {
                TB.Text = L_Value.Text = L_VarName.Text = L_Dim.Text = L_Description.Text = "";
            }
            _PrefferedSize = null;
        }


        private void TB_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter is turned into Tab, so focus moves on and Validating runs ReadValue.
            // Suppressing the key stops the text box from handling Enter itself.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Any exception from ReadValue cancels validation, so focus stays in the text box.
        /// </summary>
        private void TB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try { ReadValue(); }
            catch { e.Cancel = true; }
        }

        /// <summary>
        /// Text that does not parse (NaN) makes a beep and turns the box red, and the variable is
        /// left as it was. Otherwise the value is clamped, for example to 10 when the limits are 0
        /// to 10 and 12 is typed, and reformatted from GridString. When the value differs from
        /// OldValue, its SI value is pushed to MasterCLC and the dialog is told about the change.
        /// </summary>
        protected override void ReadValue()
        {
            if (D != null)
            {
                double T = CF.StrToDouble(TB.Text);
                if (double.IsNaN(T))
                {
                    System.Media.SystemSounds.Beep.Play();
                    TB.BackColor = Color.Red;
                }
                else
                {
                    D.DimValue = Math.Min(MaxValueWithDim, Math.Max(MinValueWithDim, T));
                    TB.Text = D.GridString;
                    TB.BackColor = InputColor;
                    if (CF.Compare(D.DimValue, OldValue) != 0)
                    {
                        OldValue = D.DimValue;
                        VariableValue = D.SIValue;
                        if (!IgnoreChanges)
                            Dialog.OnInputChanged(this, null);
                    }
                }
            }
        }

        private void TB_GotFocus(object sender, EventArgs e)
        {
            IsFocused = true;
        }

        private void TB_LostFocus(object sender, EventArgs e)
        {
            IsFocused = false;
        }

        /// <summary>
        /// Keeps the text box centred vertically in its panel when the control's height changes.
        /// </summary>
        private void TDoubleInput_Resize(object sender, EventArgs e)
        {
            TB.Top = (PanelTB.Height - TB.Height) / 2;
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer container, disposed of together with the control in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //Required by the Component Designer
        /// <summary>
        /// Dispose of the resources used by the control
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        protected System.Windows.Forms.Panel VarPanel;
        protected System.Windows.Forms.TextBox TB;
        protected TExtendedLabel L_Dim, L_VarName, L_Description, L_Value;

        //NOTE: The following procedure is required by the Component Designer.
        //It can be modified using the Component Designer.
        //Do not modify it using the code editor.
        protected override void InitializeComponent()
        {
            L_Description = new TExtendedLabel();
            L_VarName = new TExtendedLabel();
            this.TB = new System.Windows.Forms.TextBox();
            this.L_Dim = new TExtendedLabel();
            this.VarPanel = new System.Windows.Forms.Panel();
            this.PanelTB = new System.Windows.Forms.Panel();
            L_Value = new TExtendedLabel();
            this.VarPanel.SuspendLayout();
            this.PanelTB.SuspendLayout();
            this.SuspendLayout();
            // 
            // L_Description
            // 
            this.L_Description.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.L_Description.AutoHeight = true;
            this.L_Description.AutoSize = true;
            this.L_Description.AutoWidth = true;
            this.L_Description.BackColor = System.Drawing.Color.Transparent;
            this.L_Description.Dock = System.Windows.Forms.DockStyle.Fill;
            this.L_Description.Location = new System.Drawing.Point(0, 0);
            this.L_Description.Name = "L_Description";
            this.L_Description.Size = new System.Drawing.Size(1, 1);
            this.L_Description.TabIndex = 8;
            this.L_Description.TabStop = false;
            // 
            // L_VarName
            // 
            this.L_VarName.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.L_VarName.AutoHeight = true;
            this.L_VarName.AutoSize = true;
            this.L_VarName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.L_VarName.AutoWidth = true;
            this.L_VarName.BackColor = System.Drawing.Color.Transparent;
            this.L_VarName.Dock = System.Windows.Forms.DockStyle.Right;
            this.L_VarName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.L_Description.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.L_VarName.Location = new System.Drawing.Point(0, 0);
            this.L_VarName.Name = "L_VarName";
            this.L_VarName.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.L_VarName.Size = new System.Drawing.Size(6, 1);
            this.L_VarName.TabIndex = 7;
            this.L_VarName.TabStop = false;
            // 
            // TB
            // 
            this.TB.AcceptsTab = true;
            this.TB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TB.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.TB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.TB.Location = new System.Drawing.Point(0, 0);
            this.TB.Name = "TB";
            this.TB.Size = new System.Drawing.Size(75, 21);
            this.TB.TabIndex = 0;
            this.TB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TB.WordWrap = false;
            this.TB.GotFocus += new System.EventHandler(this.TB_GotFocus);
            this.TB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TB_KeyDown);
            this.TB.LostFocus += new System.EventHandler(this.TB_LostFocus);
            this.TB.Validating += new System.ComponentModel.CancelEventHandler(this.TB_Validating);
            // 
            // L_Dim
            // 
            this.L_Dim.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.L_Dim.AutoHeight = true;
            this.L_Dim.AutoWidth = true;
            this.L_Dim.BackColor = System.Drawing.Color.Transparent;
            this.L_Dim.Dock = System.Windows.Forms.DockStyle.Right;
            this.L_Dim.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.L_Dim.Location = new System.Drawing.Point(156, 0);
            this.L_Dim.MinimumSize = new System.Drawing.Size(0, 20);
            this.L_Dim.Name = "L_Dim";
            this.L_Dim.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.L_Dim.Size = new System.Drawing.Size(50, 20);
            this.L_Dim.TabIndex = 7;
            this.L_Dim.TabStop = false;
            // 
            // VarPanel
            // 
            this.VarPanel.AutoSize = true;
            this.VarPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VarPanel.BackColor = System.Drawing.Color.Transparent;
            this.VarPanel.Controls.Add(this.L_VarName);
            this.VarPanel.Controls.Add(this.PanelTB);
            this.VarPanel.Controls.Add(L_Value);
            this.VarPanel.Controls.Add(this.L_Dim);
            this.VarPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.VarPanel.Location = new System.Drawing.Point(1, 0);
            this.VarPanel.Name = "VarPanel";
            this.VarPanel.Size = new System.Drawing.Size(206, 1);
            this.VarPanel.TabIndex = 0;
            this.VarPanel.TabStop = true;
            // 
            // PanelTB
            // 
            this.PanelTB.Controls.Add(this.TB);
            this.PanelTB.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelTB.Location = new System.Drawing.Point(6, 0);
            this.PanelTB.Name = "PanelTB";
            this.PanelTB.Size = new System.Drawing.Size(75, 1);
            this.PanelTB.TabIndex = 9;
            this.PanelTB.TabStop = true;
            // 
            // L_Value
            // 
            L_Value.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            L_Value.AutoHeight = true;
            L_Value.AutoWidth = true;
            L_Value.BackColor = System.Drawing.Color.Transparent;
            L_Value.Dock = System.Windows.Forms.DockStyle.Right;
            L_Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            L_Value.Location = new System.Drawing.Point(81, 0);
            L_Value.Name = "L_Value";
            L_Value.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            L_Value.Size = new System.Drawing.Size(75, 1);
            L_Value.TabIndex = 8;
            L_Value.TabStop = false;
            L_Value.Visible = false;
            // 
            // TDoubleInput
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.L_Description);
            this.Controls.Add(this.VarPanel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "TDoubleInput";
            this.Size = new System.Drawing.Size(207, 1);
            this.Resize += new System.EventHandler(this.TDoubleInput_Resize);
            this.VarPanel.ResumeLayout(false);
            this.VarPanel.PerformLayout();
            this.PanelTB.ResumeLayout(false);
            this.PanelTB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Holds the text box. Its visibility is swapped with L_Value depending on whether the
        /// variable is an input.
        /// </summary>
        private System.Windows.Forms.Panel PanelTB;


    }
}
