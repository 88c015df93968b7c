// Stand-in for the missing calculation engine: the run-time context of a CLC calculation, its
// error records, trace and EWN report, and the trace document. Nothing here runs a script; the
// members are the ones CalcExe reads and writes.
using System.Collections.Generic;
using System.Xml;

namespace Equations4
{
    public class TContext
    {
        public bool IsExporting;
        public bool ExtendedInfo;
        public List<TErrorHandler> Errors = new List<TErrorHandler>();
        public List<TMasterCLC> CLCs = new List<TMasterCLC>();
        public object Member;
        public object Place;
        public object Combi;
        public object IO;
        public TTrace Trace = new TTrace();
        public TEWN EWN = new TEWN();
        public TMFList MF = new TMFList();
        public XmlNode XmlOutputNode;
        public string XmlOutput { get { return XmlOutputNode?.OuterXml; } }
    }

    public class TErrorHandler
    {
        public string Message;
        public string TraceDescription;
        public int CodeLine;
        public string VC_ID;
    }

    public class TTraceNode { }

    public class TTrace
    {
        public TTraceNode Root = new TTraceNode();
        public bool HasErrors;
        public string CalcExeErrorReport = "";
    }

    /// <summary>Errors, warnings and notes of one calculation.</summary>
    public class TEWN
    {
        public string CalcExeReport = "";
        public string CalcExeEWN = "";
    }

    public enum eTraceDetail { None }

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
            Doc.DocumentElement.AppendChild(Run);
        }

        public string Text { get { return Doc.OuterXml; } }

        public void SaveToXML(string FileName) { Doc.Save(FileName); }
    }
}
