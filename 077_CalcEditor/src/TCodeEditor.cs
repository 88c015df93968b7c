/*
 * Hosts the code editor for a calculation: an ExtendedTextBox (ETB) with toolbar and context-menu
 * commands, outlining, breakpoints, IntelliSense, call-signature hints and clipboard transfer of
 * text together with the visual-component settings referenced by IDs embedded in the code.
 * Keystrokes flow from ETB_KeyPressed and ETB_KeyDown into ShowIntellisense and ShowSyntaxInfo,
 * which parse the text left of the caret with the owning TCalcEditor's parser and place popups at
 * the caret. The SyntaxInfos stack holds the caret positions of open parentheses and is pushed on
 * "(", popped on ")" or when the caret moves back before the stored position, and cleared on
 * mouse-down or Escape. Breakpoints live both in ETB.BreakPointLines (0-based) and on the
 * Instruction objects of Calculation (1-based CodeLine), and SetBreakPoint keeps the two in step.
 * A second constructor opens an external CLC read-only and reloads it whenever a FileSystemWatcher
 * reports a change to that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using ControlsLibrary;

using Parser;
using Equations4;

namespace CalcEditor
{
  public partial class TCodeEditor : UserControl
  {
    #region Fields
    /// <summary>
    /// Set only after the user snippet file has been read without error, so a missing or broken
    /// file is retried every time the context menu opens.
    /// </summary>
    bool UserCodeSnippetsLoaded = false;

    /// <summary>
    /// Owning editor; supplies the parser, lexer, undo store, preview and the master calculation
    /// used throughout.
    /// </summary>
    internal TCalcEditor CalcEditor;
    internal TSearchReplaceForm SearchReplaceForm;
    /// <summary>
    /// Created lazily on the first exception shown by ShowExceptionInfo.
    /// </summary>
    internal TExceptionInfo ExceptionInfo;
    internal TSyntaxInfo SyntaxInfo;
    #endregion

    #region SendMessage
    /// <summary>
    /// Used only by GetVCfromSelection to notify the owning editor's window synchronously that the
    /// selected visual components changed.
    /// </summary>
    [DllImport("user32.dll")]
    static extern int SendMessage(IntPtr hWnd, uint wMsg, IntPtr wParam, IntPtr lParam);
    #endregion

    #region ContextMenu
    /// <summary>
    /// Runs each time the context menu opens, so enablement always reflects the current selection
    /// and debug state.
    /// </summary>
    private void CM_Opening(object sender, EventArgs e)
    {
      if (!UserCodeSnippetsLoaded)
        LoadUserSnippets();

      // A breakpoint can only be placed on a single line and only when a calculation exists to
      // receive it; after a failed reload Calculation is null and the item stays disabled.
      CM_InsertBreakPoint.Enabled = (Calculation != null) && (ETB.Selection.Start.iLine == ETB.Selection.End.iLine);
      // Watches are offered only while debugging and only for a selection with non-whitespace
      // text, which is passed verbatim as the watch expression.
      CM_AddWatch.Enabled = CalcEditor.Debugging && !string.IsNullOrWhiteSpace(ETB.SelectedText); 
    }

    private void CM_InsertBP_Click(object sender, EventArgs e)
    {
      SetBreakPoint(ETB.Selection.Start.iLine, true);
      ETB.Invalidate();
    }

    private void CM_RemoveBP_Click(object sender, EventArgs e)
    {
      // The selection may run backwards, so Min/Max give the line span regardless of direction;
      // every line in it loses its breakpoint.
      int StartLine = Math.Min(ETB.Selection.Start.iLine, ETB.Selection.End.iLine);
      int EndLine = Math.Max(ETB.Selection.Start.iLine, ETB.Selection.End.iLine);

      for (int Line = StartLine; Line <= EndLine; Line++)
        SetBreakPoint(Line, false);
      
      ETB.Invalidate();
    }

    private void CM_RemoveAllBPs_Click(object sender, EventArgs e)
    {
      // ToArray takes a copy because SetBreakPoint removes entries from BreakPointLines while the
      // loop runs.
      foreach (int BreakPoint in ETB.BreakPointLines.ToArray())
        SetBreakPoint(BreakPoint, false);
    }

    private void CM_CodeSnippet_UpdateDialog_Click(object sender, EventArgs e)
    {
      Insert_UpdateDialog();
    }

    private void CM_CodeSnippet_ValidateInput_Click(object sender, EventArgs e)
    {
      Insert_ValidateInput();
    }

    private void CM_CodeSnippet_GetOutput_Click(object sender, EventArgs e)
    {
      Insert_GetOutput();
    }

    private void CM_AddWatch_Click(object sender, EventArgs e)
    {
      CalcEditor.VariableGrid.AddWatch(ETB.SelectedText);
    }

    /// <summary>
    /// The four flags of Collapse and Expand are, in order, functions, properties, blocks and
    /// summary comments.
    /// </summary>
    private void CM_CollapseAll_Click(object sender, EventArgs e)
    {
      Collapse(true, true, true, true);
    }

    private void CM_CollapseSummary_Click(object sender, EventArgs e)
    {
      Collapse(false, false, false, true);
    }

    private void CM_CollapseFunctions_Click(object sender, EventArgs e)
    {
      Collapse(true, false, false, false);
    }

    private void CM_CollapseProperties_Click(object sender, EventArgs e)
    {
      Collapse(false, true, false, false);
    }

    private void CM_CollapseBlocks_Click(object sender, EventArgs e)
    {
      Collapse(false, false, true, false);
    }

    private void CM_ExpandAll_Click(object sender, EventArgs e)
    {
      Expand(true, true, true, true);
    }

    private void CM_ExpandSummary_Click(object sender, EventArgs e)
    {
      Expand(false, false, false, true);
    }

    private void CM_ExpandFunctions_Click(object sender, EventArgs e)
    {
      Expand(true, false, false, false);
    }

    private void CM_ExpandProperties_Click(object sender, EventArgs e)
    {
      Expand(false, true, false, false);
    }

    private void CM_ExpandBlocks_Click(object sender, EventArgs e)
    {
      Expand(false, false, true, false);
    }

    #region Snippets
    public void Insert_UpdateDialog()
    {
      ETB.InsertText("void UpdateDialog() {\n\n}\n");
    }

    public void Insert_ValidateInput()
    {
      ETB.InsertText("bool ValidateInput(object Input) {\n    return true;\n}\n");
    }

    public void Insert_GetOutput()
    {
      // Builds one name/value pair per result variable of the parent calculation, e.g. results A
      // and B give "A", A then "B", B on separate indented lines, which become the arguments of a
      // Structure constructor.
      string OutputValues = string.Join(",\n    ", ((TCalcInstance)(CalcEditor.MasterCLC)).ParentCalc.Results.ResultVariables.Select(V => "\"" + V.Name + "\", " + V.Name));
      ETB.InsertText("object GetOutput() {\n    object Result = new Structure(\n    " + OutputValues + ");\n    return Result;\n}\n");
    }
    #endregion

    /// <summary>
    /// Yields one line per regex match in the whole text; the caller picks whether the match's
    /// first or last line is the one that carries the fold.
    /// </summary>
    private IEnumerable<int> FindLines(Regex Regex, bool ReturnStart)
    {
      foreach (Range Range in ETB.Range.GetRanges(Regex))
        yield return ReturnStart ? Range.Start.iLine : Range.End.iLine;
    }
    /// <summary>
    /// Layout is suspended across all the expand calls so the box relayouts and repaints only once
    /// at the end.
    /// </summary>
    private void Expand(bool Functions, bool Properties, bool Blocks, bool Summary)
    {
      ETB.SuspendLayout();

      // Function and block patterns end at "{", so the match end is the brace line even when the
      // brace sits below the signature; property and summary patterns start at the fold's first
      // line, so their start is used.
      if (Functions)
        foreach (var Line in FindLines(Regex_Function, false))
          ETB.ExpandFoldedBlock(Line, false);

      if (Properties)
        foreach (var Line in FindLines(Regex_Properties, true))
          ETB.ExpandFoldedBlock(Line, false);

      if (Blocks)
        foreach (var Line in FindLines(Regex_Blocks, false))
          ETB.ExpandFoldedBlock(Line, false);

      if (Summary)
        foreach (var Line in FindLines(Regex_Summary, true))
          ETB.ExpandFoldedBlock(Line, false);

      ETB.ResumeLayout(true);
      ETB.Invalidate();
    }

    /// <summary>
    /// Mirror of Expand with the same line selection per category, collapsing instead of expanding.
    /// </summary>
    private void Collapse(bool Functions, bool Properties, bool Blocks, bool Summary)
    {
      ETB.SuspendLayout();

      if (Functions)
        foreach (var Line in FindLines(Regex_Function, false))
          ETB.CollapseFoldingBlock(Line, false);

      if (Properties)
        foreach (var Line in FindLines(Regex_Properties, true))
          ETB.CollapseFoldingBlock(Line, false);

      if (Blocks)
        foreach (var Line in FindLines(Regex_Blocks, false))
          ETB.CollapseFoldingBlock(Line, false);

      if (Summary)
        foreach (var Line in FindLines(Regex_Summary, true))
          ETB.CollapseFoldingBlock(Line, false);

      ETB.ResumeLayout(true);
      ETB.Invalidate();
    }

    #region UserCodeSnippets
    /// <summary>
    /// Rebuilds the user part of the snippets submenu from the user snippet XML file; any exception
    /// aborts the load silently and leaves UserCodeSnippetsLoaded false.
    /// </summary>
    private void LoadUserSnippets()
    {
      if (File.Exists(Constants.UserCodeSnippets))
      {
        try
        {
          // The first four entries are the built-in snippets and their separator from the
          // designer; everything after them is earlier user content and is dropped before
          // reloading so entries are not duplicated.
          while (CM_CodeSnippets.DropDownItems.Count > 4)
            CM_CodeSnippets.DropDownItems.RemoveAt(4);

          XmlDocument Doc = new XmlDocument();
          Doc.Load(Constants.UserCodeSnippets);
          foreach (XmlNode Node in Doc["Root"])
            AddNode(CM_CodeSnippets, Node);

          UserCodeSnippetsLoaded = true;
        }
        catch { }
      }
    }

    /// <summary>
    /// Recursive: a DIR node becomes a submenu filled from its children, a CODE node becomes a
    /// clickable item, and nodes with any other name are ignored; both kinds need a Text attribute
    /// for the caption.
    /// </summary>
    private void AddNode(ToolStripMenuItem Parent, XmlNode Node)
    {
      switch (Node.Name.ToUpper())
      {
        case "DIR":
          ToolStripMenuItem Sub = Parent.DropDownItems.Add(Node.Attributes["Text"].Value) as ToolStripMenuItem;
          foreach (XmlNode SubNode in Node.ChildNodes)
            AddNode(Sub, SubNode);

          break;

        case "CODE":
          ToolStripMenuItem Child = Parent.DropDownItems.Add(Node.Attributes["Text"].Value) as ToolStripMenuItem;
          // The snippet body is kept in the tooltip, so hovering shows the code and clicking
          // inserts exactly that text.
          Child.ToolTipText = TrimCode(Node.InnerText);
          Child.Click += (sender, e) => ETB.InsertText((sender as ToolStripMenuItem).ToolTipText);

          break;
      }
    }

    /// <summary>
    /// Removes the indentation of the first line from every line, so snippets indented inside the
    /// XML are inserted flush left.
    /// </summary>
    private string TrimCode(string Code)
    {
      // Trim away left space(s)
      if (string.IsNullOrEmpty(Code))
        return Code;

      // Blank lines vanish here because of RemoveEmptyEntries, and a trailing whitespace-only line
      // is dropped next.
      string[] Lines = Code.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

      if (string.IsNullOrWhiteSpace(Lines[Lines.Length - 1]))
        Array.Resize(ref Lines, Lines.Length - 1);

      // Counts leading spaces of the first line only; e.g. first line "    x = 1;" gives 4, so "
      // y" becomes "  y" while a line of 4 or fewer characters is left unchanged.
      int TrimCount = 0;
      while ((TrimCount < Lines[0].Length) && (Lines[0][TrimCount] == ' '))
        TrimCount++;

      for (int Line = 0; Line < Lines.Length; Line++)
        if (Lines[Line].Length > TrimCount)
          Lines[Line] = Lines[Line].Substring(TrimCount);

      return string.Join("\r\n", Lines);
    }
    #endregion
    #endregion

    #region Properties
    /// <summary>
    /// Calculation the breakpoints are written into; set from the master calculation or, for an
    /// external editor, from the watched CLC file, and null after a failed reload.
    /// </summary>
    internal TCalculation Calculation { get; private set; }
    public string CLC
    {
      get
      {
        if (Calculation == null)
          return "";

        // Header file name with its extension replaced by ".CLC", upper-cased so it can be
        // compared without regard to case.
        return Path.ChangeExtension(Calculation.Header.FileName, ".CLC").ToUpper();
      }
    }

    public string Code
    {
      get { return ETB.Text; }
      set { ETB.Text = value; }
    }

    /// <summary>
    /// Text including embedded visual-component IDs, as opposed to Code which returns plain text.
    /// </summary>
    public string CodeWithIDs
    {
      get { return ETB.Range.TextWithIDs; }
      set { ETB.Text = value; }
    }

    /// <summary>
    /// Setting this also disables the editing buttons and shows IM_Edit, the button that opens the
    /// source for editing, only in read-only mode.
    /// </summary>
    public bool ReadOnly
    {
      get { return ETB.ReadOnly; }
      set
      {
        ETB.ReadOnly = value;

        IM_Cut.Enabled = IM_Copy.Enabled = IM_Greek.Enabled = IM_LowerIndex.Enabled = IM_Paste.Enabled = IM_SymbolTable.Enabled = IM_Uncomment.Enabled = IM_UpperIndex.Enabled = !value;
        IM_Comment.Enabled = !value;
        IM_Edit.Visible = value;

        CM_Cut.Enabled = CM_Paste.Enabled = !value;
      }
    }
    #endregion

    /// <summary>
    /// Snapshot of CodeWithIDs taken after each delayed text change.
    /// </summary>
    public string OriginCodeWithIDs = "";
    /// <summary>
    /// Distinct VC IDs found in the current selection, refreshed by GetVCfromSelection.
    /// </summary>
    internal List<string> SelectedVC = new List<string>();
    /// <summary>
    /// Caret positions of currently open parentheses, innermost on top, used to anchor and drive
    /// the call-signature popup.
    /// </summary>
    Stack<Place> SyntaxInfos = new Stack<Place>();

    /// <summary>
    /// InitializeComponent must run first because every following line touches designer-created
    /// controls.
    /// </summary>
    public TCodeEditor(TCalcEditor _CalcEditor)
    {
      CalcEditor = _CalcEditor;

      InitializeComponent();
      ContMenu.Renderer = new TMenuRenderer();
      SyntaxInfo = new TSyntaxInfo(CalcEditor);
      SearchReplaceForm = new TSearchReplaceForm(ETB, true);

      // Replaces the designer's NoHighlighter with the language highlighter.
      ETB.SyntaxHighlighter = new SDFHighlighter(ETB.Font);

      // Assigning the font raises ETB_FontChanged, which writes the same font back to settings.
      ETB.Font = Properties.Settings.Default.ETB_Font;
      ETB.TextChangedDelayed += new EventHandler<RangeChangedEventArgs>(ETB_TextChangedDelayed);

      // The slider stores the point size minus 4, matching FontSizeSlider_Scroll; e.g. a 10 pt
      // font puts the slider at 6.
      FontSizeSlider.Value = (int)ETB.Font.Size - 4;
      // The preview subscription and the master calculation are taken only when an owning editor
      // exists.
      if (CalcEditor != null)
      {
        Calculation = ((TCalcInstance)(CalcEditor.MasterCLC)).ParentCalc;
        CalcEditor.Preview.SelectionChanged += new EventHandler(Preview_SelectionChanged);
      }
    }

    /// <summary>
    /// Read-only view of an external calculation: code comes from the CLS file beside the CLC, and
    /// the watcher is limited to that single CLC file name in its directory.
    /// </summary>
    public TCodeEditor(TCalcEditor _CalcEditor, string CLC) : this(_CalcEditor)
    {
      ReadOnly = true;
      Text = "Extern";

      LoadFromCLS(Path.ChangeExtension(CLC, ".CLS"));
      Calculation = new TCalculation(CLC, CalcEditor.MasterCLC);

      FSW.Path = Path.GetDirectoryName(CLC);
      FSW.Filter = Path.GetFileName(CLC);
      FSW.EnableRaisingEvents = true;
    }

    #region Dispose/Save/Load
    protected override void Dispose(bool disposing)
    {
      // Passes null to SymbolTable.SetETB before the controls go away.
      SymbolTable.SetETB(null);

      if (SearchReplaceForm != null)
        SearchReplaceForm.Dispose();

      if (SyntaxInfo != null)
        SyntaxInfo.Dispose();

      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Writes a CodeEditor/SourceCode element holding the text with IDs plus collapsed block lines
    /// and breakpoint lines, each joined with "|", e.g. "3|17".
    /// </summary>
    public void SaveToXml(XmlDocument Doc, XmlNode Root)
    {
      XmlElement Node = (Root.AppendChild(Doc.CreateElement("CodeEditor")) as XmlElement).AppendChild(Doc.CreateElement("SourceCode")) as XmlElement;
      Node.InnerText = ETB.Range.TextWithIDs;
      Node.SetAttribute("Collapsed", string.Join("|", ETB.GetCollapsedBlocks()));
      Node.SetAttribute("BreakPoints", string.Join("|", ETB.BreakPointLines));
    }

    /// <summary>
    /// The extension is forced to ".CLS" here, so callers may pass the CLC path as well.
    /// </summary>
    public void LoadFromCLS(string CLS)
    {
      XmlDocument Doc = new XmlDocument();
      Doc.Load(Path.ChangeExtension(CLS, ".CLS"));
      LoadFromXml(Doc["Root"]["CodeEditor"]);
    }

    public void LoadFromXml(XmlElement Node)
    {
      // 28.09.27. TextWithIDs
      ETB.Text = VCID.UpdateCodeIDs(Node["SourceCode"].InnerText);
      // Collapsing and breakpoints are applied only after the new text is in place, because both
      // refer to its line numbers.
      ETB.VerticalScroll.Value = 0;

      if (Node["SourceCode"].Attributes["Collapsed"] != null)
        foreach (var Line in Node["SourceCode"].Attributes["Collapsed"].Value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
          ETB.CollapseFoldingBlock(Convert.ToInt32(Line), false);

      // Replaces the breakpoint list wholesale; stored lines are 0-based editor lines.
      if (Node["SourceCode"].Attributes["BreakPoints"] != null)
        ETB.BreakPointLines = Node["SourceCode"].Attributes["BreakPoints"].Value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).Select(s => Convert.ToInt32(s)).ToList();
    }
    #endregion

    #region Toolbar
    /// <summary>
    /// Toggle: when already on, the selection and further typing return to standard script,
    /// otherwise both switch to superscript; the check mark is then derived from the resulting
    /// script.
    /// </summary>
    private void IM_Upper_Click(object sender, EventArgs e)
    {
      if (IM_UpperIndex.Checked)
      {
        ETB.Selection.SetScript(eCharScript.Standard);
        ETB.CurrentScript = eCharScript.Standard;
      }
      else
      {
        ETB.Selection.SetScript(eCharScript.Upper);
        ETB.CurrentScript = eCharScript.Upper;
      }

      IM_UpperIndex.Checked = ETB.CurrentScript == eCharScript.Upper;
      ETB.Invalidate();
    }

    /// <summary>
    /// Same toggle as IM_Upper_Click for subscript.
    /// </summary>
    private void IM_Lower_Click(object sender, EventArgs e)
    {
      if (IM_LowerIndex.Checked)
      {
        ETB.Selection.SetScript(eCharScript.Standard);
        ETB.CurrentScript = eCharScript.Standard;
      }
      else
      {
        ETB.Selection.SetScript(eCharScript.Lower);
        ETB.CurrentScript = eCharScript.Lower;
      }

      IM_LowerIndex.Checked = ETB.CurrentScript == eCharScript.Lower;
      ETB.Invalidate();
    }

    /// <summary>
    /// Toggles between Greek and Latin input; a non-empty selection is converted in place and
    /// reselected so the user can see what changed.
    /// </summary>
    private void IM_Greek_Click(object sender, EventArgs e)
    {
      if (IM_Greek.Checked)
      {
        if (!ETB.Selection.IsEmpty)
        {
          // The selection is cloned before InsertText replaces the text, then restored.
          Range R = ETB.Selection.Clone();
          ETB.InsertText(Alphabet.ConvertToLatin(ETB.Selection.Text));
          ETB.Selection = R;
        }

        ETB.CurrentAlphabet = eAlphabet.Standard;
        IM_Greek.Checked = false;
        IM_Greek.Image = Properties.Resources.Greek;
      }
      else
      {
        if (!ETB.Selection.IsEmpty)
        {
          Range R = ETB.Selection.Clone();
          ETB.InsertText(Alphabet.ConvertToGreek(ETB.Selection.Text));
          ETB.Selection = R;
        }

        ETB.CurrentAlphabet = eAlphabet.Greek;
        IM_Greek.Checked = true;
        IM_Greek.Image = Properties.Resources.Greek_Selected;
      }
    }

    private void IM_Cut_Click(object sender, EventArgs e)
    {
      Cut();
    }

    private void IM_Copy_Click(object sender, EventArgs e)
    {
      Copy();
    }

    private void IM_Paste_Click(object sender, EventArgs e)
    {
      Paste();
    }

    /// <summary>
    /// Normalize orders Start before End so the loop runs downwards; two '/' characters are
    /// prepended at column 0 of every selected line, ahead of any indentation.
    /// </summary>
    private void IM_Comment_Click(object sender, EventArgs e)
    {
      ETB.Selection.Normalize();
      for (int Line = ETB.Selection.Start.iLine; Line <= ETB.Selection.End.iLine; Line++)
      {
        ETB.TextSource[Line].Insert(0, new ControlsLibrary.Char('/', eCharScript.Standard, ""));
        ETB.TextSource[Line].Insert(0, new ControlsLibrary.Char('/', eCharScript.Standard, ""));
      }

      // Lines were edited directly through TextSource, so the whole text is highlighted again.
      ETB.SyntaxHighlighter.HighlightSyntax(ETB.Range);
      ETB.Invalidate();
    }

    private void IM_Uncomment_Click(object sender, EventArgs e)
    {
      ETB.Selection.Normalize();
      // Matches leading whitespace plus "//"; the two characters before the match end are removed,
      // e.g. "    // x" matches 6 characters and loses positions 4 and 5, keeping its indentation.
      Regex CommentLine = new Regex(@"^\s*//");

      for (int Line = ETB.Selection.Start.iLine; Line <= ETB.Selection.End.iLine; Line++)
      {
        var Match = CommentLine.Match(ETB.TextSource[Line].Text);

        if (Match.Success)
          ETB.TextSource[Line].RemoveRange(Match.Length - 2, 2);
      }

      ETB.SyntaxHighlighter.HighlightSyntax(ETB.Range);
      ETB.Invalidate();
    }

    private void IM_SearchReplace_Click(object sender, EventArgs e)
    {
      SearchReplaceForm.Show();
    }

    private void IM_SymbolTable_Click(object sender, EventArgs e)
    {
      SymbolTable.Show(new Point(Cursor.Position.X + 10, Cursor.Position.Y + 10));
    }

    private void IM_Edit_Click(object sender, EventArgs e)
    {
      // Asks the owning editor to open the CLS beside the external CLC for editing, at the caret's
      // current line.
      CalcEditor.DoCalcEditorEvent(new TCalcEditorEventArgs(eCalcEditorEvent.EditExternalClc, Path.ChangeExtension(CLC, ".CLS"), ETB.Selection.Start.iLine));
    }
    #endregion

    #region Object related events
    private void FontSizeSlider_Scroll(object sender, EventArgs e)
    {
      // Size is 4 plus the slider value, so the slider's range of 0 to 20 maps to 4 to 24 points;
      // the font face is fixed to Courier New.
      ETB.Font = new Font("Courier New", 4 + FontSizeSlider.Value, FontStyle.Regular, GraphicsUnit.Point);
    }

    private void Preview_SelectionChanged(object sender, EventArgs e)
    {
      // Highlights every line containing characters tagged with the IDs of the components selected
      // in the preview.
      ETB.HighLightLinesByVCID(CalcEditor.Preview.SelectedComponents.Select(VC => VC.VC_ID).ToList());
    }
    #endregion

    #region ETB events
    private void ETB_MouseDown(object sender, MouseEventArgs e)
    {
      SyntaxInfos.Clear();
    }

    private void ETB_KeyDown(object sender, KeyEventArgs e)
    {
      // Forwards the key to this control's own KeyDown handling before the editor-specific
      // shortcuts.
      base.OnKeyDown(e);

      switch (e.KeyData)
      {
        // F3 finds the next match when the search window is open, otherwise it opens it.
        case Keys.F3:
          if (SearchReplaceForm.Visible)
            SearchReplaceForm.FindNext(true);
          else
            SearchReplaceForm.Show();

          break;

        case Keys.F12:
          OpenExternEditor();
          break;

        case Keys.Control | Keys.Space:
          ShowIntellisense(false, "");
          e.Handled = true;
          break;

        // While the signature popup is visible, Up and Down step through its entries and are
        // marked handled so the caret stays put.
        case Keys.Up:
          if (SyntaxInfo.Visible)
          {
            SyntaxInfo.Index--;
            e.Handled = true;
          }
          break;

        case Keys.Down:
          if (SyntaxInfo.Visible)
          {
            SyntaxInfo.Index++;
            e.Handled = true;
          }
          break;

        case Keys.Escape:
          SyntaxInfos.Clear();
          SyntaxInfo.Visible = false;
          break;
      }
    }

    /// <summary>
    /// Runs per typed character: "(" and ")" maintain the SyntaxInfos stack, "." opens member
    /// completion for the expression before it, and "," refreshes the signature hint.
    /// </summary>
    private void ETB_KeyPressed(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        case '.':
          ShowIntellisense(true, "");
          break;

        case ',':
          if (SyntaxInfos.Count > 0)
            ShowSyntaxInfo();
          break;

        case '(':
          SyntaxInfos.Push(ETB.Selection.Start);
          break;

        case ')':
          if (SyntaxInfos.Count > 0)
            SyntaxInfos.Pop();
          break;

        case '/':
          // Fires on the third slash of "///" at the start of a doc block, inserting a summary
          // template for the declaration on the next line.
          if (PlaceForSummary(ETB.Selection.Start))
            InsertSummary(ETB.Selection.Start.iLine);

          break;

        default:
          // Identifier characters typed in standard script, with IntelliSense enabled, trigger
          // completion unless the caret is inside an open string.
          if ((ETB.CurrentScript == eCharScript.Standard) && BuilderSettings.ShowIntelliSense)
            if (StructPath.VarNameRegex.IsMatch(e.KeyChar.ToString()))
            {
              string Text = ETB.Lines[ETB.Selection.Start.iLine].Substring(0, ETB.Selection.Start.iChar);
              if (!IsOpenQuotation(Text))
              {
                // Lexes the line text left of the caret in a scratch text box so the editor's own
                // contents are untouched.
                CalcEditor.Parser.Lexer.ReadTokens(new ExtendedTextBox() { Text = Text });
                if (CalcEditor.Parser.Lexer.TokenList.Count > 0)
                {
                  Token Token = CalcEditor.Parser.Lexer.TokenList.Last();
                  if ((Token.Type == "ID") && (Token.Content.Length > 0) && StructPath.VarNameRegex.IsMatch(Token.Content))
                  {
                    // Selects the identifier just typed, e.g. caret after "x = Len" selects "Len",
                    // so the chosen completion replaces it and the selection text acts as the
                    // filter.
                    ETB.SelectionStart = ETB.SelectionStart - Token.Content.Length;
                    ETB.SelectionLength = Token.Content.Length;
                    ShowIntellisense(false, ETB.Selection.Text);
                  }
                }
              }
            }

          break;
      }
    }

    /// <summary>
    /// The delayed event can arrive while the control is being torn down, hence the disposing guard
    /// before touching the owner.
    /// </summary>
    private void ETB_TextChangedDelayed(object sender, RangeChangedEventArgs e)
    {
      if (!IsDisposed && !Disposing)
      {
        // Each settled edit records an undo step for the source code and refreshes the IDs
        // IntelliSense knows for the changed range.
        CalcEditor.SaveUNDO(eUndoAction.SourceCode);
        OriginCodeWithIDs = CodeWithIDs;
        IntelliSense.UpdateIDs(e.ChangedRange);
      }
    }

    /// <summary>
    /// Keeps the toolbar check marks and images in line with the script and alphabet the text box
    /// reports, whichever way they were changed.
    /// </summary>
    private void ETB_ScriptAlphabetChange(object sender, EventArgs e)
    {
      IM_UpperIndex.Checked = ETB.CurrentScript == eCharScript.Upper;
      IM_UpperIndex.Image = IM_UpperIndex.Checked ? Properties.Resources.UpperIndex_Selected : Properties.Resources.UpperIndex;

      IM_LowerIndex.Checked = ETB.CurrentScript == eCharScript.Lower;
      IM_LowerIndex.Image = IM_LowerIndex.Checked ? Properties.Resources.LowerIndex_Selected : Properties.Resources.LowerIndex;

      IM_Greek.Checked = ETB.CurrentAlphabet == eAlphabet.Greek;
      IM_Greek.Image = IM_Greek.Checked ? Properties.Resources.Greek_Selected : Properties.Resources.Greek;
    }

    private void ETB_SelectionChangedDelayed(object sender, EventArgs e)
    {
      if ((CalcEditor == null) || CalcEditor.Disposing)
        return;

      // Status line shows 1-based line and column, while ETB positions are 0-based.
      L_Position.Text = string.Format(SM.Get("LineColumn"), ETB.Selection.Start.iLine + 1, ETB.Selection.Start.iChar + 1);

      GetVCfromSelection();

      // Drops parentheses the caret has moved back in front of, since the caret is no longer
      // inside those calls.
      while ((SyntaxInfos.Count > 0) && (ETB.Selection.Start < SyntaxInfos.Peek()))
        SyntaxInfos.Pop();

      ShowSyntaxInfo();
    }

    private void ETB_FontChanged(object sender, EventArgs e)
    {
      Properties.Settings.Default.ETB_Font = ETB.Font;
    }
    #endregion

    #region FSW events
    /// <summary>
    /// Raised on the UI thread because the designer sets the control as the watcher's
    /// SynchronizingObject; old breakpoints are cleared first because their lines may not fit the
    /// new file.
    /// </summary>
    private void FSW_FileChanged(object sender, FileSystemEventArgs e)
    {
      try
      {
        // Reload CLS/CLC
        ETB.BreakPointLines.Clear();
        LoadFromCLS(e.FullPath);
        Calculation = new TCalculation(e.FullPath, CalcEditor.MasterCLC);
      }
      catch
      {
        // A failed reload leaves no calculation, which disables breakpoint insertion in the
        // context menu.
        Calculation = null;
      }
    }
    #endregion

    #region Public
    public void Clear()
    {
      ETB.Text = "";
    }

    public void ReformatText()
    {
      // Rebuilds the text from the token list of the owner's lexer, so it reflects the last
      // lexing, not necessarily the current text.
      SetText(ParserFunctions.GetReformatedCode(CalcEditor.Lexer.TokenList));
    }

    /// <summary>
    /// Takes a 0-based line; ScrollToLine below takes a 1-based one.
    /// </summary>
    public void ScrollTo(int CodeLine)
    {
      ETB.Selection.Start = ETB.Selection.End = new Place(0, CodeLine);
      ETB.DoSelectionVisible();
    }

    /// <summary>
    /// Passing null hides the popup; otherwise it is shown at the caret's screen position.
    /// </summary>
    public void ShowExceptionInfo(Exception e)
    {
      if (e == null)
      {
        if (ExceptionInfo != null)
          ExceptionInfo.Hide();
      }
      else
      {
        if (ExceptionInfo == null)
          ExceptionInfo = new TExceptionInfo();

        ExceptionInfo.MyShow(e, ETB.PointToScreen(ETB.PlaceToPoint(ETB.Selection.Start)));
      }
    }

    /// <summary>
    /// Renames by token, not by text search, so strings and partial matches are untouched;
    /// collapsed blocks are captured first and re-applied after the text is regenerated.
    /// </summary>
    public void RenameVariable(string OldName, string NewName)
    {
      var CollapsedBlocks = ETB.GetCollapsedBlocks();

      // Read tokens from current text
      CalcEditor.Lexer.ReadTokens(ETB);

      // Replace token contents
      for (int Index = 0; Index < CalcEditor.Lexer.TokenList.Count; Index++)
      {
        Token Token = CalcEditor.Lexer.TokenList[Index];
        Token PrevToken = Index > 0 ? CalcEditor.Lexer.TokenList[Index - 1] : null;

        // An ID preceded by the "." operator is a member access and keeps its name, e.g. renaming
        // x to y turns "a.x + x" into "a.x + y".
        if ((Token.Type == "ID") && (Token.Content == OldName))
          if ((Index == 0) || (PrevToken.Type != "OP") || (PrevToken.Content != "."))
            CalcEditor.Lexer.TokenList[Index].Content = NewName;
      }

      // Set refactored text
      ETB.Text = ParserFunctions.GetReformatedCode(CalcEditor.Lexer.TokenList);

      // Reset collapsed blocks
      foreach (var Line in CollapsedBlocks)
        ETB.CollapseFoldingBlock(Line, false);
    }

    /// <summary>
    /// Replaces the text without recording undo by detaching the delayed-change handler until the
    /// end, and restores caret, scroll and folding as far as the new text allows.
    /// </summary>
    public void SetText(string NewText)
    {
      ETB.TextChangedDelayed -= new EventHandler<RangeChangedEventArgs>(ETB_TextChangedDelayed);

      var CollapsedBlocks = ETB.GetCollapsedBlocks();
      var TmpSelStart = ETB.Selection.Start;
      var TmpVerticalScroll = ETB.VerticalScroll.Value;
      var TmpHorizontalScroll = ETB.HorizontalScroll.Value;

      ETB.CurrentAlphabet = eAlphabet.Standard;
      ETB.CurrentScript = eCharScript.Standard;
      ETB.Text = NewText;

      // The old caret position is reused only if it still lies inside the new text.
      if (ETB.Range.Contains(TmpSelStart))
        ETB.Selection.Start = TmpSelStart;

      ETB.VerticalScroll.Value = TmpVerticalScroll;
      ETB.HorizontalScroll.Value = TmpHorizontalScroll;
      ETB.VerticalScroll.Value = TmpVerticalScroll;
      ETB.HorizontalScroll.Value = TmpHorizontalScroll;

      foreach (var Line in CollapsedBlocks)
        ETB.CollapseFoldingBlock(Line, false);

      IntelliSense.ResetIDs();
      ETB.TextChangedDelayed += new EventHandler<RangeChangedEventArgs>(ETB_TextChangedDelayed);
    }

    /// <summary>
    /// Converts a 1-based line to 0-based; 0 is left as is and treated as the first line.
    /// </summary>
    public void ScrollToLine(int Line)
    {
      if (Line > 0)
        Line = Line - 1; // Reset 1st line offset

      ETB.Selection = new Range(ETB, 0, Line, 0, Line);
      ETB.DoSelectionVisible();
    }

    /// <summary>
    /// Puts two formats on the clipboard: plain Unicode text for other programs and a
    /// TTextAndSettings object carrying the text with IDs plus the settings of every referenced
    /// visual component.
    /// </summary>
    public void Copy()
    {
      if (!ETB.Selection.IsEmpty)
      {
        TCalculation Calc = ((TCalcInstance)(CalcEditor.MasterCLC)).ParentCalc;

        TTextAndSettings Data = new TTextAndSettings()
        {
          TextWithIDs = ETB.Selection.TextWithIDs
        };

        foreach (Match Match in VCID.Regex_GITIDs.Matches(Data.TextWithIDs))
        {
          // The first character of the match is the ID marker, so Substring(1) leaves the bare ID;
          // IDs unknown to the calculation carry no settings.
          string VCID = Match.Value.Substring(1);
          if (Calc.VisualComponents.ContainsKey(VCID))
            Data.VCSettings[VCID] = Calc.VisualComponents[VCID].Settings;
        }

        DataObject Object = new DataObject();
        Object.SetData(DataFormats.UnicodeText, true, ETB.Selection.Text);
        Object.SetData(Data);
        Clipboard.SetDataObject(Object);
      }
    }

    public void Cut()
    {
      if (!ETB.Selection.IsEmpty)
      {
        Copy();
        ETB.ClearSelected();
      }
    }

    /// <summary>
    /// Pastes the rich format when present, recreating the visual components; otherwise pastes
    /// plain text with every embedded ID removed.
    /// </summary>
    public void Paste()
    {
      DataObject DataObject = (DataObject)Clipboard.GetDataObject();

      if (DataObject.GetDataPresent(typeof(TTextAndSettings)))
      {
        TUserStyles UserStyles = ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.UserStyles;
        TTextAndSettings Data = DataObject.GetData(typeof(TTextAndSettings)) as TTextAndSettings;

        // 28.12.21
        Data.TextWithIDs = VCID.UpdateCodeIDs(Data.TextWithIDs);
        // IDs that already exist in the editor are renumbered from the current maximum plus one,
        // e.g. with maximum 7 a pasted ID already in use becomes the ID for 8 while an unused
        // pasted ID is kept.
        int NewID = ETB.GetMaxVC_ID() + 1;
        List<string> ETB_IDs = ETB.GetVC_IDs();

        foreach (Match Match in VCID.Regex_GITIDs.Matches(Data.TextWithIDs))
        {
          string ID = Match.Value.Substring(1);
          string GetVCID;
          VisualComponent VC;

          if (ETB_IDs.Contains(ID))
          {
            GetVCID = VCID.GetVCID(NewID++);
            Data.TextWithIDs = Data.TextWithIDs.Replace(Match.Value, "→" + GetVCID);
            VC = ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.VisualComponents[GetVCID] = new VisualComponent()
            {
              VC_ID = GetVCID,
              Settings = Data.GetSettings(ID)
            }; 
          }
          else
            VC = ((TCalcInstance)CalcEditor.MasterCLC).ParentCalc.VisualComponents[ID] = new VisualComponent()
            {
              VC_ID = ID,
              Settings = Data.GetSettings(ID)
            };

          // Styles are matched by name: a style missing from the user styles is added as a clone,
          // and every named setting then points at the shared user style instance.
          foreach (TVCSet Set in VC.Settings)
            if(Set.StyleName != "")
            {
              if (!UserStyles.ContainsKey(Set.StyleName))
                UserStyles[Set.StyleName] = Set.Style.Clone();

              Set.Style = UserStyles[Set.StyleName];
            }
        }
        
        ETB.InsertText(Data.TextWithIDs);
      }
      else if (Clipboard.ContainsText())
      {
        string Text = Clipboard.GetText();

        // 28.12.21 Support for old format
        foreach (Match Match in VCID.Regex_OldIDs.Matches(Text))
          Text = Text.Replace(Match.Value, "");

        // 28.12.21 Support for new format
        foreach (Match Match in VCID.Regex_GITIDs.Matches(Text))
          Text = Text.Replace(Match.Value, "");

        if (Text != null)
          ETB.InsertText(Text); 
      }
    }

    public void SelectAll()
    {
      ETB.SelectAll();
    }

    /// <summary>
    /// Underlines either compile errors or the other errors from the last parse, using each error's
    /// command start and end.
    /// </summary>
    internal void UnderlineErrors(bool CompileErrors)
    {
      foreach (TError Error in CalcEditor.Parser.Errors.Where(E => E.IsCompileError == CompileErrors))
      {
        Range R = new Range(ETB, Error.CmdStart, Error.CmdEnd);
        R.SetUnderline(true);
      }

      ETB.Invalidate();
    }
    #endregion
    #region Private
    /// <summary>
    /// Collects the distinct VC IDs of the selected characters and notifies the owner when anything
    /// is selected or the count changed, e.g. 2 before and 0 now sends the message, 0 and 0 does
    /// not.
    /// </summary>
    private void GetVCfromSelection()
    {
      int Count = SelectedVC.Count;
      SelectedVC.Clear();

      SelectedVC.AddRange(ETB.Selection.GetChars()
        .Where(C => !String.IsNullOrEmpty(C.VC_ID))
        .Select(C => C.VC_ID)
        .Distinct());

      if (!(CalcEditor.IsDisposed))
        if ((SelectedVC.Count > 0) || (SelectedVC.Count != Count))
          SendMessage(CalcEditor.Handle, 0x401, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// True when the three characters before the caret are "///" and the previous line has no
    /// "///", so only the first line of a doc block triggers; near column 0 the range is shorter
    /// and cannot match.
    /// </summary>
    private bool PlaceForSummary(Place P)
    {
      Range R = new Range(ETB, Math.Max(0, P.iChar - 3), P.iLine, P.iChar, P.iLine);

      return (R.Text == "///") && ((P.iLine == 0) || !ETB.Lines[P.iLine - 1].Contains("///"));
    }

    /// <summary>
    /// Parses the line below as a lone declaration with "{ }" appended into a scratch calculation;
    /// the local ETB shadows the field, so insertion goes through this.ETB.
    /// </summary>
    private void InsertSummary(int Line)
    {
      TMasterCLC CLC = new TMasterCLC();
      ExtendedTextBox ETB = new ExtendedTextBox()
      {
        Text = this.ETB.Lines[Line + 1].Replace("{", "").Replace("{", "") + "{ }"
      };

      if (CalcEditor.Parser.Parse(ETB, CLC, true, true))
      {
        TFunction Function = ((TClass)((TCalcInstance)CLC).ParentCalc).UserFunctions.Values.FirstOrDefault();
        if (Function != null)
        {
          StringBuilder SB = new StringBuilder();
          // The user has already typed "///", so the text starts with " <summary>" to complete
          // that same line.
          SB.AppendLine(" <summary>");
          SB.AppendLine("///");
          SB.AppendLine("/// </summary>");
          // One param line per parameter and a returns line unless the function is void, e.g.
          // "double Area(double w, double h) {" yields two param lines and a returns line.
          foreach (FunctionParam Param in Function.ParamsDefinition.Params)
            SB.AppendLine("/// <param name=\"" + Param.ParamName + "\"></param>");

          if (Function.ResultType != eFunctionReturnType.eVoid)
            SB.AppendLine("/// <returns></returns>");

          this.ETB.InsertText(SB.ToString().TrimEnd('\n'));
        }

        // A declaration parsed as a property gets a plain summary without params.
        TProperty Property = ((TClass)((TCalcInstance)CLC).ParentCalc).Properties.Values.FirstOrDefault();
        if (Property != null)
          this.ETB.InsertText(" <summary>\n/// \n/// </summary>");
      }
    }

    /// <summary>
    /// With ReadExpression the line left of the caret is parsed to obtain the dot expression whose
    /// members are listed; otherwise a general list filtered by Content is shown.
    /// </summary>
    private void ShowIntellisense(bool ReadExpression, string Content)
    {
      try
      {
        if (ReadExpression)
        {
          string Text = ETB.Lines[ETB.Selection.Start.iLine].Substring(0, ETB.Selection.Start.iChar);
          CalcEditor.Parser.Parse(new ExtendedTextBox() { Text = Text }, CalcEditor.MasterCLC, false, false);
        }

        Point P = ETB.PlaceToPoint(ETB.Selection.Start);

        // When fewer than 200 pixels remain to the right of the caret, the view scrolls 200 pixels
        // horizontally and the caret point is recomputed.
        if (ETB.Width < P.X + 200)
        {
          int TmpHorz = ETB.HorizontalScroll.Value;
          ETB.HorizontalScroll.Value = TmpHorz + 200;
          ETB.HorizontalScroll.Value = TmpHorz + 200;
          P = ETB.PlaceToPoint(ETB.Selection.Start);
        }

        // Opens above the caret when little room is left below, e.g. height 300 and caret at y 180
        // (past the middle) gives a list 180 high with top 40.
        bool BelowCmd = (((Height > 400) && (Height - P.Y < 200)) || ((Height < 400) && (P.Y > Height / 2)));

        if (BelowCmd)
        {
          IntelliSense.Height = Math.Min(200, P.Y);
          IntelliSense.Left = P.X + 1;
          IntelliSense.Top = P.Y - IntelliSense.Height + 40;
        }
        else
        {
          IntelliSense.Height = 200;
          IntelliSense.Left = P.X + 1;
          IntelliSense.Top = P.Y + 24;
        }

        IntelliSense.Font = ETB.Font;
        IntelliSense.Width = ETB.ClientRectangle.Width - P.X;

        // Member completion is shown only when the parsed expression is a TSDFExpression; any
        // exception simply leaves the list closed.
        if (!ReadExpression || (CalcEditor.Parser.DotExpression is TSDFExpression))
        {
          IntelliSense.Show(ReadExpression ? CalcEditor.Parser.DotExpression as TSDFExpression : null, BelowCmd, Content);
          ActiveControl = IntelliSense;
        }
      }
      catch { }
    }

    /// <summary>
    /// Shows the signature of the innermost open call, anchored below its "(" position; it stays
    /// hidden while the completion list is open.
    /// </summary>
    private void ShowSyntaxInfo()
    {
      try
      {
        if (IntelliSense.Visible || (SyntaxInfos.Count == 0))
        {
          SyntaxInfo.Visible = false;
          return;
        }

        string Text = ETB.Lines[ETB.Selection.Start.iLine].Substring(0, ETB.Selection.Start.iChar);

        // 28.09.27. Ensure non-empty input to the LR-parser
        if (Text.Replace(" ", "").EndsWith(",") || Text.Replace(" ", "").EndsWith("("))
          Text = Text + "0";

        CalcEditor.Parser.Parse(new ExtendedTextBox() { Text = Text + ")." }, CalcEditor.MasterCLC, false, false);

        Point P = ETB.PointToScreen(ETB.PlaceToPoint(SyntaxInfos.Peek()));

        P.Y += (int)(1.2 * ETB.CharHeight);           // 28.12.21

        SyntaxInfo.MyShow(CalcEditor.Parser.DotExpression, P);

        ETB.Focus();
      }
      catch { }
      // Runs whether or not the popup succeeded, restoring the caret after focus changes.
      ETB.RecreateCaret();
    }

    /// <summary>
    /// A command ending in "(" opens a call for signature hints, and one ending in "." immediately
    /// chains into member completion.
    /// </summary>
    private void IntelliSense_OnCommandSelected(object sender, CommandSelectedEventArgs e)
    {
      ETB.InsertText(e.Command);
      ETB.CurrentScript = eCharScript.Standard;

      if (e.Command.EndsWith("("))
        SyntaxInfos.Push(ETB.Selection.Start);

      if (e.Command.EndsWith("."))
      {
        ShowIntellisense(true, "");
        return;
      }

      ETB.Focus();
    }

    /// <summary>
    /// An odd number of double quotes means the caret is inside a string, e.g. s = "ab has one
    /// quote.
    /// </summary>
    private bool IsOpenQuotation(string S)
    {
      return S.Count(C => C == '"') % 2 != 0;
    }

    /// <summary>
    /// Parses the caret line, takes the first calculation reference found in it and opens that CLC
    /// in an external editor tab.
    /// </summary>
    private void OpenExternEditor()
    {
      CalcEditor.Parser.Parse(new ExtendedTextBox() { Text = ETB.Lines[ETB.Selection.Start.iLine] }, CalcEditor.MasterCLC, false, false);

      object[] ActionParams = new object[] { null };
      CalcEditor.Parser.Program.Visit(GetExternCLCPath, ActionParams);

      // Get string value
      if (ActionParams[0] is string)
      {
        string CLC = ActionParams[0].ToString();

        // ExternalCLC is a relative path
        if (CLC.IndexOf(':') < 0)
          CLC = Path.Combine(Path.GetDirectoryName(((TCalcInstance)CalcEditor.MasterCLC).FileName), CLC);

        CalcEditor.AddExternCodeEditor(CLC);
      }
    }

    /// <summary>
    /// Stores the evaluated first argument of the first OE_Calculation met and returns false from
    /// then on, true while nothing has been found.
    /// </summary>
    private bool GetExternCLCPath(object Op, TStack<TOperation> Parents, params object[] ActionParams)
    {
      if (Op is OE_Calculation)
        ActionParams[0] = (Op as OE_Calculation).Params[0].GetResult(null);

      return ActionParams[0] == null;
    }
    #endregion
    #region BreakPoins
    /// <summary>
    /// Return type, name, parameter list and "{"; \s* lets the brace sit on a following line, while
    /// the lazy dots stay within one line.
    /// </summary>
    private static Regex Regex_Function = new Regex(@"(private|public)?\s*(double|string|bool|object|void)\s*\w.*?\(.*?\)\s*{", RegexOptions.Compiled | RegexOptions.IgnoreCase);
    private static Regex Regex_Properties = new Regex(@"{\s*(set|get)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
    /// <summary>
    /// The word "block" followed by the first "{" on the same line, in any letter case.
    /// </summary>
    private static Regex Regex_Blocks = new Regex(@"block.*?{", RegexOptions.Compiled | RegexOptions.IgnoreCase);
    private static Regex Regex_Summary = new Regex(@"/// <summary>", RegexOptions.Compiled | RegexOptions.IgnoreCase);

    /// <summary>
    /// Pushes every line in ETB.BreakPointLines into the calculation's instructions; the list
    /// itself is left unchanged since the lines are already present.
    /// </summary>
    internal void SetBreakPoints()
    {
      foreach (var Line in ETB.BreakPointLines)
        SetBreakPoint(Line, true);
    }

    /// <summary>
    /// Updates the instruction first and the editor list only afterwards, so if the visit throws,
    /// for example with no calculation, the editor list is not changed either.
    /// </summary>
    private void SetBreakPoint(int BreakLine, bool NewValue)
    {
      try
      {
        ((TClass)(Calculation)).Visit(SetBreakPoint, new object[] { BreakLine + 1, NewValue });

        // Update ETB
        if (NewValue)
        {
          if (!ETB.BreakPointLines.Contains(BreakLine))
            ETB.BreakPointLines.Add(BreakLine);
        }
        else
          ETB.BreakPointLines.Remove(BreakLine);
      }
      catch { }
    }

    /// <summary>
    /// ActionParams carries the 1-based code line and the new flag, because Instruction.CodeLine
    /// counts from 1 while editor lines count from 0.
    /// </summary>
    private bool SetBreakPoint(object Op, TStack<TOperation> Parents, params object[] ActionParams)
    {
      if ((Op is Instruction) && ((Op as Instruction).CodeLine == (int)ActionParams[0]))
        (Op as Instruction).InstInfo.BreakPoint = (bool)ActionParams[1];

      return Op is Instruction;
    }

    #endregion

    #region Extern CLCs
    /// <summary>
    /// Clears the cached Result of every OE_Calculation in the calculation.
    /// </summary>
    public void ClearExternCLCs()
    {
      ((TClass)(Calculation)).Visit(ClearExternCLCs, new object[0]);
    }

    /// <summary>
    /// Returns false for OE_Calculation and TExternCLC nodes and true for everything else.
    /// </summary>
    private bool ClearExternCLCs(object Op, TStack<TOperation> Parents, params object[] ActionParams)
    {
      if (Op is OE_Calculation)
        (Op as OE_Calculation).Result = null;

      return !(Op is OE_Calculation) && !(Op is TExternCLC);
    }
    #endregion
  }
}
