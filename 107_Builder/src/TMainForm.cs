/*
 * Places the calculation editor in a window with a menu bar, and routes each menu item's click to
 * one editor command. The settings are copied into static fields by ApplySettings, once at
 * construction and again after the settings dialog is accepted. Because those fields are static,
 * every Builder window in the process shares them. UpdateTitle refreshes the title and the Undo
 * and Redo items after commands and on every UndoChanged event. AskSave guards New, Open and
 * closing. An EditExternalClc event from the editor opens a second window of this same class.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CalcEditor;
using Equations4;
using Builder.Properties;

namespace Builder
{
  /// <summary>
  /// The Design Forms Builder's window: the calculation editor (077's TCalcEditor) with the menus
  /// of its commands. The Builder's settings are handed to the editor at the start and after the
  /// settings dialog.
  /// </summary>
  public class TMainForm : Form
  {
    /// <summary>
    /// Fill docking lets the editor take whatever client area the menu strip leaves.
    /// </summary>
    public readonly TCalcEditor CalcEditor = new TCalcEditor { Dock = DockStyle.Fill };
    private readonly MenuStrip MainMenu = new MenuStrip();
    /// <summary>
    /// Kept as fields so UpdateTitle can enable or disable them when the editor's undo history
    /// changes.
    /// </summary>
    private readonly ToolStripMenuItem MI_Undo, MI_Redo;

    public TMainForm()
    {
      Size = new System.Drawing.Size(1280, 900);
      // Runs before CreateNew below, so the first calculation is created under the stored
      // settings.
      ApplySettings();
      // The Fill control is added before the menu strip, so the strip docks to the top edge and
      // the editor fills the rest.
      Controls.Add(CalcEditor);
      Controls.Add(MainMenu);
      MainMenuStrip = MainMenu;
      // New only clears when AskSave allows it. Exit goes through Close, so OnFormClosing still
      // asks about unsaved changes.
      MainMenu.Items.Add(Menu("&File",
        Item("&New", Keys.Control | Keys.N, delegate { if (AskSave()) { CalcEditor.Clear(); CalcEditor.CreateNew(); UpdateTitle(); } }),
        Item("&Open...", Keys.Control | Keys.O, delegate { Open(); }),
        Item("&Save", Keys.Control | Keys.S, delegate { Save(false); }),
        Item("Save &as...", Keys.None, delegate { Save(true); }),
        Item("Save &CLC", Keys.None, delegate { CalcEditor.SaveCLC(true); }),
        new ToolStripSeparator(),
        Item("E&xit", Keys.Alt | Keys.F4, delegate { Close(); })));
      // Readonly fields may be assigned here because this runs inside the constructor.
      MainMenu.Items.Add(Menu("&Edit",
        MI_Undo = Item("&Undo", Keys.Control | Keys.Z, delegate { CalcEditor.UNDO(); }),
        MI_Redo = Item("&Redo", Keys.Control | Keys.Y, delegate { CalcEditor.REDO(); })));
      // Compile reads the static CompileToCS flag and then refreshes the title, since compiling
      // can change the editor's state.
      MainMenu.Items.Add(Menu("&Calculation",
        Item("&Compile", Keys.None, delegate { CalcEditor.Compile(true, BuilderSettings.CompileToCS); UpdateTitle(); }),
        Item("&Purge", Keys.None, delegate { CalcEditor.PurgeCalculation(); }),
        Item("&Detect collisions", Keys.None, delegate { CalcEditor.DetectCollisions(); }),
        new ToolStripSeparator(),
        Item("Add &test", Keys.None, delegate { CalcEditor.AddAutoTest(false); }),
        Item("Add &graphical test", Keys.None, delegate { CalcEditor.AddAutoTest(true); }),
        new ToolStripSeparator(),
        Item("&Import Excel sheet...", Keys.None, delegate { CalcEditor.ImportExcel(); }),
        Item("&Export translation...", Keys.None, delegate { ExportTranslation(); })));
      MainMenu.Items.Add(Menu("&Debug",
        Item("&Run to break point", Keys.None, delegate { CalcEditor.RunDebugger(eDebugStep.toNextBreakPoint); }),
        Item("Step &into", Keys.None, delegate { CalcEditor.StepInto(); }),
        Item("Step &over", Keys.None, delegate { CalcEditor.StepOver(); })));
      MainMenu.Items.Add(Menu("&View",
        Item("&Code editor", Keys.None, delegate { CalcEditor.ShowCodeEditor(); }),
        Item("C&ompiled code", Keys.None, delegate { CalcEditor.ShowCompiledCodeEditor(); }),
        Item("Script &flow chart", Keys.None, delegate { CalcEditor.ShowCodeSchema(); }),
        Item("&Preview", Keys.None, delegate { CalcEditor.ShowPreview(); }),
        Item("&Variables", Keys.None, delegate { CalcEditor.ShowVariableGrid(); }),
        Item("&Styles", Keys.None, delegate { CalcEditor.ShowStyleManager(); }),
        Item("&IO", Keys.None, delegate { CalcEditor.ShowIOViewer(); }),
        Item("&Trace", Keys.None, delegate { CalcEditor.ShowTraceViewer(); }),
        Item("Used &ESA IDs", Keys.None, delegate { CalcEditor.ShowUsedESAIDsViewer(); }),
        Item("&Errors", Keys.None, delegate { CalcEditor.ShowErrorList(); }),
        Item("CLC &tree", Keys.None, delegate { CalcEditor.ShowCLCTree(); }),
        Item("&Errors, warnings and notes", Keys.None, delegate { CalcEditor.ShowEWNEditor(); }),
        Item("Code &analysis", Keys.None, delegate { CalcEditor.ShowCodeAnalysis(); })));
      // The settings are saved and reapplied only when MyShow reports that the dialog was
      // accepted.
      MainMenu.Items.Add(Menu("&Tools",
        Item("Custom &library editor", Keys.None, delegate { new CustomLibraryEditorForm().Show(this); }),
        Item("&Settings...", Keys.None, delegate { if (new TSettingsForm().MyShow()) { Settings.Default.Save(); ApplySettings(); } })));
      // Keeps the title's " *" marker and the Undo and Redo items in step with each change made in
      // the editor.
      CalcEditor.UndoChanged += delegate { UpdateTitle(); };
      CalcEditor.CalcEditorEvent += CalcEditor_Event;
      CalcEditor.CreateNew();
      UpdateTitle();
    }

    private static ToolStripMenuItem Menu(string Text, params ToolStripItem[] Items)
    {
      ToolStripMenuItem M = new ToolStripMenuItem(Text);
      M.DropDownItems.AddRange(Items);
      return M;
    }

    /// <summary>
    /// Keys.None gives an item with no shortcut.
    /// </summary>
    private static ToolStripMenuItem Item(string Text, Keys Shortcut, EventHandler Click)
    {
      return new ToolStripMenuItem(Text, null, Click) { ShortcutKeys = Shortcut };
    }

    /// <summary>The Builder's settings as the editor and the engine read them.</summary>
    private static void ApplySettings()
    {
      // Every target here is static, so reapplying the settings affects all open windows, not just
      // this one.
      Settings S = Settings.Default;
      BuilderSettings.AutosaveCLS = S.AutosaveCLS;
      BuilderSettings.AutosavePeriod = S.AutosavePeriod;
      BuilderSettings.AutosaveFolder = S.AutosaveFolder;
      BuilderSettings.CreateBackups = S.CreateBackups;
      BuilderSettings.DialogInputChangeUpdate = S.DialogInputChange;
      BuilderSettings.TranslateOnlyTextsWithConstant = S.TranslateOnlyTextsWithConstant;
      BuilderSettings.SaveVariableValuesToCLS = S.SaveVarValuesToCLS;
      BuilderSettings.ShowIntelliSense = S.ShowIntelliSenseAutomatically;
      BuilderSettings.TraceComparator = S.TraceComparator;
      Constants.WhileLimit = S.MaxWhileIterations;
      // The stored setting is a number and is cast to the enum, so it must match one of
      // eDrawStyle's values.
      TVCSet.DefaultDrawStyle = (eDrawStyle)S.DefaultDrawStyle;
      VCID.AuthorID = S.AuthorID;
    }

    private void UpdateTitle()
    {
      // For example, an edited file C:\w\Beam.cls gives the title "Design Forms Builder - Beam.cls
      // *".
      Text = "Design Forms Builder - " + Path.GetFileName(CalcEditor.FileName) + (CalcEditor.NeedSave ? " *" : "");
      MI_Undo.Enabled = CalcEditor.CanUNDO;
      MI_Redo.Enabled = CalcEditor.CanREDO;
    }

    /// <summary>Opens a calculation script (.cls) with its translations (.clt beside it, if any).</summary>
    public bool OpenFile(string FileName)
    {
      // Beam.cls maps to Beam.clt beside it. An empty string is passed when no such file exists.
      string CLT = Path.ChangeExtension(FileName, ".clt");
      bool OK = CalcEditor.LoadFile(FileName, File.Exists(CLT) ? CLT : "");
      UpdateTitle();
      return OK;
    }

    private void Open()
    {
      if (!AskSave()) return;
      // OpenFile refreshes the title itself, so nothing follows here.
      using (OpenFileDialog D = new OpenFileDialog { Filter = "Calculation scripts (*.cls)|*.cls|All files|*.*" })
        if (D.ShowDialog(this) == DialogResult.OK) OpenFile(D.FileName);
    }

    /// <summary>Saves the script (as a new file when it has none or when asked); with the CLC setting, the compiled CLC beside it.</summary>
    public bool Save(bool AsNew)
    {
      string FileName = CalcEditor.FileName;
      // A name without a rooted path, such as that of a calculation never saved, always goes
      // through the dialog.
      if (AsNew || !Path.IsPathRooted(FileName))
        using (SaveFileDialog D = new SaveFileDialog { Filter = "Calculation scripts (*.cls)|*.cls", FileName = Path.GetFileName(FileName) })
        {
          // A cancelled dialog returns false, which makes AskSave stop the New, Open or close that
          // called it.
          if (D.ShowDialog(this) != DialogResult.OK) return false;
          FileName = D.FileName;
        }
      CalcEditor.SaveCLS(FileName, false);
      // The CLC is written only when the setting is on and the calculation is in a valid state.
      if (Settings.Default.CompileCLC && CalcEditor.CalculationOK) CalcEditor.SaveCLC(true);
      UpdateTitle();
      // Success means the editor no longer needs saving, so a failed SaveCLS also yields false.
      return !CalcEditor.NeedSave;
    }

    private void ExportTranslation()
    {
      // The default name takes the script's file name, so Beam.cls suggests Beam.xlsx.
      using (SaveFileDialog D = new SaveFileDialog { Filter = "Excel workbooks (*.xlsx)|*.xlsx", FileName = Path.GetFileNameWithoutExtension(CalcEditor.FileName) + ".xlsx" })
        if (D.ShowDialog(this) == DialogResult.OK) CalcEditor.ExportTranslation(D.FileName);
    }

    /// <summary>Whether the work may go on: changes saved, or dropped on purpose.</summary>
    private bool AskSave()
    {
      // Nothing is unsaved, so no question is asked.
      if (!CalcEditor.NeedSave) return true;
      switch (MessageBox.Show(this, "Save the changes of " + Path.GetFileName(CalcEditor.FileName) + "?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
      {
        // Yes proceeds only if the save went through. No drops the changes. Cancel or closing the
        // box stops the action.
        case DialogResult.Yes: return Save(false);
        case DialogResult.No: return true;
        default: return false;
      }
    }

    /// <summary>An extern calculation's script opens in a Builder window of its own, at the line asked for.</summary>
    private void CalcEditor_Event(object Sender, TCalcEditorEventArgs E)
    {
      // Every other event type is ignored here.
      if (E.Type != eCalcEditorEvent.EditExternalClc) return;
      // Data1 carries the script path and Data2 the line number. The scroll happens only when the
      // file opened.
      TMainForm Form = new TMainForm();
      Form.Show();
      if (Form.OpenFile((string)E.Data1)) Form.CalcEditor.CodeEditor.ScrollTo((int)E.Data2);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // The layout is saved only when the close really goes ahead.
      if (!AskSave()) e.Cancel = true;
      else CalcEditor.SaveLayout();
      base.OnFormClosing(e);
    }
  }
}
