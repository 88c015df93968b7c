/*
 * Hosts the calculation editor: a vertical tab control whose first tab holds a docking panel of
 * editor tool windows, with the header, dialog, image and language tabs beside it. A script is
 * loaded from an XML .CLS file, plus an optional translation file and a .values sidecar, into
 * MasterCLC and the child editors. Compile parses the code editor's text into MasterCLC, checks
 * translations and the optional C# build, then refreshes the open tool windows. Saving writes
 * .CLS, .values and .CLC files through temporary files. Undo/redo snapshots, a background debugger
 * that hands control back and forth through two wait handles, autosave, and tool windows created
 * on first use share this state.
 */
using ControlsLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Equations4;
using System.Xml ;
using Parser;
using Ionic.Zip;
using System.Linq;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Threading.Tasks;
using System.Security.Principal;
using Telerik.WinControls.UI.Docking;

namespace CalcEditor
{
  /// <summary>
  /// Signature of CalcEditorEvent; DoCalcEditorEvent passes the editor itself as Sender.
  /// </summary>
  public delegate void TCalcEditorEventDelegate(object Sender,TCalcEditorEventArgs E);

  public partial class TCalcEditor: UserControl
  {
    /// <summary>
    /// Sets the check type on the header of the shared calculation before InitCTor runs.
    /// deletePages later reads that value to decide whether the dialog and images tabs stay.
    /// </summary>
    public TCalcEditor(eCheckType CheckType)
    {
      InitializeComponent();
      HeaderEditor.Calculation=MasterCLC.ParentCalc;
      HeaderEditor.Calculation.Header.CheckType=CheckType;
      // InitCTor assigns HeaderEditor.Calculation again, to the same MasterCLC.ParentCalc, so the
      // check type set above is kept.
      InitCTor();
    }

    public TCalcEditor()
    {
      InitializeComponent();
      InitCTor();
    }

    /// <summary>
    /// Shared constructor tail. It links the image library, dialog builder and language grid back
    /// to this editor, builds the lexer and the parser that wraps it, restores the dock layout and
    /// listens for the header's page-deletion event.
    /// </summary>
    private void InitCTor()
    {
      HeaderEditor.Calculation=MasterCLC.ParentCalc;
      ImageLibrary.CalcEditor=DialogBuilder.CalcEditor=LanguageGrid.CalcEditor=this;
      Lexer=new Parser.TLexer();
      Parser=new Parser.TParser(Lexer);
      this.MouseWheel+=new MouseEventHandler(OnMouseWheel);
      // LoadLayout touches the lazily created tool-window properties, so the tool windows come
      // into being here, once the parser and lexer exist.
      LoadLayout();
      HeaderEditor.Calculation.Header.deletePages_OnFinish+=new EventHandler(deletePages_OnFinish);
    }

    private void deletePages_OnFinish(object sender, EventArgs e)
    {
      deletePages();
    }

    /// <summary>
    /// Keeps the tab set consistent with the header's check type. With any check type other than
    /// None, the dialog and images tabs are removed. Otherwise, if they are missing, they are put
    /// back.
    /// </summary>
    public void deletePages()
    {
      if (HeaderEditor.Calculation.Header.CheckType!=eCheckType.None)
      {
        TabCtrl.Controls.Remove(DialogTab);
        TabCtrl.Controls.Remove(ImagesTab);
        return;
      }
      // To restore the tab order Calc, Header, Dialog, Images, Lang, the language tab is taken out
      // and appended again after the two restored tabs, because Add only appends at the end.
      if (TabCtrl.Controls.IndexOf(DialogTab)<0)
      {
        TabCtrl.Controls.Remove(LangTab);
        TabCtrl.Controls.Add(DialogTab);
        TabCtrl.Controls.Add(ImagesTab);
        TabCtrl.Controls.Add(LangTab);
      }
    }

    /// <summary>
    /// Hides the base Dispose with new, so this body runs only when the call goes through a
    /// TCalcEditor reference. It detaches all event subscribers and drops the tool windows, the
    /// parser and the master calculation.
    /// </summary>
    public new void Dispose()
    {
      base.Dispose();
      UndoChanged=null;
      CalcEditorEvent=null;

      Preview.Dispose();
      // Clearing the backing fields means any later access to a tool-window property would build a
      // new control rather than return the old one.
      _CodeEditor=null;
      _CompiledCodeEditor=null;
      _FlowChart=null;
      _VariableGrid=null;
      _Preview=null;
      _StyleManager=null;
      _IOViewer=null;
      _TraceViewer=null;
      _UsedESAIDsViewer=null;
      _ErrorList=null;
      _CLCTree=null;
      _EWNEditor = null;
      _CodeAnalysis=null;

      Parser=null;
      Lexer=null;

      ExternEditors.Clear();
      MasterCLC.Dispose();
      MasterCLC=null;
    }
    
    protected override void WndProc(ref Message m)
    {
      switch(m.Msg)
      {
        // Message 0x0401 makes the preview select the visual components currently selected in the
        // code editor. Every message, handled or not, still reaches the base WndProc.
        case 0x0401:
          Preview.SelectVCByIDs(CodeEditor.SelectedVC);
          break;
      }
      base.WndProc(ref m);
    }

    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
    {
      // F5 is a toggle. During debugging it stops the debugger, otherwise it runs a full compile
      // with GUI refresh. Returning true stops the key from reaching child controls.
      if (keyData==Keys.F5)
      {
        if (Debugging)
          StopDebugger();
        else
          Compile(true,BuilderSettings.CompileToCS);
        return true;
      }
      else if (keyData==Keys.F6)
      {
        DebugStep(eDebugStep.StepOut);
        return true;
      }
      else if (keyData==Keys.F10)
      {
        StepOver();
        return true;
      }
      else if (keyData==Keys.F11)
      {
        StepInto();
        return true;
      }
      return base.ProcessCmdKey(ref msg,keyData);
    }

    /// <summary>
    /// Restores the dock layout from the layout file, or builds the default layout when the file is
    /// missing. Any exception is only shown in a message box, so the editor still opens.
    /// </summary>
    public void LoadLayout()
    {
      try
      {
        if (File.Exists(Constants.CalcEditorLayoutFile))
        {
          DP.LoadFromXml(Constants.CalcEditorLayoutFile);
          // The pattern matches the leading non-digit part of a window name, so a saved window
          // named "TCodeEditor2" selects the "TCodeEditor" case.
          Regex Rgx=new Regex(@"\D*");

          // The windows are copied with ToArray because RemoveWindow changes DockWindows while the
          // loop runs.
          foreach (HostWindow HW in DP.DockWindows.ToArray())
          {
            // Hidden windows and windows whose name matches no known tool are removed, so only
            // visible, recognised tools are refilled with their live controls.
            if (HW.DockState!=Telerik.WinControls.UI.Docking.DockState.Hidden)
            {
              switch (Rgx.Match(HW.Name).Value)
              {
                case "TCodeEditor":
                  HW.LoadContent(CodeEditor);
                  HW.Text=CalcEditor.Strings.Messages.Text_CodeEditor;
                  break;
                case "TCompiledCodeEditor":
                  HW.LoadContent(CompiledCodeEditor);
                  HW.Text=CalcEditor.Strings.Messages.Text_CompiledCodeEditor;
                  break;
                case "TVariableGrid":
                  HW.LoadContent(VariableGrid);
                  HW.Text=CalcEditor.Strings.Messages.Text_VariableGrid;
                  break;
                case "TPreview":
                  HW.LoadContent(Preview);
                  HW.Text=CalcEditor.Strings.Messages.Text_Preview;
                  break;
                case "TStyleManager":
                  HW.LoadContent(StyleManager);
                  HW.Text=CalcEditor.Strings.Messages.Text_StyleManager;
                  break;
                case "TIOViewer":
                  HW.LoadContent(IOViewer);
                  HW.Text=CalcEditor.Strings.Messages.Text_IOViewer;
                  break;
                case "TTraceViewer":
                  HW.LoadContent(TraceViewer);
                  HW.Text=CalcEditor.Strings.Messages.Text_TraceViewer;
                  break;
                case "TUsedESAIDsViewer":
                  HW.LoadContent(UsedESAIDsViewer);
                  HW.Text=CalcEditor.Strings.Messages.Text_UsedESAIDsViewer;
                  break;
                case "TErrorList":
                  HW.LoadContent(ErrorList);
                  HW.Text=CalcEditor.Strings.Messages.Text_ErrorList;
                  break;
                case "TCLCTree":
                  HW.LoadContent(CLCTree);
                  HW.Text=CalcEditor.Strings.Messages.Text_CLCTree;
                  break;
                case "TEWNEditor":
                  HW.LoadContent(EWNEditor);
                  HW.Text=CalcEditor.Strings.Messages.Text_EWNEditor;
                  break;
                case "TCodeAnalysis":
                  HW.LoadContent(CodeAnalysis);
                  HW.Text=CalcEditor.Strings.Messages.Text_CodeAnalysis;
                  break;
                case "TFlowChart":
                  HW.LoadContent(FlowChart);
                  HW.Text = CalcEditor.Strings.Messages.Text_ScriptFlowChart;
                  break;
                default:
                  DP.RemoveWindow(HW);
                  break;
              }
            }
            else
              DP.RemoveWindow(HW);
          }
        }
        else
        {
          // Default layout: each backing field is cleared before ShowControl, so every property
          // builds a new control for the freshly created windows. Preview fills the document area,
          // the code editor docks left at 800, the variable grid goes below the code editor, and
          // the style manager docks right at 120.
          DP.RemoveAllWindows();

          _Preview=null;
          ShowControl(Preview,null,DockPosition.Fill, CalcEditor.Strings.Messages.Text_Preview);
          _CodeEditor=null;
          ((Telerik.WinControls.UI.TabPanel)ShowControl(CodeEditor,null,DockPosition.Left,CalcEditor.Strings.Messages.Text_CodeEditor)).TabStrip.SizeInfo.AbsoluteSize=new Size(800,800);
          _VariableGrid=null;
          ShowControl(VariableGrid,CodeEditor,DockPosition.Bottom, CalcEditor.Strings.Messages.Text_VariableGrid);
          _StyleManager=null;
          ((Telerik.WinControls.UI.TabPanel)ShowControl(StyleManager,null,DockPosition.Right, CalcEditor.Strings.Messages.Text_StyleManager)).TabStrip.SizeInfo.AbsoluteSize=new Size(120,120);
        }
      }
      catch (Exception E)
      {
        System.Windows.Forms.MessageBox.Show(CalcEditor.Strings.Messages.DockLayoutLoadError + E.Message);
      }
    }

