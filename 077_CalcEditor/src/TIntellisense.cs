/*
 * A WinForms completion popup. Show fills a candidate list with one of two sets: the base commands
 * (system functions, variables, user functions and classes, known types, collected identifiers and
 * keywords), or the members of the value an expression evaluates to. As the user types in the text
 * box, the list narrows. Key handlers, leaving the control and double-clicks all go through Fire,
 * which clears the text box and raises OnCommandSelected with the chosen text and a suffix. The
 * identifier list lasts across Show calls: ResetIDs rebuilds it from the lexer and UpdateIDs
 * merges new names into it.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static ControlsLibrary.TImageListBox;
using static Parser.ParserFunctions;
using ControlsLibrary;

namespace CalcEditor
{
  public class TIntellisense : UserControl
  {
    public int Height
    {
      get
      {
        return base.Height;
      }
      set
      {
        // The requested height is rounded down to whole list rows, then the text box height and 10
        // pixels are added. With value 100 and ItemHeight 16, integer division gives 6 rows, so 96
        // + TB.Height + 10.
        base.Height = TB.Height
                    + Convert.ToInt32(value / List.ItemHeight) * List.ItemHeight
                    + 10;
      }
    }

    public delegate void CommandSelectDelegate(Object sender, CommandSelectedEventArgs e);
    public event CommandSelectDelegate OnCommandSelected;

    /// <summary>
    /// Holds the full candidates from the last Show; typing filters from this list and does not
    /// query again.
    /// </summary>
    private List<ImageListBoxItem> Members;

    private IContainer components;
    private ExtendedTextBox TB;
    private ImageList Images;
    private TImageListBox List;

    private TCalcEditor CalcEditor
    {
      get
      {
        // Throws if the parent is not a TCodeEditor, since the cast then yields null.
        return (this.Parent as TCodeEditor).CalcEditor;
      }
    }

    private TMasterCLC MasterCLC
    {
      get
      {
        return CalcEditor.MasterCLC;
      }
    }

    /// <summary>
    /// Method names that GetObjectMembers leaves out of its general reflection branch.
    /// </summary>
    private List<string> HiddenMethods = new List<string>();
    /// <summary>
    /// Identifier names taken from the lexer, offered as Property items in the base list.
    /// </summary>
    private List<string> IDs = new();

    /// <summary>
    /// The second value of each item is one of the key names that InitializeComponent gives to the
    /// images.
    /// </summary>
    private static ImageListBoxItem[] Keywords = new ImageListBoxItem[]{
      new("IF", "Instruction"),
      new("ELSE", "Instruction"),
      new("FOR", "Instruction"),
      new("FOREACH", "Instruction"),
      new("in", "Instruction"),
      new("out", "Instruction"),
      new("return", "Instruction"),
      new("CLASS", "Instruction"),
      new("IO", "Instruction"),
      new("WHILE", "Instruction"),
      new("SWITCH", "Instruction"),
      new("CASE", "Instruction"),
      new("DEFAULT", "Instruction"),
      new("set", "Instruction"),
      new("get", "Instruction"),
      new("true", "Instruction"),
      new("false", "Instruction"),
      new("private", "Instruction"),
      new("protected", "Instruction"),
      new("internal", "Instruction"),
      new("public", "Instruction"),

      new("Concrete", "Object"),
      new("EuroCode", "Object"),
      new("IO", "Object"),
      new("EWN", "Object"),
      new("Linq", "Object"),
      new("Math", "Object"),
      new("NordevanModificator", "Object"),
      new("SteelSections", "Object")
    };

    public TIntellisense()
    {
      InitializeComponent();
      HiddenMethods.Add("DrawBMP");
      HiddenMethods.Add("GetSize");
      HiddenMethods.Add("GetHash");
      HiddenMethods.Add("GetType");
      HiddenMethods.Add("Equals");
    }

    /// <summary>
    /// A null E lists the base commands; otherwise the list holds the members of E's result.
    /// Reverse docks the text box below the list. Content fills the text box beforehand.
    /// </summary>
    public void Show(TSDFExpression E, bool Reverse, String Content)
    {
      // Leaves MasterCLC as the only context on the stack, so E is evaluated at top level.
      MasterCLC.Context.CLCs.Clear();
      MasterCLC.Context.CLCs.Push(MasterCLC);

      if(E == null)
      {
        Members = GetBaseCommands();
      }
      else
      {
        Members = GetObjectMembers(E);
      }

      Members = Members.Distinct().ToList();

      TB.Dock = Reverse ? DockStyle.Bottom : DockStyle.Top;

      List.DataSource = Members;
      TB.Text = Content;
      // Typing goes on after the content, also when the box is shown again without a new Enter (Mono).
      TB.SelectionStart = TB.Text.Length;
      // With no selection, Fire takes the typed text unless filtering or the arrow keys pick an
      // item.
      List.SelectedItem = null;

      Show();
      this.BringToFront();
    }

    internal void ResetIDs()
    {
      // Rebuilds the list from every ID token, so names no longer in the text are dropped.
      IDs = CalcEditor.Lexer.TokenList
                           .Where(T => T.Type == "ID")
                           .Select(T => T.Content)
                           .Distinct().ToList();
    }

    /// <summary>
    /// Only adds names, never removes them; deleted identifiers stay until ResetIDs runs.
    /// </summary>
    internal void UpdateIDs(Range R)
    {
      var ReadIDs = CalcEditor.Lexer.ReadIDs(R);
      if(ReadIDs.Count > 0)
      {
        IDs.AddRange(ReadIDs);
        IDs = IDs.Distinct().ToList();
      }
    }

    /// <summary>
    /// Set while focus is being moved to the text box, so the nested Enter call does not move focus
    /// again.
    /// </summary>
    bool Entering;

    private void TIntellisense_Enter(object sender, EventArgs e)
    {
      TB.Font = Font;
      List.Font = Font;

      // The Height setter uses this row height, so a height set before Enter runs is sized with
      // the previous rows.
      List.ItemHeight = Convert.ToInt32(CF.MeasureText("X", Font).Height + 2);
      // Under Mono, activating the typing box enters this control again; that entry activates nothing.
      if (!Entering) { Entering = true; ActiveControl = TB; Entering = false; }
      TB.SelectionStart = TB.Text.Length;
      TB.SelectionLength = 0;
    }

    private void TIntellisense_Leave(object sender, EventArgs e)
    {
      // Leaving with text typed commits the selection or the text with no suffix.
      if(TB.Text.Length > 0)
      {
        Fire("");
      }

      Visible = false;
    }

    /// <summary>
    /// Filters by case-insensitive substring: "ab" keeps both "TAB" and "Abs". A trailing '←' is
    /// left out of the filter. Emptying the box brings back the full list.
    /// </summary>
    private void TB_TextChanged(object sender, EventArgs e)
    {
      if(TB.Text != "")
      {
        var Txt = TB.Text.ToUpper();

        if(Txt.Last() == '←')
        {
          Txt = Txt.Substring(0, Txt.Length-1);
        }

        List.DataSource = Members.Where(M => M.Text.ToUpper().Contains(Txt)).ToList();

        // Selects the item that FindString returns for the typed text, when there is one.
        int i = List.FindString(TB.Text);

        if(i >= 0)
        {
          List.SelectedIndex = i;
        }
      }
      else
      {
        List.DataSource = Members;
      }
    }

    /// <summary>
    /// Shared by the text box and the list. Keys that are not handled here pass through to the
    /// control.
    /// </summary>
    private void Control_KeyDown(object sender, KeyEventArgs e)
    {
      var k = e.KeyValue;

      switch(k)
      {
        case 8: // backspace
          // Erasing the last character raises an empty command. Handled is not set, so the
          // backspace still reaches the control.
          if(TB.Text.Length == 1)
          {
            Fire("", "");
            return;
          }
          break;

        case 27: // escape
          // Commits the typed text as it stands, ignoring any selected item.
          Fire("", TB.Text);
          e.Handled = true;
          break;

        case 32: // space
          // Commits the selection or the text and appends a space; the space itself is swallowed.
          Fire(" ");
          e.Handled = true;
          break;

        case 38: // arrow up
          if(List.SelectedIndex > 0)
          {
            List.SelectedIndex--;
          }
          // Handled stops the key from also moving the caret or the list's own selection.
          e.Handled = true;
          break;

        case 40: // arrow down
          if(List.SelectedIndex < List.Items.Count - 1)
          {
            List.SelectedIndex++;
          }
          e.Handled = true;
          break;

        case 48: // 0
        case 57: // 9

        case 106: // *
        case 107: // +
        case 109: // -
        case 111: // /

        case 187: // +
        case 190: // .

        case 219: // [

        case 186: // :
        case 188: // ,
          // Each listed key commits the current choice with no suffix and is then swallowed.
          Fire("");
          e.Handled = true;
          break;

        case 108: // line separator
        case 110: // decimal separator
        case 189: // -
          // These keys do nothing here and go on to the text box, so they are typed into the
          // filter.
          break;
      }
    }

    private void Control_KeyUp(object sender, KeyEventArgs e)
    {
      // Enter commits on key-up; KeyDown ignores this key.
      if(e.KeyValue == 13)
      {
        Fire("");
        e.Handled = true;
      }
    }

    private void List_DoubleClick(object sender, EventArgs e)
    {
      Fire("");
    }

    /// <summary>
    /// Called with no Command, it uses the selected item's text, or the typed text if nothing is
    /// selected. A selected "Sin" with suffix " " raises "Sin ".
    /// </summary>
    private void Fire(string Suffix, String Command = null)
    {
      if(Command == null)
      {
        Command = (List.SelectedItem != null) ? List.SelectedItem.ToString() : TB.Text;
      }

      // Clearing the box runs TB_TextChanged again, which restores the full list before the event
      // is raised.
      TB.Text = "";

      if(OnCommandSelected != null)
      {
        OnCommandSelected(this, new CommandSelectedEventArgs(Command + Suffix));
      }
    }

    private List<ImageListBoxItem> GetBaseCommands()
    {
      var Res = new List<ImageListBoxItem>();
      var Methods = new List<string>();

      // Type.GetMethods lists public static and instance methods, inherited ones included. The
      // Methods list reduces overloads to one entry per name. HiddenMethods is not applied here.
      foreach(var M in typeof(SystemFunctions).GetMethods())
      {
        if(!Methods.Contains(M.Name))
        {
          Res.Add(new(M.Name, "Method"));
          Methods.Add(M.Name);
        }
      }
      foreach(var V in MasterCLC.ParentCalc.Variables.Values)
      {
          Res.Add(new(V.Name, "Property"));
      }
      foreach(var U in MasterCLC.ParentCalc.UserFunctions.Values)
      {
        Res.Add(new(U.Name, "Instruction"));
      }
      foreach(var C in MasterCLC.ParentCalc.UserClasses.Values)
      {
        Res.Add(new(C.Name, "Object"));
      }
      foreach(var T in StaticObject.KnownTypes)
      {
        Res.Add(new(T, "Object"));
      }
      foreach(var T in Initializer.KnownTypes)
      {
        Res.Add(new(T, "Object"));
      }

      Res.AddRange(IDs.Select(ID => new ImageListBoxItem(ID, "Property")));
      Res.AddRange(Keywords);

      return Res;
    }

    /// <summary>
    /// Branches on the runtime kind of the evaluated value, and each branch returns its own member
    /// set. Any exception, from evaluation or reflection, is swallowed, and whatever was collected
    /// up to that point is returned.
    /// </summary>
    private List<ImageListBoxItem> GetObjectMembers(TSDFExpression Ex)
    {
      var Res = new List<ImageListBoxItem>();

      try
      {
        var Content = Ex.GetResult(MasterCLC.Context);
        // A null result throws here, so the list comes back empty.
        var T = Content.GetType();

        var BF = BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance;

        // Offered for every kind of value that gets this far.
        Res.Add(new ImageListBoxItem("ToString", "Method"));

        if(Content is IContent)
        {
          foreach(var kv in (Content as IContent).GetContent())
          {
            Res.Add(new(kv.Key, "Property"));
          }

          return Res;
        }

        // Tested before T.IsEnum because for a Type value, T is the reflection type object itself
        // and is never an enum.
        if((Content is Type) && ((Content as Type).IsEnum))
        {
          foreach(var m in Enum.GetNames(Content as Type))
          {
            Res.Add(new(m, "Property"));
          }

          return Res;
        }

        if(T.IsEnum)
        {
          foreach(var m in Enum.GetNames(T))
          {
            Res.Add(new(m, "Property"));
          }

          return Res;
        }

        if(Content is TStructure)
        {
          foreach(var m in Content as TStructure)
          {
            Res.Add(new(m.Key, "Property"));
          }

          // Fixed method and property names, added after the structure's own keys.
          Res.Add(new("Add", "Method"));
          Res.Add(new("AddChild", "Method"));
          Res.Add(new("Contains", "Method"));
          Res.Add(new("ContainsKey", "Method"));
          Res.Add(new("ContainsPath", "Method"));
          Res.Add(new("Clear", "Method"));
          Res.Add(new("Clone", "Method"));
          Res.Add(new("Remove", "Method"));
          Res.Add(new("TryGetValue", "Method"));
          Res.Add(new("TryGetValueFromPath", "Method"));
          Res.Add(new("Set", "Method"));
          Res.Add(new("Get", "Method"));
          Res.Add(new("Keys", "Property"));
          Res.Add(new("Values", "Property"));

          return Res;
        }

        if(Content is TCalcInstance)
        {
          var I = Content as TCalcInstance;

          // Lists only members marked Public, but nested classes are listed whatever their
          // modifier.
          foreach(var V in I.ParentCalc.Variables.Values.Where(V => V.Modifier == eModifier.Public))
          {
            Res.Add(new(V.Name, "Field"));
          }

          foreach(var p in I.ParentCalc.Properties.Values.Where(V => V.Modifier == eModifier.Public))
          {
            Res.Add(new(p.Name, "Property"));
          }

          foreach(var f in I.ParentCalc.UserFunctions.Values.Where(V => V.Modifier == eModifier.Public))
          {
            Res.Add(new(f.Name, "Method"));
          }

          foreach(var c in I.ParentCalc.UserClasses.Values)
          {
            Res.Add(new(c.Name, "Property"));
          }

          Res.Add(new("Calculate", "Method"));
          Res.Add(new("Draw", "Method"));

          return Res;
        }

        if(Content is TClassInstance)
        {
          var I = Content as TClassInstance;

          foreach(var V in I.ParentClass.Variables.Values.Where(V => V.Modifier == eModifier.Public))
          {
            Res.Add(new(V.Name, "Field"));
          }

          foreach(var p in I.ParentClass.Properties.Values.Where(V => V.Modifier == eModifier.Public))
          {
            Res.Add(new(p.Name, "Property"));
          }

          foreach(var f in I.ParentClass.UserFunctions.Values.Where(V => V.Modifier == eModifier.Public))
          {
            Res.Add(new(f.Name, "Method"));
          }

          return Res;
        }
        if(Content is Assembly)
        {
          foreach(var A in (Content as Assembly).GetTypes())
          {
            Res.Add(new(A.Name, "Property"));
          }

          return Res;
        }

        foreach(var M in T.GetMethods(CF.BindingFlags))
        {
          // Property accessors are skipped because properties are listed separately below.
          if(!M.Name.StartsWith("get_") && !M.Name.StartsWith("set_") && !HiddenMethods.Contains(M.Name))
          {
            Res.Add(new(M.Name, "Method"));
          }
        }
        foreach(var p in T.GetProperties(BF).ToList())
        {
          Res.Add(new(p.Name, "Field"));
        }
        foreach(var p in T.GetFields(BF).ToList())
        {
          Res.Add(new(p.Name, "Field"));
        }
        foreach(var t in T.GetNestedTypes())
        {
          Res.Add(new(t.Name, "Field"));
        }
      }
      catch
      { }

      return Res;
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The text box sits above the list. The list docks Fill and the text box docks Top, or Bottom
    /// after Show. Adding the list first and the text box second makes the text box claim its edge
    /// before the list fills the remaining space. Both controls send their keys to the same
    /// handlers.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var noHighlighter = new NoHighlighter();
      var resources = new ComponentResourceManager(typeof(TIntellisense));
      TB = new ExtendedTextBox();
      Images = new ImageList(components);
      List = new TImageListBox();
      SuspendLayout();

      TB.AcceptsReturn = false;
      TB.AcceptsTab = false;
      TB.AllowDrop = true;
      TB.AutoValidate = AutoValidate.Disable;
      TB.BackBrush = null;
      TB.BackColor = Color.White;
      TB.CaretColor = Color.Black;
      TB.CommentPrefix = "//";
      TB.CurrentAlphabet = eAlphabet.Standard;
      TB.CurrentLineColor = Color.Transparent;
      TB.CurrentScript = eCharScript.Standard;
      TB.Cursor = Cursors.IBeam;
      TB.DelayedEventsInterval = 100;
      TB.DelayedTextChangedInterval = 100;
      TB.DisabledColor = Color.FromArgb(100, 180, 180, 180);
      TB.Dock = DockStyle.Top;
      TB.FoldingIndicatorColor = Color.Green;
      TB.HighlightFoldingIndicator = false;
      TB.HighlightingRangeType = HighlightingRangeType.ChangedRange;
      TB.IndentBackColor = Color.White;
      TB.IsChanged = true;
      TB.LeftBracket = '\0';
      TB.LeftBracket2 = '\0';
      TB.LeftPadding = 0;
      TB.LineNumberColor = Color.Teal;
      TB.LineNumberStarValueType = 1u;
      TB.Location = new Point(0, 0);
      TB.Multiline = false;
      TB.Name = "TB";
      TB.PaddingBackColor = Color.Transparent;
      TB.Paddings = new Padding(0);
      TB.ReadOnly = false;
      TB.RightBracket = '\0';
      TB.RightBracket2 = '\0';
      TB.SelectedText = "";
      TB.SelectionColor = Color.FromArgb(50, 0, 0, 255);
      TB.SelectionLength = 0;
      TB.SelectionStart = 0;
      TB.ServiceLinesColor = Color.Silver;
      TB.ShowLineNumbers = false;
      TB.ShowScrollBars = false;
      TB.Size = new Size(250, 13);
      TB.SourceTextBox = null;
      TB.SyntaxHighlighter = noHighlighter;
      TB.TabIndex = 0;
      TB.TabLength = 4;
      ((UserControl)TB).TextChanged += new EventHandler(TB_TextChanged);
      TB.KeyDown += new KeyEventHandler(Control_KeyDown);
      TB.KeyUp += new KeyEventHandler(Control_KeyUp);

      Images.ImageStream = (ImageListStreamer)resources.GetObject("Images.ImageStream");
      Images.TransparentColor = Color.White;
      Images.Images.SetKeyName(0, "Field");
      Images.Images.SetKeyName(1, "Method");
      Images.Images.SetKeyName(2, "Property");
      Images.Images.SetKeyName(3, "Instruction");
      Images.Images.SetKeyName(4, "Object");

      List.BackColor = Color.OldLace;
      List.Dock = DockStyle.Fill;
      List.DrawMode = DrawMode.OwnerDrawFixed;
      List.FormattingEnabled = true;
      List.Images = Images;
      List.ItemHeight = 16;
      List.Location = new Point(0, 13);
      List.Name = "List";
      List.ScrollAlwaysVisible = true;
      List.Size = new Size(250, 187);
      List.Sorted = true;
      List.TabIndex = 2;
      List.DoubleClick += new EventHandler(List_DoubleClick);
      List.KeyDown += new KeyEventHandler(Control_KeyDown);
      List.KeyUp += new KeyEventHandler(Control_KeyUp);

      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(List);
      Controls.Add(TB);
      Name = "TIntellisense";
      Size = new Size(250, 200);
      Enter += new EventHandler(TIntellisense_Enter);
      Leave += new EventHandler(TIntellisense_Leave);
      ResumeLayout(false);
    }
  }

  /// <summary>
  /// Carries the committed text with its suffix; it is empty after a backspace on the last
  /// character.
  /// </summary>
  public class CommandSelectedEventArgs : EventArgs
  {
    public String Command;

    public CommandSelectedEventArgs(String _Command)
    {
      Command = _Command;
    }
  }
}
