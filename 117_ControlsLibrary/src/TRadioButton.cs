/*
 * Shows a dialog input as a grid of radio buttons, each carrying a caption and a double value,
 * bound to a dialog variable. The Items setter rebuilds the TableLayoutPanel from _Items, and the
 * Columns setter re-runs it, so the grid shape and the buttons stay in step. Captions live
 * pipe-joined in Texts per language, while values go to the XML Values attribute. Checking a
 * button writes its caption or value into the variable. UpdateContent pushes the variable back
 * into the buttons with IgnoreChanges set, so that echo does not write again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Equations4;

namespace ControlsLibrary
{
    /// <summary>
    /// Layout: L_Description sits beside or above VarPanel, which holds L_VarName docked left and
    /// TLP filling the rest.
    /// </summary>
    public class TRadioButton : TInput
    {
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel VarPanel;
        private TExtendedLabel L_VarName;
        private TExtendedLabel L_Description;
        /// <summary>
        /// Holds only TDoubleRadioButton controls, in item order; the Font setter and SetLanguage
        /// rely on both.
        /// </summary>
        TableLayoutPanel TLP;

        #region --- Propertys ---
        [SDF()]
        [Category("Data")]
        [Browsable(true)]
        public TComboDoubleItem[] Items
        {
            get { return _Items; }
            set
            {
                _Items = value;
                TLP.Controls.Clear();
                TLP.RowStyles.Clear();
                // One row per started group of Columns items: 5 items in 2 columns give
                // Math.Ceiling(2.5) = 3 rows.
                for (int i = 0; i < Math.Ceiling(1d*value.Length / Columns); i++)
                {
                    TLP.RowStyles.Add(new RowStyle(SizeType.Percent, Convert.ToInt32(100d / value.Length)));
                }
                for (int i = 0; i < value.Length; i++)
                {
                    int V;
                    // DivRem gives row R = i / Columns and column V = i % Columns, filling each
                    // row left to right: with 2 columns, item 3 lands at column 1, row 1. Columns
                    // must be positive here.
                    int R=Math.DivRem(i, Columns, out V);
                    TLP.Controls.Add(GetRB(_Items[i]), V, R);
                }
                // Language 0 captions become the new item texts joined with '|', the format that
                // SetLanguage and the XML constructor split back.
                Texts[0] = String.Join("|", value.Cast<TComboDoubleItem>().Select(I => I.Text));
            }
        }
        private TComboDoubleItem[] _Items=new TComboDoubleItem[0];
        /// <summary>
        /// Положение зоголовка поля ввода
        /// </summary>
        /// <param name="value">Положение</param>
        [SDF()]
        [Category("Appearance")]
        public eDescriptionPosition DescriptionPosition
        {
            get { return _DescriptionPosition; }
            set
            {
                _DescriptionPosition=value;
                switch (_DescriptionPosition)
                {
                    case eDescriptionPosition.Invisible:
                        L_Description.Visible = false;
                        VarPanel.Dock = DockStyle.Fill;

                        break;
                    case eDescriptionPosition.Left:
                        L_Description.Visible = true;
                        L_Description.Padding = new Padding(0, 0, 0, 0);
                        // The description fills the space left of VarPanel, which is docked right
                        // at InputWidth; this is the only case that uses InputWidth.
                        VarPanel.Dock = DockStyle.Right;
                        VarPanel.Width=InputWidth;
                        L_Description.Dock = DockStyle.Fill;
                        // WinForms docks controls from the back of the z-order to the front, so
                        // bringing the Fill label forward lets VarPanel take its right strip
                        // first.
                        L_Description.BringToFront();
                        break;
                    case eDescriptionPosition.Top:
                        L_Description.Visible = true;
                        L_Description.Padding = new Padding(0, 0, 0, 5);
                        VarPanel.Dock = DockStyle.Fill;
                        L_Description.Dock = DockStyle.Top;
                        // Sent to back so it docks first and takes the top strip before VarPanel
                        // fills the rest.
                        L_Description.SendToBack();
                        break;
                }
            }
        }
        private eDescriptionPosition _DescriptionPosition = eDescriptionPosition.Left;
        /// <summary>
        /// Ширина области ввода в пикселях (Для горизонтального расположения)
        /// </summary>
        [SDF()]
        [Category("Size")]
        public int InputWidth
        {
            get { return _InputWidth; }
            set
            {
                _InputWidth = value;
                // Re-applies the current position so that VarPanel.Width picks up the new value
                // when the description is on the left.
                DescriptionPosition=DescriptionPosition;
            }
        }
        private int _InputWidth = 150;
        [SDF()]
        [Browsable(true)]
        [Category("Appearance")]
        public int Columns
        {
            set
            {
                TLP.ColumnStyles.Clear();
                for (int i = 0; i < value; i++)
                {
                    // Columns split the width evenly, e.g. 3 columns get Convert.ToInt32(33.3) =
                    // 33 percent each.
                    TLP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, Convert.ToInt32(100d / value)));
                }
                TLP.ColumnCount = value;
                // Re-running the Items setter lays the existing items out again for the new column
                // count.
                Items = this._Items;
            }
            get { return TLP.ColumnCount; }
        }
        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public override Font Font
        {
            set {
                // One font goes to both labels and the control; the loop then passes it to each
                // radio button in the grid.
                Font F = L_Description.Font = L_VarName.Font =  value;
                base.Font = F;
                foreach (TDoubleRadioButton RB in TLP.Controls)
                {
                    RB.Font = value;
                }
            }
            get { return base.Font; }
        }

        [SDF()]
        [Category("Appearance")]
        public bool VarNameVisible
        {
            get { return _VarNameVisible; }
            set { _VarNameVisible=L_VarName.Visible = value;
                // Resizes at once through GetPreferredSize, whose width counts L_VarName only
                // while it is visible.
                Size = PreferredSize;
            }
        }
        private bool _VarNameVisible = true;
        #endregion
        #region --- Methods ---
        public TRadioButton(TDialog Dialog)
            : base(Dialog)
        {
            this.Width = 300;
        }
        public TRadioButton(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent)
        {
            // Suppresses RB_CheckedChanged while the buttons are built, so loading does not write
            // into the variable.
            this.IgnoreChanges = true;
            _VarNameVisible=L_VarName.Visible = CF.StrToBool(N.Attributes["VarNameVisible"].Value); 
            // Set before DescPos: its setter re-applies the default Left position, and then the
            // stored position is applied with the new width.
            this.InputWidth = CF.StrToInt(N.Attributes["InputWidth"].Value);
            DescriptionPosition=(eDescriptionPosition)CF.StrToInt(N.Attributes["DescPos"].Value);
            Texts = CF.LoadTranslatesFromXml((System.Xml.XmlNode)N["Texts"], TransDoc);
            // Captions come from language 0 of the loaded Texts and values from the Values
            // attribute, paired by index; Parts needs at least as many entries as Values.
            string[] Parts = Texts[0].Split(new string[] { "|" }, StringSplitOptions.None);
            double[] Values = N.Attributes["Values"].Value.Split(new string[] { "|" }, StringSplitOptions.None).Select(V => CF.StrToDouble(V)).ToArray();
            // Filled straight into _Items, bypassing the Items setter; the Columns setter below
            // then builds the grid from it, so it has to come after this loop.
            this._Items = new TComboDoubleItem[Values.Length];
            for (int i=0;i<Values.Length;i++) {
                this._Items[i] = new TComboDoubleItem() { Text = Parts[i], Value = Values[i] };              
            }
            this.Columns = CF.StrToInt(N.Attributes["Columns"].Value);
            this.IgnoreChanges = false;
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            System.Xml.XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("VarName", this.Variable != null ? this.Variable.Name : "");
            E.SetAttribute("VarNameVisible", CF.BoolToStr(this.VarNameVisible));
            E.SetAttribute("DescPos", ((int)this.DescriptionPosition).ToString());
            E.SetAttribute("Columns", this.Columns.ToString());
            E.SetAttribute("InputWidth", this.InputWidth.ToString());
            // Only the values are written here, as CF.DoubleToStr with 6 and pipe-joined; the
            // captions travel through Texts.
            E.SetAttribute("Values", String.Join("|",this.Items.Select(I=>CF.DoubleToStr(I.Value, 6))));
            // Texts goes into a Texts child under a key built from the six-digit component ID,
            // e.g. ID 42 gives DIALOG_000042; the XML constructor reads it back with
            // LoadTranslatesFromXml.
            CF.SaveTranslatesToXml(E.AppendChild((System.Xml.XmlNode)E.OwnerDocument.CreateElement("Texts")), this.Translate, "DIALOG_" + this.ComponentID.ToString("000000"), Texts);
            return E;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            int PW=0;
            int PH=0;
            switch (DescriptionPosition)
            {
                case eDescriptionPosition.Invisible:
                    PW = (VarNameVisible ? this.L_VarName.PreferredSize.Width : 0) + this.TLP.Width;
                    PH = System.Math.Max(this.L_VarName.PreferredSize.Height, this.TLP.PreferredSize.Height);
                    break;
                case eDescriptionPosition.Left:
                    // Description, name and grid sit side by side plus 20 px: a description 80
                    // wide, a name 30 wide and a grid 150 wide give 280 before padding.
                    PW = 20 + this.L_Description.PreferredSize.Width + (VarNameVisible ? this.L_VarName.PreferredSize.Width : 0) + this.TLP.Width;
                    PH = System.Math.Max(this.L_Description.PreferredSize.Height, System.Math.Max(this.L_VarName.PreferredSize.Height, this.TLP.PreferredSize.Height));
                    break;
                case eDescriptionPosition.Top:
                    // With the description above, the width is the wider of the description and
                    // the name-plus-grid row, and the heights stack.
                    PW = System.Math.Max(this.L_Description.PreferredSize.Width, (VarNameVisible ? this.L_VarName.PreferredSize.Width : 0) + this.TLP.Width);
                    PH = this.L_Description.PreferredSize.Height + System.Math.Max(this.L_VarName.PreferredSize.Height, this.TLP.PreferredSize.Height);
                    break;
            } 
            PW += this.Padding.Left+this.Padding.Right;
            PH += this.Padding.Top + this.Padding.Bottom;
            // Each dimension uses the computed value only when its Auto flag is on, otherwise the
            // current size, and never drops below MinimumSize.
            return new System.Drawing.Size(System.Math.Max(this.MinimumSize.Width, this.AutoWidth?PW:this.Width),
                                                System.Math.Max(this.MinimumSize.Height, this.AutoHeight?PH:this.Height));
        }

        public override string ToString()
        {
            return ("RadioButton ("+_Items.Length.ToString()+") (" + (this.Variable != null ? this.Variable.Name : " ") + ")");
        }

        private void RB_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unchecking also fires this handler, so only the newly checked button writes;
            // IgnoreChanges skips the echoes caused by UpdateContent and by loading.
            if (!this.IgnoreChanges&&this.Variable!=null)
            {
                TDoubleRadioButton RB = (sender as TDoubleRadioButton);
                if (RB.Checked) {
                    // String variables get the caption shown, and all others get the button's
                    // double Value.
                    if (Variable.VariableType == eOpType.otString) this.VariableValue = RB.Text;
                    else this.VariableValue = RB.Value;
                    // The dialog is told only after the variable holds the new value.
                    Dialog.OnInputChanged(this, null);
                }
            }
        }
        #endregion

        internal override void UpdateContent()
        {
            // Keeps the Checked changes below from routing back through RB_CheckedChanged into the
            // variable.
            this.IgnoreChanges = true;
            // Without a variable, every button is cleared.
            if (this.Variable == null) {
                foreach (TDoubleRadioButton B in TLP.Controls)
                {
                    B.Checked=false;
                }
            }
            else if (this.Variable is TString)
            {
                foreach (TDoubleRadioButton B in TLP.Controls)
                {
                    // String variables match by caption and others by Value, both through
                    // CF.Compare with 6 as the third argument; a result of 0 checks the button.
                    B.Checked = CF.Compare(B.Text, this.VariableValue, 6d) == 0;
                }

            }
            else
            {
                foreach (TDoubleRadioButton B in TLP.Controls)
                {
                    B.Checked = CF.Compare(B.Value, this.VariableValue, 6d) == 0;
                }
            }
            this.IgnoreChanges = false;
        }

        internal override void SetLanguage(int NewLanguage)
        {
            if (Variable!=null)
            {
                // The description follows the language index, while the name is the same in every
                // language.
                L_Description.Text = Variable.Description[NewLanguage];
                L_VarName.Text = Variable.Name;
            }
            else
            {
                L_Description.Text = L_VarName.Text = "";
            }
            string[] Parts = Texts[NewLanguage].Split(new string[] { "|" }, StringSplitOptions.None);
            // Button i gets part i, relying on TLP holding the buttons in item order; surplus
            // parts or buttons are left as they are.
            for (int i=0;i<Math.Min(_Items.Length,Parts.Length);i++) {

                ((TLP.Controls[i]) as TDoubleRadioButton).Text = Parts[i];
            }
        }

        private TDoubleRadioButton GetRB(TComboDoubleItem I)
        {
            // The button keeps its item's Value, takes the control's current font and has no
            // padding or margin so the cells pack tightly.
            TDoubleRadioButton RB = new TDoubleRadioButton(I.Value) { Text = I.Text, Font = this.Font, Padding = new Padding(0), Margin = new Padding(0) };
            RB.CheckedChanged += new System.EventHandler(RB_CheckedChanged);
            return RB;
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent()
        {
            this.L_VarName = new TExtendedLabel();
            this.L_Description = new TExtendedLabel();
            this.VarPanel = new System.Windows.Forms.Panel();
            this.TLP = new System.Windows.Forms.TableLayoutPanel();
            this.VarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // L_VarName
            // 
            this.L_VarName.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.L_VarName.AutoHeight = true;
            this.L_VarName.AutoSize = true;
            this.L_VarName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.L_VarName.AutoWidth = true;
            this.L_VarName.BackColor = System.Drawing.Color.Transparent;
            this.L_VarName.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_VarName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.L_VarName.Location = new System.Drawing.Point(0, 0);
            this.L_VarName.Name = "L_VarName";
            this.L_VarName.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.L_VarName.Size = new System.Drawing.Size(6, 0);
            this.L_VarName.TabIndex = 7;
            // 
            // L_Description
            // 
            this.L_Description.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.L_Description.AutoHeight = true;
            this.L_Description.AutoSize = true;
            this.L_Description.AutoWidth = true;
            this.L_Description.BackColor = System.Drawing.Color.Transparent;
            this.L_Description.Dock = System.Windows.Forms.DockStyle.Left;
            this.L_Description.Location = new System.Drawing.Point(0, 0);
            this.L_Description.Name = "L_Description";
            this.L_Description.Size = new System.Drawing.Size(1, 0);
            this.L_Description.TabIndex = 10;
            // 
            // VarPanel
            // 
            this.VarPanel.BackColor = System.Drawing.Color.Transparent;
            this.VarPanel.Controls.Add(this.TLP);
            this.VarPanel.Controls.Add(this.L_VarName);
            this.VarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VarPanel.Location = new System.Drawing.Point(0, 0);
            this.VarPanel.Name = "VarPanel";
            this.VarPanel.Size = new System.Drawing.Size(1, 0);
            this.VarPanel.TabIndex = 11;
            // 
            // TLP
            // 
            this.TLP.AutoSize = true;
            this.TLP.BackColor = System.Drawing.Color.Transparent;
            this.TLP.ColumnCount = 2;
            this.TLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TLP.Location =new System.Drawing.Point(6, 0);
            this.TLP.Margin = new System.Windows.Forms.Padding(0);
            this.TLP.Name = "TLP";
            this.TLP.RowCount = 2;
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TLP.Size = new System.Drawing.Size(0, 0);
            this.TLP.TabIndex = 8;
            // 
            // TRadioButton
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.L_Description);
            this.Controls.Add(this.VarPanel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "TRadioButton";
            this.Size = new System.Drawing.Size(1, 0);
            this.VarPanel.ResumeLayout(false);
            this.VarPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
    /// <summary>
    /// A RadioButton that carries its item's double value next to its caption.
    /// </summary>
    class TDoubleRadioButton : RadioButton
    {
        public double Value;

        public TDoubleRadioButton(double _Value)
        {
            this.Value = _Value;
        }
    }
}
