/*
 * A dialog container with an optional caption bar. TopPanel holds a plus/minus toggle and a
 * caption label, and MainPanel hosts the child components. MainPanel can also paint a TGraphics
 * object, which is created on first access. Setting Collapsible shows the bar, and clicking the
 * toggle flips Collapsed, which hides MainPanel and resizes the control to its preferred size. The
 * XML constructor loads the children first, then the colours, then Collapsed (honoured only when
 * Collapsible), then the captions or empty fallbacks, and finally the padding. SaveToXML mirrors
 * this and appends the children last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Equations4;
using Equations4.DynamicGraphics;


namespace ControlsLibrary {
  public class TPanel : TDialogContainer {
    bool _Collapsible = false;
    /// <summary>
    /// Remains null until the Graphics getter is first read; UpdateContent and MainPanel_Paint test
    /// this field rather than the property, so they never create the object.
    /// </summary>
    TGraphics _Graphics = null;

    [SDF, Category("Appearance"), Browsable(true)]
    public bool Collapsible {
      get { return _Collapsible; }
      // The caption bar is visible exactly when the panel is collapsible.
      set { TopPanel.Visible = _Collapsible = value; }
    }

    [SDF, Category("Appearance")]
    public Color CaptionBGColor {
      get { return TopPanel.BackColor; }
      set { TopPanel.BackColor = value; }
    }

    [SDF, Category("Appearance")]
    public Color CaptionColor {
      get { return PanelPlusMinus.ForeColor; }
      // One colour is used for both the toggle glyph and the caption label; the getter reads it
      // back from the toggle.
      set { PanelPlusMinus.ForeColor = EL_Caption.ForeColor = value; }
    }

    [SDF, Category("Appearance"), Browsable(true)]
    public override Font Font {
      // The font applies only to the caption label, not to the children.
      get { return EL_Caption.Font; }
      set { EL_Caption.Font = value; }
    }

    [SDF, Category("Appearance"), Browsable(true)]
    public new String Text {
      get { return EL_Caption.Text; }
      set { EL_Caption.Text = value; Texts[0] = value; }
    }

    [SDF, Category("Appearance"), Browsable(true)]
    public new Padding Padding {
      get { return MainPanel.Padding; }
      set { MainPanel.Padding = value; }
    }

    public TGraphics Graphics {
      get {
        // Built from the image collection of the parent calc of the dialog's master calc instance.
        if (null == _Graphics) _Graphics = new TGraphics(((TCalcInstance)Dialog.MasterCLC).ParentCalc.Images);
        return _Graphics;
      }
    }
    
    bool _Collapsed = false;
    private bool Collapsed {
      get { return _Collapsed; }
      set {
        _Collapsed = value;
        MainPanel.Visible = !value;
        // Repaints the toggle so that it switches between plus and minus.
        PanelPlusMinus.Invalidate();
        
        // Resizing here applies GetPreferredSize, which leaves out MainPanel's height while the
        // panel is collapsed.
        this.Size = this.PreferredSize;
      }
    }

    public TPanel(TDialog Dialog) : base(Dialog) {
      this.AutoHeight = false;
      this.AutoWidth = false;
      this.Width = 200;
      this.Height = 200;
    }

    public TPanel(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent) {
      //   this>TopPanel>EL_Caption
      //   this>TopPanel>PanelPlusMinus
      //   this>MainPanel

      TDialogComponent.LoadChilds(N, TransDoc, this.MainPanel, Dialog);

      if (null != N.Attributes["Collapsible"]) Collapsible = CF.StrToBool(N.Attributes["Collapsible"].Value);
      if (null != N.Attributes["CaptionBGColor"]) this.CaptionBGColor = Color.FromArgb(CF.StrToInt(N.Attributes["CaptionBGColor"].Value));
      if (null != N.Attributes["CaptionColor"]) this.CaptionColor = Color.FromArgb(CF.StrToInt(N.Attributes["CaptionColor"].Value));
      // Read after Collapsible because the value is ANDed with it; on a non-collapsible panel,
      // content can never start hidden.
      if (null != N.Attributes["Collapsed"]) Collapsed = Collapsible && CF.StrToBool(N.Attributes["Collapsed"].Value);
      if (null != N["Texts"]) Texts = CF.LoadTranslatesFromXml(N["Texts"], TransDoc);
      else {
        // Without a Texts element, one empty caption per language is created so that SetLanguage
        // can index any language.
        this.Texts = new string[((TCalcInstance)this.Dialog.MasterCLC).LangCount];
        for (int i = 0; i < this.Texts.Length; i++) Texts[i] = "";
      }
      if (null != N.Attributes["Padding"]) {
        this.Padding = TDialogComponent.StrToPadding(N.Attributes["Padding"].Value);
        // The spacing then lives only on MainPanel and not on the outer control.
        base.Padding = new Padding(0);
      }
    }

    public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext) {
      XmlElement E = base.SaveToXML(ParentElement, SaveContext);

      E.SetAttribute("Collapsible", CF.BoolToStr(this.Collapsible));
      E.SetAttribute("CaptionBGColor", CF.IntToStr(this.CaptionBGColor.ToArgb()));
      E.SetAttribute("CaptionColor", CF.IntToStr(this.CaptionColor.ToArgb()));
      // Saves the current state, but loading ignores it unless Collapsible is also true.
      E.SetAttribute("Collapsed", CF.BoolToStr(this.Collapsed));
      E.SetAttribute("Padding", TDialogComponent.PaddingToStr(this.Padding));
      CF.SaveTranslatesToXml(E.AppendChild(E.OwnerDocument.CreateElement("Texts")), Translate, "DIALOG_" + ComponentID.ToString("000000"), Texts);

      foreach (Control T in this.MainPanel.Controls) (T as TDialogComponent).SaveToXML(E, SaveContext);

      return E;
    }
    
    internal override void SetLanguage(int NewLanguage) {
      EL_Caption.Text = Texts[NewLanguage];
    }

    public override Size GetPreferredSize(Size proposedSize) {
      int W = (this.AutoWidth) ? MainPanel.PreferredSize.Width + this.Padding.Left + this.Padding.Right : this.Width;
      // Padding here is MainPanel's padding. Example with AutoHeight and padding 3+3: a
      // collapsible panel with a 20 px bar and a 100 px content height gives 6+20+102=128 when
      // expanded, and 26 when collapsed.
      int H = this.Padding.Top + this.Padding.Bottom;
      if (this.AutoHeight) {
        if (Collapsible) H += TopPanel.Height;
        if (!Collapsed) H += MainPanel.PreferredSize.Height + 2;
      } else {
        H = this.Height;
      }
      return new Size(W, H);
    }

    /// <summary>
    /// Always MainPanel, so new components go into the content area and never into the caption bar.
    /// </summary>
    public override Control GetParentAt(Point P) { return this.MainPanel; }

    internal override void UpdateContent() {
      base.UpdateContent();
      // Content is repainted only when a graphics object already exists.
      if (null != _Graphics) MainPanel.Invalidate();
    }

    private void PlusMinus_Click(object sender, EventArgs e) { this.Collapsed = !this.Collapsed; }

    private void PlusMinus_Paint(object sender, PaintEventArgs e) {
      Pen Pn = new Pen(this.CaptionColor, 1);
      float x = (float)(e.ClipRectangle.Left + 5);
      // Vertically centres the 10 px box; a 20 px clip height gives y 5.
      float y = (float)(e.ClipRectangle.Height / 2 - 5);
      e.Graphics.DrawLines(Pn, CF.GetRoundedRectangle(x, y, 10, 10, 2));
      // The horizontal stroke is always drawn (minus); a vertical stroke is added when collapsed,
      // turning it into a plus.
      e.Graphics.DrawLine(Pn, x + 2, y + 5, x + 8, y + 5);
      if (Collapsed) e.Graphics.DrawLine(Pn, x + 5, y + 2, x + 5, y + 8);
    }

    private void MainPanel_Paint(object sender, PaintEventArgs e) {
      // GetSize runs before Draw on every paint, each time with MainPanel's current size.
      if (null != this._Graphics) {
        ((IInternalGraphics)Graphics).GetSize(e.Graphics, this.MainPanel.Width, this.MainPanel.Height);
        ((IInternalGraphics)Graphics).Draw(e.Graphics, this.MainPanel.Width, this.MainPanel.Height);

      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void InitializeComponent() {
      this.MainPanel = new System.Windows.Forms.Panel();
      this.EL_Caption = new ControlsLibrary.TExtendedLabel();
      this.TopPanel = new System.Windows.Forms.Panel();
      this.PanelPlusMinus = new System.Windows.Forms.Panel();
      this.TopPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // MainPanel
      // 
      this.MainPanel.AutoScroll = true;
      this.MainPanel.AutoSize = true;
      this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MainPanel.Location = new System.Drawing.Point(0, 20);
      this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
      this.MainPanel.Name = "MainPanel";
      this.MainPanel.Size = new System.Drawing.Size(0, 0);
      this.MainPanel.TabIndex = 0;
      this.MainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainPanel_Paint);
      // 
      // EL_Caption
      // 
      this.EL_Caption.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
      this.EL_Caption.AutoHeight = true;
      this.EL_Caption.AutoSize = true;
      this.EL_Caption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.EL_Caption.AutoWidth = true;
      this.EL_Caption.Dock = System.Windows.Forms.DockStyle.Fill;
      this.EL_Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.EL_Caption.Location = new System.Drawing.Point(20, 0);
      this.EL_Caption.MinimumSize = new System.Drawing.Size(0, 20);
      this.EL_Caption.Name = "EL_Caption";
      this.EL_Caption.Padding = new System.Windows.Forms.Padding(0, 2, 0, 5);
      this.EL_Caption.Size = new System.Drawing.Size(0, 20);
      this.EL_Caption.TabIndex = 0;
      // 
      // TopPanel
      // 
      this.TopPanel.AutoSize = true;
      this.TopPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.TopPanel.Controls.Add(this.EL_Caption);
      this.TopPanel.Controls.Add(this.PanelPlusMinus);
      this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.TopPanel.Location = new System.Drawing.Point(0, 0);
      this.TopPanel.Margin = new System.Windows.Forms.Padding(0);
      this.TopPanel.Name = "TopPanel";
      this.TopPanel.Size = new System.Drawing.Size(0, 20);
      this.TopPanel.TabIndex = 3;
      this.TopPanel.Visible = false;
      // 
      // PanelPlusMinus
      // 
      this.PanelPlusMinus.AutoScroll = true;
      this.PanelPlusMinus.AutoSize = true;
      this.PanelPlusMinus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.PanelPlusMinus.Dock = System.Windows.Forms.DockStyle.Left;
      this.PanelPlusMinus.Location = new System.Drawing.Point(0, 0);
      this.PanelPlusMinus.Margin = new System.Windows.Forms.Padding(0);
      this.PanelPlusMinus.MinimumSize = new System.Drawing.Size(20, 20);
      this.PanelPlusMinus.Name = "PanelPlusMinus";
      this.PanelPlusMinus.Size = new System.Drawing.Size(20, 20);
      this.PanelPlusMinus.TabIndex = 3;
      this.PanelPlusMinus.Click += new System.EventHandler(this.PlusMinus_Click);
      this.PanelPlusMinus.Paint += new System.Windows.Forms.PaintEventHandler(this.PlusMinus_Paint);
      // 
      // TPanel
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.MainPanel);
      this.Controls.Add(this.TopPanel);
      this.Name = "TPanel";
      this.Size = new System.Drawing.Size(0, 20);
      this.TopPanel.ResumeLayout(false);
      this.TopPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.ComponentModel.IContainer components;
    private TExtendedLabel EL_Caption;
    internal System.Windows.Forms.Panel MainPanel;
    private System.Windows.Forms.Panel TopPanel;
    internal System.Windows.Forms.Panel PanelPlusMinus;
  }
}
