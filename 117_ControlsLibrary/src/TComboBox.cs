/*
 * Dialog input control that shows a drop-down of text/number items bound to an optional Variable,
 * next to a description label and a variable-name label. Items are bound through DataSource with
 * Text and Value members. A user selection writes back to the Variable as a number, a string or a
 * structure, depending on the variable type, and then notifies the Dialog. The IgnoreChanges flag
 * is raised around programmatic rebinding and selection so that those changes do not write back.
 * Item texts are stored per language in Texts, joined with "|". Values are saved separately, and
 * SetLanguage rebinds with translated texts while keeping the selected index.
 */
using Equations4;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;


namespace ControlsLibrary
{
    public class TComboBox : TInput
    {
        /// <summary>
        /// The Items setter and the XML constructor replace this array. SetLanguage edits the Text
        /// of its elements in place.
        /// </summary>
        TComboDoubleItem[] _Items = new TComboDoubleItem[0];
        eDescriptionPosition _DescriptionPosition = eDescriptionPosition.Left;
        Color _InputColor = Color.White;
        bool _VarNameVisible = true;
        
        [SDF, Category("Data"), Browsable(true)]
        public TComboDoubleItem[] Items
        {
            get => _Items;
            set
            {
                _Items = value;
                // Rebinding can change the selection. IgnoreChanges stops CB_SelectedIndexChanged
                // from writing that selection into Variable.
                IgnoreChanges = true;
                CB.DisplayMember = "Text";
                CB.ValueMember = "Value";
                CB.DataSource = value;
                if (Variable != null)
                    CB.SelectedIndex = FindValue(VariableValue);
                IgnoreChanges = false;
                UpdateDropDownWidth();
                // Only Texts[0] is rewritten. For example, items "Low" and "High" give "Low|High".
                Texts[0] = String.Join("|", value.Cast<TComboDoubleItem>().Select(I => { return I.Text; }));
            }
        }
        [SDF, Category("Appearance")]
        public eDescriptionPosition DescriptionPosition
        {
            get => _DescriptionPosition;
            set
            {
                _DescriptionPosition = value;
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
                        // With WinForms docking, the Fill control has to be in front to take the
                        // space left over by VarPanel.
                        L_Description.BringToFront();
                        break;
                    case eDescriptionPosition.Top:
                        L_Description.Visible = true;
                        // The 5-pixel bottom padding separates the top-docked description from the
                        // input row below it.
                        L_Description.Padding = new Padding(0, 0, 0, 5);
                        VarPanel.Dock = DockStyle.Left;
                        L_Description.Dock = DockStyle.Top;
                        L_Description.SendToBack();
                        break;
                }
            }
        }
        [SDF, Category("Appearance")]
        public Color InputColor
        {
            get => _InputColor;
            // The colour is stored and applied to the combo box in one chained assignment.
            set => _InputColor = CB.BackColor = value;
        }
        [SDF, Category("Appearance"), Browsable(true)]
        public override Font Font
        {
            get => CB.Font;
            // The font is applied to all three child controls, and the getter reads it back from
            // the combo box.
            set => CB.Font = L_Description.Font = L_VarName.Font = value;
        }        
        [SDF, Category("Appearance")]
        public bool VarNameVisible
        {
            get => _VarNameVisible;
            set
            {
                _VarNameVisible = L_VarName.Visible = value;
                // The variable-name label's width enters the GetPreferredSize sum, so the control
                // is resized.
                Size = PreferredSize;
            }
        }
        [SDF, Category("Size")]
        public int InputWidth
        {
            get => CB.Width;
            set => CB.Width = value;
        }
        public int SelectedIndex
        {
            get => CB.SelectedIndex;
            set
            {
                // A selection made in code does not write to the Variable or raise OnInputChanged.
                IgnoreChanges = true;
                CB.SelectedIndex = value;
                IgnoreChanges = false;
            }
        }

