/*
 * Simple dialog parts built on the dialog's component and input classes: a label with a text per
 * language, inputs for text and for yes/no variables, and a picture from the calculation's images.
 * Each wraps one standard control docked inside itself. Each saves its settings into the dialog's
 * XML and restores them in a second constructor that reads the node. TSimpleInput shares the
 * layout of description, variable name and editor. Its subclasses only supply the editor, read it
 * into the variable through ReadValue, and write the variable back in UpdateContent, using
 * IgnoreChanges so that writing the editor does not count as user input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Equations4;

namespace ControlsLibrary
{
    /// <summary>A text of the dialog, in every language, with sub- and superscripts.</summary>
    public class TLabel : TDialogComponent
    {
        TExtendedLabel L;

        [SDF, Category("Appearance"), Browsable(true)]
        public new string Text
        {
            get { return L.Text; }
            // The text set here becomes the first language's text, and the size follows it.
            set { Texts[0] = L.Text = value; Size = PreferredSize; }
        }

        [SDF, Category("Appearance"), Browsable(true)]
        public override Font Font
        {
            get { return L.Font; }
            set { L.Font = value; Size = PreferredSize; }
        }

        [SDF, Category("Appearance"), Browsable(true)]
        public ContentAlignment Alignment { get { return L.Alignment; } set { L.Alignment = value; L.Invalidate(); } }

        public TLabel(TDialog Dialog) : base(Dialog) { Text = "Label"; }

        public TLabel(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent)
        {
            // The texts come from the translation document, so the first language is shown without
            // resizing.
            Texts = CF.LoadTranslatesFromXml(N["Texts"], TransDoc);
            if (N.Attributes["Align"] != null) Alignment = (ContentAlignment)CF.StrToInt(N.Attributes["Align"].Value);
            L.Text = Texts[0];
        }

        protected override void InitializeComponent()
        {
            L = new TExtendedLabel { Dock = DockStyle.Fill };
            Controls.Add(L);
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("Align", CF.IntToStr((int)Alignment));
            // The translation key uses the component's ID padded to six digits, for example ID 42
            // gives "DIALOG_000042".
            CF.SaveTranslatesToXml(E.AppendChild(E.OwnerDocument.CreateElement("Texts")), Translate, "DIALOG_" + ComponentID.ToString("000000"), Texts);
            return E;
        }

        internal override void SetLanguage(int NewLanguage)
        {
            // A missing or empty text falls back to the first language's text. For example,
            // language 2 with only two texts shows Texts[0].
            L.Text = NewLanguage < Texts.Length && Texts[NewLanguage] != "" ? Texts[NewLanguage] : Texts[0];
            if (AutoWidth || AutoHeight) Size = PreferredSize;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size S = L.GetPreferredSize(proposedSize);
            // Only the dimensions set to auto follow the text; the others keep the current size.
            return new Size(AutoWidth ? S.Width + Padding.Horizontal : Width, AutoHeight ? S.Height + Padding.Vertical : Height);
        }

        public override string ToString() { return "Label (" + Text + ")"; }
    }

    /// <summary>
    /// Base of the inputs that show a variable's description and name beside their editor: the
    /// description on the left, the name and the editor on the right.
    /// </summary>
    public abstract class TSimpleInput : TInput
    {
        protected Label L_Description, L_VarName;
        protected Panel VarPanel;

        [SDF, Category("Appearance"), Browsable(true)]
        public override Font Font
        {
            get { return L_Description.Font; }
            // The editor takes the same font as both labels, so all three parts change together.
            set { L_Description.Font = L_VarName.Font = Editor.Font = value; }
        }

        /// <summary>
        /// Subclasses create their editor on first access, so InitializeComponent here creates it.
        /// </summary>
        protected abstract Control Editor { get; }

        protected TSimpleInput(TDialog Dialog) : base(Dialog) { Width = 300; }
        protected TSimpleInput(TDialog Dialog, XmlNode N, Control _Parent) : base(Dialog, N, _Parent) { }

        protected override void InitializeComponent()
        {
            // The parts get their own font first: the component shows its font through them.
            L_Description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true, Font = DefaultFont };
            L_VarName = new Label { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleRight, AutoSize = false, Width = 60, Font = DefaultFont };
            Editor.Font = DefaultFont;
            VarPanel = new Panel { Dock = DockStyle.Right, Width = 160 };
            Editor.Dock = DockStyle.Fill;
            VarPanel.Controls.Add(Editor);
            VarPanel.Controls.Add(L_VarName);
            Controls.Add(L_Description);
            Controls.Add(VarPanel);
            Height = 24;
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("VarName", Variable != null ? Variable.Name : "");
            return E;
        }

        internal override void SetLanguage(int NewLanguage)
        {
            L_Description.Text = Variable != null ? Variable.GetDescription(NewLanguage) : "";
            L_VarName.Text = Variable != null ? Variable.Name : "";
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // For example, a description 120 pixels wide gives 120 + 160 + 20 = 300.
            int W = TextRenderer.MeasureText(L_Description.Text, Font).Width + VarPanel.Width + 20;
            // The height is the taller of one line of text plus 8 and the editor's own preferred
            // height.
            int H = Math.Max(TextRenderer.MeasureText("X", Font).Height + 8, Editor.PreferredSize.Height);
            return new Size(AutoWidth ? W + Padding.Horizontal : Width, AutoHeight ? H + Padding.Vertical : Height);
        }
    }

    /// <summary>A text input of a string variable.</summary>
    public class TStringInput : TSimpleInput
    {
        TextBox TB;
        protected override Control Editor { get { return TB ?? (TB = new TextBox()); } }

        public TStringInput(TDialog Dialog) : base(Dialog) { }
        public TStringInput(TDialog Dialog, XmlNode N, Control _Parent) : base(Dialog, N, _Parent) { }

        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            TB.Validated += (s, e) => ReadValue();
            TB.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { ReadValue(); e.SuppressKeyPress = true; } };
        }

        protected override void ReadValue()
        {
            // An unchanged text is not written back, so leaving the box without an edit raises no
            // input change.
            if (Variable == null || IgnoreChanges || Equals(VariableValue, TB.Text)) return;
            VariableValue = TB.Text;
            OnInputChanged();
        }

        internal override void UpdateContent()
        {
            if (Variable == null) return;
            IgnoreChanges = true;
            // Convert.ToString turns a null value into an empty text.
            TB.Text = Convert.ToString(VariableValue);
            IgnoreChanges = false;
        }

        public override string ToString() { return "String input (" + (Variable != null ? Variable.Name : " ") + ")"; }
    }

    /// <summary>A yes/no input of a bool variable.</summary>
    public class TCheckBox : TSimpleInput
    {
        CheckBox CB;
        protected override Control Editor { get { return CB ?? (CB = new CheckBox { CheckAlign = ContentAlignment.MiddleLeft }); } }

        public TCheckBox(TDialog Dialog) : base(Dialog) { }
        public TCheckBox(TDialog Dialog, XmlNode N, Control _Parent) : base(Dialog, N, _Parent) { }

        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            CB.CheckedChanged += (s, e) => ReadValue();
        }

        public bool Checked { get { return CB.Checked; } set { CB.Checked = value; } }

        protected override void ReadValue()
        {
            if (Variable == null || IgnoreChanges) return;
            VariableValue = CB.Checked;
            OnInputChanged();
        }

        internal override void UpdateContent()
        {
            if (Variable == null) return;
            IgnoreChanges = true;
            // IgnoreChanges stops the CheckedChanged handler from writing the value straight back.
            // Convert.ToBoolean gives false for null.
            CB.Checked = Convert.ToBoolean(VariableValue);
            IgnoreChanges = false;
        }

        public override string ToString() { return "Check box (" + (Variable != null ? Variable.Name : " ") + ")"; }
    }

    /// <summary>An image of the calculation's library shown in the dialog.</summary>
    public class TPictureBox : TDialogComponent
    {
        PictureBox PB;
        string _ImageName = "";

        [SDF, Category("Appearance"), Browsable(true)]
        public string ImageName
        {
            get { return _ImageName; }
            set
            {
                _ImageName = value ?? "";
                // The image is looked up by name in the calculation's images. An empty name, no
                // calculation or an unknown name leaves no image.
                PB.Image = _ImageName != "" && Dialog?.MasterCLC != null && Dialog.MasterCLC.ParentCalc.Images.TryGetValue(_ImageName, out TCalculationImage I) ? I.Image : null;
                // Resizing to the image needs both an image and AutoWidth.
                if (PB.Image != null && AutoWidth) Size = PreferredSize;
            }
        }

        [SDF, Category("Appearance"), Browsable(true)]
        public PictureBoxSizeMode SizeMode { get { return PB.SizeMode; } set { PB.SizeMode = value; } }

        public TPictureBox(TDialog Dialog) : base(Dialog) { Size = new Size(100, 100); }

        public TPictureBox(TDialog Dialog, XmlNode N, Control _Parent) : base(Dialog, N, _Parent)
        {
            if (N.Attributes["SizeMode"] != null) SizeMode = (PictureBoxSizeMode)CF.StrToInt(N.Attributes["SizeMode"].Value);
            // SizeMode is set before the image, so a resize from the image uses the saved mode.
            ImageName = N.Attributes["Image"]?.Value ?? "";
        }

        protected override void InitializeComponent()
        {
            PB = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(PB);
        }

        public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("Image", ImageName);
            E.SetAttribute("SizeMode", CF.IntToStr((int)SizeMode));
            return E;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Without an image the current size is kept. With one, each auto dimension takes the
            // image's pixel size plus padding.
            return PB.Image == null ? Size : new Size(AutoWidth ? PB.Image.Width + Padding.Horizontal : Width, AutoHeight ? PB.Image.Height + Padding.Vertical : Height);
        }

        public override string ToString() { return "Picture (" + ImageName + ")"; }
    }
}