    /// <summary>
    /// Extern code editors are closed before the layout is written, so the saved layout never
    /// refers to them.
    /// </summary>
    public void SaveLayout()
    {
      try
      {
        // The loop ends only because closing a host window raises DP_DockWindowClosing, which
        // removes that editor from ExternEditors.
        while (ExternEditors.Count>0)
          (ExternEditors[0].Parent as HostWindow).Close();
        
        DP.SaveToXml(Constants.CalcEditorLayoutFile);
      }
      catch (Exception E)
      {
        System.Windows.Forms.MessageBox.Show(SM.Get("DockLayoutSaveError") + "\n" + E.Message);
      }
    }

    /// <summary>
    /// Loads default user styles into the calculation when the styles file exists. Load errors are
    /// ignored, and the style grid is refreshed in either case.
    /// </summary>
    private void LoadDefaultStyles()
    {
      try
      {
        if (File.Exists(Constants.DefaultStylesFile))
        {
          XmlDocument doc=new XmlDocument();
          doc.Load(Constants.DefaultStylesFile);
          MasterCLC.ParentCalc.UserStyles.LoadFromXML(doc["Root"]["Styles"]);
        }
      }
      catch 
      {
      }
      StyleManager.UpdateGrid();
    }

    /// <summary>
    /// Wheel scrolling is passed to the preview only when the active control is a dock host window
    /// whose first child is the preview.
    /// </summary>
    private void OnMouseWheel(object sender,MouseEventArgs e)
    {
      if (this.ActiveControl is Telerik.WinControls.UI.Docking.HostWindow
        && (this.ActiveControl as HostWindow).Controls[0] is TPreview)
      {
        Preview.ScrollPanel(e.Delta);
      }
    }

    #region variables
    /// <summary>
    /// Set by SaveUNDO and PurgeCalculation; cleared after a successful load or a non-autosave
    /// save.
    /// </summary>
    public bool NeedSave;
    internal Parser.TParser Parser;
    internal Parser.TLexer Lexer;
    /// <summary>
    /// "Untitled" marks a calculation that has never been saved. AutosaveTimer_Tick skips autosave
    /// while FileName still has this value.
    /// </summary>
    public string FileName="Untitled";
    public TMasterCLC MasterCLC=new TMasterCLC();
    /// <summary>
    /// Result of the last Compile. SaveCLC and AddAutoTest refuse to run while it is false.
    /// </summary>
    public bool CalculationOK=true;
    /// <summary>
    /// Editors opened for referenced .CLC files. Compile maps each one into MasterCLC.CLCs, and
    /// DP_DockWindowClosing removes an editor when its window closes.
    /// </summary>
    internal List<TCodeEditor> ExternEditors=new List<TCodeEditor>();
    /// <summary>
    /// Both stacks hold TUndoState snapshots. SaveUNDO caps Undo at 150 entries, and any tab change
    /// clears both stacks.
    /// </summary>
    private Stack<TUndoState> Undo=new Stack<TUndoState>();
    private Stack<TUndoState> Redo=new Stack<TUndoState>();

    /// <summary>
    /// Index of the tab selected before the current change. TabCtrl_Selecting reads it to decide
    /// whether the user may leave that tab.
    /// </summary>
    private int SelTabIndex;
    private bool _Debugging;
    #endregion

    #region RefreshTabs
    /// <summary>
    /// Undo history belongs to the tab where it was recorded, so both stacks are emptied on every
    /// tab change. Listeners are then told so undo/redo commands can refresh their enabled state.
    /// </summary>
    private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
    {
      Undo.Clear();
      Redo.Clear();
      if (UndoChanged!=null)
        UndoChanged(this,EventArgs.Empty);
      SelTabIndex=TabCtrl.SelectedIndex;
    }

    /// <summary>
    /// Tab changes are refused during debugging. Leaving the tab at index 2, which is the dialog
    /// tab in the designer order, is refused while the dialog builder reports an ESA ID problem or
    /// several EMD loaders.
    /// </summary>
    private void TabCtrl_Selecting(object sender, TabControlCancelEventArgs e)
    {
      if (Debugging)
      {
        e.Cancel=true;
        return;
      }
      
      switch (SelTabIndex)
      {
        case 2: 
          e.Cancel=DialogBuilder.CheckESAIDs() || DialogBuilder.IsManyEMDLoaders();
          break;
      }
    }
    #endregion //RefreshTabs

    #region TabControl Events
    /// <summary>
    /// Owner-draws the multiline tabs with vertical text. The transform is rotated by -90 degrees,
    /// the caption is drawn, and the rotation is undone.
    /// </summary>
    private void TabCtrl_DrawItem(object sender, DrawItemEventArgs e)
    {
      if (e.Index>=0)
      {
        e.DrawBackground();
        e.DrawFocusRectangle();
        e.Graphics.RotateTransform(-90);
        Rectangle TabRect=TabCtrl.GetTabRect(e.Index); 
        // In the rotated space, x runs against the device y axis. For a tab with Top 100, Height
        // 80 and Width 20, the rectangle is x -180, y 0, 80 wide and 24 high, which maps back onto
        // device y 100 to 180 and x 0 to 24.
        Rectangle TextRect=new Rectangle(-TabRect.Top-TabRect.Height,0,TabRect.Height,TabRect.Width+4);
        StringFormat TextFormat=new StringFormat();
        TextFormat.Alignment= StringAlignment.Center;
        TextFormat.LineAlignment = StringAlignment.Center;
        e.Graphics.DrawString(TabCtrl.TabPages[e.Index].Text,e.Font,new SolidBrush(e.ForeColor),TextRect,TextFormat); 
        e.Graphics.RotateTransform(90);
      }
    }

