using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Equations4
{
    /// <summary>How a calculation is written to a CLS file: with or without the values of its variables.</summary>
    public class TXMLSaveContext
    {
        public bool SaveVariableValue;
    }

    public partial class TCalculation
    {
        /// <summary>
        /// Writes the calculation part of a CLS file as LoadFromXml reads it: languages, form
        /// names, layouts, texts, variables (with their values when the context asks), prerequisites,
        /// styles, visual components, the header fields the header editor sets, the images (PNG, base64) and the result
        /// groups, result tables and drawing groups (names, translate flag, variables; a group's used tables by index).
        /// </summary>
        public void SaveToXml(XmlNode Root, TXMLSaveContext Context)
        {
            XmlDocument Doc = Root.OwnerDocument;
            XmlElement Node = (XmlElement)Root.AppendChild(Doc.CreateElement("Calculation"));
            XmlElement Add(XmlNode Parent, string Name, string Text = null)
            {
                XmlElement E = (XmlElement)Parent.AppendChild(Doc.CreateElement(Name));
                if (Text != null) E.InnerText = Text;
                return E;
            }
            Add(Node, "Languages", string.Join("|", Header.Languages.Codes));
            Add(Node, "FormNames", string.Join("|", Header.FormNames));
            XmlElement Ls = Add(Node, "Layouts");
            foreach (TLayout L in Layouts) Add(Ls, "Layout", string.Join("|", L.Name)).SetAttribute("Active", L.Active ? "true" : "false");
            XmlElement Ts = Add(Node, "Texts");
            foreach (string[] T in Texts.Values) Add(Ts, "Text", string.Join("|", T));
            XmlElement Vs = Add(Node, "Variables");
            foreach (TVariable V in Variables.InOrder)
            {
                XmlElement E = Add(Vs, "Variable");
                E.SetAttribute("Name", V.Name);
                E.SetAttribute("Type", V.VariableType.ToString());
                E.SetAttribute("ESA_ID", V.ESA_ID);
                E.SetAttribute("Description", string.Join("|", V.Description));
                if (Context.SaveVariableValue && V.VariableType != eOpType.otObject) E.SetAttribute("Value", CF.ObjectToString(V.Value));
            }
            XmlElement Ps = Add(Node, "Prerequisites");
            foreach (TPrerequisite P in Header.Prerequisities)
            {
                XmlElement E = Add(Ps, "Prerequisite");
                E.SetAttribute("CLC", P.CLC);
                E.SetAttribute("ResultKey", P.ResultKey);
                E.SetAttribute("Type", P.Type.ToString());
            }
            UserStyles.SaveToXml(Node);
            XmlElement VCs = Add(Node, "VisualComponents");
            foreach (VisualComponent VC in VisualComponents.Values)
            {
                XmlElement E = Add(VCs, "VC");
                E.SetAttribute("ID", VC.VC_ID);
                foreach (TVCSet Set in VC.Settings)
                {
                    XmlElement S = Add(E, "Set");
                    S.SetAttribute("Visible", Set.Visible ? "1" : "0");
                    S.SetAttribute("Style", Set.StyleName);
                    if (Set.StyleName == "") Set.Style.SaveToXml(S);
                    if (Set.Previous_ID != "") S.SetAttribute("Previous", Set.Previous_ID);
                }
            }
            XmlElement H = Add(Node, "Header");
            H.SetAttribute("EWNSource", Header.EWNSource);
            H.SetAttribute("PluginNameSource", Header.PluginNameSource);
            H.SetAttribute("CheckType", Header.CheckType.ToString());
            XmlElement Is = Add(Node, "Images");
            foreach (TCalculationImage I in Images.Values) Add(Is, "Image", Convert.ToBase64String(I.Data)).SetAttribute("Name", I.Name);
            void AddViews(string Name, IEnumerable<TResultView> Views)
            {
                XmlElement List = Add(Node, Name + "s");
                foreach (TResultView R in Views)
                {
                    XmlElement E = Add(List, Name, string.Join("|", R.Names));
                    E.SetAttribute("Translate", R.TranslateName ? "true" : "false");
                    E.SetAttribute("Variables", string.Join("|", R.Select(Res => Res.Name)));
                    if (R is TResultGroup G) E.SetAttribute("UsedTables", string.Join("|", G.UsedTables.Select(ResultTables.IndexOf)));
                }
            }
            AddViews("ResultGroup", ResultGroups);
            AddViews("ResultTable", ResultTables);
            AddViews("DrawGroup", DrawGroups);
        }

        /// <summary>The visual components again from the statements of the script that are ones.</summary>
        public void GetVCList()
        {
            Visit((Op, Parents, P) =>
            {
                if (Op is VisualComponent VC && VC.VC_ID != "") VisualComponents[VC.VC_ID] = VC;
                return true;
            });
        }

        /// <summary>Gives the settings of the visual components their styles by name.</summary>
        public void BindVisualComponents()
        {
            foreach (VisualComponent VC in VisualComponents.Values)
                foreach (TVCSet Set in VC.Settings)
                    if (UserStyles.TryGetValue(Set.StyleName, out TStyle S)) Set.Style = S;
        }

        /// <summary>The C# form of the calculation; an operation that has none ends it with NotSupportedException.</summary>
        internal TCSWriter WriteCS()
        {
            TCSWriter W = new TCSWriter(this);
            W.Line("public class TCompiled : global::Equations4.TCompiledBase {");
            WriteMembers(W, this);
            W.Line("public override void Body() {");
            W.Line(Program.IL.CS(W));
            W.Line("}");
            foreach (TUserClass C in UserClasses.Values) WriteClass(W, C);
            W.Line("}");
            return W;
        }
    }

    /// <summary>The C# code of a calculation as the compiled-code pane shows it.</summary>
    public static class CompileHelper
    {
        public static string GetCode(TCalculation Calculation)
        {
            try { return Calculation.WriteCS().Code.ToString(); }
            catch (NotSupportedException E) { return "// " + E.Message; }
        }
    }

    public partial class TMFList
    {
        /// <summary>The report of the run that draws, while it runs.</summary>
        internal TReport Report;

        /// <summary>The pages laid out from what the running report holds so far (a debugging run), else those of the last run.</summary>
        public List<TParagraph> UpdatePars()
        {
            if (Report != null && !Report.IsContainer) Pars = Report.Finish();
            return Pars;
        }

        /// <summary>All pages one below the other as one metafile (at zoom 1: report units).</summary>
        public System.Drawing.Imaging.Metafile GetMF(float Zoom)
        {
            TParagraph All = new TParagraph { Bounds = new RectangleF(0, 0, TReport.PageWidth * Zoom, Math.Max(1, Pars.Count) * TReport.PageHeight * Zoom) };
            foreach (TParagraph P in Pars) All.Lines.AddRange(P.Lines);
            return All.GetMF();
        }
    }

    public partial class TMasterCLC
    {
        /// <summary>The collisions of every layout in the language.</summary>
        public List<RectangleF>[] DetectCollisions(int Language)
        {
            return Enumerable.Range(0, Math.Max(1, ParentCalc.Layouts.Count)).Select(L => DetectCollisions(L, Language)).ToArray();
        }
    }

    public static partial class VCID
    {
        /// <summary>Ids of the old form: a running number alone after the arrow.</summary>
        public static readonly Regex Regex_OldIDs = new Regex("→[0-9]+(?![0-9A-Fa-f-])");

        /// <summary>Translation ids of this form need no update.</summary>
        public static string UpdateTranslationID(string ID) { return ID; }

        public static int GetIntVCID(this string ID) { return GetNumber(ID); }
    }

    /// <summary>A path in a structure (IO.Beam.Section[2].A): names joined by dots, each with an index or not.</summary>
    public class StructPath
    {
        /// <summary>A name, or a character of one.</summary>
        public static readonly Regex VarNameRegex = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*$");
        static readonly Regex PathRegex = new Regex(@"^[A-Za-z_]\w*(\[\d*\])?(\.[A-Za-z_]\w*(\[\d*\])?)*$");

        public readonly string Key;
        StructPath(string Key) { this.Key = Key; }

        public static StructPath ParseKey(string Key) { return new StructPath(Key ?? ""); }

        public bool IsCorrect() { return PathRegex.IsMatch(Key); }
    }

    /// <summary>
    /// The list of errors, warnings and notes of a calculation by code, with their description and
    /// solution in each language. File: &lt;EWN&gt;&lt;Item ID= Description="a|b" Solution="a|b"/&gt;...
    /// </summary>
    public class TEWN_List : Dictionary<string, TEWN_Item>
    {
        public void LoadFromXML(string FileName)
        {
            Clear();
            XmlDocument Doc = new XmlDocument();
            Doc.Load(FileName);
            foreach (XmlElement E in Doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                this[E.GetAttribute("ID")] = new TEWN_Item(E.GetAttribute("Description").Split('|'), E.GetAttribute("Solution").Split('|')) { ID = E.GetAttribute("ID") };
        }

        public void SaveToXML(string FileName)
        {
            XmlDocument Doc = new XmlDocument();
            XmlNode Root = Doc.AppendChild(Doc.CreateElement("EWN"));
            foreach (var P in this)
            {
                XmlElement E = (XmlElement)Root.AppendChild(Doc.CreateElement("Item"));
                E.SetAttribute("ID", P.Key);
                E.SetAttribute("Description", string.Join("|", P.Value.Description));
                E.SetAttribute("Solution", string.Join("|", P.Value.Solution));
            }
            Doc.Save(FileName);
        }
    }

    /// <summary>The EWN lists read by the runs, by file; cleared when a list is saved so it is read again.</summary>
    public static class EWN_ListCollection
    {
        public static readonly Dictionary<string, TEWN_List> Lists = new Dictionary<string, TEWN_List>();
        public static void Clear() { Lists.Clear(); }
    }

    public partial class TEWN_Item
    {
        /// <summary>The description and the solution, one per language.</summary>
        public string[] Description = { "" }, Solution = { "" };

        public TEWN_Item() { }
        public TEWN_Item(string[] Description, string[] Solution)
        {
            this.Description = Description;
            this.Solution = Solution;
        }
    }

    /// <summary>The built-in functions of the script language as methods, as intellisense and the syntax tips list them.</summary>
    public class SystemFunctions
    {
        static double N(TFunctionOp Op, params object[] A) { return (double)Op.Calc(null, A); }
        static readonly ExpressionList None = new ExpressionList();

        public double SIN(double Angle) { return N(new NumOpSIN(None), Angle); }
        public double COS(double Angle) { return N(new NumOpCOS(None), Angle); }
        public double TG(double Angle) { return N(new NumOpTG(None), Angle); }
        public double COTG(double Angle) { return N(new NumOpCOTG(None), Angle); }
        public double ARCSIN(double X) { return N(new NumOpARCSIN(None), X); }
        public double ARCCOS(double X) { return N(new NumOpARCCOS(None), X); }
        public double ARCTG(double Y, double X) { return N(new NumOpARCTAN(None), Y, X); }
        public double SINH(double X) { return N(new NumOpSINH(None), X); }
        public double COSH(double X) { return N(new NumOpCOSH(None), X); }
        public double TGH(double X) { return N(new NumOpTGH(None), X); }
        public double SQRT(double X) { return N(new NumOpSQRT(None), X); }
        public double ABS(double X) { return N(new NumOpABS(None), X); }
        public double LN(double X) { return N(new NumOpLN(None), X); }
        public double LOG(double X, double Base) { return N(new NumOpLOG(None), X, Base); }
        public double POWER(double X, double Exponent) { return N(new NumOpPOWER(None), X, Exponent); }
        public double MOD(double X, double Y) { return N(new NumOpMOD(None), X, Y); }
        public double DIV(double X, double Y) { return N(new NumOpDIV(None), X, Y); }
        public double MIN(params double[] X) { return N(new NumOpMIN(None), X.Cast<object>().ToArray()); }
        public double MAX(params double[] X) { return N(new NumOpMAX(None), X.Cast<object>().ToArray()); }
        public double SUM(params double[] X) { return N(new NumOpSUM(None), X.Cast<object>().ToArray()); }
        public double AVERAGE(params double[] X) { return N(new NumOpAVERAGE(None), X.Cast<object>().ToArray()); }
        public double PARMIN(params double[] X) { return N(new NumOpPARMIN(None), X.Cast<object>().ToArray()); }
        public double PARMAX(params double[] X) { return N(new NumOpPARMAX(None), X.Cast<object>().ToArray()); }
        public double ROUND(double X, double Digits) { return N(new NumOpROUND(None, 1), X, Digits); }
        public double ROUNDUP(double X, double Digits) { return N(new NumOpROUNDUP(None, 1), X, Digits); }
        public double ROUNDDOWN(double X, double Digits) { return N(new NumOpROUNDDOWN(None, 1), X, Digits); }
        public double FLOOR(double X, double Step) { return N(new NumOpFLOOR(None), X, Step); }
        public double CEILING(double X, double Step) { return N(new NumOpCEILING(None), X, Step); }
        public double COMPARE(double X, double Y, double Digits) { return N(new NumOpCOMPARE(None), X, Y, Digits); }
        public double GETLENGTH(object Value) { return N(new NumOpGETLENGTH(None), Value); }
    }

    public partial class TFunctionOp
    {
        /// <summary>The name of the function in the script (SIN for NumOpSIN).</summary>
        public string FunctionName
        {
            get
            {
                string Name = GetType().Name;
                return Name.Substring(Name.IndexOf("Op", StringComparison.Ordinal) + 2).TrimStart('_');
            }
        }
    }

    public partial class Initializer
    {
        /// <summary>The known .NET types that "new" can make.</summary>
        public static IEnumerable<string> KnownTypes
        {
            get { return StaticObject.KnownTypesByName.Where(P => P.Value.GetConstructors().Length > 0).Select(P => P.Key); }
        }
    }

    public partial class CalculationPointer
    {
        public string TargetName { get { return Name; } }
    }

    /// <summary>A statement that draws the report of an extern calculation into a container of this one.</summary>
    [Serializable]
    public class TContainer : VisualComponent { }

    public partial class TStructureViewer
    {
        /// <summary>The path of the node from the root: names joined by dots, list items as [i].</summary>
        public string GetPath(System.Windows.Forms.TreeNode Node)
        {
            string Path = "";
            for (System.Windows.Forms.TreeNode N = Node; N != null; N = N.Parent)
                Path = N.Name + (Path == "" || Path.StartsWith("[") ? "" : ".") + Path;
            return Path;
        }
    }

    public partial class TCalculationImage
    {
        public Image IMG { get { return Image; } }
    }
}
