/*
 * A UserControl code editor that keeps its own text model and paints it on a fixed character grid.
 * Parse turns marker text into a TextSource of Lines of Char values, and TextWithIDs turns it
 * back, so Text, undo snapshots and the clipboard all round-trip through that string form. Every
 * edit runs SaveUndo, then a splice of the selection, then OnTextChanged, which highlights,
 * resizes the scroll area, raises TextChanged and restarts the timer that later raises
 * TextChangedDelayed. Folding sets Hidden on lines, and VisibleLines maps screen rows to line
 * indexes for painting, hit-testing and caret moves. Selection changes restart a second timer in
 * the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Equations4;

namespace ControlsLibrary
{
  /// <summary>
  /// The code editor box of the calculation scripts. Its text is lines of characters; a
  /// character may be an upper or lower index (shown raised or lowered, written in the text as
  /// ↑..← and ↓..←) and may carry the id of the visual component it belongs to (written as
  /// "→ID" before the marked word in TextWithIDs, the form in which code is saved). The box
  /// edits with the keyboard and the mouse, undoes, colours through its SyntaxHighlighter, folds
  /// blocks between its brackets, shows line numbers, break points and the line the debugger
  /// stands on, and reports changes at once (TextChanged) and after a pause (TextChangedDelayed).
  /// </summary>
  public class ExtendedTextBox : UserControl
  {
    /// <summary>Marks "→ID" in the text: the arrow and an id of VCID's form.</summary>
    static readonly Regex IDMarker = new Regex(VCIDMarker.Marker + VCID.IDPattern);

    /// <summary>
    /// Starts with one empty line; Range, Clip and the edit splices index TextSource by line, so
    /// the text is kept at one line or more (Parse of "" also yields one line).
    /// </summary>
    public TextSource TextSource { get; private set; } = new TextSource { new Line() };
    /// <summary>
    /// Start is the anchor and End the caret; they can be in either order, so code needing order
    /// clones and normalizes.
    /// </summary>
    Range _Selection;
    /// <summary>
    /// Each change stops and restarts its timer, and each Tick stops the timer again, so a burst of
    /// changes raises one delayed event, Interval ms after the last one.
    /// </summary>
    readonly Timer TextTimer = new Timer(), SelectionTimer = new Timer();
    /// <summary>
    /// Each entry is a full snapshot: the text with markers and ids, plus selection start and end.
    /// </summary>
    readonly Stack<Tuple<string, Place, Place>> UndoStack = new Stack<Tuple<string, Place, Place>>(), RedoStack = new Stack<Tuple<string, Place, Place>>();
    /// <summary>
    /// Only the range of the last edit before the pause is kept and reported.
    /// </summary>
    Range ChangedRange;
    bool MouseSelecting;
    /// <summary>
    /// Lines whose block is folded; the lines inside carry Hidden on their Line objects.
    /// </summary>
    readonly HashSet<int> Collapsed = new HashSet<int>();
    List<string> HighlightedVCIDs = new List<string>();
    eCharScript _CurrentScript = eCharScript.Standard;
    eAlphabet _CurrentAlphabet = eAlphabet.Standard;
    int _MaxVC_ID;

    #region Settings
    public bool AcceptsReturn { get; set; } = true;
    public bool AcceptsTab { get; set; } = true;
    public Brush BackBrush { get; set; }
    public Color CaretColor { get; set; } = Color.Black;
    public string CommentPrefix { get; set; } = "//";
    public Color CurrentLineColor { get; set; } = Color.Transparent;
    /// <summary>
    /// Math.Max(1, …) because a WinForms Timer rejects intervals below 1; e.g. 0 becomes 1 ms.
    /// </summary>
    public int DelayedEventsInterval { get { return SelectionTimer.Interval; } set { SelectionTimer.Interval = Math.Max(1, value); } }
    public int DelayedTextChangedInterval { get { return TextTimer.Interval; } set { TextTimer.Interval = Math.Max(1, value); } }
    public Color DisabledColor { get; set; } = Color.FromArgb(100, 180, 180, 180);
    public Color FoldingIndicatorColor { get; set; } = Color.Green;
    public bool HighlightFoldingIndicator { get; set; } = true;
    public HighlightingRangeType HighlightingRangeType { get; set; } = HighlightingRangeType.ChangedRange;
    public Color IndentBackColor { get; set; } = Color.White;
    public bool IsChanged { get; set; }
    public char LeftBracket { get; set; } = '{';
    public char LeftBracket2 { get; set; }
    public char RightBracket { get; set; } = '}';
    public char RightBracket2 { get; set; }
    public int LeftPadding { get; set; }
    public Color LineNumberColor { get; set; } = Color.Teal;
    /// <summary>
    /// Added to the 0-based line index when painting numbers: the default 1 shows the first line as
    /// 1.
    /// </summary>
    public uint LineNumberStarValueType { get; set; } = 1;
    public bool Multiline { get; set; } = true;
    public Color PaddingBackColor { get; set; } = Color.Transparent;
    public Padding Paddings { get; set; }
    public bool ReadOnly { get; set; }
    public Color SelectionColor { get; set; } = Color.FromArgb(50, 0, 0, 255);
    public Color ServiceLinesColor { get; set; } = Color.Silver;
    public bool ShowLineNumbers { get; set; } = true;
    public bool ShowScrollBars { get { return AutoScroll; } set { AutoScroll = value; } }
    /// <summary>A box whose text this one shows (not used by this box: null).</summary>
    public ExtendedTextBox SourceTextBox { get; set; }
    public SyntaxHighlighter SyntaxHighlighter { get; set; } = new NoHighlighter();
    public int TabLength { get; set; } = 4;
    /// <summary>The lines with a break point (0-based).</summary>
    public List<int> BreakPointLines { get; set; } = new List<int>();
    int _ActiveCommand = -1;
    /// <summary>The line the debugger stands on (0-based), -1 for none.</summary>
    public int ActiveCommand { get { return _ActiveCommand; } set { _ActiveCommand = value; Invalidate(); } }
    #endregion

    public event EventHandler<RangeChangedEventArgs> TextChangedDelayed;
    public event EventHandler SelectionChangedDelayed;
    /// <summary>A character was typed (after it went into the text).</summary>
    public event KeyPressEventHandler KeyPressed;
    public event EventHandler ScriptAlphabetChange;

    public ExtendedTextBox()
    {
      // The control paints everything itself in OnPaint, double-buffered, repaints on resize and
      // can take focus.
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
      Font = new Font(FontFamily.GenericMonospace, 10);
      BackColor = Color.White;
      Cursor = Cursors.IBeam;
      AutoScroll = true;
      _Selection = new Range(this, new Place(0, 0), new Place(0, 0));
      TextTimer.Interval = SelectionTimer.Interval = 100;
      TextTimer.Tick += (s, e) => { TextTimer.Stop(); FireTextChangedDelayed(); };
      SelectionTimer.Tick += (s, e) => { SelectionTimer.Stop(); SelectionChangedDelayed?.Invoke(this, EventArgs.Empty); };
    }

    #region Text
    /// <summary>
    /// The text with its index markers, lines separated by '\n'; set, it reads "→ID" markers too.
    /// A text set in code reports its delayed change at once, not after the pause.
    /// </summary>
    public override string Text
    {
      get { return Range.Text; }
      set
      {
        // Null reads as "", which still gives one empty line.
        TextSource = Parse(value ?? "");
        Collapsed.Clear();
        _Selection = new Range(this, new Place(0, 0), new Place(0, 0));
        UndoStack.Clear();
        RedoStack.Clear();
        OnTextChanged(Range);
        // OnTextChanged has just started the timer; stopping it and firing now gives the immediate
        // report, and stops a second report coming after the pause.
        TextTimer.Stop();
        FireTextChangedDelayed();
      }
    }

    /// <summary>
    /// The lines of a text: "↑"/"↓" start an upper/lower index and "←" ends it; "→ID" gives its
    /// id to the word that follows (word characters and index markers).
    /// </summary>
    TextSource Parse(string Text)
    {
      TextSource Result = new TextSource();
      // "\r\n" is replaced first so it counts as one break: "a\r\nb" gives ["a","b"], where
      // replacing '\r' first would give an extra empty line.
      foreach (string L in Text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
      {
        Line Line = new Line();
        eCharScript Script = eCharScript.Standard;
        string ID = "";
        for (int i = 0; i < L.Length; i++)
        {
          // Match(L, i) searches from i onward and may find a later marker; only a match starting
          // exactly at i counts.
          Match M = L[i] == '→' ? IDMarker.Match(L, i) : null;
          if (M != null && M.Success && M.Index == i)
          {
            // Substring(1) drops the arrow; advancing by Length−1 plus the loop's i++ lands just
            // after the id.
            ID = M.Value.Substring(1);
            i += M.Length - 1;
            continue;
          }
          char C = L[i];
          // A new arrow switches the script without needing '←'; a '←' with no open index is kept
          // as an ordinary character.
          if (C == '↑' || C == '↓') { Script = C == '↑' ? eCharScript.Upper : eCharScript.Lower; continue; }
          if (C == '←' && Script != eCharScript.Standard) { Script = eCharScript.Standard; continue; }
          // The id carries over letters, digits and '_', and also over index markers because those
          // 'continue' above. Any other character clears it first, so that character is stored
          // without an id. E.g. "→ID ab" gives 'a','b' an id and the space none; both id and
          // script restart on every line.
          if (!(char.IsLetterOrDigit(C) || C == '_')) ID = "";
          Line.Add(new Char(C, Script, ID));
        }
        Result.Add(Line);
      }
      return Result;
    }

    /// <summary>The lines without index markers and ids.</summary>
    public string[] Lines { get { return TextSource.Select(L => L.Text).ToArray(); } }

    /// <summary>A line of the text: its characters with their scripts and visual-component ids.</summary>
    public Line this[int iLine] { get { return TextSource[iLine]; } }

    /// <summary>The whole text.</summary>
    public Range Range
    {
      // Places are (iChar, iLine); the end lies after the last character of the last line.
      get { return new Range(this, new Place(0, 0), new Place(TextSource[TextSource.Count - 1].Count, TextSource.Count - 1)); }
    }

    internal Place Next(Place P)
    {
      return P.iChar < TextSource[P.iLine].Count ? new Place(P.iChar + 1, P.iLine) : new Place(0, P.iLine + 1);
    }

    /// <summary>The character at P; the end of a line gives '\n'.</summary>
    internal Char CharAt(Place P)
    {
      return P.iChar < TextSource[P.iLine].Count ? TextSource[P.iLine][P.iChar] : new Char('\n', eCharScript.Standard, "");
    }

    internal void Modify(Place P, Func<Char, Char> Change)
    {
      // The end of a line holds no stored character (CharAt makes up '\n'), so nothing is changed
      // there.
      if (P.iChar < TextSource[P.iLine].Count) TextSource[P.iLine][P.iChar] = Change(TextSource[P.iLine][P.iChar]);
    }

    /// <summary>The highest running number of the visual-component ids in the text (or MaxVC_ID, if higher).</summary>
    public int GetMaxVC_ID()
    {
      // DefaultIfEmpty(0) makes a text with no ids give Max(_MaxVC_ID, 0) instead of throwing on
      // an empty sequence.
      return Math.Max(_MaxVC_ID, TextSource.SelectMany(L => L).Where(C => C.VC_ID != "").Select(C => VCID.GetNumber(C.VC_ID)).DefaultIfEmpty(0).Max());
    }

    public int MaxVC_ID { get { return _MaxVC_ID; } set { _MaxVC_ID = value; } }

    public List<string> GetVC_IDs()
    {
      return TextSource.SelectMany(L => L).Select(C => C.VC_ID).Where(ID => ID != "").Distinct().ToList();
    }

    /// <summary>Replaces the selection by the text (markers read as by Text), the caret after it.</summary>
    public void InsertText(string Text)
    {
      if (ReadOnly) return;
      // The snapshot is taken before anything changes, so Undo restores the text and selection
      // from before this edit.
      SaveUndo();
      Place Start = DeleteSelection();
      TextSource Insert = Parse(Text ?? "");
      // With an index script active and no arrows in the inserted text, every inserted character
      // takes that script; e.g. typing "2" while Upper gives a raised 2.
      if (CurrentScript != eCharScript.Standard && !Text.Contains("↑") && !Text.Contains("↓"))
        foreach (Line L in Insert) for (int i = 0; i < L.Count; i++) { Char C = L[i]; C.Script = CurrentScript; L[i] = C; }
      Line First = TextSource[Start.iLine];
      // Splice: the tail after the caret is cut off, the first inserted line joins the current
      // line, and later inserted lines become new lines. The tail then goes onto the last line.
      List<Char> Rest = First.Skip(Start.iChar).ToList();
      First.RemoveRange(Start.iChar, First.Count - Start.iChar);
      First.AddRange(Insert[0]);
      for (int i = 1; i < Insert.Count; i++) TextSource.Insert(Start.iLine + i, Insert[i]);
      Line Last = TextSource[Start.iLine + Insert.Count - 1];
      // End is taken before the tail is appended, so the caret lands between the inserted text and
      // the old tail. E.g. line "abXY", caret at 2, insert "1\n2": lines "ab1" and "2XY", caret
      // (1, line+1).
      Place End = new Place(Last.Count, Start.iLine + Insert.Count - 1);
      Last.AddRange(Rest);
      _Selection = new Range(this, End, End);
      OnTextChanged(new Range(this, Start, End));
      DoSelectionVisible();
    }

    /// <summary>Adds the text at the end, in a read-only box too (as a log the program writes).</summary>
    public void AppendText(string Text)
    {
      Place End = Range.End;
      // The caret moves to the end, so InsertText adds there and any selection is replaced by a
      // caret after the new text.
      _Selection = new Range(this, End, End);
      bool WasReadOnly = ReadOnly;
      // InsertText returns at once on ReadOnly, so the flag is lifted just for this call and then
      // restored.
      ReadOnly = false;
      InsertText(Text);
      ReadOnly = WasReadOnly;
    }

    public void Clear() { Text = ""; }

    /// <summary>Deletes the selected text.</summary>
    public void ClearSelected()
    {
      if (ReadOnly || Selection.IsEmpty) return;
      SaveUndo();
      Place P = DeleteSelection();
      OnTextChanged(new Range(this, P, P));
    }

    Place DeleteSelection()
    {
      Range S = Selection.Clone();
      // Normalizing makes a selection dragged backwards delete the same span as a forward one.
      S.Normalize();
      if (!S.IsEmpty)
      {
        Line First = TextSource[S.Start.iLine], Last = TextSource[S.End.iLine];
        // E.g. lines "abc","def", selection (1,0)-(2,1): tail "f", first line becomes "a"+"f", and
        // one line is removed.
        List<Char> Tail = Last.Skip(S.End.iChar).ToList();
        First.RemoveRange(S.Start.iChar, First.Count - S.Start.iChar);
        First.AddRange(Tail);
        TextSource.RemoveRange(S.Start.iLine + 1, S.End.iLine - S.Start.iLine);
      }
      _Selection = new Range(this, S.Start, S.Start);
      return S.Start;
    }

    internal void OnTextChanged(Range Changed)
    {
      IsChanged = true;
      ChangedRange = Changed;
      // The whole text is highlighted for AllTextRange or a change spanning lines. Otherwise only
      // the changed line is highlighted, from column 0 to its end; Math.Min keeps the line index
      // within the text.
      if (HighlightingRangeType == HighlightingRangeType.AllTextRange || Changed.Start.iLine != Changed.End.iLine) SyntaxHighlighter?.HighlightSyntax(Range);
      else SyntaxHighlighter?.HighlightSyntax(new Range(this, 0, Changed.Start.iLine, TextSource[Math.Min(Changed.End.iLine, TextSource.Count - 1)].Count, Math.Min(Changed.End.iLine, TextSource.Count - 1)));
      UpdateScrollSize();
      base.OnTextChanged(EventArgs.Empty);
      TextTimer.Stop();
      TextTimer.Start();
      Invalidate();
    }

    void FireTextChangedDelayed()
    {
      TextChangedDelayed?.Invoke(this, new RangeChangedEventArgs(ChangedRange ?? Range));
    }
    #endregion

    #region Selection
    public Range Selection
    {
      get { return _Selection; }
      set
      {
        // Clip lets callers pass places outside the text; they are clamped rather than rejected.
        _Selection = new Range(this, Clip(value.Start), Clip(value.End));
        OnSelectionChanged();
      }
    }

    Place Clip(Place P)
    {
      // The line is clamped to 0..Count−1, then the character to 0..line length (the end of a line
      // is a valid caret place).
      int L = Math.Max(0, Math.Min(P.iLine, TextSource.Count - 1));
      return new Place(Math.Max(0, Math.Min(P.iChar, TextSource[L].Count)), L);
    }

    void OnSelectionChanged()
    {
      SelectionTimer.Stop();
      SelectionTimer.Start();
      Invalidate();
    }

    /// <summary>The offset of a place in the text without markers (a line break counts one).</summary>
    int Offset(Place P)
    {
      int O = 0;
      // Each line counts its characters plus one for the break: lines "ab","cde" and Place(1,1)
      // give 3 + 1 = 4.
      for (int i = 0; i < P.iLine; i++) O += TextSource[i].Count + 1;
      return O + P.iChar;
    }

    Place PlaceAt(int Offset)
    {
      for (int i = 0; i < TextSource.Count; i++)
      {
        // A negative offset lands at column 0 of the first line. Walking back, offset 4 over
        // "ab","cde": 4 > 2, 4 − 3 = 1, giving (1,1). An offset past the end gives Range.End.
        if (Offset <= TextSource[i].Count) return new Place(Math.Max(0, Offset), i);
        Offset -= TextSource[i].Count + 1;
      }
      return Range.End;
    }

    public int SelectionStart
    {
      // The smaller offset, so the value does not depend on the drag direction.
      get { return Math.Min(Offset(Selection.Start), Offset(Selection.End)); }
      set { Place P = PlaceAt(value); Selection = new Range(this, P, P); }
    }

    public int SelectionLength
    {
      get { return Math.Abs(Offset(Selection.End) - Offset(Selection.Start)); }
      // Keeps the current start and selects forward; PlaceAt clamps a length that runs past the
      // end.
      set { Selection = new Range(this, PlaceAt(SelectionStart), PlaceAt(SelectionStart + value)); }
    }

    public string SelectedText
    {
      get { return Selection.Text; }
      // Replacing an empty selection with nothing is skipped, so no undo entry or change event is
      // made.
      set { if (!Selection.IsEmpty || !string.IsNullOrEmpty(value)) InsertText(value); }
    }

    public void SelectAll() { Selection = Range; }

    public eCharScript CurrentScript
    {
      get { return _CurrentScript; }
      // Undefined sets no script: the characters stay plain.
      set { _CurrentScript = value == eCharScript.Undefined ? eCharScript.Standard : value; ScriptAlphabetChange?.Invoke(this, EventArgs.Empty); }
    }

    public eAlphabet CurrentAlphabet
    {
      get { return _CurrentAlphabet; }
      set { _CurrentAlphabet = value; ScriptAlphabetChange?.Invoke(this, EventArgs.Empty); }
    }
    #endregion

    #region Undo
    void SaveUndo()
    {
      UndoStack.Push(Tuple.Create(Range.TextWithIDs, Selection.Start, Selection.End));
      // A new edit drops the redo history, since its snapshots no longer follow from the current
      // text.
      RedoStack.Clear();
    }

    void Restore(Stack<Tuple<string, Place, Place>> From, Stack<Tuple<string, Place, Place>> To)
    {
      if (From.Count == 0) return;
      // The current state goes onto the opposite stack, so Undo and Redo mirror each other; Parse
      // reads the ids back from the snapshot.
      To.Push(Tuple.Create(Range.TextWithIDs, Selection.Start, Selection.End));
      var S = From.Pop();
      TextSource = Parse(S.Item1);
      // Clip keeps the stored places within the restored text.
      _Selection = new Range(this, Clip(S.Item2), Clip(S.Item3));
      OnTextChanged(Range);
    }

    public void Undo() { Restore(UndoStack, RedoStack); }
    public void Redo() { Restore(RedoStack, UndoStack); }
    #endregion

    #region Folding
    /// <summary>The line of the bracket that closes the block opened on the line, -1 for none.</summary>
    int BlockEnd(int iLine)
    {
      // The block only counts if the line holds a LeftBracket; a '\0' LeftBracket turns folding
      // off.
      if (LeftBracket == '\0' || !TextSource[iLine].Any(C => C.c == LeftBracket)) return -1;
      int Depth = 0;
      for (int l = iLine; l < TextSource.Count; l++)
        foreach (Char C in TextSource[l])
        {
          if (C.c == LeftBracket) Depth++;
          else if (C.c == RightBracket && --Depth == 0) return l > iLine ? l : -1;
        }
      return -1;
    }

    /// <summary>Hides the lines of the block that starts on the line, up to its closing bracket.</summary>
    public void CollapseFoldingBlock(int iLine, bool Refresh)
    {
      int End = BlockEnd(iLine);
      if (End < 0) return;
      Collapsed.Add(iLine);
      // The lines after the opening line up to and including the closing-bracket line are hidden;
      // the opening line stays visible and gets the folded marker.
      for (int l = iLine + 1; l <= End; l++) TextSource[l].Hidden = true;
      UpdateScrollSize();
      if (Refresh) Invalidate();
    }

    public void ExpandFoldedBlock(int iLine, bool Refresh)
    {
      // Remove returns false for a line that is not folded, and then nothing changes.
      if (!Collapsed.Remove(iLine)) return;
      int End = BlockEnd(iLine);
      for (int l = iLine + 1; l <= End; l++) TextSource[l].Hidden = false;
      // Unhiding shows every line of the block, so nested blocks still in Collapsed are folded
      // again, without a repaint each; one Invalidate follows.
      foreach (int C in Collapsed.ToList().Where(C => C > iLine && C <= End)) CollapseFoldingBlock(C, false);
      UpdateScrollSize();
      if (Refresh) Invalidate();
    }

    public List<int> GetCollapsedBlocks() { return Collapsed.OrderBy(L => L).ToList(); }
    #endregion

    /// <summary>Marks the lines that hold characters of these visual components.</summary>
    public void HighLightLinesByVCID(List<string> VC_IDs)
    {
      HighlightedVCIDs = VC_IDs ?? new List<string>();
      Invalidate();
    }

    #region Layout and painting
    public int CharHeight { get { return Font.Height + 2; } }
    /// <summary>
    /// The width of ten 'W's divided by 10 gives the grid cell every character is placed on.
    /// Math.Max(1, …) keeps the divisions by this width nonzero.
    /// </summary>
    int CharWidth { get { return Math.Max(1, TextRenderer.MeasureText("WWWWWWWWWW", Font, Size.Empty, TextFormatFlags.NoPadding).Width / 10); } }
    /// <summary>
    /// The gutter grows with the digits of the line count, and +20 leaves room for the break-point
    /// dot and the fold marker. Without numbers it is 4 px, plus LeftPadding in both cases.
    /// </summary>
    int GutterWidth { get { return (ShowLineNumbers ? TextRenderer.MeasureText(TextSource.Count.ToString(), Font).Width + 20 : 4) + LeftPadding; } }

    /// <summary>
    /// Row r on screen shows line VisibleLines()[r]; hidden lines take no row.
    /// </summary>
    List<int> VisibleLines() { return Enumerable.Range(0, TextSource.Count).Where(l => !TextSource[l].Hidden).ToList(); }

    void UpdateScrollSize()
    {
      if (!Multiline) return;
      // The scroll width is the longest line plus two cells; the height is the visible lines plus
      // one spare row.
      AutoScrollMinSize = new Size(GutterWidth + (TextSource.Max(L => L.Count) + 2) * CharWidth, (VisibleLines().Count + 1) * CharHeight + Paddings.Vertical);
    }

    /// <summary>The point of a place in client coordinates (its top left).</summary>
    public Point PlaceToPoint(Place P)
    {
      // IndexOf gives -1 for a hidden line; Math.Max puts such a place on the first row.
      int Row = VisibleLines().IndexOf(P.iLine);
      return new Point(GutterWidth + P.iChar * CharWidth + AutoScrollPosition.X, Paddings.Top + Math.Max(0, Row) * CharHeight + AutoScrollPosition.Y);
    }

    Place PointToPlace(Point Pt)
    {
      List<int> Visible = VisibleLines();
      // The row is clamped to the visible lines, so a click below the text lands on the last line.
      int Row = Math.Max(0, Math.Min(Visible.Count - 1, (Pt.Y - AutoScrollPosition.Y - Paddings.Top) / CharHeight));
      int iLine = Visible[Row];
      // Rounding picks the nearest character boundary: with CharWidth 8, an x of 13 past the
      // gutter gives 1.625, which rounds to 2.
      int iChar = (int)Math.Round((Pt.X - AutoScrollPosition.X - GutterWidth) / (double)CharWidth);
      return new Place(Math.Max(0, Math.Min(iChar, TextSource[iLine].Count)), iLine);
    }

    /// <summary>Scrolls the caret into view.</summary>
    public void DoSelectionVisible()
    {
      if (!Multiline || !IsHandleCreated) return;
      Point P = PlaceToPoint(Selection.End);
      // AutoScrollPosition reads back negative and is set with positive values, hence the
      // negation.
      int X = -AutoScrollPosition.X, Y = -AutoScrollPosition.Y;
      // The view scrolls only by the amount the caret row or cell sticks out past an edge.
      if (P.Y < 0) Y += P.Y;
      else if (P.Y + CharHeight > ClientSize.Height) Y += P.Y + CharHeight - ClientSize.Height;
      if (P.X < GutterWidth) X += P.X - GutterWidth;
      else if (P.X + CharWidth > ClientSize.Width) X += P.X + CharWidth - ClientSize.Width;
      AutoScrollPosition = new Point(Math.Max(0, X), Math.Max(0, Y));
      Invalidate();
    }

    public void RecreateCaret() { Invalidate(); }

    protected override void OnFontChanged(EventArgs e)
    {
      base.OnFontChanged(e);
      UpdateScrollSize();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics G = e.Graphics;
      G.Clear(Enabled ? BackColor : DisabledColor);
      if (BackBrush != null) G.FillRectangle(BackBrush, ClientRectangle);
      int W = CharWidth, H = CharHeight, Gutter = GutterWidth;
      Range S = Selection.Clone();
      S.Normalize();
      // Index characters use a font at 70% of the size.
      using (Font Small = new Font(Font.FontFamily, Font.Size * 0.7f, Font.Style))
      using (Brush Fore = new SolidBrush(ForeColor), SelBrush = new SolidBrush(SelectionColor), Numbers = new SolidBrush(LineNumberColor))
      {
        int Row = 0;
        foreach (int l in VisibleLines())
        {
          // Row advances even for rows skipped off-screen, so the Y of later lines stays right.
          int Y = Paddings.Top + Row++ * H + AutoScrollPosition.Y;
          if (Y + H < 0 || Y > ClientSize.Height) continue;
          Line L = TextSource[l];
          // Background priority: the debugger line, then lines holding a highlighted id, then the
          // caret line.
          if (l == ActiveCommand) G.FillRectangle(Brushes.Yellow, Gutter, Y, ClientSize.Width, H);
          else if (HighlightedVCIDs.Count > 0 && L.Any(C => HighlightedVCIDs.Contains(C.VC_ID))) G.FillRectangle(Brushes.LightGreen, Gutter, Y, ClientSize.Width, H);
          else if (l == Selection.End.iLine && CurrentLineColor.A > 0) using (Brush B = new SolidBrush(CurrentLineColor)) G.FillRectangle(B, Gutter, Y, ClientSize.Width, H);
          for (int i = 0; i < L.Count; i++)
          {
            int X = Gutter + i * W + AutoScrollPosition.X;
            if (X + W < Gutter || X > ClientSize.Width) continue;
            Char C = L[i];
            Font F = C.Script == eCharScript.Standard ? Font : Small;
            // E.g. with H = 18, an upper index moves up 4.5 px and a lower one down 6 px.
            float Shift = C.Script == eCharScript.Upper ? -H / 4f : C.Script == eCharScript.Lower ? H / 3f : 0;
            G.DrawString(C.c.ToString(), F, C.Style ?? Fore, X - 2, Y + Shift, StringFormat.GenericTypographic);
            if (C.Underline) G.DrawLine(Pens.Red, X, Y + H - 2, X + W, Y + H - 2);
          }
          // Lines inside a multi-line selection are filled one cell past their last character, so
          // the line break shows as selected.
          Place From = S.Start.iLine == l ? S.Start : new Place(0, l), To = S.End.iLine == l ? S.End : new Place(L.Count + 1, l);
          if (!S.IsEmpty && l >= S.Start.iLine && l <= S.End.iLine)
            G.FillRectangle(SelBrush, Gutter + From.iChar * W + AutoScrollPosition.X, Y, Math.Max(2, (To.iChar - From.iChar) * W), H);
          if (Collapsed.Contains(l))
            new FoldedAreaMarker(l, new RectangleF(Gutter + (L.Count + 1) * W + AutoScrollPosition.X, Y + 1, 3 * W, H - 2)).Draw(G, Pens.Gray);
          if (ShowLineNumbers)
          {
            G.FillRectangle(Brushes.White, 0, Y, Gutter - 2, H);
            G.DrawString((l + LineNumberStarValueType).ToString(), Font, Numbers, 2, Y);
            if (BreakPointLines.Contains(l)) G.FillEllipse(Brushes.Red, Gutter - 16, Y + 2, H - 4, H - 4);
            // BlockEnd rescans for every painted line; only lines that open a block get a fold
            // marker.
            if (BlockEnd(l) >= 0)
            {
              RectangleF R = new RectangleF(Gutter - 12, Y + H / 2f - 4, 8, 8);
              using (Pen P = new Pen(FoldingIndicatorColor))
                if (Collapsed.Contains(l)) new ExpandFoldingMarker(l, Rectangle.Round(R)).Draw(G, P);
                else new CollapseFoldingMarker(l, R).Draw(G, P);
            }
          }
        }
        if (ShowLineNumbers) using (Pen P = new Pen(ServiceLinesColor)) G.DrawLine(P, Gutter - 2, 0, Gutter - 2, ClientSize.Height);
        if (Focused)
        {
          Point C = PlaceToPoint(Selection.End);
          using (Pen P = new Pen(CaretColor, 2)) G.DrawLine(P, C.X, C.Y, C.X, C.Y + H);
        }
      }
    }
    #endregion

    #region Mouse and keyboard
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      Focus();
      if (e.Button != MouseButtons.Left) return;
      Place P = PointToPlace(e.Location);
      // The 14 px at the right of the gutter is the fold strip: a click there toggles folding of
      // that line instead of moving the caret. On a line with no block, nothing changes.
      if (ShowLineNumbers && e.X < GutterWidth && e.X >= GutterWidth - 14)
      {
        if (Collapsed.Contains(P.iLine)) ExpandFoldedBlock(P.iLine, true);
        else CollapseFoldingBlock(P.iLine, true);
        return;
      }
      // Shift extends from the current anchor; a plain click sets an empty selection at the click.
      Selection = (ModifierKeys & Keys.Shift) != 0 ? new Range(this, Selection.Start, P) : new Range(this, P, P);
      MouseSelecting = true;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      // Dragging moves only the caret end and keeps the anchor.
      if (MouseSelecting && e.Button == MouseButtons.Left) Selection = new Range(this, Selection.Start, PointToPlace(e.Location));
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      MouseSelecting = false;
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
      base.OnMouseDoubleClick(e);
      Place P = PointToPlace(e.Location);
      Line L = TextSource[P.iLine];
      int a = P.iChar, b = P.iChar;
      while (a > 0 && (char.IsLetterOrDigit(L[a - 1].c) || L[a - 1].c == '_')) a--;
      while (b < L.Count && (char.IsLetterOrDigit(L[b].c) || L[b].c == '_')) b++;
      Selection = new Range(this, a, P.iLine, b, P.iLine);
    }

    protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
    protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

    protected override bool IsInputKey(Keys keyData)
    {
      Keys K = keyData & Keys.KeyCode;
      // Navigation keys are claimed as input so they reach OnKeyDown instead of moving focus. Tab
      // and Return are claimed only when the box accepts them.
      return K == Keys.Left || K == Keys.Right || K == Keys.Up || K == Keys.Down || K == Keys.Home || K == Keys.End || K == Keys.PageUp || K == Keys.PageDown
          || (K == Keys.Tab && AcceptsTab) || (K == Keys.Return && AcceptsReturn && Multiline) || base.IsInputKey(keyData);
    }

    /// <summary>Typed characters are the box's text, not mnemonics of the window's menus.</summary>
    protected override bool IsInputChar(char charCode) { return !char.IsControl(charCode) || base.IsInputChar(charCode); }

    /// <summary>The place one step from P in the direction of the key (hidden lines passed over).</summary>
    Place Move(Place P, Keys Key, bool Control)
    {
      List<int> Visible = VisibleLines();
      int Row = Math.Max(0, Visible.IndexOf(P.iLine));
      Line L = TextSource[P.iLine];
      switch (Key)
      {
        case Keys.Left:
          // Ctrl+Left skips non-word characters, then word characters, and stops at column 0
          // without crossing to another line; '_' counts as a non-word character here.
          if (Control) { int i = P.iChar; while (i > 0 && !char.IsLetterOrDigit(L[i - 1].c)) i--; while (i > 0 && char.IsLetterOrDigit(L[i - 1].c)) i--; return new Place(i, P.iLine); }
          // At column 0 the caret goes to the end of the previous visible line, passing over
          // hidden lines.
          return P.iChar > 0 ? new Place(P.iChar - 1, P.iLine) : Row > 0 ? new Place(TextSource[Visible[Row - 1]].Count, Visible[Row - 1]) : P;
        case Keys.Right:
          if (Control) { int i = P.iChar; while (i < L.Count && char.IsLetterOrDigit(L[i].c)) i++; while (i < L.Count && !char.IsLetterOrDigit(L[i].c)) i++; return new Place(i, P.iLine); }
          return P.iChar < L.Count ? new Place(P.iChar + 1, P.iLine) : Row < Visible.Count - 1 ? new Place(0, Visible[Row + 1]) : P;
        case Keys.Up: return Row > 0 ? Clip(new Place(P.iChar, Visible[Row - 1])) : P;
        case Keys.Down: return Row < Visible.Count - 1 ? Clip(new Place(P.iChar, Visible[Row + 1])) : P;
        // A page is the number of whole rows that fit in the client height.
        case Keys.PageUp: return Clip(new Place(P.iChar, Visible[Math.Max(0, Row - ClientSize.Height / CharHeight)]));
        case Keys.PageDown: return Clip(new Place(P.iChar, Visible[Math.Min(Visible.Count - 1, Row + ClientSize.Height / CharHeight)]));
        // Home toggles: caret at 6 in "    x" goes to 4, the first non-space; caret at 4 goes to
        // 0.
        case Keys.Home: return Control ? new Place(0, 0) : new Place(L.TakeWhile(C => C.c == ' ').Count() == P.iChar ? 0 : L.TakeWhile(C => C.c == ' ').Count(), P.iLine);
        case Keys.End: return Control ? Range.End : new Place(L.Count, P.iLine);
      }
      return P;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      if (e.Handled) return;
      bool Ctrl = e.Control, Shift = e.Shift;
      switch (e.KeyCode)
      {
        case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
          // The move starts from the caret end; Shift keeps the anchor so the selection grows or
          // shrinks.
          Place P = Move(Selection.End, e.KeyCode, Ctrl);
          Selection = Shift ? new Range(this, Selection.Start, P) : new Range(this, P, P);
          DoSelectionVisible();
          break;
        case Keys.Back:
          if (ReadOnly) break;
          // An empty selection is first widened one step (or one word with Ctrl) to the left, so
          // ClearSelected deletes it with an undo snapshot.
          if (Selection.IsEmpty) Selection = new Range(this, Move(Selection.End, Keys.Left, Ctrl), Selection.End);
          ClearSelected();
          break;
        case Keys.Delete:
          if (ReadOnly) break;
          // Shift+Delete cuts.
          if (Shift) { Copy(); ClearSelected(); break; }
          if (Selection.IsEmpty) Selection = new Range(this, Selection.End, Move(Selection.End, Keys.Right, Ctrl));
          ClearSelected();
          break;
        case Keys.Return:
          if (!Multiline || !AcceptsReturn || ReadOnly) return;
          // The new line repeats the leading spaces of the caret line.
          string Indent = new string(' ', TextSource[Selection.End.iLine].TakeWhile(C => C.c == ' ').Count());
          InsertText("\n" + Indent);
          break;
        case Keys.Tab:
          if (!AcceptsTab || ReadOnly) return;
          InsertText(new string(' ', TabLength));
          break;
        case Keys.A when Ctrl: SelectAll(); break;
        case Keys.C when Ctrl: Copy(); break;
        case Keys.X when Ctrl: Copy(); ClearSelected(); break;
        case Keys.V when Ctrl: Paste(); break;
        case Keys.Z when Ctrl: Undo(); break;
        case Keys.Y when Ctrl: Redo(); break;
        case Keys.Insert when Shift: Paste(); break;
        case Keys.Insert when Ctrl: Copy(); break;
        // Other keys are left unhandled, so OnKeyPress or the form may still use them.
        default: return;
      }
      e.Handled = true;
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);
      // Control characters such as backspace and return are handled in OnKeyDown, not inserted.
      if (e.Handled || ReadOnly || char.IsControl(e.KeyChar)) return;
      char C = e.KeyChar;
      // In the Greek alphabet the typed character is converted, and the first character of the
      // result is kept.
      if (CurrentAlphabet == eAlphabet.Greek) C = Alphabet.ConvertToGreek(C.ToString())[0];
      InsertText(C.ToString());
      // Listeners get the character actually inserted, after any conversion.
      KeyPressed?.Invoke(this, new KeyPressEventArgs(C));
    }

    void Copy()
    {
      // The text goes with its markers and ids, so Paste, through Parse, restores indexes and ids.
      // Clipboard exceptions are swallowed and nothing is copied.
      if (!Selection.IsEmpty) try { Clipboard.SetText(Selection.TextWithIDs); } catch (Exception) { }
    }

    void Paste()
    {
      string T = null;
      // A clipboard failure leaves T null, so nothing is pasted.
      try { if (Clipboard.ContainsText()) T = Clipboard.GetText(); } catch (Exception) { }
      if (T != null) InsertText(T);
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The two timers are owned by this control and are disposed with it.
        TextTimer.Dispose();
        SelectionTimer.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