        public TComboBox(TDialog Dialog) : base(Dialog)
        {
            Width = 300;
            // An empty array is bound so that the combo box always has a data source.
            CB.DataSource = _Items;
        }
        public TComboBox(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent)
        {
            // Changes are suppressed for the whole load, so the attribute setters and the binding
            // do not touch the Variable.
            IgnoreChanges = true;
            if (N.Attributes["InputWidth"] != null)
                InputWidth = N.Attributes["InputWidth"].Value.StrToInt();
            if (N.Attributes["VarNameVisible"] != null)
                _VarNameVisible = L_VarName.Visible = N.Attributes["VarNameVisible"].Value.StrToBool();
            if (N.Attributes["DescPos"] != null)
                DescriptionPosition = (eDescriptionPosition)N.Attributes["DescPos"].Value.StrToInt();
            else
                DescriptionPosition = eDescriptionPosition.Left;
            if (N.Attributes["InputColor"] != null)
                InputColor = Color.FromArgb(N.Attributes["InputColor"].Value.StrToInt());

            Texts = N["Texts"].LoadTranslatesFromXml(TransDoc);

            // Texts and Values are paired by position. For example, Texts "Low|High" with Values
            // "1|2" give two items. Texts needs at least as many entries as Values.
            string[] Its = Texts[0].Split(new string[1] { "|" }, StringSplitOptions.None);
            double[] Vals = N.Attributes["Values"].Value.Split(new string[1] { "|" }, StringSplitOptions.None).Select(V => { return V.StrToDouble(); }).ToArray();
            _Items = new TComboDoubleItem[Vals.Length];
            for (int i = 0; i < Vals.Length; i++)
                _Items[i] = new TComboDoubleItem() { Text = Its[i], Value = Vals[i] } ;
            CB.DataSource = _Items;
            // Here the drop-down is kept at least 50 pixels wide. UpdateDropDownWidth applies no
            // such minimum.
            CB.DropDownWidth = Math.Max(50, Convert.ToInt32(Items.Max(I => { return I.Text.MeasureText(Font).Width; })));
            IgnoreChanges = false;

            // The saved index is applied after IgnoreChanges is cleared. The change event
            // therefore fires and can write to the Variable.
            if (N.Attributes["Index"] != null)
                CB.SelectedIndex = Convert.ToInt32(N.Attributes["Index"].Value);
        }


