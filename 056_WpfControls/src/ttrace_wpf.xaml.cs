/*
 * A user control that shows a calculation's trace from a TMasterCLC in two synchronized trees,
 * Content and TreeView, together with an error list, text search and error navigation. UpdateTrace
 * reruns drawing or calculation with extended info, finishes the trace, and resets the search and
 * error positions; loading from a file goes through the same refresh without rerunning. Selecting
 * a node in either tree selects its counterpart in the other, and double-clicks raise
 * OpenAndScroll with a .CLS path and code line. MasterCLC must be set before UpdateTrace runs a
 * command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Equations4;
using Microsoft.Win32;

namespace WpfControls
{
  public partial class TTrace_WPF : UserControl
  {
    public event TOpenAndScrollToDelegate OpenAndScroll;
    private TMasterCLC _MasterCLC;
    /// <summary>
    /// Replaces the placeholder trace made in the constructor with the one held in the master's
    /// context.
    /// </summary>
    public TMasterCLC MasterCLC { get { return _MasterCLC; } set { _MasterCLC = value; Trace = _MasterCLC.Context.Trace; } }
    public TTrace Trace { get; private set; }
    /// <summary>
    /// True shows Save and Update and hides Load. False does the reverse and also detaches the
    /// double-click handlers so no OpenAndScroll is raised; setting true again does not reattach
    /// them.
    /// </summary>
    public bool UsedInCalcEditor { get { return BTN_Save.Visibility == Visibility.Visible; } set {
        BTN_Load.Visibility = value ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        BTN_Save.Visibility = BTN_Update.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        if (!value)
        {
          Content.PreviewMouseLeftButtonDown -= TreeView_PreviewMouseLeftButtonDown;
          TreeView.PreviewMouseLeftButtonDown -= TreeView_PreviewMouseLeftButtonDown;
          Errors.MouseDoubleClick -= Errors_MouseDoubleClick;
        }
      } }
    public bool Debugging { get { return !BTN_Update.IsEnabled; } set { BTN_Update.IsEnabled = !value; } }
    /// <summary>
    /// Shown as a percent but stored as a fraction, so 5 becomes 0.05.
    /// </summary>
    public double MinPct { get { return 100.0 * Trace.MinPct; } set { Trace.MinPct = value / 100.0; } }
    private string _SearchText;
    /// <summary>
    /// A new search text clears the highlights and drops the old results, so the next Search
    /// command searches afresh.
    /// </summary>
    public string SearchText { get { return _SearchText; } set { _SearchText = value; if (SearchResults != null) foreach (var N in SearchResults) N.Highlighted = false; SearchResults = null; L_Search.Text = ""; } }
    private List<TTraceNode> SearchResults;
    private int _SearchIndex;
    /// <summary>
    /// Wraps around: -1 goes to the last result and Count goes to the first, and the label reads
    /// like "  2/15". SearchResults must not be null; with an empty list the value is ignored.
    /// </summary>
    public int SearchIndex { get { return _SearchIndex; } set { if (SearchResults.Count > 0) { if (value < 0) value = SearchResults.Count - 1; if (value >= SearchResults.Count) value = 0;
          _SearchIndex = value; L_Search.Text = (value + 1).ToString().PadLeft(3) + "/" + SearchResults.Count.ToString(); SearchResults[_SearchIndex].SelectTraceNode(); SearchResults[_SearchIndex].SelectTraceContentNode(); } } }
    private int _ErrorIndex;
    /// <summary>
    /// Uses the same wrap-around as SearchIndex, over the trace's error nodes; when there are none,
    /// the value is ignored.
    /// </summary>
    public int ErrorIndex { get { return _ErrorIndex; } set { if (Trace.ErrorNodes.Count > 0) { if (value < 0) value = Trace.ErrorNodes.Count - 1; if (value >= Trace.ErrorNodes.Count) value = 0;
          _ErrorIndex = value; Trace.ErrorNodes[_ErrorIndex].SelectTraceNode(); Trace.ErrorNodes[_ErrorIndex].SelectTraceContentNode(); } } }
    public TTrace_WPF()
    {
      this.InitializeComponent();
      // An empty trace lets bindings and MinPct work before MasterCLC is set.
      Trace = new TTrace(null);
      this.DataContext = this;
    }
    public void UpdateTrace(string Cmd)
    {
      try
      {
        if (!string.IsNullOrEmpty(Cmd))
        {
          // Extended info is switched on before the run; D draws and any other command calculates.
          MasterCLC.Context.ExtendedInfo = true;
          if (Cmd == "D")
            MasterCLC.Draw(0, 0);
          else
            MasterCLC.Calculate(0);
        }
        // With no command this only finishes the trace already present, for example after loading
        // from XML.
        Trace.Finish(true);
      }
      catch
      {
        // Any failure in the run or in finishing leaves an empty trace.
        Trace.Clear();
      }
      // The old search results point into the previous trace, so they are dropped.
      SearchResults = null;
      _SearchIndex = 0;
      _ErrorIndex = 0;
      L_Errors.Text = Strings.Errors + Trace.ErrorCount.ToString();
      Content.Items.Refresh();
      TreeView.Items.Refresh();
      // Clearing ItemsSource first forces the list to re-read even when RuntimeErrors is the same
      // collection.
      Errors.ItemsSource = null; Errors.ItemsSource = Trace.RuntimeErrors;
    }
    public void LoadFromFile()
    {
      string FN = (MasterCLC == null) ? "" : Path.GetFileNameWithoutExtension(MasterCLC.FileName);
      var Dialog = new OpenFileDialog() { FileName = FN, Filter = Strings.DialogFilter, DefaultExt = "*.trace", AddExtension = true };
      if (Dialog.ShowDialog() == true)
      {
        // UpdateTrace(null) then finishes and displays the loaded trace without recalculating.
        Trace.LoadFromXML(Dialog.FileName);
        UpdateTrace(null);
      }
    }
    public void SaveToFile()
    {
      string FN = (MasterCLC == null) ? "" : Path.GetFileNameWithoutExtension(MasterCLC.FileName);
      var Dialog = new SaveFileDialog() { FileName = FN, Filter = Strings.DialogFilter, DefaultExt = "*.trace", AddExtension = true };
      if (Dialog.ShowDialog() == true)
        Trace.SaveToXML(Dialog.FileName);
    }
    private void Content_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (e.NewValue is TTraceNode)
      {
        // SelectTraceContentNode selects in Content and so raises this handler; finding it on the
        // call stack stops the selection from bouncing back to TreeView.
        if (new StackTrace().GetFrames().FirstOrDefault(F => F.GetMethod().Name == "SelectTraceContentNode") == null)
          (e.NewValue as TTraceNode).SelectTraceNode();
      }
    }
    private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      if (e.NewValue is TTraceNode)
      {
        // This likewise skips changes made by SelectTraceNode; a user's selection also moves the
        // search position to this node.
        if (new StackTrace().GetFrames().FirstOrDefault(F => F.GetMethod().Name == "SelectTraceNode") == null)
        {
          UpdateSearchIndex(e.NewValue as TTraceNode);
          (e.NewValue as TTraceNode).SelectTraceContentNode();
        }
      }
    }
    private void TreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Handles double-clicks in both trees and skips sum nodes; marking the event handled keeps
      // the tree from its default double-click action.
      if (e.ClickCount > 1)
      {
        var _Node = (sender as TreeView).SelectedItem as TTraceNode;
        if (_Node != null && !(_Node is TTraceNode_Sum))
        {
          string _CLC = Trace.GetCLCPath(_Node);
          if (_CLC != null && OpenAndScroll != null) OpenAndScroll(this, new TOpenAndScrollToEventArgs(Path.ChangeExtension(_CLC, ".CLS"), _Node.CodeLine));
        }
        e.Handled = true;
      }
    }
    private void Errors_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      var Error = Errors.SelectedItem as TRuntimeError;
      if (Error != null && Error.CLC != null)
      {
        if (OpenAndScroll != null) OpenAndScroll(this, new TOpenAndScrollToEventArgs(Path.ChangeExtension(Error.CLC, ".CLS"), Error.CodeLine));
      }
    }
    private void LoadFromFile_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      LoadFromFile();
    }
    private void SaveToFile_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      SaveToFile();
    }
    private void Update_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      // The parameter string picks the run: D draws, other text calculates, and empty text only
      // refreshes.
      UpdateTrace(e.Parameter.ToString());
    }
    private void Search_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      // The first command searches; later ones step by the parameter, such as 1 or -1, with
      // wrap-around.
      if (SearchResults == null)
      {
        SearchResults = Trace.Search(SearchText);
        SearchIndex = 0;
      }
      else
        SearchIndex += Convert.ToInt32(e.Parameter);
    }
    private void FindError_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      ErrorIndex += Convert.ToInt32(e.Parameter);
    }
    private void UpdateSearchIndex(TTraceNode Node)
    {
      if (SearchResults != null)
      {
        // Sets the position to the last result before Node in AllNodes order, so the next step
        // lands on the first result after it. For example, results at 3, 10 and 20 with Node at 12
        // give index 1. The backing field is set directly so nothing gets selected.
        int _Index = Trace.AllNodes.IndexOf(Node);
        for (int Phase = 0; Phase < SearchResults.Count; ++Phase)
          if (Trace.AllNodes.IndexOf(SearchResults[Phase]) < _Index)
            _SearchIndex = Phase;
          else
            break;
      }
    }
    private void DetailedTraceChanged(object sender, RoutedEventArgs e)
    {
      // A global setting: an unchecked or indeterminate DetailedTraceDisable box turns detailed
      // tracing on.
      TraceGlobalSettings.IsDetailedTrace = !DetailedTraceDisable.IsChecked.GetValueOrDefault();
    }
  }

  public class TOpenAndScrollToEventArgs : EventArgs
  {
    public string CLS;
    public int CodeLine;
    public TOpenAndScrollToEventArgs(string _CLS, int _CodeLine)
    {
      CLS = _CLS;
      CodeLine = _CodeLine;
    }
  }
}