    /// <summary>
    /// When a tool window closes, its control is dropped from the extern list or its backing field
    /// is cleared. The matching property then builds a new control the next time that window is
    /// shown.
    /// </summary>
    private void DP_DockWindowClosing(object sender, DockWindowCancelEventArgs e)
    {
      if (e.NewWindow.Controls.Count>0)
      {
        Control C=e.NewWindow.Controls[0];
        if (C is TCodeEditor && ExternEditors.Contains(C as TCodeEditor))
          ExternEditors.Remove(e.NewWindow.Controls[0] as TCodeEditor);
        if (C==CompiledCodeEditor)
          _CompiledCodeEditor=null;
        if (C==TraceViewer)
          _TraceViewer=null;
        if (C==CodeAnalysis)
          _CodeAnalysis=null;
        if (C==CLCTree)
          _CLCTree=null;
        if (C==FlowChart)
          _FlowChart=null;
      }
    }
    #endregion

    #region Saving and Loading

    /// <summary>
    /// Empties every part of the editor, including undo history and the master calculation, before
    /// a load.
    /// </summary>
    public void Clear()
    {
      ClearUNDO();
      CodeEditor.Clear();
      DialogBuilder.Clear();
      Preview.Clear();
      LanguageGrid.Clear();
      ImageLibrary.Clear();
      MasterCLC.Clear();
    }
    
    /// <summary>
    /// Starts a fresh calculation: the "Untitled" name disables autosave until the first save, and
    /// default styles are loaded.
    /// </summary>
    public void CreateNew()
    {
      FileName="Untitled";
      LoadDefaultStyles();
    }
    
    /// <summary>
    /// Loads a calculation and its translation file, then compiles with GUI refresh. Undo history
    /// and the dirty flag are reset afterwards, so the load itself cannot be undone. Returns false
    /// after showing the error.
    /// </summary>
    public bool LoadFile(string FName,string CLT)
    {
      try
      {
        LoadCLS(FName,CLT);
        // A .cls in any case keeps its own name, so a save rewrites the file that was opened.
        FileName=string.Equals(Path.GetExtension(FName),".CLS",StringComparison.OrdinalIgnoreCase) ? FName : Path.ChangeExtension(FName,".CLS");
        MasterCLC.FileName=FileName;
        Compile(true,BuilderSettings.CompileToCS);
        ClearUNDO();
        NeedSave=false;
        if (BuilderSettings.AutosaveCLS)
        {
          // AutosavePeriod is in seconds. For example, 300 gives a 300000 ms timer interval.
          AutosaveTimer.Interval=1000*BuilderSettings.AutosavePeriod;
          AutosaveTimer.Start();
        }

        return true;
      }
      catch (Exception E)
      {
        MessageBox.Show(SM.Get("CalcEditor_CalculationOpenError") + ":\n" + FName + "\n" + SM.Get("CalcEditor_ErrorDescription") + ": " + E.Message);
        return false;
      }
    }

