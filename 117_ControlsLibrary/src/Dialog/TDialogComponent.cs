using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Equations4;

namespace ControlsLibrary
{
    /// <summary>
    /// Base of every component of an input dialog (inputs, containers, libraries): the dialog it
    /// belongs to, its id, its texts in the calculation's languages, its size rules, and its
    /// saving to the dialog XML. A component is saved as an element named after its class with
    /// the common attributes (ID, Name, position, size, dock, colours, font, padding); its
    /// subclass adds its own. LoadChilds makes the components of an element's children again,
    /// through each class's (TDialog, XmlNode, Control[, XmlDocument]) constructor.
    /// </summary>
    [ToolboxItem(false)]
    public class TDialogComponent : UserControl
    {
        TDialog _Dialog;
        bool _Selected;
        string _BGImage = "";
        /// <summary>The component's own visibility (Visible is false too while a parent, such as a tab not in front, is hidden).</summary>
        bool OwnVisible = true;

        /// <summary>The dialog the component belongs to.</summary>
        public TDialog Dialog { get { return _Dialog; } set { _Dialog = value; } }

        [SDF, Category("Data"), Browsable(true)]
        public int ComponentID { get; set; }

        /// <summary>The component's texts, one per language (captions, items joined by '|').</summary>
        [Browsable(false)]
        public string[] Texts { get; set; } = new[] { "" };

        /// <summary>Whether the texts go to translation (saved with their TranslateID).</summary>
        [SDF, Category("Data"), Browsable(true)]
        public bool Translate { get; set; }

        /// <summary>The component sizes itself to its content in width or height.</summary>
        [SDF, Category("Size"), Browsable(true)]
        public bool AutoWidth { get; set; } = true;

        [SDF, Category("Size"), Browsable(true)]
        public bool AutoHeight { get; set; } = true;