        /// <summary>
        /// For example, Count 3 with GenerateAuto gives "Auto"(0), "0"(0), "1"(1) and "2"(2).
        /// "Auto" and "0" share value 0, so FindValue(0) picks "Auto".
        /// </summary>
        public void GenerateIndexes(int Count, bool GenerateAuto)
        {
            List<TComboDoubleItem> Its = new List<TComboDoubleItem>();
            if (GenerateAuto)
                Its.Add(new TComboDoubleItem("Auto", 0));
            for (int i = 0; i < Count; i++)
                Its.Add(new TComboDoubleItem(i.ToString(), i));
            Items = Its.ToArray();
        }


        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);            
            E.SetAttribute("VarName", Variable != null ? Variable.Name : "");
            E.SetAttribute("VarNameVisible", VarNameVisible.BoolToStr());
            E.SetAttribute("InputColor", InputColor.ToArgb().IntToStr());
            E.SetAttribute("DescPos", ((int)DescriptionPosition).ToString());
            E.SetAttribute("InputWidth", InputWidth.ToString());
            // Values are written to 6 decimals and joined with "|". The texts go to a "Texts"
            // child whose translation key is "DIALOG_" plus the six-digit ComponentID.
            E.SetAttribute("Values", string.Join("|", Items.Select(I => { return I.Value.DoubleToStr(6); })));
            E.SetAttribute("Index", SelectedIndex.ToString());
            E.AppendChild(E.OwnerDocument.CreateElement("Texts")).SaveTranslatesToXml(Translate, "DIALOG_" + ComponentID.ToString("000000"), Texts);
            return E;
        }
        public override Size GetPreferredSize(Size proposedSize)
        {
            // The width and height are summed from the visible parts according to the description
            // position. The Left layout adds a fixed 20-pixel gap.
            int RW = 0, RH=0;
            switch (DescriptionPosition)
            {
                case eDescriptionPosition.Invisible:
                    RW = (VarNameVisible ? L_VarName.PreferredSize.Width : 0) + CB.Width;
                    RH = Math.Max(L_VarName.PreferredSize.Height, CB.PreferredHeight);
                    break;
                case eDescriptionPosition.Left:
                    RW = 20 + L_Description.PreferredSize.Width + (VarNameVisible ? L_VarName.PreferredSize.Width : 0) + CB.Width;
                    RH = Math.Max(L_Description.PreferredSize.Height, Math.Max(L_VarName.PreferredSize.Height, CB.PreferredHeight));
                    break;
                case eDescriptionPosition.Top:
                    RW = Math.Max(L_Description.PreferredSize.Width, (VarNameVisible ? L_VarName.PreferredSize.Width : 0) + CB.Width);
                    RH = L_Description.PreferredSize.Height + Math.Max(L_VarName.PreferredSize.Height, CB.Height);
                    break;
            }
            RW += Padding.Left + Padding.Right;
            RH += Padding.Top + Padding.Bottom;

            // When AutoWidth or AutoHeight is off, the current size is used for that dimension.
            // Neither dimension goes below MinimumSize.
            return new Size(Math.Max(MinimumSize.Width, AutoWidth ? RW : Width), Math.Max(MinimumSize.Height, AutoHeight ? RH : Height));
        }
        public override string ToString()
        {
            return "Combo box (" + _Items.Length.ToString() + ") (" + (Variable != null ? Variable.Name : " ") + ")";
        }
        internal override void UpdateContent()
        {
            if (Variable != null)
            {
                // The selection is changed only when it differs, so an unchanged value does not
                // rebind anything.
                int SelInd = FindValue(VariableValue);
                if (SelectedIndex != SelInd)
                    SelectedIndex = SelInd;
            }
        }
        internal override void SetLanguage(int NewLanguage)
        {
            IgnoreChanges = true;
            if (Variable != null)
            {
                L_Description.Text = Variable.Description[NewLanguage];
                L_VarName.Text = Variable.Name;
            }
            else
                L_Description.Text = L_VarName.Text = "";


            // Rebinding resets the selection, so the index is saved here and restored after the
            // texts are swapped.
            int SelInd = CB.SelectedIndex;
            string[] Its = Texts[NewLanguage].Split(new string[1] { "|" }, StringSplitOptions.None);
            // Only as many texts as both arrays have are replaced. Any extra items keep their old
            // text.
            for (int i = 0; i < Math.Min(_Items.Length, Its.Length); i++)
                _Items[i].Text = Its[i];
            // Binding null and then the array again makes the list re-read the texts that were
            // edited in place.
            CB.DataSource = null;
            CB.DisplayMember = "Text";
            CB.ValueMember = "Value";
            CB.DataSource = _Items;
            SelectedIndex = SelInd;
            UpdateDropDownWidth();
            IgnoreChanges = false;
        }        
        void CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IgnoreChanges && Variable != null)
            {
                // A numeric variable receives the item's double value. A string variable receives
                // the shown text. Any other type receives a TStructure holding both Text and
                // Value.
                switch (Variable.VariableType)
                {
                    case eOpType.otNumeric:
                        VariableValue = Convert.ToDouble(CB.SelectedValue);
                        break;
                    case eOpType.otString:
                        VariableValue = CB.Text;
                        break;
                    default:
                        TStructure S = new TStructure("");
                        S["Text"] = CB.Text;
                        S["Value"] = CB.SelectedValue;
                        VariableValue = S;
                        break;
                }
                // The dialog is notified only for selections that are not suppressed and that have
                // a Variable.
                Dialog.OnInputChanged(this, null);
            }
        }
        int FindValue(object Value)
        {
            // For numbers, VariableValue is compared with each item value to precision 6, and the
            // first match wins. Other values are matched with ComboBox.FindString, which finds the
            // first item whose text starts with the string.
            if(Value.IsNumber())
            {
                for (int i = 0; i < _Items.Length; i++)
                    if (VariableValue.Compare(_Items[i].Value, 6) == 0)
                        return i;
                return -1;
            }
            else if(Value is TStructure)
            {
                TStructure S = Value as TStructure;
                object T = "";
                S.TryGetValue("Text", out T);
                // A structure is matched by its "Text" entry. A null entry becomes an empty string
                // before the search.
                return CB.FindString((T ?? "").ToString());
            }
            else
                return CB.FindString((Value ?? "").ToString());
        }
        void UpdateDropDownWidth()
        {
            // The width is fitted to the longest item text. An empty list leaves the width
            // unchanged.
            if (_Items.Length > 0)
                CB.DropDownWidth = Convert.ToInt32(_Items.Max(I => { return I.Text.MeasureText(Font).Width; }));
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ComboBox CB;
        protected Panel VarPanel;
        private TExtendedLabel L_VarName;
        private TExtendedLabel L_Description;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.CB = new System.Windows.Forms.ComboBox();
            this.L_VarName = new TExtendedLabel();
            this.L_Description = new TExtendedLabel();
            this.VarPanel = new System.Windows.Forms.Panel();
            this.VarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CB
            // 
            this.CB.DisplayMember = "Text";
            this.CB.Dock = System.Windows.Forms.DockStyle.Right;
            this.CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CB.FormattingEnabled = true;
            this.CB.Location = new System.Drawing.Point(6, 0);
            this.CB.Name = "CB";
            this.CB.Size = new System.Drawing.Size(150, 21);
            this.CB.TabIndex = 0;
            this.CB.ValueMember = "Value";
            this.CB.SelectedIndexChanged += new System.EventHandler(this.CB_SelectedIndexChanged);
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
            this.L_VarName.Location = new System.Drawing.Point(0, 0);
            this.L_VarName.Name = "L_VarName";
            this.L_VarName.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.L_VarName.Size = new System.Drawing.Size(6, 1);
            this.L_VarName.TabIndex = 7;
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
            this.L_Description.TabIndex = 10;
            // 
            // VarPanel
            // 
            this.VarPanel.AutoSize = true;
            this.VarPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VarPanel.BackColor = System.Drawing.Color.Transparent;
            this.VarPanel.Controls.Add(this.L_VarName);
            this.VarPanel.Controls.Add(this.CB);
            this.VarPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.VarPanel.Location = new System.Drawing.Point(1, 0);
            this.VarPanel.Name = "VarPanel";
            this.VarPanel.Size = new System.Drawing.Size(156, 1);
            this.VarPanel.TabIndex = 11;
            // 
            // TComboBox
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.L_Description);
            this.Controls.Add(this.VarPanel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "TComboBox";
            this.Size = new System.Drawing.Size(157, 1);
            this.VarPanel.ResumeLayout(false);
            this.VarPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