    /// <summary>
    /// Rebuilds the editor from a .CLS XML file. The optional CLT translation document is fed to
    /// the calculation, dialog and language loaders. The order matters: Clear runs first, then the
    /// calculation loads before the dialog and the texts, and the view refreshes come last.
    /// </summary>
    public void LoadCLS(string CLS,string CLT)
    {
      Clear();
      XmlDocument DocCLS=new XmlDocument();
      DocCLS.Load(CLS);
      
      XmlDocument DocCLT=null;
      // An empty CLT or a missing file means no translation. Any failure while reading or
      // rewriting the translation file also leaves DocCLT null rather than aborting the load.
      if (CLT!="" && File.Exists(CLT))
      {
        try
        {
          DocCLT=new XmlDocument();
          DocCLT.Load(CLT);
          var l = DocCLT.SelectNodes("/Root/NODE[@TranslateID]");
          if (l.Count > 0)
          {
            foreach (XmlNode node in l)
            {
              // Each TranslateID attribute is rewritten through VCID.UpdateTranslationID before
              // any loader reads it.
              node.Attributes["TranslateID"].InnerText = VCID.UpdateTranslationID(node.Attributes["TranslateID"].InnerText);
            }
          }
        }
        catch
        {
          DocCLT=null;
        }
      }

      XmlNode Root=DocCLS["Root"];
      // The file version guides two steps below: a unit re-parse for old files and a warning for
      // files newer than this editor writes.
      int Version=Root.Attributes["Version"].Value.StrToInt();
      MasterCLC.FileName=CLS;
      MasterCLC.ParentCalc.Header.GUID=Root.Attributes["GUID"].Value;
      MasterCLC.ParentCalc.LoadFromXml(Root["Calculation"],DocCLT,Version);
      CodeEditor.LoadFromXml(Root["CodeEditor"]);
      DialogBuilder.LoadFromXML(Version,Root["Dialog"],DocCLT);
      LanguageGrid.LoadFromXml(Root["Texts"],DocCLT);

      // Variable values kept in a sidecar file with the same name and a .values extension override
      // the values loaded from the .CLS.
      string Values=Path.ChangeExtension(CLS,"values");
      if (File.Exists(Values))
        MasterCLC.ParentCalc.Variables.LoadValuesFromXml(Values);

      Preview.UpdateLanguageList();
      StyleManager.UpdateGrid();
      DialogBuilder.UpdateContent();
      ImageLibrary.UpdateGrid();
      VariableGrid.UpdateGrids();

      // Runs after the header is loaded, so the tab set matches the loaded file's check type.
      deletePages();
      
      if (MasterCLC.ParentCalc.VisualComponents.Count>0)
        CodeEditor.ETB.MaxVC_ID=MasterCLC.ParentCalc.VisualComponents.Keys.Select(K=>K.GetIntVCID()).Max();
      
      // Files at version 41001 or lower store units only as text. Each TDouble's unit text is
      // parsed again, and a text that does not parse becomes an empty SI unit with factor 1.
      if (Version<=41001)
      {
        // Tato verze ukládaly jednotky v původním formátu
        foreach (TDouble Double in MasterCLC.ParentCalc.Variables.Values.Where(V=>V is TDouble))
        {
          TUnit U;
          if (Equations4.UnitParser.UnitParser.Parse(Double.Unit.Text,out U))
            Double.Unit=U;
          else
            Double.Unit=new TUnit(SIUnit.Empty,1,"");
        }
      }

      // The save code writes version 170005. Any file with a higher number gets a warning but is
      // still loaded.
      if (Version>170005)
        MessageBox.Show(CalcEditor.Strings.Messages.HigherVersionWarning,CalcEditor.Strings.Messages.Warning,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Saves the calculation as a .CLS file. The XML goes to a temporary file first and is then
    /// copied over the target, so a failure while building the document leaves the existing file
    /// untouched. Autosave skips the compile and does not change FileName or NeedSave.
    /// </summary>
    public void SaveCLS(string FName,bool Autosave)
    {
      string TempFile="";
      
      try
      {
        if (!Autosave)
          Compile(true,BuilderSettings.CompileToCS);
        
        // Save the calculation
        TXMLSaveContext Context=new TXMLSaveContext();
        // With SaveVariableValuesToCLS, variable values go into the .CLS itself; otherwise they go
        // to the .values sidecar written at the end.
        Context.SaveVariableValue=BuilderSettings.SaveVariableValuesToCLS;
        
        TempFile=CF.GetTempFileName(true);
        XmlDocument Doc=new XmlDocument();
        Doc.AppendChild(Doc.CreateXmlDeclaration("1.0","UTF-8","yes"));
        XmlNode Root=Doc.AppendChild(Doc.CreateElement("Root"));
        Root.Attributes.Append(Doc.CreateAttribute("Version"));
        // Always stamped as version 170005. LoadCLS compares this number against 41001 and 170005.
        Root.Attributes["Version"].Value=CF.IntToStr(170005);
        Root.Attributes.Append(Doc.CreateAttribute("GUID"));
        Root.Attributes["GUID"].Value=MasterCLC.ParentCalc.Header.GUID;
        CodeEditor.SaveToXml(Doc,Root);
        MasterCLC.ParentCalc.SaveToXml(Root,Context);
        DialogBuilder.SaveToXML(Root,new TSaveContext(eExternCLCReferenceType.ID));
        LanguageGrid.SaveToXml(Doc,Root);
        Doc.Save(TempFile);

        // create path
        string path = Path.GetDirectoryName(FName);
        if (!string.IsNullOrEmpty(path))
        {
          if (!Directory.Exists(path))
            Directory.CreateDirectory(path);
        }

        // With backups enabled, the previous file is kept beside the target with the extension
        // .backup before it is overwritten.
        if (BuilderSettings.CreateBackups && File.Exists(FName))
          File.Copy(FName,Path.ChangeExtension(FName,"backup"),true);
        File.Copy(TempFile,FName,true);

        if (!Autosave)
        {
          FileName=FName;
          MasterCLC.FileName=FName;
          NeedSave=false;
        }

        // The timer is started again after every save, whether manual or autosave, so the next
        // autosave comes a full period later.
        if (BuilderSettings.AutosaveCLS)
        {
          AutosaveTimer.Interval=1000*BuilderSettings.AutosavePeriod;
          AutosaveTimer.Start();
        }

        File.Delete(TempFile);

        // Save variable values
        string Values=Path.ChangeExtension(FName,"values");
        // Only one place holds the values at a time: the sidecar is deleted when values are stored
        // inside the .CLS, and rewritten otherwise.
        if (BuilderSettings.SaveVariableValuesToCLS)
        {
          if (File.Exists(Values))
            File.Delete(Values);
        }
        else
        MasterCLC.ParentCalc.Variables.SaveValuesToXml(Values);
      }
      catch (Exception E)
      {
        // A failed autosave is silent and only restarts the timer. A failed manual save reports
        // the error.
        if (Autosave)
        {
          AutosaveTimer.Interval=1000*BuilderSettings.AutosavePeriod;
          AutosaveTimer.Start();
        }
        else
          MessageBox.Show(SM.Get("CalcEditor_CalculationSaveError") + ":\n" + FName + "\n\n" + SM.Get("CalcEditor_ErrorDescription") + ": " + E.Message);
      }
    }

    /// <summary>
    /// Writes the compiled .CLC next to FileName. This requires a successful last compile and, when
    /// CheckDependentCLCs is set, that every referenced extern calculation is found and compiled.
    /// </summary>
    public void SaveCLC(bool CheckDependentCLCs)
    {
      if (!CalculationOK)
      {
        MessageBox.Show(CalcEditor.Strings.Messages.SaveCLCError);
        return;
      }

      string ErrorMessage;
      if (CheckDependentCLCs && !DependentCLCsCompiled(out ErrorMessage))
      {
        MessageBox.Show(CalcEditor.Strings.Messages.SaveCLC_ExternsNotCompiled + "\n\n" + ErrorMessage,"",MessageBoxButtons.OK,MessageBoxIcon.Hand);
        return;
      }

      string TempFile="";
      string FName=Path.ChangeExtension(FileName,".CLC");
      try
      {
        TempFile=CF.GetTempFileName(true);
        TSaveContext Context=new TSaveContext(eExternCLCReferenceType.ID);
        // The .CLC is written with method calls optimised and extern calculations referenced by
        // ID, through TCLCHandler with the four dialogs from the dialog builder.
        Context.OptimiseMethodCall=true;
        
        ControlsLibrary.TCLCHandler CLCHandler=new ControlsLibrary.TCLCHandler(MasterCLC,DialogBuilder.MainDialog,DialogBuilder.MemberDialog,DialogBuilder.SetupDialog,DialogBuilder.CommandDialog);
        CLCHandler.SaveCLC(TempFile,Context);

        // create path
        string path = Path.GetDirectoryName(FName);
        if (!string.IsNullOrEmpty(path))
        {
          if (!Directory.Exists(path))
            Directory.CreateDirectory(path);
        }

        File.Copy(TempFile,FName,true);
        File.Delete(TempFile);
      }
      catch (Exception E)
      {
        MessageBox.Show(SM.Get("CalcEditor_CalculationSaveError") + ":\n" + FName + "\n" + SM.Get("CalcEditor_ErrorDescription") + ": " + E.Message);
      }
    }

    /// <summary>
    /// Asks for a description, builds a test from the current state and appends it to the .TestIO
    /// collection beside FileName. Cancelling the input box ends the method without writing
    /// anything.
    /// </summary>
    public void AddAutoTest(bool GraphicalTest)
    {
      try
      {
        if (!CalculationOK)
        {
          MessageBox.Show(SM.Get("AutoTest_CalculationNotOK"));
          return;
        }
        string TestDescription="";
        if (!new InputBox().MyShow(SM.Get("AutoTest_Description"), SM.Get("AutoTest_Description"), ref TestDescription))
          return;
        
        string TestCollectionFile=Path.ChangeExtension(FileName,".TestIO");

        TTestCollection TestCollection=new TTestCollection(TestCollectionFile);
        // Index -1 is passed to AddTest for this interactive path; a caller of the overload below
        // can pass another position.
        AddAutoTest(TestCollection,-1,TestDescription,GraphicalTest);
        TestCollection.SaveToFile(TestCollectionFile);
      }
      catch (Exception E)
      {
        MessageBox.Show(SM.Get("AutoTest_Error") + E.Message);
      }
     }
    
    /// <summary>
    /// Returns null without touching the collection when CreateTest fails.
    /// </summary>
    public TTest AddAutoTest(TTestCollection TestCollection,int Index,string TestDescription,bool GraphicalTest)
    {
      TTest Test=CreateTest(TestDescription,GraphicalTest);
      if (Test != null)
        TestCollection.AddTest(Index,Test);
      return Test;
    }

    /// <summary>
    /// Captures the current inputs, expected results and sample output as a test, then runs it once
    /// to record the sample log and trace. Extended info and an XML output node are switched on for
    /// the run; the finally block restores both.
    /// </summary>
    private TTest CreateTest(string TestDescription,bool GraphicalTest)
    {
      try
      {
        // Create test
        MasterCLC.Context.ExtendedInfo=true;
        
        XmlDocument Doc=new XmlDocument();
        XmlNode DialogNode=Doc.AppendChild(Doc.CreateElement("Root")).AppendChild(Doc.CreateElement("Dialog"));

        XmlDocument OutputDoc=new XmlDocument();
        MasterCLC.Context.XmlOutputNode=OutputDoc.AppendChild(OutputDoc.CreateElement("Root"));
        
        TTest NewTest=new TTest(TestDescription,WindowsIdentity.GetCurrent().Name);

        // Inputs
        foreach (TVariable Variable in MasterCLC.ParentCalc.Variables.Values.OrderBy(V=>V.Name))
        {
          // Variables are visited in name order. An ESA ID starting with "RESULT." in any case
          // marks an expected result. Otherwise only double, string and boolean variables are
          // stored as inputs, and other types are left out.
          if (Variable.ESA_ID.ToUpper().StartsWith("RESULT."))
            NewTest.Results[Variable.Name]=MasterCLC[Variable];
          else if (Variable is TDouble || Variable is TString || Variable is TBoolean)
            NewTest.Inputs[Variable.Name]=MasterCLC[Variable];
        }
        NewTest.DialogNode=DialogNode;
        DialogBuilder.MainDialog.SaveValuesToXML(NewTest.DialogNode);

        // A graphical test redraws the preview and stores the chosen language, layout, drawing and
        // XML output. A plain test only calculates, with layout -1 and empty samples.
        if (GraphicalTest)
        {
          Preview.RefreshPreview();
          NewTest.LangCode=Preview.LanguageCode;
          NewTest.Layout=Preview.ActiveSet;
          NewTest.SampleMF=MasterCLC.Context.MF.GetMF(1.0f);
          NewTest.SampleXMLOutput=MasterCLC.Context.XmlOutput;
        }
        else
        {
          MasterCLC.Calculate(Preview.Language);
          NewTest.SampleMF=null;
          NewTest.LangCode=Preview.LanguageCode;
          NewTest.Layout=-1;
          NewTest.SampleXMLOutput="";
        }

        TestExecutor.RunTest(NewTest);

        NewTest.SampleLog=NewTest.GeneratedLog.Text;
        NewTest.SampleTrace = NewTest.GeneratedTrace;

        return NewTest;
      }
      catch (Exception E)
      {
        MessageBox.Show(SM.Get("AutoTest_Error") + E.Message);
        return null;
      }
      finally
      {
        // ExtendedInfo goes back to the rule Compile uses, on only while a trace viewer exists,
        // and the XML output node is detached.
        MasterCLC.Context.ExtendedInfo=_TraceViewer!=null;
        MasterCLC.Context.XmlOutputNode=null;
      }
    }

    /// <summary>
    /// Excel import adds a TDouble for each imported name not already defined, using the wizard's
    /// description. The generated code is appended to the script without a recompile.
    /// </summary>
    public void ImportExcel()
    {
      TExcelImportWizard ETW=new TExcelImportWizard();
      string Code;
      IEnumerable<TExcelVariable> Vars;

      if (ETW.MyShow(out Code,out Vars))
      {
        foreach (TExcelVariable X in Vars)
        {
          if (!MasterCLC.ParentCalc.Variables.ContainsKey(X.Name))
            MasterCLC.ParentCalc.Variables.AddVariable(
              new TDouble(X.Name)
              {
                Description=new string[] { X.Description }
              });
        }

        CodeEditor.Code+=Code;
        VariableGrid.UpdateGrids();
			}
    }

    /// <summary>
    /// After confirmation, removes visual components, variables and translation rows the script no
    /// longer uses, reports how many of each went, then recompiles. Undo history is cleared because
    /// the purge is not recorded there.
    /// </summary>
    public void PurgeCalculation()
    {
      if (MessageBox.Show(
        Strings.Messages.PurgeCalculationQuery,
        "Purge",MessageBoxButtons.YesNo)!=DialogResult.Yes)
        return;

      NeedSave=true;
      Compile(true,false);
      
      // The component list is rebuilt from the compiled script. The count before minus the count
      // after is the number removed: for example, 40 before and 35 after reports 5.
      int VCs=MasterCLC.ParentCalc.VisualComponents.Count;
      MasterCLC.ParentCalc.VisualComponents.Clear();
      MasterCLC.ParentCalc.GetVCList();
      VCs-=MasterCLC.ParentCalc.VisualComponents.Count;

      int Vars=MasterCLC.ParentCalc.Variables.Count;
      // A variable stays only if its name occurs as an ID token from the compile above. With 10
      // variables of which 7 are referenced, 3 are removed.
      List<string> UsedVariables=Lexer.TokenList.Where(T=>T.Type=="ID").Select(T=>T.Content).Distinct().ToList();
      MasterCLC.ParentCalc.Variables.RemoveVariables(MasterCLC.ParentCalc.Variables.Keys.Where(Key=>!UsedVariables.Contains(Key)).ToArray());
      Vars-=MasterCLC.ParentCalc.Variables.Count;

      // The tokens are read again from the editor before translation rows are purged. The row
      // count difference gives the removed texts.
      Parser.Lexer.ReadTokens(CodeEditor.ETB);
      int Texts=LanguageGrid.Grid.Rows.Count;
      LanguageGrid.Translate(true, true);
      Texts-=LanguageGrid.Grid.Rows.Count;

      MessageBox.Show(String.Format(CalcEditor.Strings.Messages.PurgeCalculationMessage,VCs,Vars,Texts));

      Compile(true,BuilderSettings.CompileToCS);
      ClearUNDO();
    }
    
    #endregion 

    #region Compiling and Calculating
    /// <summary>
    /// Parses the script into MasterCLC, then checks translations and, optionally, a C# build.
    /// Trans and Comp start true so a skipped stage does not count as a failure. On success, extern
    /// calculations, components and values are rebound and the open tool windows are refreshed; on
    /// failure, CalculationOK is cleared and errors are shown. Returns a copy of the parser's error
    /// list.
    /// </summary>
    public List<TError> Compile(bool UpdateGUI, bool CompileToCS)
    {
      bool Trans = true;
      bool Comp = true;

      MasterCLC.ClearCompiled();
      MasterCLC.ParentCalc.Results.Refresh();
      MasterCLC.ParentCalc.ESAIDsVariables = null;
      // A running debug session is stopped first, because its thread draws from the compiled state
      // cleared above.
      if (Debugging)
        StopDebugger();

      bool compileAndReformatSuccess = Parser.Parse(CodeEditor.ETB, MasterCLC, true, true);

      if (UpdateGUI)
      {
        CodeEditor.ETB.Range.SetUnderline(false);
        CodeEditor.ReformatText();
      }

      if (compileAndReformatSuccess)
      {
        // Translation is checked only when more than one language exists. Every text call is
        // rewritten with all its translations and parsed again, so a translation that breaks the
        // syntax is reported as an error.
        LanguageGrid.Translate(true, false);
        if (LanguageGrid.LangCount > 1)
        {
          ExtendedTextBox TempETB = new ExtendedTextBox();
          TempETB.Text = GetCodeWithTranslation();

          Trans = Parser.Parse(TempETB, MasterCLC, true, true);
          if (!Trans)
            ReformatTranslationErrors(Parser.Errors, TempETB);
        }

        if (CompileToCS)
        {
          // The C# build result goes to the compiled-code window only if that window already
          // exists. Build errors are appended to the parser's list.
          TCompileResult CompileResult = MasterCLC.ParentCalc.Compile();
          if (_CompiledCodeEditor != null)
            CompiledCodeEditor.CompiledCode = CompileResult.Code;
          if (!CompileResult.Succeded)
            ReformatCompileErrors(Parser.Errors, CompileResult.Errors);
          Comp = CompileResult.Succeded;
        }
      }

      if (compileAndReformatSuccess && Trans && Comp)
      {
        // The extern map is rebuilt from the open extern editors, keyed by each editor's CLC path,
        // after their cached references are cleared.
        MasterCLC.CLCs.Clear();

        foreach (TCodeEditor CodeTB in ExternEditors)
        {
          CodeTB.ClearExternCLCs();
          MasterCLC.CLCs[CodeTB.CLC] = CodeTB.Calculation;
        }

        MasterCLC.ParentCalc.GetVCList();
        MasterCLC.ParentCalc.BindVisualComponents();
        MasterCLC.UpdateValues(); // kvůli TDouble.Value.StandardValue
        CalculationOK = true;
        DialogBuilder.MainDialog.UpdateIO(MasterCLC.IO);
        ParserFunctions.ProcessBrackets(MasterCLC.ParentCalc); // Needed for debugging

        // The refresh touches only tool windows whose backing field is set, so a compile never
        // creates a closed window.
        if (UpdateGUI)
        {
          MasterCLC.Context.ExtendedInfo = _TraceViewer != null;

          Preview.RefreshPreview();

          if (_CodeAnalysis != null)
            _CodeAnalysis.UpdateDialogVars();

          if (_IOViewer != null && IOViewer.AutoRefresh)
            IOViewer.UpdateTree();

          if (_TraceViewer != null)
            TraceViewer.UpdateTrace();

          DialogBuilder.MainDialog.RunUpdateScript("UpdateDialog");

          Preview.UpdateLanguageList();
          DialogBuilder.UpdateContent();

          if (_VariableGrid != null)
            VariableGrid.UpdateGrids();

          if (ErrorList.Visible)
            ErrorList.MyShow(Parser.Errors);
        }
      }
      else
      {
        CalculationOK = false;

        // On failure the error list is docked and raised, and error places in the code are
        // underlined.
        if (UpdateGUI)
        {
          ShowErrorList();
          ErrorList.MyShow(Parser.Errors);
          ErrorList.BringToFront();
          CodeEditor.UnderlineErrors(false);
        }
      }
      return new List<TError>(Parser.Errors);
    }

    /// <summary>
    /// Warnings are dropped. Each compiler error becomes a TError spanning three characters from
    /// the reported column on the reported line.
    /// </summary>
    private void ReformatCompileErrors(List<TError> Errors,CompilerErrorCollection CompileErrors)
    {
      foreach (CompilerError CE in CompileErrors.Cast<CompilerError>().Where(E => !E.IsWarning))
        Errors.Add(new TError("Compile error:\r\n " + CE.ErrorText,new Place(CE.Column,CE.Line),new Place(CE.Column+3,CE.Line)));
    }

    public void ExportTranslation(string TargetFile)
    {
      LanguageGrid.ExportToXLS(TargetFile);
    }
    
    /// <summary>
    /// Stores the collision rectangles for the active layout and language, repaints, and reports
    /// their count and summed area with no decimals. For example, 4x5 and 2x3 give 2 and "26".
    /// </summary>
    public void DetectCollisions()
    {
      Preview.Collisions=MasterCLC.DetectCollisions(Preview.ActiveSet,Preview.Language);
      Preview.RePaintPreview();
      MessageBox.Show(String.Format(CalcEditor.Strings.Messages.DetectCollisionsText, Preview.Collisions.Count, Preview.Collisions.Sum(R => R.Width * R.Height).ToString("0")));
    }
    #endregion


    #region DockControls
    /// <summary>
    /// Docks a control, or re-docks it if it already sits in a host window, and returns its window
    /// after bringing it forward and setting the caption. A new window joins the tab strip of
    /// ParentComponent's window when there is one. Fill with no strip goes to the default document
    /// strip.
    /// </summary>
    public DockWindow ShowControl(UserControl C, UserControl ParentComponent, DockPosition Position, string Caption)
    {
      DockWindow DW;
      if (C.Parent is HostWindow)
      {
        (C.Parent as HostWindow).DockState=Telerik.WinControls.UI.Docking.DockState.Docked;
        DW=(C.Parent as HostWindow);
      } else
      {
        DockTabStrip TS=null;
        if (ParentComponent!=null && ParentComponent.Parent!=null)
        {
          // The docked control's parent is its host window, and that window's parent is taken as
          // the DockTabStrip. The as-cast yields null if the chain is different.
          TS=(ParentComponent.Parent.Parent as DockTabStrip);
        }
        if (Position==DockPosition.Fill && TS==null)
        {
          TS=DP.GetDefaultDocumentTabStrip(true);
        }
        DW=  DP.DockControl(C,TS,Position);
      }
      DW.BringToFront();
      DW.Text=Caption;
      return DW;
    }

    public void ShowCodeEditor()
    {
      ShowControl(CodeEditor,null,DockPosition.Left, CalcEditor.Strings.Messages.Text_CodeEditor);
    }

    public void ShowCompiledCodeEditor()
    {
      ShowControl(CompiledCodeEditor,CodeEditor,DockPosition.Fill, CalcEditor.Strings.Messages.Text_CompiledCodeEditor);
      // The compiled-code window is filled with code generated from the current calculation,
      // independent of the last Compile.
      CompiledCodeEditor.CompiledCode=CompileHelper.GetCode(MasterCLC.ParentCalc);
    }

	public void ShowCodeSchema()
	{
		ShowControl(FlowChart, null, DockPosition.Left, CalcEditor.Strings.Messages.Text_ScriptFlowChart);
	}

    public void ShowPreview()
    {
      ShowControl(Preview,null,DockPosition.Right, CalcEditor.Strings.Messages.Text_Preview);
    }

    public void ShowVariableGrid()
    {
      ShowControl(VariableGrid,CodeEditor,DockPosition.Bottom, CalcEditor.Strings.Messages.Text_VariableGrid);
    }

    public void ShowStyleManager()
    {
      ShowControl(StyleManager,null,DockPosition.Right, CalcEditor.Strings.Messages.Text_StyleManager);
    }

    public void ShowIOViewer()
    {
      ShowControl(IOViewer,CodeEditor,DockPosition.Right, CalcEditor.Strings.Messages.Text_IOViewer);
    }

    public void ShowTraceViewer()
    {
      ShowControl(TraceViewer,Preview,DockPosition.Fill, CalcEditor.Strings.Messages.Text_TraceViewer);
    }

    public void ShowUsedESAIDsViewer()
    {
      ShowControl(UsedESAIDsViewer,CodeEditor,DockPosition.Bottom, CalcEditor.Strings.Messages.Text_UsedESAIDsViewer);
    }

    public void ShowErrorList()
    {
      ShowControl(ErrorList,CodeEditor,DockPosition.Bottom, CalcEditor.Strings.Messages.Text_ErrorList);
    }

    public void ShowCLCTree()
    {
      ShowControl(CLCTree,Preview,DockPosition.Fill, CalcEditor.Strings.Messages.Text_CLCTree);
    }

    public void ShowEWNEditor()
    {
      ShowControl(EWNEditor, CodeEditor, DockPosition.Bottom, CalcEditor.Strings.Messages.Text_EWNEditor);
    }

    public void ShowCodeAnalysis()
    {
      ShowControl(CodeAnalysis,Preview,DockPosition.Fill, CalcEditor.Strings.Messages.Text_CodeAnalysis);
    }
    #endregion

    #region Translation2
    /// <summary>
    /// Builds a copy of the script in which each translatable text carries all of its translations,
    /// for the second parse in Compile. TEXT_ and BLOCK_ rows come first and TR strings last.
    /// </summary>
    private string GetCodeWithTranslation()
    {
      string NewCode=CodeEditor.ETB.Range.TextWithIDs;

      foreach (DataGridViewRow DR in LanguageGrid.Grid.Rows)
      {
        // Column 1 holds the row key and column 2 the text as written in the script. A key
        // "TEXT_12" gives ID "12", so "→12TEXT(a)" is replaced by "→12TEXT(a,b)" when the row's
        // values are a and b.
        if (DR.Cells[1].Value.ToString().StartsWith("TEXT_"))
        {
          string ID=DR.Cells[1].Value.ToString().Substring(5);
          string Source="→" + ID + "TEXT(" + DR.Cells[2].Value.ToString() + ")";
          string Target="→" + ID + "TEXT(" + String.Join(",",LanguageGrid.RowValues(DR.Index,false)) + ")";
          NewCode=NewCode.Replace(Source,Target);
        }
        if (DR.Cells[1].Value.ToString().StartsWith("BLOCK_"))
        {
          string ID=DR.Cells[1].Value.ToString().Substring(6);
          string Source="→" + ID + "BLOCK(" + DR.Cells[2].Value.ToString() + ")";
          string Target="→" + ID + "BLOCK(" + String.Join(",",LanguageGrid.RowValues(DR.Index,false)) + ")";
          NewCode=NewCode.Replace(Source,Target);
        }
      }

      foreach (DataGridViewRow DR in LanguageGrid.Grid.Rows)
      {
        // TR strings carry no ID marker, so the replacement matches on the text alone and changes
        // every TR call with that exact text.
        if (DR.Cells[1].Value.ToString().StartsWith("STRING_"))
        {
          string Source="TR(" + DR.Cells[2].Value.ToString() + ")";
          string Target="TR(" + String.Join(",",LanguageGrid.RowValues(DR.Index,false)) + ")";
          NewCode=NewCode.Replace(Source,Target);
        }
      }
      
      return NewCode;
    }


    /// <summary>
    /// Points each translation error at the nearest "TEXT(" at or before the error position. The
    /// message gains the component ID and the failing code, and the marked span becomes the four
    /// characters from that spot.
    /// </summary>
    private void ReformatTranslationErrors(List<TError> Errors,ExtendedTextBox ETB)
    {
      Regex Rgx=new Regex(@"TEXT\(",RegexOptions.RightToLeft);
      foreach(TError Error in Errors)
      {
        string Line=ETB.Lines[Error.CmdStart.iLine];
        // RightToLeft makes Match search backwards from the error character.
        int CStart=Rgx.Match(Line,Error.CmdStart.iChar).Index;
        string FuncName=Line.Substring(CStart,Error.CmdEnd.iChar-CStart);
        string VC_ID=ETB[Error.CmdStart.iLine][CStart].VC_ID;
        Error.Message=SM.Get("TextTranslationError") + " TEXT_" + VC_ID + ": " + Error.Message + ". \r\n\r\nCode: " + FuncName;
        Error.CmdStart.iChar=CStart;
        Error.CmdEnd=Error.CmdStart;
        Error.CmdEnd.Offset(4,0);
      }
    }
    #endregion

    #region CLC codes and handling

    /// <summary>
    /// Opens, or brings forward, an editor for another calculation's script. The key is the
    /// upper-case .CLC path, and the master's own file maps to the main code editor. A missing file
    /// returns null without a message; other errors are shown and also return null.
    /// </summary>
    public TCodeEditor AddExternCodeEditor(string Filename)
    {
      string CLC=Path.ChangeExtension(Filename,".CLC").ToUpper();
      TCodeEditor CodeEtd=(MasterCLC.FileName.ToUpper() == CLC) ? 
        CodeEditor : ExternEditors.FirstOrDefault(E => E.CLC==CLC);
      if (CodeEtd==null)
      {
        try
        {
          CodeEtd=new TCodeEditor(this,CLC);
          ExternEditors.Add(CodeEtd);
          DP.ActivateWindow(ShowControl(CodeEtd, CodeEditor, DockPosition.Fill, Path.GetFileName(Filename)));
        }
        catch (System.IO.FileNotFoundException)
        {
        }
        catch (Exception E)
        {
          MessageBox.Show(E.Message);
        }
      }
      else
      {
        (CodeEtd.Parent as HostWindow).BringToFront();
      }
      return CodeEtd;
    }
    #endregion CLC codes and handling

    #region Events
    public event TCalcEditorEventDelegate CalcEditorEvent;

    /// <summary>
    /// Raises CalcEditorEvent with this editor as sender, if anyone subscribed.
    /// </summary>
    public void DoCalcEditorEvent(TCalcEditorEventArgs e)
    {
      if (CalcEditorEvent != null)
        CalcEditorEvent(this, e);
    }
    #endregion Events

    #region UNDO / REDO

    public bool CanUNDO
    {
      get { return Undo.Count>0; }
    }
    public bool CanREDO
    {
      get { return Redo.Count>0; }
    }

    internal void ClearUNDO()
    {
      Undo.Clear();
      Redo.Clear();
    }

    public event EventHandler UndoChanged;
    
    /// <summary>
    /// Records a snapshot before a change. The action flags choose what is stored: the source text
    /// with IDs, and/or copies of the variables and components. The redo stack is emptied and the
    /// document marked dirty.
    /// </summary>
    public void SaveUNDO(eUndoAction Action)
    {
      NeedSave=true;
      
      TUndoState State=new TUndoState();
      State.Action=Action;
      if ((Action & eUndoAction.SourceCode)!=0)
        State.SourceCode=CodeEditor.OriginCodeWithIDs;
      if ((Action & eUndoAction.VCs)!=0)
      {
        State.Variables=MasterCLC.ParentCalc.Variables.Clone(true);
        State.VCs=MasterCLC.ParentCalc.VisualComponents.Clone();
      }

      Undo.Push(State);
      // Past 150 entries the stack is cut to the newest 101, see Trim.
      if (Undo.Count>150)
        Undo=Trim(Undo);
      Redo.Clear();
      if (UndoChanged != null)
        UndoChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// On the first undo after an edit, the current state is saved and moved to Redo, so a later
    /// redo can come back to it. The top snapshot is then also pushed to Redo and applied.
    /// </summary>
    public void UNDO()
    {
      if (Undo.Count>0)
      {
        if (Redo.Count==0)
        {
          SaveUNDO(eUndoAction.All);
          Redo.Push(Undo.Pop()); 
        }
        Redo.Push(Undo.Peek());
        ApplyState(Undo.Pop());
      }
    }

    /// <summary>
    /// Applies the top redo snapshot and pushes it back onto Undo, so the step can be undone again.
    /// </summary>
    public void REDO()
    {
      if (Redo.Count>0)
      {
        Undo.Push(Redo.Peek());
        ApplyState(Redo.Pop());
      }
    }

    /// <summary>
    /// Source text is restored by replacing the editor text. For components, the variable set is
    /// swapped in, but only the settings of components that still exist are copied back.
    /// </summary>
    private void ApplyState(TUndoState US)
    {
      if ((US.Action & eUndoAction.SourceCode)!=0)
        CodeEditor.SetText(US.SourceCode);
      if ((US.Action & eUndoAction.VCs)!=0)
      {
        MasterCLC.ParentCalc.Variables=US.Variables;
        foreach (VisualComponent VC in US.VCs.Values)
          if (MasterCLC.ParentCalc.VisualComponents.ContainsKey(VC.VC_ID))
            MasterCLC.ParentCalc.VisualComponents[VC.VC_ID].Settings=VC.Settings;
        Preview.RefreshPreview();
      }
      if (UndoChanged != null)
        UndoChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// ToArray lists the newest entry first, so pushing indices 100 down to 0 rebuilds a stack of
    /// the 101 newest states with the newest on top. It needs at least 101 entries, which the count
    /// check above ensures.
    /// </summary>
    private Stack<TUndoState> Trim(Stack<TUndoState> S)
    {
      TUndoState[] TempStates=S.ToArray();
      Stack<TUndoState> NewStates=new Stack<TUndoState>();
      for (int i=100;i>=0;i--)
        NewStates.Push(TempStates[i]);
      return NewStates;
    }

    #endregion

    #region Debugging

    /// <summary>
    /// Entering or leaving debug mode also locks or unlocks the code editor and the preview, and
    /// passes the flag to the variable grid and trace viewer if they exist.
    /// </summary>
    public bool Debugging
    {
      get { return _Debugging; }
      set 
      { 
        _Debugging=value;
        CodeEditor.ReadOnly=Preview.ReadOnly=value;
        if (_VariableGrid!=null)
          _VariableGrid.Debugging=value;
        if (_TraceViewer!=null)
          _TraceViewer.Debugging=value;
      }
    }

    /// <summary>
    /// Compiles without GUI refresh, sets breakpoints and starts drawing on a worker task. The UI
    /// thread blocks on EWH_GUI until the script reaches its first stop, then shows that position.
    /// </summary>
    public void RunDebugger(eDebugStep DebugStep)
    {
      Compile(false,false);
      CodeEditor.SetBreakPoints();
      Debugging=true;
      
      MasterCLC.Context.DebugInfo=new TDebugInfo();
      MasterCLC.Context.DebugInfo.NextStep=DebugStep;
      MasterCLC.Context.ExtendedInfo=true;

      int Layout=Preview.ActiveSet;
      int Lang=Preview.Language;

      // When the worker finishes drawing, it ends the session itself; StopDebugger marshals that
      // work back to the UI thread.
      Task.Factory.StartNew(() =>
      {
        MasterCLC.BuiltInObjects.Clear();
        MasterCLC.Draw(Layout, Lang);
        StopDebugger();
        MessageBox.Show(SM.Get("EndOfScriptReached"));
      });

      MasterCLC.Context.DebugInfo.EWH_GUI.WaitOne();
      MasterCLC.Context.LayoutIsReady=true;

      UpdateAfterStep();
    }

    public void StepOver()
    {
      DebugStep(eDebugStep.StepOver);
    }

	public void StepInto()
	{
		DebugStep(eDebugStep.StepInto);
	}


    /// <summary>
    /// In a running session, stores the next step kind, releases the script through EWH_SDF and
    /// waits on EWH_GUI for its next stop. Without a session, it starts one with that step.
    /// </summary>
    private void DebugStep(eDebugStep DebugStep)
    {
      if (Debugging)
      {
        MasterCLC.Context.DebugInfo.NextStep=DebugStep;
        MasterCLC.Context.DebugInfo.EWH_SDF.Set();
        MasterCLC.Context.DebugInfo.EWH_GUI.WaitOne();
        UpdateAfterStep();
      }
      else
        RunDebugger(DebugStep);
    }

    /// <summary>
    /// Shows the stop position in the editor of the calculation now executing: the top of the
    /// context's CLC stack, or the master. If no editor can be found or opened, it steps over
    /// automatically.
    /// </summary>
    private void UpdateAfterStep()
    {
      TCalculation C=(MasterCLC.Context.CLCs.Count>0) ?
        MasterCLC.Context.CLCs.Peek().ParentCalc : MasterCLC.ParentCalc;

      string FN=Path.ChangeExtension(C.Header.FileName,".CLC");
      TCodeEditor CE= (C==(MasterCLC.ParentCalc)) ?
        CodeEditor : ExternEditors.FirstOrDefault(ee => string.Compare(Path.ChangeExtension(ee.CLC,".clc"),C.Header.FileName,true)==0);

      if (CE==null)
        CE=AddExternCodeEditor(FN);

      if (CE==null)
      {
        DebugStep(eDebugStep.StepOver);
        return;
      }

      if (MasterCLC.Context.DebugInfo.CurrentInstruction!=null)
      {
        CE.ETB.ActiveCommand=MasterCLC.Context.DebugInfo.CurrentInstruction.CodeLine-1;
        CE.ETB.Selection=
          new Range(CodeEditor.ETB,0,MasterCLC.Context.DebugInfo.CurrentInstruction.CodeLine-1,0,MasterCLC.Context.DebugInfo.CurrentInstruction.CodeLine-1);
        CE.ETB.DoSelectionVisible();
        if (!CE.Visible)
          DP.ActivateWindow((CE.Parent as HostWindow));
      }
      CE.ShowExceptionInfo(MasterCLC.Context.DebugInfo.Exception);
      // The exception is shown once and then cleared, so the next stop does not repeat it.
      MasterCLC.Context.DebugInfo.Exception=null;

      Preview.Pars=MasterCLC.Context.MF.UpdatePars();
      Preview.RePaintPreview();
      if (_VariableGrid != null) VariableGrid.UpdateGrids();
      if (_TraceViewer != null) TraceViewer.UpdateTrace();
    }

    /// <summary>
    /// Ends a session from the UI or the worker thread. It signals EndOfDebug through EWH_SDF so
    /// the waiting script can finish, drops the debug info, redraws the preview and clears the
    /// execution markers in every editor.
    /// </summary>
    private void StopDebugger()
    {
      if (Debugging)
        Invoke((Action)delegate
        { 
          Debugging=false;
          MasterCLC.CancelDrawing();
          MasterCLC.Context.DebugInfo.NextStep=eDebugStep.EndOfDebug;
          MasterCLC.Context.DebugInfo.EWH_SDF.Set();
          MasterCLC.Context.DebugInfo=null;
          MasterCLC.BuiltInObjects.Clear();

          Preview.RefreshPreview();
          CodeEditor.ETB.ActiveCommand=-1;
          CodeEditor.ShowExceptionInfo(null);
          if (CodeEditor.Visible)
            CodeEditor.ETB.Invalidate();
          foreach (TCodeEditor External in ExternEditors)
          {
            External.ETB.ActiveCommand=-1;
            External.ShowExceptionInfo(null);
            if (External.Visible)
              External.ETB.Invalidate();
          }
        });
    }

    #endregion Debugging

    #region External CLCs 
    /// <summary>
    /// Visitor over script operations. When the operation is an extern calculation whose file name
    /// equals ActionParams[0], ignoring case, it adds that calculation to the list in
    /// ActionParams[1]. It returns false for extern-calculation nodes and true for all others.
    /// </summary>
    private bool GetExternCLCs(object Op, TStack<TOperation> Parents, params object[] ActionParams)
    {
      if (Op is OE_Calculation)
      {
        TCalculation C=((TExternCLC)(Op as OE_Calculation).GetResult(null)).ParentCalc;
        if (String.Compare(C.Header.FileName,(string)ActionParams[0],true)==0)
          (ActionParams[1] as List<TCalculation>).Add(C);
      }
      return (!((Op is OE_Calculation) | (Op is TExternCLC)));
    }

    /// <summary>
    /// Builds a message listing extern calculations that have no compiled assembly and those that
    /// were not found. The check passes only when both lists are empty.
    /// </summary>
    private bool DependentCLCsCompiled(out string ErrorMessage)
    {
      List<TCalculation> CompiledExternCalcs;
      List<string> NotFoundExternCalcs;
      MasterCLC.ParentCalc.GetExternCLCs(out CompiledExternCalcs, out NotFoundExternCalcs, false);

      List<TCalculation> NotCompiled=CompiledExternCalcs.Where(C => C.CompiledAssembly==null).ToList();
      ErrorMessage="";
      if (NotCompiled.Count>0)
        ErrorMessage+=CalcEditor.Strings.Messages.SaveCLC_UncompiledCLCs + "\n * " + String.Join("\n * ",NotCompiled.Select(C => C.Header.FileName))+"\n\n";

      if (NotFoundExternCalcs.Count>0)
        ErrorMessage+=CalcEditor.Strings.Messages.SaveCLC_MissingCLCs + "\n * " + String.Join("\n * ",NotFoundExternCalcs);

      return (ErrorMessage=="");
    }
    #endregion External CLCs

    /// <summary>
    /// Autosaves into AutosaveFolder under the file stem, a dash and a timestamp, with the .CLS
    /// extension. The folder is joined by plain concatenation, so it must end with a separator.
    /// </summary>
    private void AutosaveTimer_Tick(object sender, EventArgs e)
    {
      if (FileName=="Untitled")
        return;

      string AutosaveFile=BuilderSettings.AutosaveFolder + Path.GetFileNameWithoutExtension(FileName) +
        " - " + DateTime.Now.ToString("yyyy_MM_dd HH_mm_ss") + ".CLS";
      SaveCLS(AutosaveFile,true);      
    }

	/// <summary>
	/// Document windows get a document tab strip and tool windows a tool tab strip, with zero
	/// content padding. The split panel's fill element is collapsed as well.
	/// </summary>
	private void DP_DockTabStripNeeded(object sender, Telerik.WinControls.UI.Docking.DockTabStripNeededEventArgs e)
	{
      
      e.Strip = e.DockType == Telerik.WinControls.UI.Docking.DockType.Document ?
        new Telerik.WinControls.UI.Docking.DocumentTabStrip() :
        (Telerik.WinControls.UI.Docking.DockTabStrip)new Telerik.WinControls.UI.Docking.ToolTabStrip();

	  ((Telerik.WinControls.UI.TabStripPanel)e.Strip).TabStripElement.ContentArea.Padding = new Padding(0);
	  DP.SplitPanelElement.Fill.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
	}

	private TTestExecutor _TestExecutor;
    /// <summary>
    /// Created on first use with this editor as its owner.
    /// </summary>
    internal TTestExecutor TestExecutor
    {
      get 
      {
        if (_TestExecutor==null)
          _TestExecutor=new TTestExecutor(this);
        return _TestExecutor;
      }
    }

    #region Extern Representants

    /// <summary>
    /// Each tool-window property below creates its control on first access. Code that must not
    /// create a window checks the backing field for null instead; DP_DockWindowClosing and Dispose
    /// clear these fields.
    /// </summary>
    internal TCodeEditor _CodeEditor;
    public TCodeEditor CodeEditor
    {
      get
      {
        if (_CodeEditor==null)
          _CodeEditor=new TCodeEditor(this);
        return _CodeEditor;
      }
    }

    internal TCompiledCodeEditor _CompiledCodeEditor;
    public TCompiledCodeEditor CompiledCodeEditor
    {
      get
      {
        if (_CompiledCodeEditor==null)
          _CompiledCodeEditor=new TCompiledCodeEditor(this);
        return _CompiledCodeEditor;
      }
    }

    internal TFlowChart _FlowChart;
    public TFlowChart FlowChart
    {
      get
      {
        if (_FlowChart == null)
          _FlowChart = new TFlowChart(this);
        return _FlowChart;
      }
    }

    internal TVariableGrid _VariableGrid;
    public TVariableGrid VariableGrid
    {
      get
      {
        if (_VariableGrid==null)
          _VariableGrid=new TVariableGrid(this);
        return _VariableGrid;
      }
    }

    internal TPreview _Preview;
    public TPreview Preview
    {
      get
      {
        if (_Preview==null)
          _Preview=new TPreview(this);
        return _Preview;
      }
    }

    internal TStyleManager _StyleManager;
    public TStyleManager StyleManager
    {
      get
      {
        // The style manager is built around the preview, so reading it also creates the preview.
        if (_StyleManager==null)
          _StyleManager=new TStyleManager(Preview);
        return _StyleManager;
      }
    }

    internal TIOViewer _IOViewer;
    public TIOViewer IOViewer
    {
      get
      {
        if (_IOViewer==null)
          _IOViewer=new TIOViewer(this);
        return _IOViewer;
      }
    }

    internal TTraceViewer _TraceViewer;
    public TTraceViewer TraceViewer
    {
      get
      {
        if (_TraceViewer==null)
          _TraceViewer=new TTraceViewer(this);
        return _TraceViewer;
      }
    }

    internal TUsedESAIDsViewer _UsedESAIDsViewer;
    public TUsedESAIDsViewer UsedESAIDsViewer
    {
      get
      {
        if (_UsedESAIDsViewer==null)
          _UsedESAIDsViewer=new TUsedESAIDsViewer(this);
        return _UsedESAIDsViewer;
      }
    }

    internal TErrorList _ErrorList;
    public TErrorList ErrorList
    {
      get
      {
        if (_ErrorList==null)
          _ErrorList=new TErrorList(this);
        return _ErrorList;
      }
    }

    internal TCLCTree _CLCTree;
    public TCLCTree CLCTree
    {
      get
      {
        if (_CLCTree==null)
          _CLCTree=new TCLCTree(this);
        return _CLCTree;
      }
    }

    internal TEWNEditor _EWNEditor;
    public TEWNEditor EWNEditor
    {
      get
      {
        if (_EWNEditor==null)
          _EWNEditor = new TEWNEditor(this);
        return _EWNEditor;
      }
    }

    internal TCodeAnalysis _CodeAnalysis;
    public TCodeAnalysis CodeAnalysis
    {
      get
      {
        if (_CodeAnalysis==null)
          _CodeAnalysis=new TCodeAnalysis(this);
        return _CodeAnalysis;
      }
    }

    #endregion Extern Representants
  }
}
