/*
 * A dialog container that draws a titled frame: the caption sits at the top left and a rounded
 * border line runs around the control, broken where the caption is. Child components live in an
 * inner Panel docked to fill the frame. The XML constructor reads the captions for each language,
 * then the border colour and padding, then loads the children into that Panel. SaveToXML writes
 * the same data back, followed by each child's element. The Font setter reserves top padding equal
 * to the caption height so that the children start below the caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Equations4;


namespace ControlsLibrary {
  public class TGroupBox : TDialogContainer {
    Color _BorderColor = Color.LightSteelBlue;
    /// <summary>
    /// Kept in step with _BorderColor by the BorderColor setter; both defaults match.
    /// </summary>
    Pen BorderPen = Pens.LightSteelBlue;

    [SDF, Category("Appearance"), Browsable(true)]
    public new String Text {
      get { return base.Text; }
      set {
        // Texts[0] is the caption for language 0, so editing Text also changes the translation
        // that is saved.
        Texts[0] = base.Text = value;
        this.Invalidate();
      }
    }

    [SDF, Category("Appearance"), Browsable(true)]
    public new Padding Padding {
      // Redirected to the inner Panel so that base.Padding stays reserved for the caption space
      // set by Font.
      get { return Panel.Padding; }
      set { Panel.Padding = value; }
    }

    [SDF, Category("Appearance"), Browsable(true)]
    public override Font Font {
      get { return base.Font; }
      set {
        base.Font = value;
        // An empty caption is measured as "X" so the top padding still fits one line; e.g. a
        // measured height of 15 gives a top padding of 17.
        SizeF S = CF.MeasureText((String.IsNullOrEmpty(Text)) ? "X" : Text, value);
        base.Padding = new Padding(5, (int)S.Height + 2, 5, 5);
        this.Invalidate();
      }
    }

    [SDF, Category("Appearance"), Browsable(true)]
    public Color BorderColor {
      get { return _BorderColor; }
      set {
        _BorderColor = value;
        BorderPen = new Pen(value, 1);
        this.Invalidate();
      }
    }

    public TGroupBox(TDialog Dialog) : base(Dialog) {
      // Text is set before Font so the Font setter measures "GroupBox".
      this.Text = "GroupBox";
      this.Font = new Font("MS Sans Serif", 9, FontStyle.Bold);
      this.AutoHeight = false;
      this.AutoWidth = false;
      this.Width = 200;
      this.Height = 200;
    }

    public TGroupBox(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent) {
      this.Texts = CF.LoadTranslatesFromXml(N["Texts"], TransDoc);
      // base.Text is assigned directly, bypassing the Text setter, so the loaded Texts[0] is not
      // rewritten.
      base.Text = Texts[0];
      
      if (null != N.Attributes["BorderColor"]) this.BorderColor = Color.FromArgb(CF.StrToInt(N.Attributes["BorderColor"].Value));
      if (null != N.Attributes["Padding"]) this.Padding = TDialogComponent.StrToPadding(N.Attributes["Padding"].Value);


      TDialogComponent.LoadChilds(N, TransDoc, this.Panel, Dialog);
    }

    public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext) {
      XmlElement E = base.SaveToXML(ParentElement, SaveContext);

      E.SetAttribute("BorderColor", this.BorderColor.ToArgb().ToString());
      E.SetAttribute("Padding", TDialogComponent.PaddingToStr(this.Padding));
      // Translations are keyed by the six-digit ComponentID, e.g. ID 42 gives "DIALOG_000042".
      CF.SaveTranslatesToXml(E.AppendChild(E.OwnerDocument.CreateElement("Texts")), Translate, "DIALOG_" + ComponentID.ToString("000000"), Texts);


      // Every child is saved nested inside this element, which is the structure LoadChilds reads
      // back into Panel.
      foreach (Control T in this.Panel.Controls)
        (T as TDialogComponent).SaveToXML(E, SaveContext);

      return E;
    }

    public override Size GetPreferredSize(Size proposedSize) {
      Padding P = base.Padding;
      // With AutoWidth, a panel preferred width of 150 and the 5+5 side padding gives 160.
      int W = (this.AutoWidth) ? (this.Panel.PreferredSize.Width + P.Left + P.Right) : this.Width;
      int H = (this.AutoHeight) ? (this.Panel.PreferredSize.Height + P.Top + P.Bottom) : this.Height;

      return new Size(W, H);
    }

    /// <summary>
    /// Always the inner Panel, whatever the point, so dropped components land inside the frame.
    /// </summary>
    public override Control GetParentAt(Point P) { return this.Panel; }

    public override string ToString() {
      return "GroupBox (" + this.Text + ")";
    }

    internal override void SetLanguage(int NewLanguage) {
      base.Text = Texts[NewLanguage];
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);

      SizeF S = e.Graphics.MeasureString(this.Text, this.Font);
      // The top edge is placed at half the caption height so that the line passes through the
      // middle of the text. The two moved points leave a gap from x 10 to the caption width + 20,
      // and the caption is drawn into that gap at x 15.
      PointF[] P = CF.GetRoundedRectangle(2, S.Height / 2, Width - 4, Height - S.Height / 2 - 4, 4);
      P[0].X = S.Width + 20; P[16].X = 10;
      e.Graphics.DrawLines(BorderPen, P);
      e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), 15, 0);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void InitializeComponent() {
      this.Panel = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // Panel
      // 
      this.Panel.AutoScroll = true;
      this.Panel.AutoSize = true;
      this.Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Panel.Location = new System.Drawing.Point(0, 0);
      this.Panel.Name = "Panel";
      this.Panel.Size = new System.Drawing.Size(0, 0);
      this.Panel.TabIndex = 0;
      this.Panel.TabStop = true;
      // 
      // GroupBox
      // 
      this.AllowDrop = true;
      this.AutoHeight = false;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.Panel);
      this.Name = "TGroupBox";
      this.Size = new System.Drawing.Size(0, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private IContainer components;
    private System.Windows.Forms.Panel Panel;
  }
}
