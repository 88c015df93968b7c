using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CalcEditor
{
  partial class TCalcEditor
  {
    private IContainer components = null;
    public TDialogBuilder DialogBuilder;
    public TImageLibrary ImageLibrary;
    public TLanguageGrid LanguageGrid;
    private TabControl TabCtrl;
    private TabPage CalcTab;
    private TabPage HeaderTab;
    private TabPage DialogTab;
    private TabPage ImagesTab;
    private TabPage LangTab;
    public System.Windows.Forms.Timer AutosaveTimer;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCalcEditor));
      this.TabCtrl = new System.Windows.Forms.TabControl();
      this.CalcTab = new System.Windows.Forms.TabPage();
      this.DP = new Telerik.WinControls.UI.Docking.RadDock();
      this.DocContainer = new Telerik.WinControls.UI.Docking.DocumentContainer();
      this.HeaderTab = new System.Windows.Forms.TabPage();
      this.HeaderEditor = new THeaderEditorHost();
      this.DialogTab = new System.Windows.Forms.TabPage();
      this.DialogBuilder = new TDialogBuilder();
      this.ImagesTab = new System.Windows.Forms.TabPage();
      this.ImageLibrary = new TImageLibrary();
      this.LangTab = new System.Windows.Forms.TabPage();
      this.LanguageGrid = new TLanguageGrid();
      this.AutosaveTimer = new System.Windows.Forms.Timer(this.components);
      this.TabCtrl.SuspendLayout();
      this.CalcTab.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.DP)).BeginInit();
      this.DP.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.DocContainer)).BeginInit();
      this.HeaderTab.SuspendLayout();
      this.DialogTab.SuspendLayout();
      this.ImagesTab.SuspendLayout();
      this.LangTab.SuspendLayout();
      this.SuspendLayout();
      // 
      // TabCtrl
      // 
      resources.ApplyResources(this.TabCtrl, "TabCtrl");
      this.TabCtrl.Controls.Add(this.CalcTab);
      this.TabCtrl.Controls.Add(this.HeaderTab);
      this.TabCtrl.Controls.Add(this.DialogTab);
      this.TabCtrl.Controls.Add(this.ImagesTab);
      this.TabCtrl.Controls.Add(this.LangTab);
      this.TabCtrl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
      this.TabCtrl.Multiline = true;
      this.TabCtrl.Name = "TabCtrl";
      this.TabCtrl.SelectedIndex = 0;
      this.TabCtrl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabCtrl_DrawItem);
      this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
      this.TabCtrl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabCtrl_Selecting);
      // 
      // CalcTab
      // 
      this.CalcTab.Controls.Add(this.DP);
      resources.ApplyResources(this.CalcTab, "CalcTab");
      this.CalcTab.Name = "CalcTab";
      this.CalcTab.UseVisualStyleBackColor = true;
      // 
      // DP
      // 
      this.DP.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.DP.Controls.Add(this.DocContainer);
      resources.ApplyResources(this.DP, "DP");
      this.DP.DocumentTabsAlignment = Telerik.WinControls.UI.TabStripAlignment.Bottom;
      this.DP.IsCleanUpTarget = true;
      this.DP.MainDocumentContainer = this.DocContainer;
      this.DP.Name = "DP";
      // 
      // 
      // 
      this.DP.RootElement.AccessibleDescription = resources.GetString("DP.RootElement.AccessibleDescription");
      this.DP.RootElement.AccessibleName = resources.GetString("DP.RootElement.AccessibleName");
      this.DP.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("DP.RootElement.Alignment")));
      this.DP.RootElement.AngleTransform = ((float)(resources.GetObject("DP.RootElement.AngleTransform")));
      this.DP.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 1028, 607);
      this.DP.RootElement.FlipText = ((bool)(resources.GetObject("DP.RootElement.FlipText")));
      this.DP.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("DP.RootElement.Margin")));
      this.DP.RootElement.MinSize = new System.Drawing.Size(0, 0);
      this.DP.RootElement.Text = resources.GetString("DP.RootElement.Text");
      this.DP.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("DP.RootElement.TextOrientation")));
      this.DP.SplitterWidth = 2;
      this.DP.TabStop = false;
      this.DP.DockTabStripNeeded += new Telerik.WinControls.UI.Docking.DockTabStripNeededEventHandler(this.DP_DockTabStripNeeded);
      this.DP.DockWindowClosing += new Telerik.WinControls.UI.Docking.DockWindowCancelEventHandler(this.DP_DockWindowClosing);
      // 
      // DocContainer
      // 
      this.DocContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.DocContainer.Name = "DocContainer";
      // 
      // 
      // 
      this.DocContainer.RootElement.AccessibleDescription = resources.GetString("DocContainer.RootElement.AccessibleDescription");
      this.DocContainer.RootElement.AccessibleName = resources.GetString("DocContainer.RootElement.AccessibleName");
      this.DocContainer.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("DocContainer.RootElement.Alignment")));
      this.DocContainer.RootElement.AngleTransform = ((float)(resources.GetObject("DocContainer.RootElement.AngleTransform")));
      this.DocContainer.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 200);
      this.DocContainer.RootElement.FlipText = ((bool)(resources.GetObject("DocContainer.RootElement.FlipText")));
      this.DocContainer.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("DocContainer.RootElement.Margin")));
      this.DocContainer.RootElement.MinSize = new System.Drawing.Size(0, 0);
      this.DocContainer.RootElement.Text = resources.GetString("DocContainer.RootElement.Text");
      this.DocContainer.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("DocContainer.RootElement.TextOrientation")));
      this.DocContainer.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
      this.DocContainer.SplitterWidth = 2;
      
      // 
      // HeaderTab
      // 
      this.HeaderTab.Controls.Add(this.HeaderEditor);
      resources.ApplyResources(this.HeaderTab, "HeaderTab");
      this.HeaderTab.Name = "HeaderTab";
      this.HeaderTab.UseVisualStyleBackColor = true;
      // 
      // elementHost1
      // 
      resources.ApplyResources(this.HeaderEditor, "elementHost1");
      this.HeaderEditor.Name = "elementHost1";
      // 
      // DialogTab
      // 
      this.DialogTab.Controls.Add(this.DialogBuilder);
      resources.ApplyResources(this.DialogTab, "DialogTab");
      this.DialogTab.Name = "DialogTab";
      this.DialogTab.UseVisualStyleBackColor = true;
      // 
      // DialogBuilder
      // 
      resources.ApplyResources(this.DialogBuilder, "DialogBuilder");
      this.DialogBuilder.Name = "DialogBuilder";
      // 
      // ImagesTab
      // 
      this.ImagesTab.Controls.Add(this.ImageLibrary);
      resources.ApplyResources(this.ImagesTab, "ImagesTab");
      this.ImagesTab.Name = "ImagesTab";
      this.ImagesTab.UseVisualStyleBackColor = true;
      // 
      // ImageLibrary
      // 
      resources.ApplyResources(this.ImageLibrary, "ImageLibrary");
      this.ImageLibrary.Name = "ImageLibrary";
      // 
      // LangTab
      // 
      this.LangTab.Controls.Add(this.LanguageGrid);
      resources.ApplyResources(this.LangTab, "LangTab");
      this.LangTab.Name = "LangTab";
      this.LangTab.UseVisualStyleBackColor = true;
      // 
      // LanguageGrid
      // 
      resources.ApplyResources(this.LanguageGrid, "LanguageGrid");
      this.LanguageGrid.Name = "LanguageGrid";
      // 
      // AutosaveTimer
      // 
      this.AutosaveTimer.Interval = 999999999;
      this.AutosaveTimer.Tick += new System.EventHandler(this.AutosaveTimer_Tick);
      // 
      // TCalcEditor
      // 
    
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
     
      this.Controls.Add(this.TabCtrl);
      this.Name = "TCalcEditor";
      this.TabCtrl.ResumeLayout(false);
      this.CalcTab.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.DP)).EndInit();
      this.DP.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.DocContainer)).EndInit();
      this.HeaderTab.ResumeLayout(false);
      this.DialogTab.ResumeLayout(false);
      this.ImagesTab.ResumeLayout(false);
      this.LangTab.ResumeLayout(false);
      this.ResumeLayout(false);

    }
	#endregion

	private Telerik.WinControls.UI.Docking.RadDock DP;
	private Telerik.WinControls.UI.Docking.DocumentContainer DocContainer;

	private THeaderEditorHost HeaderEditor;

	}
}
