/*
 * Material counterpart of the cross-section view. It is a borderless, non-top-level form that
 * fills its host, and its one text box is bound both ways to the teklaName of the TeklaMaterialMap
 * given to setMaterial.
 */
#region Using directives

using System.ComponentModel;

using System.Windows.Forms;

using WELBENEX.Mapping;
#endregion

namespace NordeVanMapDbEditor {
  public class TeklaBasicViewMtrlForm : Form {
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    void fillData() {
      Binding teklaBinding = new Binding("Text", m_material, "teklaName", false, DataSourceUpdateMode.OnPropertyChanged);
      teklaBinding.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;

      // Clearing before adding lets setMaterial be called again without a duplicate "Text"
      // binding.
      TeklaMaterialEdit.DataBindings.Clear();
      TeklaMaterialEdit.DataBindings.Add(teklaBinding);
    }

    /// <summary>
    /// Each call replaces the earlier binding. Unlike setCrossSection, the map is taken without a
    /// null check.
    /// </summary>
    public void setMaterial(TeklaMaterialMap _material) {
      m_material = _material;
      fillData();
    }

    public TeklaBasicViewMtrlForm() {
      InitializeComponent();

      TopLevel = false;
      FormBorderStyle = FormBorderStyle.None;
      Dock = DockStyle.Fill;

      Show();
    }

    void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(TeklaBasicViewMtrlForm));
      this.label1 = new Label();
      this.TeklaMaterialEdit = new TextBox();
      this.SuspendLayout();

      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";

      resources.ApplyResources(this.TeklaMaterialEdit, "TeklaMaterialEdit");
      this.TeklaMaterialEdit.Name = "TeklaMaterialEdit";

      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.TeklaMaterialEdit);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "TeklaBasicViewMtrlForm";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    TeklaMaterialMap m_material;
    IContainer components;
    Label label1;
    TextBox TeklaMaterialEdit;

  }
}
