/*
 * Shows a modal form with four TDialog panels: main, member data, setup and command. The
 * constructor fills them from a CLC file into one shared TMasterCLC. OpenDialog shows one panel
 * and preloads it from the document's Root/DialogValues node. On OK it copies the panel's inputs
 * into MasterCLC.IO and rebuilds that same document. GetDefaultData does the same write-back
 * without showing the form and returns a new document. UpdateXML and AddNode write IO sections and
 * dialog values as nested Node elements.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Equations4;
using System.Xml;
using System.Linq;

#endregion

namespace ControlsLibrary
{
  public class TSENDialog : Form
  {
    #region Private Members

    /// <summary>
    /// The panel chosen by the last OpenDialog or GetDefaultData call. IM_OK_Click, UpdateXML and
    /// Dialog_InputChanged all act on it, so it must be set before they run.
    /// </summary>
    private TDialog Dialog;
    /// <summary>
    /// In OpenDialog this is the caller's own document, which UpdateXML clears and fills in place.
    /// </summary>
    private XmlDocument Doc;
    private eDialog RequiredDialog;

    private TDialog MainDialog;
    private TDialog MemberDialog;
    private TDialog SetupDialog;
    private TDialog CommandDialog;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolStrip IconMenu;
    private System.Windows.Forms.ToolStripButton IM_Cancel;
    private System.Windows.Forms.ToolStripButton IM_OK;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

    #endregion

    #region Public members

    public TMasterCLC MasterCLC;

    #endregion

    #region Constructor, Construction

    // Constructor redefined!
    public TSENDialog(string FileName)
    {
      // InitializeComponent must run first, because the loader is given the four panels it
      // creates.
      InitializeComponent();
      MasterCLC = new TMasterCLC();
      TCLCHandler Loader = new TCLCHandler(MasterCLC, MainDialog, MemberDialog, SetupDialog, CommandDialog);
      Loader.LoadCLC(FileName, true);
    }

    #endregion

    #region Public methods

    public bool OpenDialog(XmlDocument _Doc, eDialog _RequiredDialog)
    {
      return OpenDialog(_Doc, _RequiredDialog, "ENU");
    }

    /// <summary>
    /// A null document is rejected before any state changes, and an unknown dialog type throws.
    /// Only the selected panel is made visible.
    /// </summary>
    public bool OpenDialog(XmlDocument _Doc, eDialog _RequiredDialog, string ThreeLetterWinLangCode)
    {
      // Set the required dialog
      if (_Doc != null)
        Doc = _Doc;
      else throw new ArgumentException("XmlDocument can't be null!");

      RequiredDialog = _RequiredDialog;
      switch (RequiredDialog)
      {
        case eDialog.Main: Dialog = MainDialog; break;
        case eDialog.MemberData: Dialog = MemberDialog; break;
        case eDialog.Setup: Dialog = SetupDialog; break;
        case eDialog.Command: Dialog = CommandDialog; break;
        default: throw new Exception("Inner exception in method OpenDialog: Unknow dialog type!");
      }
      MainDialog.Visible = RequiredDialog == eDialog.Main;
      MemberDialog.Visible = RequiredDialog == eDialog.MemberData;
      SetupDialog.Visible = RequiredDialog == eDialog.Setup;
      CommandDialog.Visible = RequiredDialog == eDialog.Command;

      //-----------------------------------------
      // Load CLCData
      if ((Doc["Root"] != null) && (Doc["Root"]["DialogValues"] != null))
      {
        Dialog.LoadValuesFromXML(Doc["Root"]["DialogValues"], false);
        Dialog.UpdateContent();
      }
      // Load CLCData - END
      //-----------------------------------------

      Dialog.SetLanguage(ThreeLetterWinLangCode);
      Width = Dialog.PrefferredWidth + 10;
      
      // ShowDialog blocks until the toolbar buttons close the form. Cancel, or closing it any
      // other way, returns false and leaves the document unchanged.
      if (ShowDialog() == DialogResult.OK)
      {
        Dialog.UpdateIO(MasterCLC.IO);

        // Use Inputs to update IO
        foreach (TInput inp in Dialog.GetComponents().Where(D => (D is TInput) && ((D as TInput).Variable != null)))
          MasterCLC.IO[inp.Variable.ESA_ID, true] = MasterCLC[inp.Variable];

        // The caller's document object is rebuilt in place, so the result is read from the same
        // reference that was passed in.
        UpdateXML(RequiredDialog);
        return true;
      }
      return false;
    }

    // Test validity of DefaultData
    public bool IsDefined(eDialog TestedDialog)
    {
      switch (TestedDialog)
      {
        case eDialog.Main: return MainDialog.GetComponents().Count > 0;
        case eDialog.MemberData: return MemberDialog.GetComponents().Count > 0;
        case eDialog.Setup: return SetupDialog.GetComponents().Count > 0;
        case eDialog.Command: return CommandDialog.GetComponents().Count > 0;
        default: throw new Exception("Inner exception in method OpenDialog: Unknow dialog type!");
      }
    }

    // Get DefaultData
    public XmlDocument GetDefaultData(eDialog TestedDialog)
    {
      switch (TestedDialog)
      {
        case eDialog.Main: Dialog = MainDialog; break;
        case eDialog.MemberData: Dialog = MemberDialog; break;
        case eDialog.Setup: Dialog = SetupDialog; break;
        case eDialog.Command: Dialog = CommandDialog; break;
        default: throw new Exception("Inner exception in method OpenDialog: Unknow dialog type!");
      }

      Dialog.UpdateIO(Dialog.MasterCLC.IO);

      // Use only Inputs with valid data to update IO
      foreach (TInput inp in Dialog.GetComponents().Where(
        C => (C is TInput) && ((C as TInput).Variable != null) && !String.IsNullOrEmpty((C as TInput).Variable.ESA_ID)))
        MasterCLC.IO[inp.Variable.ESA_ID, true] = MasterCLC[inp.Variable];

      // Each call builds a new document, so returned defaults never share an instance with the
      // caller's earlier documents.
      Doc = new XmlDocument();
      UpdateXML(TestedDialog);

      return Doc;
    }

    #endregion

    #region Form event handlers

    private void IM_OK_Click(object sender, EventArgs e)
    {
      // UpdateValues are called on Leave Events ... let's make sure there's no control with focus
      Dialog.ActiveControl = null;

      // OpenDialog's ShowDialog returns this result, which triggers the write-back.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void IM_Cancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// All four panels share this handler. It points MasterCLC.Dialog at the panel for the current
    /// RequiredDialog and runs the matching update script on Dialog; both were set by OpenDialog.
    /// </summary>
    private void Dialog_InputChanged(object sender, EventArgs e)
    {
      switch (RequiredDialog)
      {
        case eDialog.Main:
          MasterCLC.Dialog = MainDialog;
          Dialog.RunUpdateScript("UpdateDialog");
          break;
        case eDialog.MemberData:
          MasterCLC.Dialog = MemberDialog;
          Dialog.RunUpdateScript("UpdateMemberDataDialog");
          break;
        case eDialog.Setup:
          MasterCLC.Dialog = SetupDialog;
          Dialog.RunUpdateScript("UpdateSetupDialog");
          break;
        case eDialog.Command:
          MasterCLC.Dialog = CommandDialog;
          Dialog.RunUpdateScript("UpdateCommandDialog");          
          break;
        default: throw new Exception("Inner exception in method InputChanged: Unknow dialog type!");
      }
    }

    #endregion

    #region Local methods - XMLHandling

    /// <summary>
    /// Rebuilds the document from scratch. Root gets a MemberData or Setup section only when that
    /// dialog is being saved and IO has that key, then always a DialogValues node last.
    /// </summary>
    private void UpdateXML(eDialog TestedDialog)
    {
      Doc.RemoveAll();
      XmlNode Root = Doc.AppendChild(Doc.CreateElement("Root"));

      // Update Specific Node
      if ((TestedDialog == eDialog.MemberData) && MasterCLC.IO.ContainsKey("MemberData"))
      {
        XmlElement MemberData = Root.AppendChild(Doc.CreateElement("MemberData")) as XmlElement;
        foreach (KeyValuePair<string, object> KeyValue in MasterCLC.IO["MemberData"] as TStructure)
          AddNode(MemberData, KeyValue.Key, KeyValue.Value);
      }

      if ((TestedDialog == eDialog.Setup) && MasterCLC.IO.ContainsKey("Setup"))
      {
        XmlElement Setup = Root.AppendChild(Doc.CreateElement("Setup")) as XmlElement;
        foreach (KeyValuePair<string, object> KeyValue in MasterCLC.IO["Setup"] as TStructure)
          AddNode(Setup, KeyValue.Key, KeyValue.Value);
      }

      // Save Dialog Values
      XmlNode DialogValues = Root.AppendChild(Doc.CreateElement("DialogValues"));
      Dialog.SaveValuesToXML(DialogValues);
    }

    /// <summary>
    /// Recurses through the value. A structure nests one Node per key, and a list nests Nodes keyed
    /// [0], [1], and so on. Any other value becomes a leaf with Val and Type attributes. A list
    /// under key X holding 2.5 and true gives Node Key=X containing Node Key=[0] Type=N and Node
    /// Key=[1] Type=B.
    /// </summary>
    private void AddNode(XmlElement N, string Key, object Value)
    {
      XmlElement ChildNode = N.AppendChild(N.OwnerDocument.CreateElement("Node")) as XmlElement;
      ChildNode.SetAttribute("Key", Key);
      if (Value is TStructure)
      {
        // To be able to read TStruct back from doc, it must be ESA_ID of variable
        foreach (KeyValuePair<string, object> KeyValue in Value as TStructure)
          AddNode(ChildNode, KeyValue.Key, KeyValue.Value);
      }
      else if (Value is IList)
      {
        int I = 0;
        foreach (object O in Value as IList)
          AddNode(ChildNode, "[" + I++ + "]", O);
      }
      else
      {
        ChildNode.SetAttribute("Val", CF.ObjectToString(Value, eOpType.otNone));
        ChildNode.SetAttribute("Type", GetType(Value));
      }
    }

    /// <summary>
    /// Numbers are tested first. Any type other than number, Boolean or string throws, and the
    /// exception passes up out of UpdateXML.
    /// </summary>
    private string GetType(object O)
    {
      if (CF.IsNumber(O)) return "N";
      if (O is Boolean) return "B";
      if (O is string) return "S";
      throw new Exception("Unsupported type of value: " + O.GetType().Name + " !");
    }

    /// <summary>
    /// Reverses GetType's codes: N is parsed with CF.StrToDouble, B is true only for the exact text
    /// True, and S is returned as it is. Any other code throws.
    /// </summary>
    private object ReadValue(XmlNode N)
    {
      switch (N.Attributes["Type"].Value)
      {
        case "N": return CF.StrToDouble(N.Attributes["Val"].Value);
        case "B": return N.Attributes["Val"].Value == "True";
        case "S": return N.Attributes["Val"].Value;
      }
      throw new Exception("Unsupported type of value: '" + N.Attributes["Type"].Value + "' !");
    }
    #endregion

    #region Private methods - Windows Forms Designer

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the toolbar with OK and Cancel aligned right and creates the four panels, each with
    /// InputChanged wired to Dialog_InputChanged. Sizes and positions come from the form's
    /// resources.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSENDialog));
      this.IconMenu = new System.Windows.Forms.ToolStrip();
      this.IM_OK = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.IM_Cancel = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.MemberDialog = new ControlsLibrary.TDialog();
      this.SetupDialog = new ControlsLibrary.TDialog();
      this.MainDialog = new ControlsLibrary.TDialog();
      this.CommandDialog = new ControlsLibrary.TDialog();
      this.IconMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // IconMenu
      // 
      resources.ApplyResources(this.IconMenu, "IconMenu");
      this.IconMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.IconMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_OK,
            this.toolStripSeparator1,
            this.IM_Cancel,
            this.toolStripSeparator2});
      this.IconMenu.Name = "IconMenu";
      // 
      // IM_OK
      // 
      this.IM_OK.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.IM_OK.Image = global::ControlsLibrary.Properties.Resources.Confirm;
      resources.ApplyResources(this.IM_OK, "IM_OK");
      this.IM_OK.Name = "IM_OK";
      this.IM_OK.Click += new System.EventHandler(this.IM_OK_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // IM_Cancel
      // 
      this.IM_Cancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.IM_Cancel.Image = global::ControlsLibrary.Properties.Resources.Cancel;
      resources.ApplyResources(this.IM_Cancel, "IM_Cancel");
      this.IM_Cancel.Name = "IM_Cancel";
      this.IM_Cancel.Click += new System.EventHandler(this.IM_Cancel_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // MemberDialog
      // 
      resources.ApplyResources(this.MemberDialog, "MemberDialog");
      this.MemberDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.MemberDialog.MasterCLC = null;
      this.MemberDialog.Name = "MemberDialog";
      this.MemberDialog.InputChanged += new System.EventHandler(this.Dialog_InputChanged);
      // 
      // SetupDialog
      // 
      resources.ApplyResources(this.SetupDialog, "SetupDialog");
      this.SetupDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.SetupDialog.MasterCLC = null;
      this.SetupDialog.Name = "SetupDialog";
      this.SetupDialog.InputChanged += new System.EventHandler(this.Dialog_InputChanged);
      // 
      // MainDialog
      // 
      resources.ApplyResources(this.MainDialog, "MainDialog");
      this.MainDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.MainDialog.MasterCLC = null;
      this.MainDialog.Name = "MainDialog";
      this.MainDialog.InputChanged += new System.EventHandler(this.Dialog_InputChanged);
      // 
      // CommandDialog
      // 
      resources.ApplyResources(this.CommandDialog, "CommandDialog");
      this.CommandDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.CommandDialog.MasterCLC = null;
      this.CommandDialog.Name = "CommandDialog";
      this.CommandDialog.InputChanged += new System.EventHandler(this.Dialog_InputChanged);
      // 
      // TSENDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.CommandDialog);
      this.Controls.Add(this.MainDialog);
      this.Controls.Add(this.SetupDialog);
      this.Controls.Add(this.MemberDialog);
      this.Controls.Add(this.IconMenu);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "TSENDialog";
      this.IconMenu.ResumeLayout(false);
      this.IconMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
