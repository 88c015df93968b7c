using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Equations4
{
    /// <summary>
    /// The run-time state of a calculation: the instance and calculation that run, the flow
    /// flags, the member, place and combination of CalcExe, the IO structure, the trace, the
    /// errors, warnings and notes, the report and its pages.
    /// </summary>
    public partial class TContext
    {
        public TMasterCLC MasterCLC;
        public TCalculation Calc;
        /// <summary>The script-class instance whose method runs, else null.</summary>
        public object This;
        public eInstFlag Flag;
        public object ReturnValue;
        public int CallDepth;
        public int CodeLine;
        public string VC_ID = "";
        public int Language;

        public bool IsExporting;
        public bool ExtendedInfo;
        public List<TErrorHandler> Errors = new List<TErrorHandler>();
        /// <summary>The calculations of the run, the running one last.</summary>
        public TStack<TMasterCLC> CLCs = new TStack<TMasterCLC>();
        public object Member;
        public object Place;
        public object Combi;
        public object IO;
        public TTrace Trace = new TTrace();
        public TEWN EWN = new TEWN();
        public TMFList MF = new TMFList();
        /// <summary>Whether the pages in MF are those of the last drawing (not of a cancelled or running one).</summary>
        public bool LayoutIsReady;
        /// <summary>The heights of the bookmarks of the last report, by name.</summary>
        public Dictionary<string, float> Bookmarks = new Dictionary<string, float>();
        public TReport Report;
        /// <summary>The size of the laid-out report.</summary>
        public System.Drawing.SizeF Size;
        public XmlNode XmlOutputNode;
        public string XmlOutput { get { return XmlOutputNode?.OuterXml; } }
        /// <summary>Names that RENAMEVAR gave variables for the report.</summary>
        public Dictionary<string, string> DisplayNames = new Dictionary<string, string>();

        public TContext() { }

        public TContext(TMasterCLC MasterCLC)
        {
            this.MasterCLC = MasterCLC;
            Calc = MasterCLC.ParentCalc;
            IO = MasterCLC.IO;
        }

        public TClassInstance ThisInstance(string Member)
        {
            if (This is TClassInstance I) return I;
            throw new Exception("'" + Member + "' is a member of a class and needs an instance !");
        }

        /// <summary>A method of the running instance's class, else a function of the calculation.</summary>
        public TFunction FindFunction(string UniqueName)
        {
            if (This is TClassInstance I && I.Class.UserFunctions.TryGetValue(UniqueName, out TFunction M)) return M;
            return Calc != null && Calc.UserFunctions.TryGetValue(UniqueName, out TFunction F) ? F : null;
        }

        /// <summary>A class of the calculation, or a known .NET type.</summary>
        public object FindClass(string Name)
        {
            if (Calc != null && Calc.UserClasses.TryGetValue(Name, out TUserClass C)) return C;
            if (StaticObject.KnownTypesByName.TryGetValue(Name, out Type T)) return new TStaticType(T);
            return null;
        }

        public string Translate(string Text) { return Calc == null ? Text : Calc.Translate(Text, Language); }

        /// <summary>
        /// The arguments of TEXT or TR in the language of the run. A script compiled with its
        /// translations gives a text per language, each followed by the arguments of its {0}, {1} ...:
        /// the run's language takes its own. Other argument lists stand as they are.
        /// </summary>
        public object[] LanguageArgs(object[] Args)
        {
            int Langs = Calc == null ? 1 : Calc.Header.Languages.Count;
            int Each = 1 + System.Text.RegularExpressions.Regex.Matches(TRuntime.ToStr(Args[0]), @"\{(\d+)").Cast<System.Text.RegularExpressions.Match>().Select(M => int.Parse(M.Groups[1].Value) + 1).DefaultIfEmpty(0).Max();
            return Langs > 1 && Args.Length == Langs * Each ? Args.Skip(Math.Min(Language, Langs - 1) * Each).Take(Each).ToArray() : Args;
        }
    }

    /// <summary>Settings of every trace.</summary>
    public static class TraceGlobalSettings
    {
        /// <summary>Whether the trace keeps every assignment (else only the errors).</summary>
        public static bool IsDetailedTrace = true;
    }

    /// <summary>
    /// A node of the trace of a run: a text, the script line it stands for and the nodes below it.
    /// A viewer shows it selected, expanded and highlighted (a search hit) through its properties.
    /// </summary>
    public class TTraceNode : System.ComponentModel.INotifyPropertyChanged
    {
        public string Text = "";
        public int CodeLine;
        public TTraceNode Parent;
        public List<TTraceNode> Nodes = new List<TTraceNode>();
        /// <summary>The node of the content tree that stands for this one, if any.</summary>
        public TTraceNode ContentNode;
        bool _IsSelected, _IsExpanded, _Highlighted;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        void Changed(string Name) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(Name)); }

        public bool IsSelected { get { return _IsSelected; } set { _IsSelected = value; Changed(nameof(IsSelected)); } }
        public bool IsExpanded { get { return _IsExpanded; } set { _IsExpanded = value; Changed(nameof(IsExpanded)); } }
        public bool Highlighted { get { return _Highlighted; } set { _Highlighted = value; Changed(nameof(Highlighted)); } }

        public TTraceNode Add(TTraceNode Node)
        {
            Node.Parent = this;
            Nodes.Add(Node);
            return Node;
        }

        /// <summary>Selects the node, its parents expanded.</summary>
        public void SelectTraceNode()
        {
            for (TTraceNode P = Parent; P != null; P = P.Parent) P.IsExpanded = true;
            IsSelected = true;
        }

        public void SelectTraceContentNode() { ContentNode?.SelectTraceNode(); }

        public XmlElement ToXml(XmlDocument Doc)
        {
            XmlElement E = Doc.CreateElement("Node");
            E.SetAttribute("Text", Text);
            E.SetAttribute("Line", CodeLine.ToString());
            foreach (TTraceNode N in Nodes) E.AppendChild(N.ToXml(Doc));
            return E;
        }

        public static TTraceNode FromXml(XmlElement E)
        {
            TTraceNode N = new TTraceNode { Text = E.GetAttribute("Text"), CodeLine = int.TryParse(E.GetAttribute("Line"), out int L) ? L : 0 };
            foreach (XmlElement C in E.ChildNodes.OfType<XmlElement>()) N.Add(FromXml(C));
            return N;
        }

        public override string ToString() { return Text; }
    }

    /// <summary>The node of a program (the calculation, an extern calculation, a function or method) and the calculation it belongs to.</summary>
    public class TTraceNode_Program : TTraceNode
    {
        public eTraceNodeType NodeType;
        public string CLC;
        public bool HasErrors;
    }

    /// <summary>A node that sums up the nodes below it (no line of its own).</summary>
    public class TTraceNode_Sum : TTraceNode { }

    /// <summary>
    /// The trace of a run: the assignments made (with ExtendedInfo and a detailed trace) and the
    /// errors. An error sets HasErrors and CalcExeErrorReport, the text CalcExe reports. Finish
    /// lists all nodes and the error nodes for a viewer; Search finds nodes by their text.
    /// </summary>
    public class TTrace
    {
        public TTraceNode_Program Root = new TTraceNode_Program { NodeType = eTraceNodeType.Program };
        public bool HasErrors;
        public string CalcExeErrorReport = "";
        public List<TRuntimeError> RuntimeErrors = new List<TRuntimeError>();
        public List<TTraceNode> AllNodes = new List<TTraceNode>();
        public List<TTraceNode> ErrorNodes = new List<TTraceNode>();
        /// <summary>The smallest share (0..1) of a run a node must take for a viewer to show it.</summary>
        public double MinPct;

        public TTrace() { }
        public TTrace(TMasterCLC MasterCLC) { if (MasterCLC != null) Root.CLC = MasterCLC.FileName; }

        public int ErrorCount { get { return RuntimeErrors.Count; } }

        public void Add(TContext Context, string Text)
        {
            if (Context.ExtendedInfo && TraceGlobalSettings.IsDetailedTrace) Root.Add(new TTraceNode { Text = "Line " + Context.CodeLine + ": " + Text, CodeLine = Context.CodeLine });
        }

        public void AddError(string FileName, TRuntimeError E)
        {
            string Report = System.IO.Path.GetFileName(FileName) + " Line " + E.CodeLine + ": " + E.Message;
            ErrorNodes.Add(Root.Add(new TTraceNode { Text = "ERROR: " + Report, CodeLine = E.CodeLine }));
            E.CLC = FileName;
            RuntimeErrors.Add(E);
            CalcExeErrorReport = HasErrors ? CalcExeErrorReport + "\r\n  " + Report : Report;
            HasErrors = Root.HasErrors = true;
        }

        /// <summary>Lists the nodes (depth first) and the error nodes again.</summary>
        public void Finish(bool Full)
        {
            AllNodes = new List<TTraceNode>();
            void Walk(TTraceNode N) { foreach (TTraceNode C in N.Nodes) { AllNodes.Add(C); Walk(C); } }
            Walk(Root);
            ErrorNodes = AllNodes.Where(N => N.Text.StartsWith("ERROR:")).ToList();
        }

        public void Clear()
        {
            Root.Nodes.Clear();
            AllNodes.Clear();
            ErrorNodes.Clear();
            RuntimeErrors.Clear();
            HasErrors = Root.HasErrors = false;
            CalcExeErrorReport = "";
        }

        /// <summary>The trace as text, a node a line: all nodes, or with errors only the error nodes.</summary>
        public string ToString(eTraceDetail Detail)
        {
            Finish(true);
            List<TTraceNode> Nodes = Detail == eTraceDetail.all ? AllNodes : Detail == eTraceDetail.errors ? ErrorNodes : new List<TTraceNode>();
            return string.Join("\r\n", Nodes.Select(N => N.Text));
        }

        /// <summary>The nodes whose text holds the text (any case), highlighted.</summary>
        public List<TTraceNode> Search(string Text)
        {
            var Hits = AllNodes.Where(N => !string.IsNullOrEmpty(Text) && N.Text.IndexOf(Text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            foreach (TTraceNode N in Hits) N.Highlighted = true;
            return Hits;
        }

        /// <summary>The calculation the node belongs to: that of its nearest program node.</summary>
        public string GetCLCPath(TTraceNode Node)
        {
            for (TTraceNode N = Node; N != null; N = N.Parent)
                if (N is TTraceNode_Program P && P.CLC != null) return P.CLC;
            return null;
        }

        public void SaveToXML(string FileName)
        {
            XmlDocument Doc = new XmlDocument();
            XmlElement E = (XmlElement)Doc.AppendChild(Root.ToXml(Doc));
            E.SetAttribute("CLC", Root.CLC ?? "");
            Doc.Save(FileName);
        }

        public void LoadFromXML(string FileName)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.Load(FileName);
            Clear();
            Root.CLC = Doc.DocumentElement.GetAttribute("CLC");
            foreach (XmlElement C in Doc.DocumentElement.ChildNodes.OfType<XmlElement>()) Root.Add(TTraceNode.FromXml(C));
            Finish(true);
        }
    }

    /// <summary>An error, warning or note raised by a script.</summary>
    public partial class TEWN_Item
    {
        public string ID;
        public char Kind;
        public string Text;
    }

    /// <summary>
    /// The errors, warnings and notes of one run, raised by EWN.Error(id), Warning(id), Note(id)
    /// and Halt(id); Halt also stops the calculation with an error.
    /// </summary>
    public class TEWN : List<TEWN_Item>
    {
        public void Error(string ID) { Add(new TEWN_Item { ID = ID, Kind = 'E', Text = ID }); }
        public void Warning(string ID) { Add(new TEWN_Item { ID = ID, Kind = 'W', Text = ID }); }
        public void Note(string ID) { Add(new TEWN_Item { ID = ID, Kind = 'N', Text = ID }); }

        public void Halt(string ID)
        {
            Error(ID);
            throw new Exception("HALT " + ID);
        }

        /// <summary>The ids as CalcExe sends them: "|E1|W2".</summary>
        public string CalcExeEWN { get { return string.Concat(this.Select(I => "|" + I.ID)); } }

        public string CalcExeReport { get { return string.Join("\r\n", this.Select(I => I.Kind + " " + I.ID + ": " + I.Text)); } }
    }

    /// <summary>Collects the trace of each run as an XML document.</summary>
    public class TTraceHolder
    {
        XmlDocument Doc = new XmlDocument();

        public TTraceHolder(eTraceDetail Detail)
        {
            Doc.AppendChild(Doc.CreateElement("Trace")).Attributes.Append(Doc.CreateAttribute("Detail")).Value = ((int)Detail).ToString();
        }

        public void AddRun(TTraceNode Root, string FileName, string Member, string Place, string Combi)
        {
            XmlElement Run = Doc.CreateElement("Run");
            Run.SetAttribute("CLC", FileName);
            Run.SetAttribute("Member", Member);
            Run.SetAttribute("Place", Place);
            Run.SetAttribute("Combi", Combi);
            foreach (TTraceNode N in Root.Nodes) Run.AppendChild(N.ToXml(Doc));
            Doc.DocumentElement.AppendChild(Run);
        }

        public string Text { get { return Doc.OuterXml; } }

        public void SaveToXML(string FileName) { Doc.Save(FileName); }
    }
}
