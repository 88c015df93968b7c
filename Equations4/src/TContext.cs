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
    public class TContext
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
        public List<TMasterCLC> CLCs = new List<TMasterCLC>();
        public object Member;
        public object Place;
        public object Combi;
        public object IO;
        public TTrace Trace = new TTrace();
        public TEWN EWN = new TEWN();
        public TMFList MF = new TMFList();
        public TReport Report;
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
    }

    /// <summary>An error of a run: its message, the script line and visual component, and the trace text.</summary>
    public class TErrorHandler
    {
        public string Message;
        public string TraceDescription;
        public int CodeLine;
        public string VC_ID;
    }

    /// <summary>A node of the trace of a run: a text and the nodes below it.</summary>
    public class TTraceNode
    {
        public string Text = "";
        public List<TTraceNode> Nodes = new List<TTraceNode>();

        public XmlElement ToXml(XmlDocument Doc)
        {
            XmlElement E = Doc.CreateElement("Node");
            E.SetAttribute("Text", Text);
            foreach (TTraceNode N in Nodes) E.AppendChild(N.ToXml(Doc));
            return E;
        }
    }

    /// <summary>
    /// The trace of a run: the assignments made (with ExtendedInfo) and the errors. An error sets
    /// HasErrors and CalcExeErrorReport, the text CalcExe reports.
    /// </summary>
    public class TTrace
    {
        public TTraceNode Root = new TTraceNode();
        public bool HasErrors;
        public string CalcExeErrorReport = "";

        public void Add(TContext Context, string Text)
        {
            if (Context.ExtendedInfo) Root.Nodes.Add(new TTraceNode { Text = "Line " + Context.CodeLine + ": " + Text });
        }

        public void AddError(string FileName, TRuntimeError E)
        {
            string Report = System.IO.Path.GetFileName(FileName) + " Line " + E.CodeLine + ": " + E.Message;
            Root.Nodes.Add(new TTraceNode { Text = "ERROR: " + Report });
            CalcExeErrorReport = HasErrors ? CalcExeErrorReport + "\r\n  " + Report : Report;
            HasErrors = true;
        }
    }

    /// <summary>An error, warning or note raised by a script.</summary>
    public class TEWN_Item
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
