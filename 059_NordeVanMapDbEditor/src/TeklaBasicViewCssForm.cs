/*
 * A borderless child form that fills its host and shows one text box bound both ways to the
 * teklaName of a TeklaCrossSection. setCrossSection stores the object and rebinds the text box,
 * and nothing is bound until it is first called.
 */
#region Using directives

using System.ComponentModel;

using System.Windows.Forms;

using WELBENEX.Mapping;
using WELBENEX.Tools.DBC;

#endregion


namespace NordeVanMapDbEditor {
  public class TeklaBasicViewCssForm : Form {

    #region Override methods

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion


    #region private methods

    void fillData() {

      // === Tekla name
      Binding teklaBinding = new Binding("Text", m_crossSection, "teklaName", false, DataSourceUpdateMode.OnPropertyChanged);
      teklaBinding.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;

      // Clearing first is needed because adding a second binding for "Text" would throw.
      TeklaProfileEdit.DataBindings.Clear();
      TeklaProfileEdit.DataBindings.Add(teklaBinding);
    }

    void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(TeklaBasicViewCssForm));
      this.TeklaProfileEdit = new TextBox();
      this.label1 = new Label();
      this.SuspendLayout();

      resources.ApplyResources(this.TeklaProfileEdit, "TeklaProfileEdit");
      this.TeklaProfileEdit.Name = "TeklaProfileEdit";

      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";

      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.TeklaProfileEdit);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "TeklaBasicViewCssForm";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region public methods

    public void setCrossSection(TeklaCrossSection _css) {
      // Null fails this check before the current cross-section is replaced.
      DBCCond.Require(_css != null, "Invalid argument");

      m_crossSection = _css;
      fillData();
    }

    #endregion      

    #region Constructors

    public TeklaBasicViewCssForm() {
      InitializeComponent();

      // A non-top-level form can be placed in another control's Controls collection.
      TopLevel = false;
      FormBorderStyle = FormBorderStyle.None;
      Dock = DockStyle.Fill;

      Show();
    }

    #endregion

    #region private attributes

    TeklaCrossSection m_crossSection;
    IContainer components;
    TextBox TeklaProfileEdit;
    Label label1;

    #endregion

  }

}
