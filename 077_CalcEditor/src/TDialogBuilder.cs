/*
 * A WinForms designer surface that assembles four dialogs (standalone, member data, setup,
 * command) out of dialog components placed on TDialog canvases. Components come from the toolbox
 * list, from the variable grid or from the clipboard, and are placed through InsertControl. Mouse,
 * keyboard, drag-drop and outline-tree handlers move, resize and reparent them. All of these
 * handlers share the Selected list, which also drives the property grid, the toolbar and the tree
 * highlight. The CalcEditor property must be assigned before editing, because it supplies
 * MasterCLC to every dialog and the variable collection that the handlers read. SaveToXML and
 * LoadFromXML persist the four dialogs under fixed element names, and CheckESAIDs validates the
 * member data and setup dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ControlsLibrary;
using CalcEditor.Strings;
using Equations4;

namespace CalcEditor
{
    public class TDialogBuilder : UserControl
    {
		#region private fields

		/// <summary>
		/// Backing store for CalcEditor. Handlers read it through the property to reach MasterCLC,
		/// the preview and the NeedSave flag.
		/// </summary>
		TCalcEditor _CalcEditor;
        /// <summary>
        /// Type names indexed by the toolbox item's position. Entry i must be the type of ToolBox
        /// item i, and every entry must be a case in CreateControl.
        /// </summary>
        string[] ToolboxItems;

        /// <summary>
        /// Filled by MemberDialog.UpdateIO inside CheckESAIDs and compared with MasterCLC.IO. It is
        /// created once and reused on each check.
        /// </summary>
        TStructure MemberDataIO;
        TStructure SetupIO;

        #endregion

        #region	public Fields - NON-Browsable


        /// <summary>
        /// Assigning this wires the editor into the variable grid, the four dialogs and the
        /// property grid.
        /// </summary>
        internal TCalcEditor CalcEditor
        {
            set
            {
                _CalcEditor = VarGrid.CalcEditor = value;

                // All four dialogs and the property grid end up sharing the editor's single
                // MasterCLC object.
                MainDialog.MasterCLC = MemberDialog.MasterCLC = SetupDialog.MasterCLC = CommandDialog.MasterCLC = PropGrid.MasterCLC = _CalcEditor.MasterCLC;

                // The handler is attached to the collection that exists at assignment time, so it
                // clears inputs whose variable disappears from that collection.
                _CalcEditor.MasterCLC.ParentCalc.Variables.Changed += new EventHandler(Variables_Changed);
            }

            get
            {
                return _CalcEditor;
            }
        }


        public TDialogBuilder()
        {
            // Holds 26 names, matching the 26 ToolBox items that InitializeComponent loads. The
            // order is significant because ToolBox_ItemDrag and ToolBox_DoubleClick use the
            // selected item's Index to pick a name from this array.
            ToolboxItems = new string[]{	"TLabel", "TDoubleInput", "TStringInput", "TCheckBox", "TComboBox", "TRadioButton", "TPictureBox",
											"TTableInput", "TPanel", "TGroupBox", "TSplitContainer", "TTabControl", "TTreeTabControl",
                                            "TCustomLibrary", "TConcreteSectionLibrary", "TSteelSectionLibrary2", 
                                            "TCustomLibrary_EC_Concrete", "TCustomLibrary_EC_Steel", "TCustomLibrary_EC_Timber",
                                            "TBoltsLibrary",
                                            "TCustomLibrary_US_SteelSections", "TCustomLibrary_US_Concrete", "TCustomLibrary_US_Steel", "TCustomLibrary_US_Reinf", "TCustomLibrary_US_Bolts",
                                            "TEMDLoader" };

            MemberDataIO = new TStructure("MemberData");
            SetupIO = new TStructure("Setup");

            // Created before InitializeComponent because that method wires handlers, such as
            // TabCtrl_SelectedIndexChanged, that read Selected.
            Selected = new List<TDialogComponent>();
            HighlihtedNodes = new List<TreeNode>();

            InitializeComponent();

            PropGrid.CommonProperties = new string[] { "Dock", "BackColor", "BorderStyle", "Padding", "Visible", "TabIndex", "MinimumSize", "MaximumSize" };
            // Through the standard BrowsableAttributes filter, the property grid lists only
            // properties that carry the SDF attribute.
            PropGrid.BrowsableAttributes = new AttributeCollection(new Attribute[] { new SDF() });
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Writes a Dialog element containing one child per canvas. LoadFromXML looks these
        /// children up by the same names: Main, MemberData, Setup and Command.
        /// </summary>
        public void SaveToXML(XmlNode RootNode, TSaveContext SaveContext)
        {
            // Odkazy na XmlDocument pro vytváření nových elementů
            XmlNode CalcNode = RootNode.AppendChild(RootNode.OwnerDocument.CreateElement("Dialog"));			

            // Main|MemberData|Setup|Command dialogs (ordered exactlly like this)
            MainDialog.SaveToXML(CalcNode.AppendChild(RootNode.OwnerDocument.CreateElement("Main")) as XmlElement, SaveContext);
            MemberDialog.SaveToXML(CalcNode.AppendChild(RootNode.OwnerDocument.CreateElement("MemberData")) as XmlElement, SaveContext);
            SetupDialog.SaveToXML(CalcNode.AppendChild(RootNode.OwnerDocument.CreateElement("Setup")) as XmlElement, SaveContext);
            CommandDialog.SaveToXML(CalcNode.AppendChild(RootNode.OwnerDocument.CreateElement("Command")) as XmlElement, SaveContext);
        }

        /// <summary>
        /// Rebuilds all four canvases from XML and then re-attaches the designer's mouse and drag
        /// handlers to every loaded control.
        /// </summary>
        public void LoadFromXML(int FileVersion, XmlNode DialogNode, XmlDocument TransDoc)
        {
            // Clearing first stops loaded components from mixing with the ones already on the
            // canvases.
            MainDialog.Controls.Clear();
            MemberDialog.Controls.Clear();
            SetupDialog.Controls.Clear();
            CommandDialog.Controls.Clear();

            // Done before any dialog loads, so the member data, setup and command dialogs point at
            // the main dialog's variable collection.
            MemberDialog.MasterCLC.ParentCalc.Variables = SetupDialog.MasterCLC.ParentCalc.Variables = CommandDialog.MasterCLC.ParentCalc.Variables = MainDialog.MasterCLC.ParentCalc.Variables;


            // When a Main child exists, the MemberData and Setup children, each with a Width
            // attribute, are read without a null check. Command is optional.
            if (DialogNode["Main"] != null)
            {                
                // The stored width is clamped between Panel1MinSize and the container width minus
                // 10. For example, with Width="300", a container width of 250 and a minimum of 25,
                // the result is Max(25, Min(240, 300)), which is 240.
                SC_MainDialog.SplitterDistance = Math.Max(SC_MainDialog.Panel1MinSize, Math.Min(SC_MainDialog.Width - 10, CF.StrToInt(DialogNode["Main"].Attributes["Width"].Value)));                                                
                MainDialog.LoadFromXML(FileVersion, DialogNode["Main"], TransDoc);

                SC_MemberDataDialog.SplitterDistance = Math.Max(SC_MemberDataDialog.Panel1MinSize, Math.Min(SC_MemberDataDialog.Width - 10, CF.StrToInt(DialogNode["MemberData"].Attributes["Width"].Value)));                                                
                MemberDialog.LoadFromXML(FileVersion, DialogNode["MemberData"], TransDoc);

                SC_SetupDialog.SplitterDistance = Math.Max(SC_SetupDialog.Panel1MinSize, Math.Min(SC_SetupDialog.Width - 10, CF.StrToInt(DialogNode["Setup"].Attributes["Width"].Value)));                
                SetupDialog.LoadFromXML(FileVersion, DialogNode["Setup"], TransDoc);

                if (DialogNode["Command"] != null) 
                {
                    CommandDialog.LoadFromXML(FileVersion, DialogNode["Command"], TransDoc);
                }
            }
            else
            {
                // Without a Main child, the whole node is handed to the main dialog, and the other
                // three canvases stay empty.
                MainDialog.LoadFromXML(FileVersion, DialogNode, TransDoc);
            }

            // A null parent is passed. SetUpEvents replaces it with the control itself whenever
            // the control is a TDialogComponent.
            foreach (Control C in MainDialog.Controls) SetUpEvents(C, null, false);
            foreach (Control C in MemberDialog.Controls) SetUpEvents(C, null, false);
            foreach (Control C in SetupDialog.Controls) SetUpEvents(C, null, false);
            foreach (Control C in CommandDialog.Controls) SetUpEvents(C, null, false);
        }

        public void Clear()
        {
            MainDialog.Clear();
            VarGrid.Clear();
        }

        /// <summary>
        /// Rebuilds the variable grids and then each dialog's content. SetLanguage(0) is reapplied
        /// after every UpdateContent.
        /// </summary>
        internal void UpdateContent()
        {
            VarGrid.UpdateGrids();

			MainDialog.UpdateContent();
            MainDialog.SetLanguage(0);

			MemberDialog.UpdateContent();
            MemberDialog.SetLanguage(0);

			SetupDialog.UpdateContent();
            SetupDialog.SetLanguage(0);

            CommandDialog.UpdateContent();
            CommandDialog.SetLanguage(0);
        }

        /// <summary>
        /// Returns true when the caller should stay in the builder, and false when it may go on.
        /// The result is true if any error was found or the user answered No to the warning prompt.
        /// It is false when there is nothing to report or the user chose Yes.
        /// </summary>
        internal bool CheckESAIDs()
        {
            List<string> Warnings = new List<string>();
            List<string> Errors = new List<string>();

            // The IO structures are refreshed from the current canvases before they are compared
            // with the main calculation's IO.
            MemberDialog.UpdateIO(MemberDataIO);
            SetupDialog.UpdateIO(SetupIO);


            // Populate ErrorList
            if (MemberDialog.GetComponents().Count > 0)
            {
                // A nonzero result from CF.Compare between the two MemberData subtrees adds a
                // warning only. A warning still lets the user continue.
                if (CF.Compare(MainDialog.MasterCLC.IO["MemberData", true], MemberDataIO["MemberData", true], 6d) != 0)
                {
                    Warnings.Add(Messages.DialogBuilderMemberDataWarning);
                }
                
                // Each bound input in the member data dialog must have a variable whose ESA_ID
                // begins with "MemberData". Each library must have a TargetNodeIO with the same
                // prefix. A preset library from CreateControl whose TargetNodeIO is "CONCRETE.EC"
                // fails this test and is listed as an error.
                foreach(TDialogComponent DC in MemberDialog.GetComponents())
                {                    
                    // Pokud je vstupem proměnná
                    if (DC is TInput && (DC as TInput).Variable != null && !(DC as TInput).Variable.ESA_ID.StartsWith("MemberData"))
                    {
                        Errors.Add(string.Format(SM.Get("DialogBuilder_VariableESAID"), (DC as TInput).Variable.Name, "MemberData"));                            
                    }

                    if (DC is TLibrary && !(DC as TLibrary).TargetNodeIO.StartsWith("MemberData"))
                    {
                        Errors.Add(string.Format(Messages.DialogBuilder_LibraryESAID, (DC as TLibrary).GetType().Name, "MemberData"));
                    }
                }
            }


            // Repeats the member data checks for the setup dialog, using the "Setup" prefix and
            // SetupIO.
            if (SetupDialog.GetComponents().Count > 0)
            {
                if (CF.Compare(MainDialog.MasterCLC.IO["Setup", true], SetupIO["Setup", true], 6d) != 0)
                {
                    Warnings.Add(Messages.DialogBuilderSetupWarning);
                }

                foreach (TDialogComponent DC in SetupDialog.GetComponents())
                {
                    // Pokud je vstupem proměnná
                    if (DC is TInput && (DC as TInput).Variable != null && !(DC as TInput).Variable.ESA_ID.StartsWith("Setup"))
                    {
                        Errors.Add(string.Format(Messages.DialogBuilder_VariableESAID, (DC as TInput).Variable.Name, "Setup"));
                    }

                    if (DC is TLibrary && !(DC as TLibrary).TargetNodeIO.StartsWith("Setup"))
                    {
                        Errors.Add(string.Format(Messages.DialogBuilder_LibraryESAID, (DC as TLibrary).GetType().Name, "Setup"));
                    }
                }
            }

            
            // Errors are listed first, then warnings. The "leave anyway" question is added only
            // when there are warnings and no errors, because only that case shows Yes/No buttons.
            if (Errors.Count > 0 || Warnings.Count > 0)
            {
                StringBuilder SB = new StringBuilder();

                if (Errors.Count > 0)
                {
                    SB.AppendLine(SM.Get("Error") + ":");                    
                    SB.AppendLine(SM.Get("DialogBuilder_ESAIDError"));
                    foreach (string S in Errors) SB.AppendLine("● " + S);
                    SB.AppendLine("");
                }

                if (Warnings.Count > 0)
                {
                    SB.AppendLine(SM.Get("Warning") + ":");                    
                    foreach (string S in Warnings) SB.AppendLine("● " + S);
                    SB.AppendLine("");

                    if (Errors.Count == 0) SB.AppendLine(SM.Get("DialogBuilder_LeaveAnyway"));
                }
                
                // With errors, only an OK button is shown. OK is not Yes, so the method returns
                // true and the user cannot leave. With warnings alone, Yes returns false and No
                // returns true.
                DialogResult DResult = MessageBox.Show(SB.ToString(), SM.Get("Warning"), Errors.Count > 0 ? MessageBoxButtons.OK : MessageBoxButtons.YesNo);
                return DResult != DialogResult.Yes;
            }   
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// Counts TEMDLoader components on the main canvas only. Because of the short-circuit, the
        /// prompt appears only when there are two or more loaders, and the method returns true only
        /// if the user then answers No.
        /// </summary>
        internal bool IsManyEMDLoaders()
        {
            return ((from TDialogComponent DC in MainDialog.GetComponents() where DC is TEMDLoader select DC).ToList().Count > 1 &&
                    MessageBox.Show(SM.Get("ManyEMDLoaders"), SM.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No);
        }

        #endregion

        #region	protected Methods

        /// <summary>
        /// Handles designer shortcuts before the focused control sees them.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape clears the selection even while a text editor has focus.
			if (keyData == Keys.Escape)
			{
				ClearSelection();
				return true;
			}

			// Follows the ActiveControl chain down to the innermost focused control.
			Control C = GetFocusedControl(ActiveControl);

			// When a text box or grid editing control has focus, the clipboard and ordering keys
			// are left to it, so text editing keeps its normal copy, cut and paste.
			if (!(C is TextBox || C is ETBEditingControl))
			{
				if (keyData == (Keys.A | Keys.Control))
				{					
					SelectAll();
					return true;
				}

				if (keyData == (Keys.C | Keys.Control))
				{
					Copy();
					return true;
				}

				if (keyData == (Keys.X | Keys.Control) || keyData == (Keys.Delete | Keys.Shift))
				{
					Cut();
					return true;
				}

				if (keyData == (Keys.V | Keys.Control) || keyData == (Keys.Insert | Keys.Shift))
				{
					Paste();
					return true;
				}


				// PageUp raises each selected control's child index by 1 and PageDown lowers it by
				// 1. Both wrap around inside MoveComponent.
				if (keyData == (Keys.Prior))
				{
					foreach(Control C1 in Selected)
						MoveComponent(C1, 1);
					return true;
				}

				if (keyData == (Keys.Next))
				{
					foreach (Control C1 in Selected)
						MoveComponent(C1, -1);
					return true;
				}

				// Home sends the control to the back (last child index) and End brings it to the
				// front (index 0).
				if (keyData == (Keys.Home))
				{
					foreach (Control C1 in Selected)
						C1.SendToBack();
					return true;
				}

				if (keyData == (Keys.End))
				{
					foreach (Control C1 in Selected)
						C1.BringToFront();
					return true;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion

		#region private Event handlers & ActionMethods

		private void TDialogBuilder_Load(object sender, EventArgs e)
		{
            // Each splitter starts at the dialog's preferred width, capped at 10 pixels less than
            // its container. A preferred width of 400 in a 350-pixel container gives 340.
            SC_MainDialog.SplitterDistance = Math.Min(MainDialog.PrefferredWidth, SC_MainDialog.Width - 10);
            SC_MemberDataDialog.SplitterDistance = Math.Min(MemberDialog.PrefferredWidth, SC_MemberDataDialog.Width - 10);
            SC_SetupDialog.SplitterDistance = Math.Min(SetupDialog.PrefferredWidth, SC_SetupDialog.Width - 10);
            SC_CommandDialog.SplitterDistance = Math.Min(CommandDialog.PrefferredWidth, SC_CommandDialog.Width - 10);
        }

        /// <summary>
        /// Deletes every selected component.
        /// </summary>
        private void IM_Delete_Click(object sender, EventArgs e)
		{
			// A while loop is used because DisposeControl removes the item from Selected, which
			// would break a foreach over the same list.
			while(Selected.Count > 0)
				DisposeControl(Selected[0]);

			// Index 1 of TabCtrl is the outline page. The tree is rebuilt only when it is visible,
			// and TabCtrl_SelectedIndexChanged rebuilds it when that page is opened.
			if (TabCtrl.SelectedIndex == 1)
				UpdateDialogOutline();
		}

        private void IM_Copy_Click(object sender, EventArgs e)
		{
			Copy();
		}

		private void IM_Cut_Click(object sender, EventArgs e)
		{
			Cut();
		}

        private void IM_Paste_Click(object sender, EventArgs e)
		{
			Paste();
        }

		private void IM_BringToFront_Click(object sender, EventArgs e)
		{
			foreach (TDialogComponent DC in Selected)
				DC.BringToFront();

			if (TabCtrl.SelectedIndex == 1)
				UpdateDialogOutline();
        }
        
        private void IM_SendToBack_Click(object sender, EventArgs e)
		{
			foreach (Control C in Selected)
				C.SendToBack();

			if (TabCtrl.SelectedIndex == 1)
				UpdateDialogOutline();
        }

        /// <summary>
        /// For each selected component, gives every component that DialogFunctions.GetComponents
        /// returns for it a TabIndex equal to the sibling count minus its child index.
        /// </summary>
        private void IM_SetTabIndexes_Click(object sender, EventArgs e)
        {
            foreach(TDialogComponent DC1 in Selected)
                foreach (TDialogComponent DC2 in DialogFunctions.GetComponents(DC1))
                {
                    // With 3 siblings, the control at child index 0 gets TabIndex 3 and the one at
                    // index 2 gets TabIndex 1.
                    DC2.TabIndex = DC2.Parent.Controls.Count - DC2.Parent.Controls.GetChildIndex(DC2);
                }
        }

        /// <summary>
        /// Starts a copy drag whose data is a newly created component. Control_DragDrop recognises
        /// the data as a TDialogComponent and inserts it where it is dropped.
        /// </summary>
        private void ToolBox_ItemDrag(object sender, ItemDragEventArgs e)
		{
			try
			{
				// Any exception, for example when no item is selected, is swallowed and no drag
				// starts.
				ToolBox.DoDragDrop(CreateControl(ToolboxItems[ToolBox.SelectedItems[0].Index]), DragDropEffects.Copy);
			}
			catch { }
		}

		/// <summary>
		/// Double-clicking a toolbox item adds the component at the top-docked position in the
		/// parent that GetParentControl chooses.
		/// </summary>
		private void ToolBox_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				TDialogComponent DC = CreateControl(ToolboxItems[ToolBox.SelectedItems[0].Index]);
				DC.Dock = System.Windows.Forms.DockStyle.Top;
				InsertControl(DC, GetParentControl(), new Point(10, 10));
			}
			catch { }
		}

		private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDialogOutline();
		}
        
        private void DialogTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDialogOutline();
        }

        /// <summary>
        /// Unbinds every input, on all four canvases, whose variable name is no longer a key in the
        /// editor's variable collection.
        /// </summary>
        private void Variables_Changed(object sender, EventArgs e)
		{
			TVariableCollection Variables = CalcEditor.MasterCLC.ParentCalc.Variables;

			// MainDialog
            foreach (TInput Input in MainDialog.GetComponents().Where(c => c is TInput && (c as TInput).Variable != null))
            {
                if (!Variables.ContainsKey(Input.Variable.Name))
                    Input.Variable = null;
            }

            // MemberDialog
            foreach (TInput Input in MemberDialog.GetComponents().Where(c => c is TInput && (c as TInput).Variable != null))
            {
                if (!Variables.ContainsKey(Input.Variable.Name))
                    Input.Variable = null;
            }

            // SetupDialog
            foreach (TInput Input in SetupDialog.GetComponents().Where(c => c is TInput && (c as TInput).Variable != null))
            {
                if (!Variables.ContainsKey(Input.Variable.Name))
                    Input.Variable = null;
            }

            // CommandDialog
            foreach (TInput Input in CommandDialog.GetComponents().Where(c => c is TInput && (c as TInput).Variable != null))
            {
                if (!Variables.ContainsKey(Input.Variable.Name))
                    Input.Variable = null;
            }
        }

		/// <summary>
		/// Refreshes the editor's variable grid, then each dialog's content and language.
		/// </summary>
		private void VarGrid_InputChanged(object sender, EventArgs e)
		{
			CalcEditor.VariableGrid.UpdateGrids();			
			
			MainDialog.UpdateContent();
            MainDialog.SetLanguage(0);
			
			MemberDialog.UpdateContent();
            MemberDialog.SetLanguage(0);

            SetupDialog.UpdateContent();
            SetupDialog.SetLanguage(0);

            CommandDialog.UpdateContent();
            CommandDialog.SetLanguage(0);
        }        

		/// <summary>
		/// Creates one input per selected variable-grid row and adds them all to one target parent.
		/// </summary>
		private void VarGrid_SendVariables(object sender, EventArgs e)
		{
			// Vyber target pro inputy
			Control C = GetParentControl(null);

			// The parent is chosen before the selection is cleared, because GetParentControl uses
			// Selected[0] when no control is passed.
			ClearSelection();

            TDialogComponent DC;
            
            foreach (DataGridViewRow DGVR in VarGrid.SelectedRows)
            {
				TVariable V = DGVR.Tag as TVariable;

				// Numeric variables become TDoubleInput, string variables TStringInput and bool
				// variables TCheckBox. Rows with any other type are skipped.
				switch (V.VariableType)
				{
					case eOpType.otNumeric: DC = CreateControl("TDoubleInput"); ((DC as TDoubleInput) as TInput).Variable = V; break;
					case eOpType.otString: DC = CreateControl("TStringInput"); ((DC as TStringInput) as TInput).Variable = V; break;
					case eOpType.otBool: DC = CreateControl("TCheckBox"); ((DC as TCheckBox) as TInput).Variable = V; break;
					default: DC = null; break;
				}

				// The new inputs join the selection without clearing it. The property grid is
				// refreshed once, after the loop.
				if (DC != null)
				{
                    DC.Dock = System.Windows.Forms.DockStyle.Top;
					InsertControl(DC, C, new Point(10, 10));
					SelectControl(DC, false, false);
				}
			}

			UpdatePropertyGrid();
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container. The base call disposes the child
			// controls.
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
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TDialogBuilder));
            this.SC_Main = new System.Windows.Forms.SplitContainer();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.ToolboxPage = new System.Windows.Forms.TabPage();
            this.SC_ToolBox = new System.Windows.Forms.SplitContainer();
            this.ToolBox = new System.Windows.Forms.ListView();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.VarGrid = new CalcEditor.TVarGrid();
            this.OutlinePage = new System.Windows.Forms.TabPage();
            this.Tree = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.IM_Left = new System.Windows.Forms.ToolStripButton();
            this.IM_Right = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Up = new System.Windows.Forms.ToolStripButton();
            this.IM_Down = new System.Windows.Forms.ToolStripButton();
            this.SC_PropGrid = new System.Windows.Forms.SplitContainer();
            this.DialogTabs = new System.Windows.Forms.TabControl();
            this.TabStandalone = new System.Windows.Forms.TabPage();
            this.SC_MainDialog = new System.Windows.Forms.SplitContainer();
            this.MainDialog = new ControlsLibrary.TDialog();
            this.TabMemberData = new System.Windows.Forms.TabPage();
            this.SC_MemberDataDialog = new System.Windows.Forms.SplitContainer();
            this.MemberDialog = new ControlsLibrary.TDialog();
            this.TabSetup = new System.Windows.Forms.TabPage();
            this.SC_SetupDialog = new System.Windows.Forms.SplitContainer();
            this.SetupDialog = new ControlsLibrary.TDialog();
            this.TabCommand = new System.Windows.Forms.TabPage();
            this.SC_CommandDialog = new System.Windows.Forms.SplitContainer();
            this.CommandDialog = new ControlsLibrary.TDialog();
            this.PropGrid = new ControlsLibrary.FilteredPropertyGrid();
            this.L_Type = new System.Windows.Forms.Label();
            this.IconMenu = new System.Windows.Forms.ToolStrip();
            this.IM_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_Cut = new System.Windows.Forms.ToolStripButton();
            this.IM_Copy = new System.Windows.Forms.ToolStripButton();
            this.IM_Paste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_SendToBack = new System.Windows.Forms.ToolStripButton();
            this.IM_BringToFront = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.IM_SetTabIndexes = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.SC_Main)).BeginInit();
            this.SC_Main.Panel1.SuspendLayout();
            this.SC_Main.Panel2.SuspendLayout();
            this.SC_Main.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.ToolboxPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_ToolBox)).BeginInit();
            this.SC_ToolBox.Panel1.SuspendLayout();
            this.SC_ToolBox.Panel2.SuspendLayout();
            this.SC_ToolBox.SuspendLayout();
            this.OutlinePage.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_PropGrid)).BeginInit();
            this.SC_PropGrid.Panel1.SuspendLayout();
            this.SC_PropGrid.Panel2.SuspendLayout();
            this.SC_PropGrid.SuspendLayout();
            this.DialogTabs.SuspendLayout();
            this.TabStandalone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_MainDialog)).BeginInit();
            this.SC_MainDialog.Panel1.SuspendLayout();
            this.SC_MainDialog.SuspendLayout();
            this.TabMemberData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_MemberDataDialog)).BeginInit();
            this.SC_MemberDataDialog.Panel1.SuspendLayout();
            this.SC_MemberDataDialog.SuspendLayout();
            this.TabSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_SetupDialog)).BeginInit();
            this.SC_SetupDialog.Panel1.SuspendLayout();
            this.SC_SetupDialog.SuspendLayout();
            this.TabCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_CommandDialog)).BeginInit();
            this.SC_CommandDialog.Panel1.SuspendLayout();
            this.SC_CommandDialog.SuspendLayout();
            this.IconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SC_Main
            // 
            resources.ApplyResources(this.SC_Main, "SC_Main");
            this.SC_Main.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SC_Main.Name = "SC_Main";
            // 
            // SC_Main.Panel1
            // 
            this.SC_Main.Panel1.Controls.Add(this.TabCtrl);
            // 
            // SC_Main.Panel2
            // 
            this.SC_Main.Panel2.Controls.Add(this.SC_PropGrid);
            this.SC_Main.Panel2.Controls.Add(this.IconMenu);
            // 
            // TabCtrl
            // 
            resources.ApplyResources(this.TabCtrl, "TabCtrl");
            this.TabCtrl.Controls.Add(this.ToolboxPage);
            this.TabCtrl.Controls.Add(this.OutlinePage);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // ToolboxPage
            // 
            this.ToolboxPage.Controls.Add(this.SC_ToolBox);
            resources.ApplyResources(this.ToolboxPage, "ToolboxPage");
            this.ToolboxPage.Name = "ToolboxPage";
            this.ToolboxPage.UseVisualStyleBackColor = true;
            // 
            // SC_ToolBox
            // 
            resources.ApplyResources(this.SC_ToolBox, "SC_ToolBox");
            this.SC_ToolBox.Name = "SC_ToolBox";
            // 
            // SC_ToolBox.Panel1
            // 
            this.SC_ToolBox.Panel1.Controls.Add(this.ToolBox);
            // 
            // SC_ToolBox.Panel2
            // 
            this.SC_ToolBox.Panel2.Controls.Add(this.VarGrid);
            // 
            // ToolBox
            // 
            resources.ApplyResources(this.ToolBox, "ToolBox");
            this.ToolBox.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ToolBox.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ToolBox.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ToolBox.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ToolBox.Groups3"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ToolBox.Groups4"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ToolBox.Groups5")))});
            this.ToolBox.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items11"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items12"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items13"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items14"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items15"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items16"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items17"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items18"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items19"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items20"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items21"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items22"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items23"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items24"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("ToolBox.Items25")))});
            this.ToolBox.LargeImageList = this.Images;
            this.ToolBox.Name = "ToolBox";
            this.ToolBox.TileSize = new System.Drawing.Size(192, 23);
            this.ToolBox.UseCompatibleStateImageBehavior = false;
            this.ToolBox.View = System.Windows.Forms.View.Tile;
            this.ToolBox.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ToolBox_ItemDrag);
            this.ToolBox.DoubleClick += new System.EventHandler(this.ToolBox_DoubleClick);
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "Button");
            this.Images.Images.SetKeyName(1, "ComboBox");
            this.Images.Images.SetKeyName(2, "GroupBox");
            this.Images.Images.SetKeyName(3, "CheckBox");
            this.Images.Images.SetKeyName(4, "Label");
            this.Images.Images.SetKeyName(5, "LinkLabel");
            this.Images.Images.SetKeyName(6, "ListBox");
            this.Images.Images.SetKeyName(7, "Panel");
            this.Images.Images.SetKeyName(8, "PictureBox");
            this.Images.Images.SetKeyName(9, "RadioButton");
            this.Images.Images.SetKeyName(10, "RichTextBox");
            this.Images.Images.SetKeyName(11, "SplitContainer");
            this.Images.Images.SetKeyName(12, "TabControl");
            this.Images.Images.SetKeyName(13, "TableLayout");
            this.Images.Images.SetKeyName(14, "TextBox");
            this.Images.Images.SetKeyName(15, "NumericUpDown");
            this.Images.Images.SetKeyName(16, "ConcreteSections");
            this.Images.Images.SetKeyName(17, "CustomLibrary");
            this.Images.Images.SetKeyName(18, "SteelSections");
            this.Images.Images.SetKeyName(19, "Bolt.png");
            this.Images.Images.SetKeyName(20, "Timber");
            this.Images.Images.SetKeyName(21, "Ignore");
            this.Images.Images.SetKeyName(22, "EMD");
            this.Images.Images.SetKeyName(23, "Treeview");
            this.Images.Images.SetKeyName(24, "RadioButton.png");
            // 
            // VarGrid
            // 
            resources.ApplyResources(this.VarGrid, "VarGrid");
            this.VarGrid.Name = "VarGrid";
            this.VarGrid.InputChanged += new System.EventHandler(this.VarGrid_InputChanged);
            this.VarGrid.SendVariables += new System.EventHandler(this.VarGrid_SendVariables);
            // 
            // OutlinePage
            // 
            this.OutlinePage.Controls.Add(this.Tree);
            this.OutlinePage.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.OutlinePage, "OutlinePage");
            this.OutlinePage.Name = "OutlinePage";
            this.OutlinePage.UseVisualStyleBackColor = true;
            // 
            // Tree
            // 
            this.Tree.AllowDrop = true;
            resources.ApplyResources(this.Tree, "Tree");
            this.Tree.Name = "Tree";
            this.Tree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.Tree_ItemDrag);
            this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
            this.Tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.Tree_DragDrop);
            this.Tree.DragOver += new System.Windows.Forms.DragEventHandler(this.Tree_DragOver);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Left,
            this.IM_Right,
            this.toolStripSeparator4,
            this.IM_Up,
            this.IM_Down});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // IM_Left
            // 
            this.IM_Left.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Left.Image = global::CalcEditor.Properties.Resources.Left;
            resources.ApplyResources(this.IM_Left, "IM_Left");
            this.IM_Left.Name = "IM_Left";
            this.IM_Left.Click += new System.EventHandler(this.IM_Left_Click);
            // 
            // IM_Right
            // 
            this.IM_Right.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Right.Image = global::CalcEditor.Properties.Resources.Right;
            resources.ApplyResources(this.IM_Right, "IM_Right");
            this.IM_Right.Name = "IM_Right";
            this.IM_Right.Click += new System.EventHandler(this.IM_Right_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // IM_Up
            // 
            this.IM_Up.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Up.Image = global::CalcEditor.Properties.Resources.Up;
            resources.ApplyResources(this.IM_Up, "IM_Up");
            this.IM_Up.Name = "IM_Up";
            this.IM_Up.Click += new System.EventHandler(this.IM_Up_Click);
            // 
            // IM_Down
            // 
            this.IM_Down.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IM_Down.Image = global::CalcEditor.Properties.Resources.Down;
            resources.ApplyResources(this.IM_Down, "IM_Down");
            this.IM_Down.Name = "IM_Down";
            this.IM_Down.Click += new System.EventHandler(this.IM_Down_Click);
            // 
            // SC_PropGrid
            // 
            resources.ApplyResources(this.SC_PropGrid, "SC_PropGrid");
            this.SC_PropGrid.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SC_PropGrid.Name = "SC_PropGrid";
            // 
            // SC_PropGrid.Panel1
            // 
            this.SC_PropGrid.Panel1.Controls.Add(this.DialogTabs);
            // 
            // SC_PropGrid.Panel2
            // 
            this.SC_PropGrid.Panel2.Controls.Add(this.PropGrid);
            this.SC_PropGrid.Panel2.Controls.Add(this.L_Type);
            // 
            // DialogTabs
            // 
            this.DialogTabs.Controls.Add(this.TabStandalone);
            this.DialogTabs.Controls.Add(this.TabMemberData);
            this.DialogTabs.Controls.Add(this.TabSetup);
            this.DialogTabs.Controls.Add(this.TabCommand);
            resources.ApplyResources(this.DialogTabs, "DialogTabs");
            this.DialogTabs.Name = "DialogTabs";
            this.DialogTabs.SelectedIndex = 0;
            this.DialogTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.DialogTabs.SelectedIndexChanged += new System.EventHandler(this.DialogTabs_SelectedIndexChanged);
            // 
            // TabStandalone
            // 
            this.TabStandalone.Controls.Add(this.SC_MainDialog);
            resources.ApplyResources(this.TabStandalone, "TabStandalone");
            this.TabStandalone.Name = "TabStandalone";
            this.TabStandalone.UseVisualStyleBackColor = true;
            // 
            // SC_MainDialog
            // 
            resources.ApplyResources(this.SC_MainDialog, "SC_MainDialog");
            this.SC_MainDialog.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SC_MainDialog.Name = "SC_MainDialog";
            // 
            // SC_MainDialog.Panel1
            // 
            this.SC_MainDialog.Panel1.Controls.Add(this.MainDialog);
            // 
            // SC_MainDialog.Panel2
            // 
            this.SC_MainDialog.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            // 
            // MainDialog
            // 
            this.MainDialog.AllowDrop = true;
            resources.ApplyResources(this.MainDialog, "MainDialog");
            this.MainDialog.BackColor = System.Drawing.Color.White;
            this.MainDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainDialog.MasterCLC = null;
            this.MainDialog.Name = "MainDialog";
            this.MainDialog.InputChanged += new System.EventHandler(this.Dialog_InputChanged);
            this.MainDialog.DragDrop += new System.Windows.Forms.DragEventHandler(this.Control_DragDrop);
            this.MainDialog.DragOver += new System.Windows.Forms.DragEventHandler(this.Control_DragOver);
            this.MainDialog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
            this.MainDialog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
            // 
            // TabMemberData
            // 
            this.TabMemberData.Controls.Add(this.SC_MemberDataDialog);
            resources.ApplyResources(this.TabMemberData, "TabMemberData");
            this.TabMemberData.Name = "TabMemberData";
            this.TabMemberData.UseVisualStyleBackColor = true;
            // 
            // SC_MemberDataDialog
            // 
            resources.ApplyResources(this.SC_MemberDataDialog, "SC_MemberDataDialog");
            this.SC_MemberDataDialog.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SC_MemberDataDialog.Name = "SC_MemberDataDialog";
            // 
            // SC_MemberDataDialog.Panel1
            // 
            this.SC_MemberDataDialog.Panel1.Controls.Add(this.MemberDialog);
            // 
            // SC_MemberDataDialog.Panel2
            // 
            this.SC_MemberDataDialog.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            // 
            // MemberDialog
            // 
            this.MemberDialog.AllowDrop = true;
            resources.ApplyResources(this.MemberDialog, "MemberDialog");
            this.MemberDialog.BackColor = System.Drawing.Color.White;
            this.MemberDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MemberDialog.MasterCLC = null;
            this.MemberDialog.Name = "MemberDialog";
            this.MemberDialog.InputChanged += new System.EventHandler(this.Dialog_InputChanged);
            this.MemberDialog.DragDrop += new System.Windows.Forms.DragEventHandler(this.Control_DragDrop);
            this.MemberDialog.DragOver += new System.Windows.Forms.DragEventHandler(this.Control_DragOver);
            this.MemberDialog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
            this.MemberDialog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
            // 
            // TabSetup
            // 
            this.TabSetup.Controls.Add(this.SC_SetupDialog);
            resources.ApplyResources(this.TabSetup, "TabSetup");
            this.TabSetup.Name = "TabSetup";
            this.TabSetup.UseVisualStyleBackColor = true;
            // 
            // SC_SetupDialog
            // 
            resources.ApplyResources(this.SC_SetupDialog, "SC_SetupDialog");
            this.SC_SetupDialog.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SC_SetupDialog.Name = "SC_SetupDialog";
            // 
            // SC_SetupDialog.Panel1
            // 
            this.SC_SetupDialog.Panel1.Controls.Add(this.SetupDialog);
            // 
            // SC_SetupDialog.Panel2
            // 
            this.SC_SetupDialog.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            // 
            // SetupDialog
            // 
            this.SetupDialog.AllowDrop = true;
            resources.ApplyResources(this.SetupDialog, "SetupDialog");
            this.SetupDialog.BackColor = System.Drawing.Color.White;
            this.SetupDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetupDialog.MasterCLC = null;
            this.SetupDialog.Name = "SetupDialog";
            this.SetupDialog.InputChanged += new System.EventHandler(this.Dialog_InputChanged);
            this.SetupDialog.DragDrop += new System.Windows.Forms.DragEventHandler(this.Control_DragDrop);
            this.SetupDialog.DragOver += new System.Windows.Forms.DragEventHandler(this.Control_DragOver);
            this.SetupDialog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
            this.SetupDialog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
            // 
            // TabCommand
            // 
            this.TabCommand.Controls.Add(this.SC_CommandDialog);
            resources.ApplyResources(this.TabCommand, "TabCommand");
            this.TabCommand.Name = "TabCommand";
            this.TabCommand.UseVisualStyleBackColor = true;
            // 
            // SC_CommandDialog
            // 
            resources.ApplyResources(this.SC_CommandDialog, "SC_CommandDialog");
            this.SC_CommandDialog.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SC_CommandDialog.Name = "SC_CommandDialog";
            // 
            // SC_CommandDialog.Panel1
            // 
            this.SC_CommandDialog.Panel1.Controls.Add(this.CommandDialog);
            // 
            // SC_CommandDialog.Panel2
            // 
            this.SC_CommandDialog.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            // 
            // CommandDialog
            // 
            this.CommandDialog.AllowDrop = true;
            resources.ApplyResources(this.CommandDialog, "CommandDialog");
            this.CommandDialog.BackColor = System.Drawing.Color.White;
            this.CommandDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CommandDialog.MasterCLC = null;
            this.CommandDialog.Name = "CommandDialog";
            // 
            // PropGrid
            // 
            this.PropGrid.BackColor = System.Drawing.Color.White;
            this.PropGrid.CategoryForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.PropGrid, "PropGrid");
            this.PropGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.PropGrid.Name = "PropGrid";
            // 
            // L_Type
            // 
            resources.ApplyResources(this.L_Type, "L_Type");
            this.L_Type.Name = "L_Type";
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.IM_Delete,
            this.toolStripSeparator3,
            this.IM_Cut,
            this.IM_Copy,
            this.IM_Paste,
            this.toolStripSeparator1,
            this.IM_SendToBack,
            this.IM_BringToFront,
            this.toolStripSeparator2,
            this.IM_SetTabIndexes});
            resources.ApplyResources(this.IconMenu, "IconMenu");
            this.IconMenu.Name = "IconMenu";
            // 
            // IM_Delete
            // 
            this.IM_Delete.Image = global::CalcEditor.Properties.Resources.Delete;
            resources.ApplyResources(this.IM_Delete, "IM_Delete");
            this.IM_Delete.Name = "IM_Delete";
            this.IM_Delete.Click += new System.EventHandler(this.IM_Delete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // IM_Cut
            // 
            resources.ApplyResources(this.IM_Cut, "IM_Cut");
            this.IM_Cut.Name = "IM_Cut";
            this.IM_Cut.Click += new System.EventHandler(this.IM_Cut_Click);
            // 
            // IM_Copy
            // 
            resources.ApplyResources(this.IM_Copy, "IM_Copy");
            this.IM_Copy.Name = "IM_Copy";
            this.IM_Copy.Click += new System.EventHandler(this.IM_Copy_Click);
            // 
            // IM_Paste
            // 
            resources.ApplyResources(this.IM_Paste, "IM_Paste");
            this.IM_Paste.Name = "IM_Paste";
            this.IM_Paste.Click += new System.EventHandler(this.IM_Paste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // IM_SendToBack
            // 
            this.IM_SendToBack.Image = global::CalcEditor.Properties.Resources.SendToBackHS;
            resources.ApplyResources(this.IM_SendToBack, "IM_SendToBack");
            this.IM_SendToBack.Name = "IM_SendToBack";
            this.IM_SendToBack.Click += new System.EventHandler(this.IM_SendToBack_Click);
            // 
            // IM_BringToFront
            // 
            this.IM_BringToFront.Image = global::CalcEditor.Properties.Resources.BringToFrontHS;
            resources.ApplyResources(this.IM_BringToFront, "IM_BringToFront");
            this.IM_BringToFront.Name = "IM_BringToFront";
            this.IM_BringToFront.Click += new System.EventHandler(this.IM_BringToFront_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // IM_SetTabIndexes
            // 
            this.IM_SetTabIndexes.Image = global::CalcEditor.Properties.Resources.DataCacheViewer;
            resources.ApplyResources(this.IM_SetTabIndexes, "IM_SetTabIndexes");
            this.IM_SetTabIndexes.Name = "IM_SetTabIndexes";
            this.IM_SetTabIndexes.Click += new System.EventHandler(this.IM_SetTabIndexes_Click);
            // 
            // TDialogBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SC_Main);
            this.Name = "TDialogBuilder";
            this.Load += new System.EventHandler(this.TDialogBuilder_Load);
            this.SC_Main.Panel1.ResumeLayout(false);
            this.SC_Main.Panel2.ResumeLayout(false);
            this.SC_Main.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SC_Main)).EndInit();
            this.SC_Main.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.ToolboxPage.ResumeLayout(false);
            this.SC_ToolBox.Panel1.ResumeLayout(false);
            this.SC_ToolBox.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_ToolBox)).EndInit();
            this.SC_ToolBox.ResumeLayout(false);
            this.OutlinePage.ResumeLayout(false);
            this.OutlinePage.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.SC_PropGrid.Panel1.ResumeLayout(false);
            this.SC_PropGrid.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_PropGrid)).EndInit();
            this.SC_PropGrid.ResumeLayout(false);
            this.DialogTabs.ResumeLayout(false);
            this.TabStandalone.ResumeLayout(false);
            this.SC_MainDialog.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_MainDialog)).EndInit();
            this.SC_MainDialog.ResumeLayout(false);
            this.TabMemberData.ResumeLayout(false);
            this.SC_MemberDataDialog.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_MemberDataDialog)).EndInit();
            this.SC_MemberDataDialog.ResumeLayout(false);
            this.TabSetup.ResumeLayout(false);
            this.SC_SetupDialog.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_SetupDialog)).EndInit();
            this.SC_SetupDialog.ResumeLayout(false);
            this.TabCommand.ResumeLayout(false);
            this.SC_CommandDialog.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SC_CommandDialog)).EndInit();
            this.SC_CommandDialog.ResumeLayout(false);
            this.IconMenu.ResumeLayout(false);
            this.IconMenu.PerformLayout();
            this.ResumeLayout(false);
            
        }

        #endregion
        
		private SplitContainer SC_Main;
		private TVarGrid VarGrid;
		private SplitContainer SC_PropGrid;
		private ControlsLibrary.FilteredPropertyGrid PropGrid;
		private ImageList Images;


        /// <summary>
        /// One of the four canvases. The Dialog property picks whichever one is on the selected
        /// DialogTabs page.
        /// </summary>
        public TDialog MainDialog;
        private TabControl TabCtrl;
        private TabPage ToolboxPage;
        private TabPage OutlinePage;
        private TreeView Tree;
        private SplitContainer SC_ToolBox;
		private ListView ToolBox;
		private ToolStrip IconMenu;
		private ToolStripButton IM_BringToFront;
		private ToolStripButton IM_SendToBack;
		private ToolStripButton IM_Cut;
		private ToolStripButton IM_Copy;
		private ToolStripButton IM_Paste;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton IM_Delete;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator2;
		private Label L_Type;
        private SplitContainer SC_MainDialog;
        private ToolStrip toolStrip1;
        private ToolStripButton IM_Left;
        private ToolStripButton IM_Right;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton IM_Up;
        private ToolStripButton IM_Down;
        private TabControl DialogTabs;
        private TabPage TabStandalone;
        private TabPage TabMemberData;
        private TabPage TabSetup;
        public TDialog MemberDialog;
        public TDialog SetupDialog;
        private SplitContainer SC_MemberDataDialog;
        private SplitContainer SC_SetupDialog;
        private TabPage TabCommand;
        private SplitContainer SC_CommandDialog;
        public TDialog CommandDialog;
        private ToolStripButton IM_SetTabIndexes;

        #region	private Fields

        /// <summary>
        /// The hit zones GetPosition can return: eight resize handles, the interior (In) and
        /// outside (Out).
        /// </summary>
        private enum ePosition {  Out, In, NW, N, NE, E, SE, S, SW, W };        

        /// <summary>
        /// Order matters here. Selected[0] decides where GetParentControl inserts new components,
        /// and Selected.Last() is the node the outline tree selects.
        /// </summary>
        public List<TDialogComponent>         Selected;
        /// <summary>
        /// Set on mouse down and used by Control_MouseMove to choose between moving and resizing on
        /// a particular edge.
        /// </summary>
        private ePosition                     ClickPosition;
        /// <summary>
        /// Screen coordinates of the drag reference point. After each move it advances by the
        /// applied, snapped delta.
        /// </summary>
        private Point                         LastClick;
		/// <summary>
		/// Tree nodes of selected components, collected during UpdateSelection before they are
		/// painted.
		/// </summary>
		private	List<TreeNode>                HighlihtedNodes;

		/// <summary>
		/// The canvas currently shown. This relies on each DialogTabs page holding its
		/// SplitContainer as Controls[0], with the TDialog as Panel1.Controls[0].
		/// </summary>
		private TDialog Dialog
		{
			get { return (DialogTabs.SelectedTab.Controls[0] as SplitContainer).Panel1.Controls[0] as TDialog; }
		}

		#endregion

		#region	private Methods

		#region	Event handling

		/// <summary>
		/// Handles drops onto a canvas or a component. The drop point is in screen coordinates and
		/// is converted to the target parent's client space.
		/// </summary>
		private void Control_DragDrop(object sender, DragEventArgs e)
		{
			// A container uses the inner area under the drop point. Any other sender uses the
			// parent that GetParentControl finds for it.
			Control TargetParent = sender is TDialogContainer ? (sender as TDialogContainer).GetParentAt(new Point(e.X, e.Y)) : GetParentControl(sender as Control);
			Point TargetPoint = TargetParent.PointToClient(new Point(e.X, e.Y));

			ClearSelection();

			// Only the first data format offered by the drag is examined.
			string format = e.Data.GetFormats()[0];

			object o = e.Data.GetData(format);

			if (o is TDialogComponent)
			{
				InsertControl(o as TDialogComponent, TargetParent, TargetPoint);
				SelectControl(o as TDialogComponent, false, false);
			}			

			// A list of variables creates one input per variable, all at the same drop point.
			// InsertControl then shifts each one down until it finds a free spot.
			if (o is List<TVariable>)
			{
				List<TVariable> Variables = (o as List<TVariable>);

				for (int i = 0; i < Variables.Count; i++)
				{
					TDialogComponent DC;

					switch (Variables[i].VariableType)
					{
						case eOpType.otNumeric: DC = CreateControl("TDoubleInput"); ((DC as TDoubleInput) as TInput).Variable = (Variables[i] as TDouble); break;
						case eOpType.otString: DC = CreateControl("TStringInput"); ((DC as TStringInput) as TInput).Variable = (Variables[i] as TString); break;
						case eOpType.otBool: DC = CreateControl("TCheckBox"); ((DC as TCheckBox) as TInput).Variable = Variables[i]; break;
						// Here an unsupported variable type throws, whereas VarGrid_SendVariables
						// skips such a type.
						default: throw new Exception("Invalid variable type in Control_DragDrop");
					}

					InsertControl(DC, TargetParent, TargetPoint);
                    
                    // Inputs dropped inside a container are docked to the top. Inputs dropped
                    // directly on the canvas keep their drop position.
                    if (TargetParent != Dialog)
                    {
                        DC.Dock = System.Windows.Forms.DockStyle.Top;
                    }

					SelectControl(DC, false, false);
				}
			}

			UpdatePropertyGrid();
			Dialog.Invalidate();
		}

		/// <summary>
		/// Every drag over a canvas or component is accepted as a copy, so toolbox and variable
		/// drags can drop anywhere.
		/// </summary>
		private void Control_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		/// <summary>
		/// Arrives through SetUpEvents with the owning component as sender and coordinates already
		/// converted into that component's space.
		/// </summary>
		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			Control C = sender as Control;

			// Stored in screen coordinates so that the delta stays correct even if the component
			// is reparented while it is dragged.
			LastClick = C.PointToScreen(e.Location);
			ClickPosition = GetPosition(C, e.Location);

			
			Dialog.Refresh();
		}

		/// <summary>
		/// A click on a selected component removes it from the selection if Ctrl alone is held, and
		/// otherwise changes nothing. A click on an unselected component replaces the selection
		/// unless Ctrl or Shift alone is held, in which case it is added.
		/// </summary>
		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
            TDialogComponent C = sender as TDialogComponent;

            if (Selected.Contains(C))
			{
				if(ModifierKeys == Keys.Control)
                {
                    UnSelectControl(C);
                }

                return;
			}

			SelectControl(C, ModifierKeys != Keys.Control && ModifierKeys != Keys.Shift, true);
		}

		/// <summary>
		/// With the left button down, moves or resizes every selected component. Without it, sets a
		/// cursor that matches the handle under the pointer.
		/// </summary>
		private void Control_MouseMove(object sender, MouseEventArgs e)
		{
			Control C = sender as Control;

			if (Selected.Contains(C as TDialogComponent))
			{
				if (e.Button == MouseButtons.Left)
				{
					Point P = C.PointToScreen(e.Location);

					// The delta snaps to multiples of 4, truncating toward zero. A move of 10
					// pixels gives Dx = 8, and the remaining 2 carry into the next event because
					// LastClick advances only by 8. A move of -6 gives Dx = -4.
					int Dx = 4 * Math.DivRem(P.X - LastClick.X, 4, out int Rx);
					int Dy = 4 * Math.DivRem(P.Y - LastClick.Y, 4, out int Ry);


					// When moving, a step that would push the leftmost or topmost selected
					// component past 0 is cut to zero in that direction. Resizing is not clamped.
					if (ClickPosition == ePosition.In)
					{
						if (Selected.Min(SC => SC.Left) + Dx < 0)
						{
							Dx = Math.Max(0, Dx);
						}
					}


					if (ClickPosition == ePosition.In)
					{
						if (Selected.Min(SC => SC.Top) + Dy < 0)
						{
							Dy = Math.Max(0, Dy);
						}
					}


					// Every selected component gets the same delta, so a multi-selection moves or
					// resizes together.
					foreach (Control SC in Selected)
					{
						
						switch (ClickPosition)
						{
							// Handles on the north or west side move the origin by the delta and
							// shrink the size by the same amount, keeping the opposite edge fixed.
							case ePosition.NW: SC.Left += Dx; SC.Top += Dy; SC.Width -= Dx; SC.Height -= Dy; break;
							case ePosition.N: SC.Top += Dy; SC.Height -= Dy; break;
							case ePosition.NE: SC.Top += Dy; SC.Width += Dx; SC.Height -= Dy; break;
							case ePosition.E: SC.Width += Dx; break;
							case ePosition.SW: SC.Left += Dx; SC.Width -= Dx; SC.Height += Dy; break;
							case ePosition.S: SC.Height += Dy; break;
							case ePosition.SE: SC.Width += Dx; SC.Height += Dy; break;
							case ePosition.W: SC.Left += Dx; SC.Width -= Dx; break;
							case ePosition.In:
								// Looks for the innermost container under the pointer. Without
								// one, the canvas is the candidate parent.
								TDialogContainer NewContainter = this.GetContainer(C.PointToScreen(e.Location));
								Control NewParent = (NewContainter == null) ? Dialog : NewContainter.GetParentAt((sender as Control).PointToScreen(e.Location));

								// A component is reparented only into a different parent that is
								// neither itself nor another selected component. Otherwise it is
								// simply translated.
								if ((NewParent != null) && (SC.Parent != NewParent) && (SC != NewContainter) && (!Selected.Contains((TDialogComponent)NewContainter)))
								{
									try
									{
										// P2 is the pointer's offset inside the component, so P
										// minus P2 is the component's current screen origin.
										// Converting that origin into the new parent's space keeps
										// the component visually in place.
										Point P2 = SC.PointToClient(P);

										Point NewScreenPoint = P;
										NewScreenPoint.Offset(-P2.X, -P2.Y);

										SC.Parent = NewParent;
										SC.Location = NewParent.PointToClient(NewScreenPoint);
									}
									catch {}
								}
								else
								{
									SC.Left += Dx; SC.Top += Dy;
								}
								break;
						}
					}

					// The reference point moves by the applied delta, not by the raw mouse delta,
					// so the snapping remainder is kept.
					LastClick = new Point(LastClick.X + Dx, LastClick.Y + Dy);
					C.Invalidate();
				}
				else
				{
					// Each handle maps to the matching resize cursor, and the interior shows an
					// arrow.
					switch (GetPosition(C, e.Location))
					{
						case ePosition.NW: Cursor = Cursors.SizeNWSE; break;
						case ePosition.N: Cursor = Cursors.SizeNS; break;
						case ePosition.NE: Cursor = Cursors.SizeNESW; break;
						case ePosition.E: Cursor = Cursors.SizeWE; break;
						case ePosition.SW: Cursor = Cursors.SizeNESW; break;
						case ePosition.S: Cursor = Cursors.SizeNS; break;
						case ePosition.SE: Cursor = Cursors.SizeNWSE; break;
						case ePosition.W: Cursor = Cursors.SizeWE; break;
						case ePosition.In: Cursor = Cursors.Arrow; break;
					}
				}
			}

			base.OnMouseMove(e);
		}

		/// <summary>
		/// A click on an empty part of the canvas clears the selection and shows the dialog's own
		/// editable properties.
		/// </summary>
		private void Dialog_MouseDown(object sender, MouseEventArgs e)
		{
			ClearSelection();

			PropGrid.SelectedObject = new TDialogEditableProperties(Dialog);
			L_Type.Text = "Dialog";
		}

		/// <summary>
		/// Resets the cursor after it leaves a component that had set a resize cursor.
		/// </summary>
		private void Dialog_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				Cursor = Cursors.Default;
		}

        /// <summary>
        /// Set to true while Paste loads components, so that their input events do not run the
        /// update script or refresh the preview.
        /// </summary>
        private bool IgnoreChanges = false;

        /// <summary>
        /// Whichever canvas raises the event, the "UpdateDialog" script is run on the main dialog.
        /// The preview and content are refreshed only when the builder setting asks for it.
        /// </summary>
        private void Dialog_InputChanged(object sender, EventArgs e)
        {
            if (!IgnoreChanges)
            {
                MainDialog.RunUpdateScript("UpdateDialog");

                if (BuilderSettings.DialogInputChangeUpdate)
                {
                    CalcEditor.Preview.RefreshPreview();
                    UpdateContent();
                }
            }
        }




        #endregion

        #region	Operations with components

        /// <summary>
        /// Selects every component on the visible canvas only. The other three canvases are not
        /// affected.
        /// </summary>
        private void SelectAll()
		{
			foreach (TDialogComponent DC in Dialog.GetComponents())
			{
				DC.Selected = true;
			}

			Selected.Clear();
			Selected.AddRange(Dialog.GetComponents());
			
			UpdatePropertyGrid();

			Dialog.Invalidate();
		}

		/// <summary>
		/// Copies the selection to the clipboard first, then disposes it, in the same way as
		/// IM_Delete_Click.
		/// </summary>
		private void Cut()
		{
			Copy();

			while(Selected.Count > 0)
				DisposeControl(Selected[0]);

			if (TabCtrl.SelectedIndex == 1)
				UpdateDialogOutline();
        }

		/// <summary>
		/// Rebuilds components from the clipboard XML written by Copy and inserts them into the
		/// parent chosen for the current selection.
		/// </summary>
		private void Paste()
		{
			// The format name must match the one Copy uses. Any other clipboard content is
			// ignored.
			if (Clipboard.ContainsData("SDFDialogComponents"))
			{
                IgnoreChanges = true;

				string xml = (string) Clipboard.GetData("SDFDialogComponents");

				XmlDocument Document = new XmlDocument();
                Document.LoadXml(xml);

                // The parent is chosen before ClearSelection, because GetParentControl reads
                // Selected[0].
                Control Parent = GetParentControl();
                ClearSelection();

                // A throwaway control receives the loaded components so they can be moved one by
                // one into the real parent.
                Control TempParent = new Control();
                TDialogComponent.LoadChilds(Document["Root"], null, TempParent, this.Dialog);

                // Adding a control to Parent removes it from TempParent, so Controls[0] moves on
                // to the next pasted component until none remain.
                while(TempParent.Controls.Count > 0)
                {
                    TDialogComponent DC = TempParent.Controls[0] as TDialogComponent;

                    InsertControl(DC, Parent, new Point(10, 10));
					                    
					// Renumbers the component and every component nested in it with fresh IDs, and
					// attaches the designer's handlers.
					SetUpEvents(DC, Parent, true);
                    SelectControl(DC, false, false);
                }


				UpdatePropertyGrid();
				Dialog.Refresh();

				if (TabCtrl.SelectedIndex == 1)
					UpdateDialogOutline();

                IgnoreChanges = false;
            }
		}
        
		/// <summary>
		/// Serialises each selected component under a Root element and puts the XML string on the
		/// clipboard under the format that Paste reads.
		/// </summary>
		private void Copy()
		{
			XmlDocument Document = new XmlDocument();
			XmlElement E = Document.AppendChild(Document.CreateElement("Root")) as XmlElement;

			foreach (TDialogComponent DC in Selected)
			{
				DC.SaveToXML(E, new TSaveContext(eExternCLCReferenceType.ByFullFillePath));
			}

			Clipboard.SetData("SDFDialogComponents", Document.InnerXml);
		}

		/// <summary>
		/// Shifts a control's child index by Delta, wrapping at both ends. With 3 siblings, index 2
		/// + 1 wraps to 0 and index 0 - 1 wraps to 2.
		/// </summary>
		private void MoveComponent(Control C, int Delta)
		{
			int i = (C.Parent.Controls.GetChildIndex(C) + Delta);

			if (i >= C.Parent.Controls.Count) i = 0;
			if (i < 0) i = C.Parent.Controls.Count - 1;

			C.Parent.Controls.SetChildIndex(C, i);
		}

		#endregion

		#region	Control selection

		/// <summary>
		/// Removes every selection flag, empties the property grid, refreshes the tree highlight if
		/// the outline is visible, and repaints the canvas.
		/// </summary>
		private void ClearSelection()
		{
			foreach (TDialogComponent Object in Selected)
			{
                Object.Selected = false;
			}

			Selected.Clear();

			PropGrid.SelectedObjects = null;
			
			if (TabCtrl.SelectedIndex == 1)
				UpdateSelection();

            Dialog.Refresh();
		}

		/// <summary>
		/// Removes one component from the selection and refreshes the property grid, the tree
		/// highlight and the canvas.
		/// </summary>
		private void UnSelectControl(TDialogComponent DC)
        {
			Selected.Remove(DC);
            DC.Selected = false;

			UpdatePropertyGrid();

			if (TabCtrl.SelectedIndex == 1)
				UpdateSelection();

			Dialog.Invalidate();
        }

		/// <summary>
		/// Adds DC to the selection, first clearing the selection when ClearSelection is true.
		/// UpdateGrid controls whether the property grid is refreshed.
		/// </summary>
		private void SelectControl(TDialogComponent DC, bool ClearSelection, bool UpdateGrid)
        {
            // Any selection change marks the calculation as needing save.
            CalcEditor.NeedSave = true;

			if (ClearSelection)
			{
				foreach (TDialogComponent C in Selected)
				{
					C.Selected = false;
				}

				Selected.Clear();
			}
			

			// Selecting an already selected component leaves the list unchanged, so there are no
			// duplicates.
			if (!Selected.Contains(DC))
			{
				Selected.Add(DC);
				DC.Selected = true;
			}

			if (UpdateGrid)
				UpdatePropertyGrid();

			if (TabCtrl.SelectedIndex == 1)
				UpdateSelection();

			// Every selected component is repainted so that its selection flag shows.
			foreach (TDialogComponent C in Selected)
				C.Invalidate();
		}

		#endregion

		#region	Dialog tree

		/// <summary>
		/// Syncs the property grid, the type label and the toolbar with the current selection.
		/// </summary>
		private void UpdatePropertyGrid()
        {
            // If any selected item is a split or tab container, AutoHeight and AutoWidth are
            // hidden for the whole multi-selection.
            PropGrid.HiddenProperties = (Selected.Count(DC => DC is TSplitContainer || DC is TTabControl) > 0) ? new string[] { "AutoHeight", "AutoWidth" } : null;
            PropGrid.SelectedObjects = Selected.ToArray();

			if (Selected.Count == 0)
				L_Type.Text = "";

			if (Selected.Count == 1)
				L_Type.Text = Selected[0].GetType().Name;

			if (Selected.Count > 1)
				L_Type.Text = "List";

			// Ikonová lišta
			IM_Delete.Enabled = IM_Copy.Enabled = IM_Cut.Enabled = IM_BringToFront.Enabled = IM_SendToBack.Enabled = Selected.Count > 0;
		}

		#endregion

		#region	Operations with dialog tree

		/// <summary>
		/// Removes a control and any nested containers from the selection, disposes the control,
		/// and refreshes the canvas's component list.
		/// </summary>
		private void DisposeControl(Control C)
		{
			// Removal happens first so that the while loops in the delete and cut paths see
			// Selected shrink.
			Selected.Remove(C as TDialogComponent);

			// pro kontejnery rekurzivně
			foreach (Control C1 in C.Controls)
				if (C1 is TDialogContainer) DisposeControl(C1);

			// Disposing a WinForms control also disposes its children.
			C.Dispose();

			Dialog.UpdateComponentList();
		}

        /// <summary>
        /// Builds a component from a toolbox type name, using the visible canvas as its dialog.
        /// </summary>
        private TDialogComponent CreateControl(String Type)
        {
            TDialogComponent DC;

            switch (Type)
            {
                case "TLabel": DC = new TLabel(Dialog); break;
                case "TDoubleInput": DC = new TDoubleInput(Dialog); break;
                case "TStringInput": DC = new TStringInput(Dialog); break;
                case "TCheckBox": DC = new TCheckBox(Dialog); break;
                case "TPictureBox": DC = new TPictureBox(Dialog); break;
                case "TComboBox": DC = new TComboBox(Dialog); break;
                case "TTableInput": DC = new TTableInput(Dialog); break;
                case "TRadioButton": DC = new TRadioButton(Dialog); break;

                case "TGroupBox": DC = new TGroupBox(Dialog); break;
                case "TPanel": DC = new TPanel(Dialog); break;
                case "TSplitContainer": DC = new TSplitContainer(Dialog); break;
                case "TTabControl": DC = new TTabControl(Dialog); break;
                case "TTreeTabControl": DC = new TTreeTabControl(Dialog); break;

                case "TBoltsLibrary": DC = new TBoltsLibrary(Dialog); break;
                case "TSteelSectionLibrary": DC = new TSteelSectionLibrary(Dialog); break;
                case "TSteelSectionLibrary2": DC = new TSteelSectionLibrary2(Dialog); break;
                case "TConcreteSectionLibrary": DC = new TConcreteSectionLibrary(Dialog); break;
                // The plain custom library starts with an empty file name.
                case "TCustomLibrary": DC = new TCustomLibrary(Dialog, ""); break;

                // Preset libraries fix both the data file and the IO node they write to.
                // CheckESAIDs later tests that TargetNodeIO against the canvas prefix.
                case "TCustomLibrary_EC_Concrete": TCustomLibrary l1 = new TCustomLibrary(Dialog, "EC_Concrete.xml"); l1.TargetNodeIO = "CONCRETE.EC"; DC = l1; break;
                case "TCustomLibrary_EC_Steel": TCustomLibrary l2 = new TCustomLibrary(Dialog, "EC_Steel.xml"); l2.TargetNodeIO = "STEEL.EC"; DC = l2; break;
                case "TCustomLibrary_EC_Timber": TCustomLibrary l3 = new TCustomLibrary(Dialog, "EC_Timber.xml"); l3.TargetNodeIO = "TIMBER.EC"; DC = l3; break;

                case "TCustomLibrary_US_Concrete": TCustomLibrary l4 = new TCustomLibrary(Dialog, @"US\US_Concrete.xml"); l4.TargetNodeIO = "CONCRETE.US"; DC = l4; break;
                case "TCustomLibrary_US_Steel": TCustomLibrary l5 = new TCustomLibrary(Dialog, @"US\US_Steel.xml"); l5.TargetNodeIO = "STEEL.US"; DC = l5; break;
                case "TCustomLibrary_US_Reinf": TCustomLibrary l6 = new TCustomLibrary(Dialog, @"US\US_Reinf.xml"); l6.TargetNodeIO = "REINF.US"; DC = l6; break;
                case "TCustomLibrary_US_Bolts": TCustomLibrary l7 = new TCustomLibrary(Dialog, @"US\US_Bolts.xml"); l7.TargetNodeIO = "Bolt"; DC = l7; break;
                case "TCustomLibrary_US_SteelSections": TCustomLibrary l8 = new TCustomLibrary(Dialog, @"US\US_SteelSections.xml"); l8.TargetNodeIO = "CS"; DC = l8; break;

                case "TEMDLoader": DC = new TEMDLoader(Dialog); break;
                // Unknown names throw. The toolbox handlers catch this.
                default: throw new Exception("Unknow control type!");
            }

			DC.Name = "";
			DC.BackColor = Color.White;

            // Events
            SetUpEvents(DC, DC, false);

            return DC;
        }

		/// <summary>
		/// Places DC in Parent at P, moving it down 5 pixels at a time until no existing child
		/// occupies that point. If (10,10) is taken and (10,15) is free, it lands at (10,15). A
		/// null parent does nothing.
		/// </summary>
		private void InsertControl(TDialogComponent DC, Control Parent, Point P)
		{
			if (Parent == null)
				return;

			while (Parent.GetChildAtPoint(P) != null)
				P.Offset(0, 5);

			DC.Location = P;

			// A missing ID (0), or one already used on the visible canvas, is replaced by one more
			// than the highest ID across all four canvases.
			if (DC.ComponentID == 0 || Dialog.GetComponentByID(DC.ComponentID) != null)
				DC.ComponentID = GetMaxComponentID() + 1;

			// Index 0 is the front of the z-order. WinForms docks children from the highest index
			// down, so a new top-docked control ends up after its top-docked siblings.
			Parent.Controls.Add(DC);
			Parent.Controls.SetChildIndex(DC, 0);

			Dialog.UpdateComponentList();
		}

		/// <summary>
		/// Attaches mouse and drag handlers to C and all its descendants. Mouse events are routed
		/// to the nearest enclosing TDialogComponent, with coordinates converted into that
		/// component's space.
		/// </summary>
		private void SetUpEvents(Control C, Control Parent, bool ClearComponentID)
		{
			if (C is TDialogComponent)
			{
				// Each component becomes the routing target for itself and its descendants, until
				// a nested component takes over.
				Parent = C;

				if (ClearComponentID)
					(C as TDialogComponent).ComponentID = GetMaxComponentID() + 1;
			}

			// Clicking focuses the control so that keyboard shortcuts apply to it. Text editors
			// are left alone so that their caret handling stays intact.
			C.MouseDown += (sender, e) => { if (!(sender is TextBox || sender is ETBEditingControl)) (sender as Control).Focus(); Control_MouseDown(Parent, TransferMEA(e, sender as Control, Parent)); };
			C.MouseMove += (sender, e) => Control_MouseMove(Parent, TransferMEA(e, sender as Control, Parent));
			C.MouseUp += (sender, e) => Control_MouseUp(Parent, TransferMEA(e, sender as Control, Parent));
			
			C.DragOver += this.Control_DragOver;
			C.DragDrop += this.Control_DragDrop;

			// The recursion passes Parent down, and also the ClearComponentID flag, so nested
			// components are renumbered as well.
			foreach (Control C1 in C.Controls)
			{
				SetUpEvents(C1, Parent, ClearComponentID);
			}
		}

        /// <summary>
        /// Returns the highest ComponentID on all four canvases, or 0 when they are empty, so the
        /// first new ID is 1.
        /// </summary>
        private int GetMaxComponentID()
        {
            List<TDialogComponent> Components = new List<TDialogComponent>();

            Components.AddRange(MainDialog.GetComponents());
            Components.AddRange(MemberDialog.GetComponents());
            Components.AddRange(SetupDialog.GetComponents());
            Components.AddRange(CommandDialog.GetComponents());
            
            if (Components.Count == 0)
                return 0;

            return Components.Max(DC => DC.ComponentID);
        }

        /// <summary>
        /// Descends from the visible canvas through the children under screen point P. Inside a
        /// container it continues from the container's inner area. Returns the deepest container
        /// passed, or null.
        /// </summary>
        private TDialogContainer GetContainer(Point P)
		{
			TDialogContainer TargetContainer = null;

			Control C = Dialog, LastC = null;

			// The loop stops when there is no child at the point or when the same control comes
			// back twice.
			while (C != null && C != LastC)
			{
				LastC = C;
				C = C.GetChildAtPoint(C.PointToClient(P));

				if (C is TDialogContainer)
				{
					TargetContainer = C as TDialogContainer;
					C = TargetContainer.GetParentAt(P);
				}
			}

			return TargetContainer;
		}

		/// <summary>
		/// Decides where new or moved components go, either the canvas or a container's inner area.
		/// </summary>
		private Control GetParentControl(Control C = null)
		{
			// An explicitly passed container is treated as one of its parent's children, so the
			// search starts above it.
			if (C is TDialogContainer) C = C.Parent;

			// With no control given and nothing selected, the visible canvas is the target.
			if (C == null && Selected.Count == 0)
			{
				return Dialog;
			}

			if (C == null)
			{
				C = Selected[0];
			}

			// Walks up to the nearest TDialog or TDialogContainer. A selected container stops here
			// itself, so new components go inside it.
			while (!(C is TDialog || C is TDialogContainer))
			{
				C = C.Parent;
			}

			// A container yields its inner area at its own screen position. Reaching a TDialog
			// always returns the visible canvas.
			if (C is TDialogContainer)
				return (C as TDialogContainer).GetParentAt(C.Parent.PointToScreen(C.Location));
			else
				return Dialog;
		}

		/// <summary>
		/// Follows ActiveControl through nested ContainerControls. If a container has no active
		/// control, that container is returned.
		/// </summary>
		public static Control GetFocusedControl(Control C)
		{
			ContainerControl Container = C as ContainerControl;
			while (Container != null)
			{
				C = Container.ActiveControl;
				if (C != null) { Container = C as ContainerControl; }
				else { return Container; }
			}
			return C;
		}

		/// <summary>
		/// Tests the eight 7x7 handle squares in order (corners and edge midpoints), then the
		/// interior. In a 100x40 client area, the N square spans x 46 to 52 and y 0 to 6, so (50,3)
		/// gives N, (3,3) gives NW and (50,20) gives In.
		/// </summary>
		private ePosition GetPosition(Control C, Point P)
		{
			Rectangle Bounds = C.ClientRectangle;

			if (new Rectangle(Bounds.Left, Bounds.Top, 7, 7).Contains(P)) return ePosition.NW;
			if (new Rectangle((Bounds.Left + Bounds.Right - 7) / 2, Bounds.Top, 7, 7).Contains(P)) return ePosition.N;
			if (new Rectangle(Bounds.Right - 7, Bounds.Top, 7, 7).Contains(P)) return ePosition.NE;
			if (new Rectangle(Bounds.Right - 7, (Bounds.Top + Bounds.Bottom - 7) / 2, 7, 7).Contains(P)) return ePosition.E;
			if (new Rectangle(Bounds.Right - 7, Bounds.Bottom - 7, 7, 7).Contains(P)) return ePosition.SE;
			if (new Rectangle((Bounds.Left + Bounds.Right - 7) / 2, Bounds.Bottom - 7, 7, 7).Contains(P)) return ePosition.S;
			if (new Rectangle(Bounds.Left, Bounds.Bottom - 7, 7, 7).Contains(P)) return ePosition.SW;
			if (new Rectangle(Bounds.Left, (Bounds.Top + Bounds.Bottom - 7) / 2, 7, 7).Contains(P)) return ePosition.W;
			if (Bounds.Contains(P)) return ePosition.In;

			return ePosition.Out;
		}

		/// <summary>
		/// Converts mouse coordinates from C's client space to Parent's via the screen.
		/// </summary>
		private MouseEventArgs TransferMEA(MouseEventArgs e, Control C, Control Parent)
		{
			Point p = Parent.PointToClient(C.PointToScreen(e.Location));
			return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
		}

		/// <summary>
		/// The same conversion for drag events. This takes X and Y as given and converts them from
		/// C's client space.
		/// </summary>
		private DragEventArgs TransferDEA(DragEventArgs e, Control C, Control Parent)
		{
			Point p = Parent.PointToClient(C.PointToScreen(new Point(e.X, e.Y)));
			return new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
		}

		/// <summary>
		/// Rebuilds the outline tree for the visible canvas. Children are walked from the highest
		/// index down, which matches the order in which WinForms docks them.
		/// </summary>
		private void UpdateDialogOutline()
		{
			Tree.SuspendLayout();
			Tree.Nodes.Clear();

			for (int i = Dialog.Controls.Count - 1; i >= 0; i--)
				AddTreeNode(Dialog.Controls[i], null);

			if (Selected.Count > 0)
			{
				// Zabraň vyvolání události AfterSelect
				Tree.AfterSelect -= this.Tree_AfterSelect;
				// While AfterSelect is detached, selecting the node cannot call SelectControl and
				// cut a multi-selection down to one item.
				Tree.SelectedNode = GetNodeByDC(null, Selected.Last());
				Tree.AfterSelect += this.Tree_AfterSelect;
			}

			Tree.ResumeLayout(true);
		}

		/// <summary>
		/// With a node, resets its colours and collects it if selected, then recurses. Without one,
		/// starts over from the roots and then paints the collected nodes.
		/// </summary>
		private void UpdateSelection(TreeNode N = null)
		{
			if (N != null)
			{
				N.BackColor = Color.White;
				N.ForeColor = Color.Black;

				if (Selected.Contains(N.Tag as TDialogComponent))
				{
					HighlihtedNodes.Add(N);
				}

				foreach (TreeNode N1 in N.Nodes)
				{
					UpdateSelection(N1);
				}
			}
			else
			{
				HighlihtedNodes.Clear();

				foreach (TreeNode N1 in Tree.Nodes)
				{
					UpdateSelection(N1);
				}

				// Selected nodes get a yellow background, and they and all their ancestors get
				// dark red text, so collapsed branches still show where the selection is.
				foreach (TreeNode N1 in HighlihtedNodes)
				{
					N1.BackColor = Color.Yellow;

					for(TreeNode N2 = N1; N2 != null; N2 = N2.Parent)
						N2.ForeColor = Color.DarkRed;
				}				
			}
		}

		/// <summary>
		/// Adds nodes for components, tab pages and splitter panels. Other controls add no node,
		/// and their children are attached to ParentNode instead.
		/// </summary>
		private void AddTreeNode(Control C, TreeNode ParentNode)
		{
			TreeNode N = ParentNode;

			if (C is TDialogComponent || C is TabPage || C is SplitterPanel)
			{
				N = new TreeNode(C.ToString()) { Tag = C };
				N.BackColor = Selected.Contains(C as TDialogComponent) ? Color.Yellow : Color.White;

				if (ParentNode == null)
					Tree.Nodes.Add(N);
				else
					ParentNode.Nodes.Add(N);
			}

            // The children of a TTreeTabControl's second panel are listed under nodes labelled
            // with each child's Text.
            if (C is TTreeTabControl)
            {
                foreach (Control C1 in (C as TTreeTabControl).SplitCont.Panel2.Controls)
                    AddTreeNode(C1, N.Nodes.Add(C1.Text));
            }
            else
            {
                if (C is TLibrary)
                {
                    // Tento controlel se nestará o obsah					
                }
                else
                {
                    // A library's inner controls are not listed.
                    for (int i = C.Controls.Count - 1; i >= 0; i--)
                        AddTreeNode(C.Controls[i], N);
                }
            }
		}
		#endregion

		#region	Event handling

		/// <summary>
		/// Selecting a component's node selects that component, using the same Ctrl/Shift rule as a
		/// mouse click.
		/// </summary>
		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Tag is TDialogComponent)
			{
				SelectControl(e.Node.Tag as TDialogComponent, ModifierKeys != Keys.Control && ModifierKeys != Keys.Shift, true);

				Dialog.Invalidate();
			}
		}

		/// <summary>
		/// Moves each selected component one level out, to the Parent of the area GetParentControl
		/// returns for it.
		/// </summary>
		private void IM_Left_Click(object sender, EventArgs e)
		{
			foreach (TDialogComponent DC in Selected)
			{
				Control Parent = GetParentControl(DC);

				// The loop ends at the first component that sits directly on the canvas, and then
				// the outline is not rebuilt.
				if (Parent == Dialog) return;

				DC.Parent = Parent.Parent;             
            }

			UpdateDialogOutline();
		}

		/// <summary>
		/// Moves each selected component into the inner area, at (0,0), of the last container among
		/// its siblings, skipping the component itself.
		/// </summary>
		private void IM_Right_Click(object sender, EventArgs e)
		{
			foreach (TDialogComponent DC in Selected)
			{
				Control Parent = GetParentControl(DC);

				if (Parent.Controls.Count == 0) continue;

				TDialogContainer NewParent = Parent.Controls.Cast<Control>().LastOrDefault(C => (C is TDialogContainer) && (C != DC)) as TDialogContainer;

				if (NewParent != null) DC.Parent = NewParent.GetParentAt(new Point(0, 0));
			}

			UpdateDialogOutline();
		}

		/// <summary>
		/// Raises each selected control's child index by 1, or lowers it by 1 in IM_Down_Click,
		/// without wrapping, and then rebuilds the tree.
		/// </summary>
		private void IM_Up_Click(object sender, EventArgs e)
		{
			foreach (Control C in Selected)
				C.Parent.Controls.SetChildIndex(C, C.Parent.Controls.GetChildIndex(C) + 1);

			UpdateDialogOutline();
		}

		private void IM_Down_Click(object sender, EventArgs e)
		{
			foreach (Control C in Selected)
				C.Parent.Controls.SetChildIndex(C, C.Parent.Controls.GetChildIndex(C) - 1);

			UpdateDialogOutline();
		}

		/// <summary>
		/// The tree accepts drags as moves. The dropped data is ignored, and Tree_DragDrop moves
		/// the current selection.
		/// </summary>
		private void Tree_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Finds the new parent from the node under the pointer: a container's inner area, the
		/// parent that GetParentControl returns for any other node, or the canvas when there is no
		/// node.
		/// </summary>
		private void Tree_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode N = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)));

			Control NewParent;

			if(N != null)
			{
				TDialogComponent DC = N.Tag as TDialogComponent;

				if (DC is TDialogContainer)
					NewParent = (DC as TDialogContainer).GetParentAt(new Point(0, 0));
				else
					NewParent = GetParentControl(DC);
			}
			else
			{
				NewParent = Dialog;
			}

			// Reparents every selected component. A reparent that throws is skipped and the rest
			// continue.
			foreach (TDialogComponent DC in Selected)
			{
				try
				{
					DC.Parent = NewParent;
				}
				catch
				{
					continue;
				}
			}

			UpdateDialogOutline();
		}

		/// <summary>
		/// Drags the whole selection list rather than only the node under the pointer.
		/// </summary>
		private void Tree_ItemDrag(object sender, ItemDragEventArgs e)
		{
			Tree.DoDragDrop(Selected, DragDropEffects.Move);
		}

		/// <summary>
		/// Depth-first search for the node tagged with DC, starting at the tree roots when N is
		/// null. Returns the first match or null.
		/// </summary>
		private TreeNode GetNodeByDC(TreeNode N, TDialogComponent DC)
		{
			if (N != null)
			{
				if (N.Tag == DC) return N;

				foreach (TreeNode NC in N.Nodes)
				{
					TreeNode res = GetNodeByDC(NC, DC);
					if (res != null) return res;
				}
			}
			else
			{
				foreach (TreeNode NC in Tree.Nodes)
				{
					TreeNode res = GetNodeByDC(NC, DC);
					if (res != null) return res;
				}
			}

			return null;
		}
		#endregion
		#endregion
	}
}
