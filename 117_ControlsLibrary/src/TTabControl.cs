/*
 * Hosts dialog components on the pages of an owned TExtTabControl and keeps page styling, captions
 * and XML in step with it. The Pages setter appends pages, hooks their mouse and drag events back
 * into this control's own handlers, and copies colour and background onto them. BackColor, BGImage
 * and Padding likewise push their values to every page. Loading builds the pages from Tabs nodes
 * before their child components are loaded into them. Saving writes one Tab node per page with its
 * caption and components, while the captions per language live pipe-joined in Texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Equations4;

namespace ControlsLibrary
{
    public class TTabControl : TDialogContainer
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Inner tab control that holds the pages; most appearance properties just forward to it.
        /// </summary>
        private TExtTabControl TabCtrl;
        #region --- Properties ---

        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public TabPage[] Pages
        {
            set
            {
                for (int i = 0; i < value.Length; i++)
                {
                    // A page already present is removed and re-added, which moves it to the end so
                    // the given order wins; pages not in value are kept.
                    if (TabCtrl.TabPages.Contains(value[i])) TabCtrl.TabPages.Remove(value[i]);
                    TabCtrl.TabPages.Add(value[i]);
                }
                foreach (TabPage P in TabCtrl.TabPages)
                {
                    // Detaching first keeps each handler attached once, since this loop runs over
                    // every page each time the setter is called.
                    P.MouseMove -= new MouseEventHandler(Page_MouseMove);
                    P.MouseDown -= new MouseEventHandler(Page_MouseDown);
                    P.MouseUp -= new MouseEventHandler(Page_MouseUp);
                    P.DragOver -= new DragEventHandler(Page_DragOver);
                    P.MouseMove += new MouseEventHandler(Page_MouseMove);
                    P.MouseDown += new MouseEventHandler(Page_MouseDown);
                    P.MouseUp += new MouseEventHandler(Page_MouseUp);
                    P.DragOver += new DragEventHandler(Page_DragOver);
                    P.AllowDrop = true;
                    P.AutoScroll = true;
                    // Pages take the colour and image current at this moment, so later changes
                    // must reach each page again, as BackColor and BGImage do.
                    P.BackColor = BackColor;
                    P.BackgroundImageLayout = ImageLayout.Stretch;
                    P.BackgroundImage = BackgroundImage;                    
                }
                // Language 0 captions are refreshed from the pages only when Constants.App is
                // eApplication.Equations.
                if (Constants.App == eApplication.Equations)
                {
                    Texts[0] = String.Join("|", TabCtrl.TabPages.Cast<TabPage>().Select(P => P.Text));
                }
            }
            get { return TabCtrl.TabPages.Cast<TabPage>().ToArray(); }
        }

        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public Color BackColor
        {
            set 
            { 
                // The colour goes to the inner control and to each page, since the pages paint
                // their own background.
                TabCtrl.BackColor = value;
                foreach (TabPage P in Pages)
                {
                    P.BackColor = value;
                }
            }
            get { return TabCtrl.BackColor; }
        }

        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public Color SelectedTabColor
        {
            set
            {
                TabCtrl.SelectedColor = value;

            }
            get { return TabCtrl.SelectedColor; }
        }

        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public Color TabBGColor
        {
            set
            {
                TabCtrl.TabBGColor = value;

            }
            get { return TabCtrl.TabBGColor; }
        }

        public override string BGImage
        {
            set
            {
                // The base stores the image, and each page then gets the resulting
                // BackgroundImage.
                base.BGImage = value;
                foreach (TabPage P in Pages)
                {
                    P.BackgroundImage = BackgroundImage;
                }
            }
            get { return base.BGImage; }
        }

        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public Size TabSize
        {
            set
            {
                // An empty size returns the tabs to automatic widths, and any other size sets
                // every tab to that size.
                TabCtrl.SizeMode = value.IsEmpty ? TabSizeMode.Normal : TabSizeMode.Fixed;
                TabCtrl.ItemSize = value;
            }
            get
            {
                // Reports Empty unless sizes are fixed, which SaveToXML mirrors by writing ItemW
                // and ItemH only in Fixed mode.
                if (TabCtrl.SizeMode != TabSizeMode.Fixed) return Size.Empty;
                return TabCtrl.ItemSize;
            }
        }

        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public TabAlignment Alignment
        {
            set
            {
                TabCtrl.Alignment = value;
            }
            get { return TabCtrl.Alignment; }
        }


        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public override System.Drawing.Font Font
        {
            get { return TabCtrl.Font; }
            set { TabCtrl.Font = value; }
        }


        /// <summary>
        /// Padding lives on the pages rather than the container: the getter reads the first page,
        /// or zero when there are none, and the setter writes every page.
        /// </summary>
        [SDF()]
        [Category("Appearance")]
        [Browsable(true)]
        public Padding Padding { get => Pages.Length > 0 ? Pages[0].Padding : new Padding(0); set { foreach (var P in Pages) P.Padding = value; } }
        #endregion
        #region --- Methods ---

        public TTabControl(TDialog Dialog) : base(Dialog)
        {
            // The default component starts with two pages; BackColor is set afterwards so both
            // pages turn white.
            this.Pages = new TabPage[2] { new TabPage("Page 1"), new TabPage("Page 2") };
            this.BackColor = Color.White;
        }
        public TTabControl(TDialog Dialog, System.Xml.XmlNode N, Control _Parent, XmlDocument TransDoc): base(Dialog, N, _Parent) //LoadFromXml
        {
            // Texts loads first, and the Pages setter below may overwrite language 0 with the
            // captions from the Tab nodes.
            Texts = CF.LoadTranslatesFromXml((System.Xml.XmlNode)N["Texts"], TransDoc);
            
            // Pages get their captions from each Tab node's Text attribute and are attached
            // through Pages before LoadChilds, so the children load into pages already inside
            // TabCtrl.
            TabPage[] _Pages = new TabPage[N["Tabs"].ChildNodes.Count];
            for (int i = 0; i < N["Tabs"].ChildNodes.Count; i++)
            {
                _Pages[i]= new TabPage(N["Tabs"].ChildNodes[i].Attributes["Text"].Value);
            }
            Pages = _Pages;
            for (int i = 0; i < N["Tabs"].ChildNodes.Count; i++)
            {
                LoadChilds((N["Tabs"].ChildNodes[i]), TransDoc, _Pages[i], Dialog);
            }
            // Set after the pages exist, so every page receives the stored colour.
            BackColor = Color.FromArgb(CF.StrToInt(N.Attributes["BackColor"].Value));

            // Missing TabBG and SelTab attributes fall back to light gray and white.
            if (N.Attributes["TabBG"] != null) TabBGColor = Color.FromArgb(CF.StrToInt(N.Attributes["TabBG"].Value));
            else TabBGColor = Color.LightGray;
            if (N.Attributes["SelTab"] != null) SelectedTabColor = Color.FromArgb(CF.StrToInt(N.Attributes["SelTab"].Value));
            else SelectedTabColor = Color.White;
            // The selected index is restored only once the pages exist; ItemH is read only when
            // ItemW is present, because SaveToXML writes them together.
            if (N.Attributes["Index"] != null) TabCtrl.SelectedIndex = CF.StrToInt(N.Attributes["Index"].Value);
            if (N.Attributes["ItemW"] != null) this.TabSize = new Size(Convert.ToInt32(N.Attributes["ItemW"].Value), Convert.ToInt32(N.Attributes["ItemH"].Value));
            if (N.Attributes["Alignment"] != null) TabCtrl.Alignment = (System.Windows.Forms.TabAlignment)Convert.ToInt32(N.Attributes["Alignment"].Value);

            if (N.Attributes["Padding"] != null)
            {
                // The padding goes onto the pages, and the container's own padding is zeroed,
                // leaving only the page padding.
                this.Padding = StrToPadding(N.Attributes["Padding"].Value);
                base.Padding= new Padding(0);
            }



        }
        public override System.Xml.XmlElement SaveToXML(System.Xml.XmlElement ParentElement, TSaveContext SaveContext)
        {
            System.Xml.XmlElement E = base.SaveToXML(ParentElement, SaveContext);
            E.SetAttribute("Index", TabCtrl.SelectedIndex.ToString());
            E.SetAttribute("BackColor", BackColor.ToArgb().ToString());
            E.SetAttribute("TabBG", TabBGColor.ToArgb().ToString());
            E.SetAttribute("SelTab", SelectedTabColor.ToArgb().ToString());
            E.SetAttribute("Alignment", CF.IntToStr((int)TabCtrl.Alignment));
            if (TabCtrl.SizeMode == TabSizeMode.Fixed)
            {
                E.SetAttribute("ItemW", TabCtrl.ItemSize.Width.ToString());
                E.SetAttribute("ItemH", TabCtrl.ItemSize.Height.ToString());
            }
            // This is the page padding from this class's Padding property.
            E.SetAttribute("Padding", PaddingToStr(Padding));

            System.Xml.XmlNode TNode = E.AppendChild((System.Xml.XmlNode)E.OwnerDocument.CreateElement("Texts"));
            // Same key scheme as the other components: ID 7 gives DIALOG_000007.
            CF.SaveTranslatesToXml(TNode, Translate, "DIALOG_" + ComponentID.ToString("000000"), Texts);

            System.Xml.XmlNode Node;
            Node = E.AppendChild((System.Xml.XmlNode)E.OwnerDocument.CreateElement("Tabs"));
            foreach (TabPage P in TabCtrl.TabPages)
            {
                // One Tab element per page, in page order, which the loading constructor pairs
                // with the pages by index.
                System.Xml.XmlElement N = Node.AppendChild((System.Xml.XmlNode)E.OwnerDocument.CreateElement("Tab")) as XmlElement;

                N.SetAttribute("Text", P.Text);
                // Every control on a page is taken to be a TDialogComponent and saves itself under
                // its Tab element.
                foreach (var C in P.Controls)
                    ((C as Control) as TDialogComponent).SaveToXML(N, SaveContext);
            }
            return E;
        }
        public override Size GetPreferredSize(Size proposedSize)
        {
            // When auto-sized, the preferred size is the inner control's plus the page padding;
            // otherwise it is the current size, floored at MinimumSize.
            int PW = this.AutoWidth ? this.TabCtrl.PreferredSize.Width + Padding.Left + Padding.Right: this.Width;
            int PH = this.AutoHeight ? this.TabCtrl.PreferredSize.Height + Padding.Top + Padding.Bottom : this.Height;
            return new Size(Math.Max(this.MinimumSize.Width, PW), Math.Max(this.MinimumSize.Height, PH));
        }

        public override Control GetParentAt(Point P)
        {
            // Returns the selected page whatever P is, or the dialog itself when there are no
            // pages.
            if (TabCtrl.TabPages.Count > 0) return this.TabCtrl.SelectedTab; else return this.Dialog;
        }

        internal override void SetLanguage(int NewLanguage)
        {
            // Math.Min tolerates a language with fewer parts than pages (a page added since it was
            // translated). Pages without a part keep their current caption.
            string[] Parts = Texts[NewLanguage].Split(new string[] { "|" }, StringSplitOptions.None);
            for (int i=0; i < Math.Min(TabCtrl.TabPages.Count, Parts.Length); i++)
            {
                TabCtrl.TabPages[i].Text = Parts[i];
            }
        }

        /// <summary>
        /// Page mouse and drag events are re-raised as this control's own, so handlers on the
        /// component see activity on any page.
        /// </summary>
        private void Page_MouseMove(object sender, MouseEventArgs e) { OnMouseMove(e); }
        private void Page_MouseDown(object sender, MouseEventArgs e) { OnMouseDown(e); }
        private void Page_MouseUp(object sender, MouseEventArgs e) { OnMouseUp(e); }
        private void Page_DragOver(object sender, DragEventArgs e) { OnDragOver(e); }
        #endregion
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
            this.TabCtrl = new TExtTabControl();
            this.SuspendLayout();
            // 
            // TabCtrl
            // 
            this.TabCtrl.Dock = DockStyle.Fill;
            // The tabs get their own font: the component shows its font through them.
            this.TabCtrl.Font = DefaultFont;
            this.TabCtrl.Location = new System.Drawing.Point(0, 0);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(150, 150);
            this.TabCtrl.TabIndex = 0;
            // 
            // TTabControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabCtrl);
            this.Name = "TTabControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
