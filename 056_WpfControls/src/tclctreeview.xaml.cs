/*
 * A user control that shows which extern calculations a calculation loads, nested as a tree, and
 * lets the user open them, jump to the loading line, copy a name, export the tree to CSV or
 * recompile everything nested. UpdateTree rebuilds the tree from Root by walking the calculation
 * with the GetExternCLC callback, which recurses into every newly found file. Visited, keyed by
 * upper-cased full path, is shared across that whole walk and is cleared first. Setting
 * Calculation starts a fresh, empty Root, and its children appear only after UpdateTree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using Equations4;

namespace WpfControls
{
  public partial class TCLCTreeView : UserControl
  {
    public event TScrollToDelegate ScrollToCodeLine;
    public event TOpenCLCDelegate OpenCLC;
    private TCalculation _Calculation;
    public TCalculation Calculation { get { return _Calculation; } set { _Calculation = value; Root = new TCLCNode(value, true); } }
    private TCLCNode Root;
    public int ViewType { get; set; }
    private Dictionary<string, TCLCNode> Visited = new Dictionary<string, TCLCNode>();
    public TCLCTreeView()
    {
      this.InitializeComponent();
      ViewType = (int)TCLCTreeViewType.ByFullPath;
      this.DataContext = this;
    }
    private void Update_Click(object sender, RoutedEventArgs e)
    {
      UpdateTree();
    }
    private void Recompile_Click(object sender, RoutedEventArgs e)
    {
      RecompileAllNestedCLCs(Calculation);
    }
    private void SaveToFile_Click(object sender, RoutedEventArgs e)
    {
      var Dialog = new Microsoft.Win32.SaveFileDialog() { FileName = Root.FileName, Filter = "*.CSV|*.CSV", DefaultExt = "*.CSV", AddExtension = true };
      if (Dialog.ShowDialog() == true)
      {
        var SB = new StringBuilder();
        SB.AppendLine("Full path;Copies;Compiled to C#;LicenseID;Code line");
        // Root itself is the first row, unindented, and its subtree follows depth-first; the file
        // is written as UTF-16 (Encoding.Unicode).
        Root.ExportToFile(SB, "");
        File.WriteAllText(Dialog.FileName, SB.ToString(), Encoding.Unicode);
      }
    }
    private void UpdateTree()
    {
      Root.ExternCLCs.Clear();
      Visited.Clear();
      // Registering the root's own file first means an extern that loads it back is shown
      // collapsed instead of being walked again.
      Visited[Calculation.Header.FileName.ToUpper()] = Root;
      Calculation.Visit(GetExternCLC, new object[] { Root });
      Root.Sort(ViewType);
      // The root node itself is not listed; its direct externs form the top level of the tree.
      DTV.ItemsSource = Root.ExternCLCs;
    }
    /// <summary>
    /// Visit callback: an extern calculation loaded by a constant path becomes a node under the
    /// node of the calculation that loads it (P[0]), at the line of the loading statement. A file
    /// met again counts one more copy under the same parent; met under another parent, it is
    /// shown collapsed, as a guard against circular references. The others are searched in turn.
    /// </summary>
    private bool GetExternCLC(object Op, TStack<TOperation> Parents, params object[] P)
    {
      var Parent = P[0] as TCLCNode;
      if (!(Op is OE_Calculation E) || !(E.Params[0] is StringLiteral S)) return true;
      // Relative paths resolve against the folder of the loading file, with backslashes turned
      // into the platform separator; for example, sub\a.clc loaded from C:\x\m.clc gives
      // C:\x\sub\a.clc.
      string Dir = Path.GetDirectoryName(Parent.FullPath ?? "") ?? "";
      string Full = Path.IsPathRooted((string)S.Result) ? (string)S.Result : Path.Combine(Dir, ((string)S.Result).Replace('\\', Path.DirectorySeparatorChar));
      // Takes the code line of the last Instruction in the parents stack as it enumerates, or 0
      // when there is none.
      int Line = (Parents.LastOrDefault(X => X is Instruction) as Instruction)?.CodeLine ?? 0;
      // The same path under the same parent is checked before Visited, so a repeated load counts
      // as one more copy rather than a second collapsed entry.
      var Same = Parent.ExternCLCs.FirstOrDefault(N => string.Equals(N.FullPath, Full, StringComparison.OrdinalIgnoreCase));
      if (Same != null) { Same.Copies++; return true; }
      // Known is a file already placed elsewhere in this walk, or the root. It is added as a
      // collapsed clone carrying this load's line and is not walked again.
      if (Visited.TryGetValue(Full.ToUpper(), out TCLCNode Known)) { var C = Known.Clone(); C.CodeLine = Line; Parent.ExternCLCs.Add(C); return true; }
      // Files that do not exist are skipped and get no node.
      if (!File.Exists(Full)) return true;
      TCalculation Extern = new TMasterCLC(Full).ParentCalc;
      // TopLevel marks the direct children of Root. Only their code lines belong to the shown
      // calculation, which is why ScrollTo acts on them alone.
      var Node = new TCLCNode(Extern, Parent == Root) { CodeLine = Line };
      Parent.ExternCLCs.Add(Node);
      // The node is registered before recursing, so a file that reaches itself through its own
      // externs finds its entry in Visited.
      Visited[Full.ToUpper()] = Node;
      Extern.Visit(GetExternCLC, new object[] { Node });
      return true;
    }
    private void FileName_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      // Only collapsed nodes react to the click, and each click expands one more level.
      var N = (sender as TextBlock).DataContext as TCLCNode_Collapsed;
      if (N != null) N.Expand();
    }
    private void OpenCLC_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (OpenCLC != null)
      {
        var N = (sender as TextBlock).DataContext as TCLCNode;
        OpenCLC(this, new TOpenCLCEventArgs(N.FullPath));
      }
    }
    private void ScrollTo_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (ScrollToCodeLine != null)
      {
        var N = (sender as TextBlock).DataContext as TCLCNode;
        if (N.TopLevel) ScrollToCodeLine(this, new TScrollToEventArgs(N.CodeLine));
      }
    }
    private void RecompileAllNestedCLCs(TCalculation Calculation)
    {
      string TMP = Path.GetTempFileName();
      try
      {
        // The CLC file names join the CLS list; the XML below changes every extension to .cls, so
        // both kinds end up as class-file entries with their folder.
        Calculation.GetExternCLCs(out var _ExternCLCs, out var _ExternCLSs, true);
        _ExternCLSs.AddRange(from C in _ExternCLCs select C.Header.FileName);
        var XMLDOC = new XmlDocument();
        var ND = XMLDOC.AppendChild(XMLDOC.CreateElement("Root"));
        foreach (string FN in _ExternCLSs)
        {
          var Child = ND.AppendChild(XMLDOC.CreateElement("Node")) as XmlElement;
          Child.SetAttribute("CLS", Path.ChangeExtension(FN, ".cls"));
          Child.SetAttribute("DIR", Path.GetDirectoryName(FN));
        }
        XMLDOC.Save(TMP);
        // The UI thread blocks here until the compiler exits.
        Process.Start(new ProcessStartInfo() { FileName = "IxriRel_Compiler.exe", Arguments = "-XML:\"" + TMP + "\" -WAIT:1" }).WaitForExit();
      }
      catch (Exception E)
      {
        // Any failure, including a compiler executable that cannot be started, is only reported in
        // a message box.
        MessageBox.Show(E.Message);
      }
      finally
      {
        // The temporary list is removed whether or not compilation ran.
        if (File.Exists(TMP)) File.Delete(TMP);
      }
    }
    private void Clipboard_Copy(object sender, ExecutedRoutedEventArgs e)
    {
      var N = DTV.SelectedItem as TCLCNode;
      // For a collapsed node, FileName includes the collapse note.
      if (N != null) System.Windows.Clipboard.SetText(N.FileName);
    }
  }

  public class TScrollToEventArgs : EventArgs
  {
    public int CodeLine;
    public TScrollToEventArgs(int _CodeLine)
    {
      CodeLine = _CodeLine;
    }
  }

  public class TOpenCLCEventArgs : EventArgs
  {
    public string CLC;
    public TOpenCLCEventArgs(string _CLC)
    {
      CLC = _CLC;
    }
  }
}