        /// <summary>Whether the dialog designer has the component selected (drawn with a frame).</summary>
        [Browsable(false)]
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; Invalidate(); }
        }

        /// <summary>Set while code changes the shown values, so the changes are not taken as input.</summary>
        protected bool IgnoreChanges;

        /// <summary>The preferred size once computed; null when it must be computed again.</summary>
        protected Size? _PrefferedSize;

        /// <summary>What identifies the component's values in a values file: its name by default.</summary>
        public virtual string Identifier { get { return Name; } }

        /// <summary>The background image, by its name in the calculation's image library.</summary>
        [SDF, Category("Appearance"), Browsable(true)]
        public virtual string BGImage
        {
            get { return _BGImage; }
            set
            {
                _BGImage = value ?? "";
                BackgroundImage = _BGImage != "" && Dialog?.MasterCLC != null && Dialog.MasterCLC.ParentCalc.Images.TryGetValue(_BGImage, out TCalculationImage I) ? I.Image : null;
                BackgroundImageLayout = ImageLayout.Stretch;
            }
        }

        public TDialogComponent()
        {
            InitializeComponent();
        }

        public TDialogComponent(TDialog Dialog) : this()
        {
            this.Dialog = Dialog;
            if (Dialog?.MasterCLC != null)
                Texts = Enumerable.Repeat("", Math.Max(1, Dialog.MasterCLC.LangCount)).ToArray();
        }

        /// <summary>Reads the common attributes that SaveToXML wrote; the parent adds the component.</summary>
        public TDialogComponent(TDialog Dialog, XmlNode N, Control _Parent) : this(Dialog)
        {
            string A(string Name) { return N.Attributes[Name]?.Value; }
            if (A("ID") != null) ComponentID = CF.StrToInt(A("ID"));
            if (A("Name") != null) Name = A("Name");
            if (A("Dock") != null) Dock = (DockStyle)CF.StrToInt(A("Dock"));
            if (A("Anchor") != null) Anchor = (AnchorStyles)CF.StrToInt(A("Anchor"));
            if (A("Left") != null) Location = new Point(CF.StrToInt(A("Left")), CF.StrToInt(A("Top")));
            if (A("Width") != null) Size = new Size(CF.StrToInt(A("Width")), CF.StrToInt(A("Height")));
            if (A("AutoWidth") != null) AutoWidth = CF.StrToBool(A("AutoWidth"));
            if (A("AutoHeight") != null) AutoHeight = CF.StrToBool(A("AutoHeight"));
            if (A("BackColor") != null) BackColor = Color.FromArgb(CF.StrToInt(A("BackColor")));
            if (A("ForeColor") != null) ForeColor = Color.FromArgb(CF.StrToInt(A("ForeColor")));
            if (A("Font") != null) Font = CF.StrToFont(A("Font"));
            if (A("Padding") != null) Padding = StrToPadding(A("Padding"));
            if (A("Visible") != null) Visible = CF.StrToBool(A("Visible"));
            if (A("TabIndex") != null) TabIndex = CF.StrToInt(A("TabIndex"));
            if (A("BGImage") != null) BGImage = A("BGImage");
            if (N["Texts"] != null) Translate = N["Texts"].Attributes["TranslateID"] != null;
        }

        protected virtual void InitializeComponent() { }

        protected override void SetVisibleCore(bool value)
        {
            OwnVisible = value;
            base.SetVisibleCore(value);
        }

        /// <summary>Shows the texts of a language (index into Texts).</summary>
        internal virtual void SetLanguage(int NewLanguage) { }

        /// <summary>Shows the values of the calculation again.</summary>
        internal virtual void UpdateContent() { }

        /// <summary>Writes the component as a child element of ParentElement and returns it.</summary>
        public virtual XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext)
        {
            XmlElement E = (XmlElement)ParentElement.AppendChild(ParentElement.OwnerDocument.CreateElement(GetType().Name));
            E.SetAttribute("ID", CF.IntToStr(ComponentID));
            E.SetAttribute("Name", Name);
            E.SetAttribute("Dock", CF.IntToStr((int)Dock));
            E.SetAttribute("Anchor", CF.IntToStr((int)Anchor));
            E.SetAttribute("Left", CF.IntToStr(Left));
            E.SetAttribute("Top", CF.IntToStr(Top));
            E.SetAttribute("Width", CF.IntToStr(Width));
            E.SetAttribute("Height", CF.IntToStr(Height));
            E.SetAttribute("AutoWidth", CF.BoolToStr(AutoWidth));
            E.SetAttribute("AutoHeight", CF.BoolToStr(AutoHeight));
            E.SetAttribute("BackColor", CF.IntToStr(BackColor.ToArgb()));
            E.SetAttribute("ForeColor", CF.IntToStr(ForeColor.ToArgb()));
            E.SetAttribute("Font", CF.FontToStr(Font));
            E.SetAttribute("Padding", PaddingToStr(Padding));
            E.SetAttribute("Visible", CF.BoolToStr(OwnVisible));
            E.SetAttribute("TabIndex", CF.IntToStr(TabIndex));
            if (BGImage != "") E.SetAttribute("BGImage", BGImage);
            return E;
        }

        /// <summary>Writes the values the user entered (by Identifier) into a values node.</summary>
        public virtual void SaveValuesToXML(XmlNode ValuesNode) { }

        /// <summary>Takes the values of a node that SaveValuesToXML wrote.</summary>
        public virtual void LoadValuesFromXML(XmlNode N) { }

        /// <summary>Tells the dialog that the user changed a value.</summary>
        protected void OnInputChanged()
        {
            if (!IgnoreChanges) Dialog?.OnInputChanged(this, EventArgs.Empty);
        }

        /// <summary>The designer marks a selected component with a dashed frame.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Selected)
                using (Pen P = new Pen(Color.Blue) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    e.Graphics.DrawRectangle(P, 0, 0, Width - 1, Height - 1);
        }

        /// <summary>
        /// Makes the component of each child element of N (named after its class, in this
        /// library or in any loaded assembly) and adds it to Parent, in the saved order. An
        /// element of an unknown name is left out.
        /// </summary>
        public static void LoadChilds(XmlNode N, XmlDocument TransDoc, Control Parent, TDialog Dialog)
        {
            foreach (XmlNode C in N.ChildNodes)
            {
                Type T = FindComponentType(C.Name);
                if (T == null) continue;
                ConstructorInfo CI4 = T.GetConstructor(new[] { typeof(TDialog), typeof(XmlNode), typeof(Control), typeof(XmlDocument) });
                ConstructorInfo CI3 = T.GetConstructor(new[] { typeof(TDialog), typeof(XmlNode), typeof(Control) });
                TDialogComponent DC;
                try
                {
                    DC = CI4 != null ? (TDialogComponent)CI4.Invoke(new object[] { Dialog, C, Parent, TransDoc })
                       : CI3 != null ? (TDialogComponent)CI3.Invoke(new object[] { Dialog, C, Parent }) : null;
                }
                catch (TargetInvocationException E) { throw E.InnerException; }
                if (DC == null) continue;
                Parent.Controls.Add(DC);
                Parent.Controls.SetChildIndex(DC, Parent.Controls.Count - 1);
            }
        }

        static Type FindComponentType(string Name)
        {
            Type T = typeof(TDialogComponent).Assembly.GetType("ControlsLibrary." + Name);
            if (T != null) return T;
            foreach (Assembly A in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    T = A.GetTypes().FirstOrDefault(X => X.Name == Name && typeof(TDialogComponent).IsAssignableFrom(X));
                    if (T != null) return T;
                }
                catch (ReflectionTypeLoadException) { }
            }
            return null;
        }

        /// <summary>A padding as "Left;Top;Right;Bottom".</summary>
        public static string PaddingToStr(Padding P)
        {
            return P.Left + ";" + P.Top + ";" + P.Right + ";" + P.Bottom;
        }

        public static Padding StrToPadding(string S)
        {
            int[] V = S.Split(';').Select(CF.StrToInt).ToArray();
            return new Padding(V[0], V[1], V[2], V[3]);
        }

        /// <summary>Applies the component's localized resources to its child controls, down the tree.</summary>
        protected void ApplyResourceToControl(ComponentResourceManager Res, Control Control, CultureInfo CI)
        {
            foreach (Control C in Control.Controls)
            {
                ApplyResourceToControl(Res, C, CI);
                if (!string.IsNullOrEmpty(C.Name)) Res.ApplyResources(C, C.Name, CI);
            }
        }
    }
}
