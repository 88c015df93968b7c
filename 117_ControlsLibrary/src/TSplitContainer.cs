/*
 * Wraps a WinForms SplitContainer as a dialog container and exposes its border, splitter position,
 * the collapse flag of each panel and its orientation as designer properties. The XML constructor
 * reads the collapse flags and border style, clears the outer border, applies the optional
 * orientation, loads the children of the Panel1 and Panel2 elements into the matching panels, and
 * sets the splitter distance last. SaveToXML writes the same attributes plus one Panel1 and one
 * Panel2 element holding the children. GetParentAt decides which of the two panels receives a
 * component dropped at a screen point.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Equations4;


namespace ControlsLibrary {
  public class TSplitContainer : TDialogContainer {
    internal SplitContainer SplitCont;

    [SDF, Category("Appearance")]
    public new BorderStyle BorderStyle {
      // Hides the base BorderStyle so that the border belongs to the inner SplitContainer; the XML
      // constructor then sets the outer border to None.
      get { return SplitCont.BorderStyle; }
      set { SplitCont.BorderStyle = value; }
    }

    [SDF, Category("Appearance")]
    public int SplitterDistance {
      get { return SplitCont.SplitterDistance; }
      set {
        // Clamped between Panel1MinSize and the container width; e.g. a width of 294 with a value
        // of 500 gives 294. If SplitContainer still rejects the value, the exception is swallowed
        // and the previous distance stays.
        try { SplitCont.SplitterDistance = Math.Max(SplitCont.Panel1MinSize, Math.Min(SplitCont.Width, value)); } catch { }
      }
    }

    [SDF, Category("Appearance")]
    public bool Panel1Collapsed {
      get { return SplitCont.Panel1Collapsed; }
      set { SplitCont.Panel1Collapsed = value; }
    }

    [SDF, Category("Appearance")]
    public bool Panel2Collapsed {
      get { return SplitCont.Panel2Collapsed; }
      set { SplitCont.Panel2Collapsed = value; }
    }

    [SDF, Category("Appearance")]
    public Orientation Orientation {
      get { return this.SplitCont.Orientation; }
      set { this.SplitCont.Orientation = value; }
    }

    public TSplitContainer(TDialog Dialog) : base(Dialog) {

    }

    public TSplitContainer(TDialog Dialog, XmlNode N, Control _Parent, XmlDocument TransDoc) : base(Dialog, N, _Parent) {
      // Panel1Collapsed, Panel2Collapsed, BorderStyle and SplitterDistance are read without a null
      // check, so the XML must carry them; only Orientation is optional.
      this.Panel1Collapsed = CF.StrToBool(N.Attributes["Panel1Collapsed"].Value);
      this.Panel2Collapsed = CF.StrToBool(N.Attributes["Panel2Collapsed"].Value);
      this.BorderStyle = (BorderStyle)CF.StrToInt(N.Attributes["BorderStyle"].Value);

      base.BorderStyle = System.Windows.Forms.BorderStyle.None;

      if (null != N.Attributes["Orientation"])
        this.Orientation = (Orientation)CF.StrToInt(N.Attributes["Orientation"].Value);

      // 載入 Panel1, Panel2 的內容
      TDialogComponent.LoadChilds(N["Panel1"], TransDoc, SplitCont.Panel1, Dialog);
      TDialogComponent.LoadChilds(N["Panel2"], TransDoc, SplitCont.Panel2, Dialog);

      // Applied after Orientation so that the distance is measured along the final split axis.
      this.SplitterDistance = CF.StrToInt(N.Attributes["SplitterDistance"].Value);
    }

    public override XmlElement SaveToXML(XmlElement ParentElement, TSaveContext SaveContext) {
      XmlElement E = base.SaveToXML(ParentElement, SaveContext);

      E.SetAttribute("SplitterDistance", CF.IntToStr(this.SplitterDistance));
      E.SetAttribute("Panel1Collapsed", CF.BoolToStr(this.Panel1Collapsed));
      E.SetAttribute("Panel2Collapsed", CF.BoolToStr(this.Panel2Collapsed));
      E.SetAttribute("Orientation", CF.IntToStr((int)this.Orientation));
      // Stored as the enum's integer value; the constructor reads it back with StrToInt and casts
      // it.
      E.SetAttribute("BorderStyle", ((int)this.BorderStyle).ToString());

      XmlElement E1, E2;
      // Both panel elements are always written, even when empty, matching the N["Panel1"] and
      // N["Panel2"] lookups at load time.
      E1 = (E.AppendChild(E.OwnerDocument.CreateElement("Panel1")) as XmlElement);
      foreach (Control T in SplitCont.Panel1.Controls) (T as TDialogComponent).SaveToXML(E1, SaveContext);

      E2 = (E.AppendChild(E.OwnerDocument.CreateElement("Panel2")) as XmlElement);
      foreach (Control T in SplitCont.Panel2.Controls) (T as TDialogComponent).SaveToXML(E2, SaveContext);

      return E;
    }

    public override Control GetParentAt(Point P) {
      P = this.SplitCont.PointToClient(P);
      // P arrives in screen coordinates. Points at or past the splitter go to Panel2.
      if ((this.Orientation == Orientation.Horizontal ? P.Y : P.X) >= SplitterDistance) return this.SplitCont.Panel2;
      return this.SplitCont.Panel1;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The designer defaults give a 288x204 split with the splitter at 133, inside a 294x210
    /// control.
    /// </summary>
    protected override void InitializeComponent() {
      this.SplitCont = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).BeginInit();
      this.SplitCont.SuspendLayout();
      this.SuspendLayout();
      // 
      // SplitCont
      // 
      this.SplitCont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.SplitCont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SplitCont.Location = new System.Drawing.Point(3, 3);
      this.SplitCont.Name = "SplitCont";
      // 
      // SplitCont.Panel1
      // 
      this.SplitCont.Panel1.AllowDrop = true;
      this.SplitCont.Panel1.AutoScroll = true;
      // 
      // SplitCont.Panel2
      // 
      this.SplitCont.Panel2.AllowDrop = true;
      this.SplitCont.Panel2.AutoScroll = true;
      this.SplitCont.Size = new System.Drawing.Size(288, 204);
      this.SplitCont.SplitterDistance = 133;
      this.SplitCont.TabIndex = 0;
      // 
      // TSplitContainer
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.SplitCont);
      this.Name = "TSplitContainer";
      this.Size = new System.Drawing.Size(294, 210);
      ((System.ComponentModel.ISupportInitialize)(this.SplitCont)).EndInit();
      this.SplitCont.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    private System.ComponentModel.IContainer components;

  }
}
