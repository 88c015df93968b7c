/*
 * Builds a tree of extern-calculation nodes. Each TCLCNode wraps a TCalculation and holds its
 * child nodes, a copy count and the code line that loads it, and it can sort or export its subtree
 * recursively. Clone yields a collapsed node that keeps the source as its template and starts with
 * no children. Expand fills it one level at a time from the template's children, each again
 * collapsed, so a circular reference is unrolled only as far as the user clicks.
 */
using Equations4;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;

namespace WpfControls
{
  public class TCLCNode : INotifyPropertyChanged
  {
    private TCalculation Calculation;
    public event PropertyChangedEventHandler PropertyChanged;
    public string FullPath { get { return Calculation.Header.FileName; } }
    public int LicenseID { get { return Calculation.Header.LicenceID; } }
    public bool Compiled { get { return Calculation.CompiledAssembly != null; } }
    public virtual string FileName { get { return Path.GetFileNameWithoutExtension(Calculation.Header.FileName); } }
    public bool TopLevel { get; set; }
    public int Copies { get; set; }
    public int CodeLine { get; set; }
    public List<TCLCNode> ExternCLCs { get; set; }
    public TCLCNode(TCalculation _Calculation, bool _TopLevel)
    {
      Calculation = _Calculation;
      TopLevel = _TopLevel;
      Copies = 1;
      ExternCLCs = new List<TCLCNode>();
    }
    public void Sort(int ViewType)
    {
      // ByFileName sorts by name and any other view value sorts by loading code line; the sorted
      // list replaces the old one, then each child sorts its own children.
      if (ViewType == (int)TCLCTreeViewType.ByFileName)
        ExternCLCs = (from N in ExternCLCs orderby N.FileName select N).ToList();
      else
        ExternCLCs = (from N in ExternCLCs orderby N.CodeLine select N).ToList();
      foreach (var N in ExternCLCs)
      {
        N.Sort(ViewType);
      }
    }
    public void ExportToFile(StringBuilder SB, string Indent)
    {
      // Writes one semicolon-separated row per node, with columns in the order of the header
      // written by the tree view; each depth adds two spaces of indent before the path.
      SB.AppendLine(Indent + FullPath + ";" + Copies.ToString() + ";" + Compiled.ToString() + ";" + LicenseID.ToString() + ";" + CodeLine.ToString());
      Indent += "  ";
      foreach (var N in ExternCLCs)
      {
        N.ExportToFile(SB, Indent);
      }
    }
    public override string ToString()
    {
      return FileName + "(" + CodeLine.ToString() + ", " + Copies.ToString() + "x)";
    }
    public TCLCNode_Collapsed Clone()
    {
      // Copies and CodeLine carry over, while ExternCLCs starts empty until Expand is called.
      return new TCLCNode_Collapsed(Calculation, TopLevel, this) { Copies = Copies, CodeLine = CodeLine };
    }
    protected void NotifyPropertyChanged(string PropName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(PropName));
      }
    }
  }

  public class TCLCNode_Collapsed : TCLCNode
  {
    public TCLCNode Template { get; set; }
    public override string FileName { get { return base.FileName + "   (Collapsed due to potential circular reference)"; } }
    public TCLCNode_Collapsed(TCalculation _Calculation, bool _TopLevel, TCLCNode _Template) : base(_Calculation, _TopLevel)
    {
      Template = _Template;
    }
    public void Expand()
    {
      // Each template child is cloned again, so newly shown children are collapsed too; the change
      // event makes the bound view read the replaced list.
      ExternCLCs = (from N in Template.ExternCLCs select N.Clone()).ToList<TCLCNode>();
      NotifyPropertyChanged("ExternCLCs");
    }
  }
}
