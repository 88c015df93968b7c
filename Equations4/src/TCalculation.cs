using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace Equations4
{
    /// <summary>
    /// A compiled calculation (the ParentCalc of an instance): its variables, functions, classes
    /// and properties, its program, languages and texts, layouts, visual components, the variables
    /// whose values are its results, and its C# form when it was compiled to one.
    /// </summary>
    [Serializable]
    public partial class TCalculation : TClass
    {
        public TCalcHeader Header = new TCalcHeader();
        public TProgram Program = new TProgram();
        public Dictionary<string, TUserClass> UserClasses = new Dictionary<string, TUserClass>();
        public TVCCollection VisualComponents = new TVCCollection();
        public TUserStyles UserStyles = new TUserStyles();
        public TNormRefSettings NormRefSettings = new TNormRefSettings();
        /// <summary>The layouts of the report: six, the first one active, unless the CLS lists its own first ones.</summary>
        public List<TLayout> Layouts = Enumerable.Range(1, 6).Select(i => new TLayout { Name = new[] { "Layout " + i }, Active = i == 1 }).ToList();
        public TResultGroupCollection ResultGroups = new TResultGroupCollection();
        public TResultTableCollection ResultTables = new TResultTableCollection();
        public TDrawingGroupCollection DrawGroups = new TDrawingGroupCollection();
        public TCalcResults Results;
        /// <summary>Texts of the script by their first-language text, one per language.</summary>
        public Dictionary<string, string[]> Texts = new Dictionary<string, string[]>();
        /// <summary>The images of the calculation's library by name (report images, dialog backgrounds).</summary>
        public Dictionary<string, TCalculationImage> Images = new Dictionary<string, TCalculationImage>();
        /// <summary>The compiled form: an assembly, and the operations whose Calc its code calls.</summary>
        public byte[] CompiledAssembly;
        public List<TOperation> CompiledOps;

        public TCalculation()
        {
            Variables = new TVariableCollection();
            Results = new TCalcResults(this);
        }

        public string Translate(string Text, int Language)
        {
            return Language > 0 && Texts.TryGetValue(Text, out string[] T) && Language < T.Length && T[Language] != "" ? T[Language] : Text;
        }

        #region CLS
        /// <summary>
        /// Reads the calculation part of a CLS file: languages, layouts, texts, variables' ESA ids
        /// and descriptions, prerequisites, styles, visual components, header fields, images, result tables, result groups
        /// and drawing groups (their variables by name; a group's used tables by index). Lists of per-language
        /// texts are separated by '|'. The CLT translation document is not used by this version.
        /// </summary>
        public void LoadFromXml(XmlNode Node, XmlDocument CLT, int Version)
        {
            if (Node == null) return;
            string[] Split(string S) { return S.Split('|'); }
            if (Node["Languages"] != null) Header.Languages = new TLanguageList(Split(Node["Languages"].InnerText));
            if (Node["FormNames"] != null) Header.FormNames = Split(Node["FormNames"].InnerText);
            if (Node["Layouts"] != null) Layouts.Clear();
            if (Node["Layouts"] != null)
                foreach (XmlNode L in Node["Layouts"].ChildNodes) Layouts.Add(new TLayout { Name = Split(L.InnerText), Active = L.Attributes?["Active"]?.Value != "false" });
            // The calculation has six layouts (the layouts form edits six), named in every language: those the CLS lists, then the others.
            while (Layouts.Count < 6) Layouts.Add(new TLayout { Name = Enumerable.Repeat("Layout " + (Layouts.Count + 1), Header.Languages.Count).ToArray(), Active = Layouts.Count == 0 });
            if (Node["Texts"] != null)
                foreach (XmlNode T in Node["Texts"].ChildNodes) { string[] Langs = Split(T.InnerText); Texts[Langs[0]] = Langs; }
            if (Node["Variables"] != null)
                foreach (XmlNode V in Node["Variables"].ChildNodes)
                {
                    TVariable Var = CF.CreateVariable(V.Attributes["Name"].Value, (eOpType)Enum.Parse(typeof(eOpType), V.Attributes["Type"]?.Value ?? "otNumeric"));
                    Var.ESA_ID = V.Attributes["ESA_ID"]?.Value ?? "";
                    if (V.Attributes["Description"] != null) Var.Description = Split(V.Attributes["Description"].Value);
                    if (V.Attributes["Value"] != null) Var.Value = Var.VariableType == eOpType.otNumeric ? V.Attributes["Value"].Value.StrToDouble() : Var.VariableType == eOpType.otBool ? (object)V.Attributes["Value"].Value.StrToBool() : V.Attributes["Value"].Value;
                    Variables.AddVariable(Var);
                }
            if (Node["Prerequisites"] != null)
                foreach (XmlNode P in Node["Prerequisites"].ChildNodes)
                    Header.Prerequisities.Add(new TPrerequisite { CLC = P.Attributes["CLC"].Value, ResultKey = P.Attributes["ResultKey"].Value, Type = (ePrerequisiteType)Enum.Parse(typeof(ePrerequisiteType), P.Attributes["Type"].Value) });
            if (Node["Styles"] != null) UserStyles.LoadFromXML(Node["Styles"]);
            if (Node["VisualComponents"] != null)
                foreach (XmlNode VC in Node["VisualComponents"].ChildNodes) VisualComponents[VC.Attributes["ID"].Value] = new VisualComponent(VC, UserStyles);
            if (Node["Header"] is XmlElement H)
            {
                Header.EWNSource = H.GetAttribute("EWNSource");
                Header.PluginNameSource = H.GetAttribute("PluginNameSource");
                Header.CheckType = (eCheckType)Enum.Parse(typeof(eCheckType), H.GetAttribute("CheckType"));
            }
            if (Node["Images"] != null)
                foreach (XmlElement I in Node["Images"].ChildNodes)
                    Images[I.GetAttribute("Name")] = new TCalculationImage(I.GetAttribute("Name"), System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(I.InnerText))));
            void ReadViews<T>(string Name, ICollection<T> List, Func<TVariable[], T> New) where T : TResultView
            {
                if (Node[Name + "s"] != null)
                    foreach (XmlElement E in Node[Name + "s"].ChildNodes)
                    {
                        T R = New(Split(E.GetAttribute("Variables")).Where(Variables.ContainsKey).Select(N => Variables[N]).ToArray());
                        R.Names = Split(E.InnerText);
                        R.TranslateName = E.GetAttribute("Translate") != "false";
                        if (R is TResultGroup G)
                            foreach (string I in Split(E.GetAttribute("UsedTables")).Where(I => I != "")) G.UsedTables.Add((TResultTable)ResultTables[I.StrToInt()]);
                        List.Add(R);
                    }
            }
            ReadViews("ResultTable", ResultTables, V => new TResultTable(V));
            ReadViews("ResultGroup", ResultGroups, V => new TResultGroup(V, this));
            ReadViews("DrawGroup", DrawGroups, V => new TDrawingGroup(V));
        }
        #endregion

        #region CLC
        /// <summary>The calculation in a stream: a .NET binary-formatter graph of this object.</summary>
        public void SaveToStream(BinaryWriter BW, TSaveContext Context)
        {
            Context.Calculations.Add(this);
            if (Context.Folder != null)
            {
                GetExternCLCs(out List<TCalculation> Externs, out List<string> Missing, true);
                Context.ExternCLCFiles.UnionWith(Externs.Select(C => C.Header.FileName));
                foreach (string CLS in Missing) Context.ErrorMsgs.Add("The extern calculation '" + Path.ChangeExtension(CLS, ".clc") + "' is missing !");
            }
            BW.Flush();
            new BinaryFormatter().Serialize(BW.BaseStream, this);
        }

        /// <summary>Reads what SaveToStream wrote into this calculation.</summary>
        public void LoadFromStream(TLoadContext Context)
        {
            var Loaded = (TCalculation)new BinaryFormatter().Deserialize(Context.BR.BaseStream);
            for (Type T = typeof(TCalculation); T != typeof(object); T = T.BaseType)
                foreach (FieldInfo F in T.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    F.SetValue(this, F.GetValue(Loaded));
            Results.Calculation = this;
        }

        /// <summary>The CLC content (version and calculation) as base64 text.</summary>
        public string SaveToString()
        {
            using (var MS = new MemoryStream())
            using (var BW = new BinaryWriter(MS))
            {
                BW.Write(TMasterCLC.CLCVersion);
                SaveToStream(BW, new TSaveContext(eExternCLCReferenceType.ID));
                BW.Flush();
                return Convert.ToBase64String(MS.ToArray());
            }
        }
        #endregion

        #region Visiting
        /// <summary>
        /// Calls Action for every statement of the program, the functions, properties and classes,
        /// and for the operations below them, with the stack of operations above it (the operation
        /// itself at depth 0). Lists of statements are passed through. Returning false skips the
        /// operations below.
        /// </summary>
        public override void Visit(Func<object, TStack<TOperation>, object[], bool> Action, params object[] ActionParams)
        {
            var Parents = new TStack<TOperation>();
            foreach (TOperation Op in AllStatements())
                Visit(Op, Parents, Action, ActionParams);
        }

        IEnumerable<TOperation> AllStatements()
        {
            return new[] { Program.IL }.Concat(Statements(this)).Concat(UserClasses.Values.SelectMany(C => Statements(C).Concat(new[] { C.Init })));
        }

        #endregion

        /// <summary>
        /// The IO paths the script reads or writes (IO.Beam.Section[].A, indexes written as []), also
        /// those of the extern calculations it loads by a constant path.
        /// </summary>
        public IEnumerable<string> GetListOfESAIDs(TMasterCLC Instance)
        {
            var IDs = new SortedSet<string>();
            var Externs = new List<string>();
            Visit((Op, Parents, P) =>
            {
                string Path = IOPath(Op);
                TOperation Parent = Parents.GetStackItem(1);
                if (Path != null && !(Parent != null && IOPath(Parent) != null && (Parent is GetField || Parent is ArrayPointer)))
                    IDs.Add(Path);
                if (Op is OE_Calculation E && E.Params[0] is StringLiteral S) Externs.Add((string)S.Result);
                return true;
            }, null);
            foreach (string E in Externs.Distinct())
                IDs.UnionWith(OE_Calculation.Load(Instance.Context, E).ParentCalc.GetListOfESAIDs(Instance));
            return IDs;
        }

        /// <summary>
        /// The extern calculations the script loads by a constant path (beside its own file), and
        /// their CLS files; with Nested, also those that they load.
        /// </summary>
        public void GetExternCLCs(out List<TCalculation> CLCs, out List<string> CLSs, bool Nested)
        {
            var Found = new List<TCalculation>();
            var Names = new List<string>();
            void Search(TCalculation Calc)
            {
                var Paths = new List<string>();
                Calc.Visit((Op, Parents, P) => { if (Op is OE_Calculation E && E.Params[0] is StringLiteral S) Paths.Add((string)S.Result); return true; }, null);
                string Dir = string.IsNullOrEmpty(Calc.Header.FileName) ? "" : Path.GetDirectoryName(Calc.Header.FileName) ?? "";
                foreach (string P in Paths.Distinct())
                {
                    string Full = Path.IsPathRooted(P) ? P : Path.Combine(Dir, P.Replace('\\', Path.DirectorySeparatorChar));
                    if (Names.Contains(Path.ChangeExtension(Full, ".cls")) || Found.Any(C => C.Header.FileName == Full)) continue;
                    if (!File.Exists(Full)) { Names.Add(Path.ChangeExtension(Full, ".cls")); continue; }
                    TCalculation Extern = new TMasterCLC(Full).ParentCalc;
                    Found.Add(Extern);
                    if (Nested) Search(Extern);
                }
            }
            Search(this);
            CLCs = Found;
            CLSs = Names;
        }

        static string IOPath(object Op)
        {
            if (Op is IOPointer IO) return System.Text.RegularExpressions.Regex.Replace(IO.FullPath, @"\[\d+\]", "[]");
            if (Op is GetField F && IOPath(F.Parent) is string P) return P + "." + F.Name;
            if (Op is ArrayPointer A && IOPath(A.Parent) is string PA) return PA + "[]";
            return null;
        }

        #region C#
        /// <summary>
        /// Writes the calculation as a C# class and compiles it; on success CompiledAssembly and
        /// CompiledOps hold the compiled form.
        /// </summary>
        public TCompileResult Compile()
        {
            TCompileResult Result = new TCompileResult();
            TCSWriter W;
            try { W = WriteCS(); }
            catch (NotSupportedException E)
            {
                Result.Errors.Add(new CompilerError("", 0, 0, "", E.Message));
                return Result;
            }
            Result.Code = W.Code.ToString();
            string Output = Path.Combine(Path.GetTempPath(), "SDF_" + Guid.NewGuid().ToString("N") + ".dll");
            var Options = new CompilerParameters { OutputAssembly = Output, GenerateInMemory = false };
            Options.ReferencedAssemblies.Add("System.dll");
            Options.ReferencedAssemblies.Add("System.Core.dll");
            Options.ReferencedAssemblies.Add(typeof(TCalculation).Assembly.Location);
            using (var Provider = new Microsoft.CSharp.CSharpCodeProvider())
            {
                CompilerResults R = Provider.CompileAssemblyFromSource(Options, Result.Code);
                foreach (CompilerError E in R.Errors)
                    if (!E.IsWarning) Result.Errors.Add(E);
            }
            if (Result.Errors.Count == 0)
            {
                CompiledAssembly = File.ReadAllBytes(Output);
                CompiledOps = W.Ops;
            }
            if (File.Exists(Output)) File.Delete(Output);
            return Result;
        }

        static string Initial(eOpType T)
        {
            switch (T)
            {
                case eOpType.otNumeric: return "0d";
                case eOpType.otString: return "\"\"";
                case eOpType.otBool: return "false";
                default: return "null";
            }
        }

        static void WriteMembers(TCSWriter W, TClass C)
        {
            foreach (TVariable V in C.Variables.Values)
                W.Line("public " + TCSWriter.TypeName(V.VariableType) + " " + W.VarName(V) + " = " + Initial(V.VariableType) + ";");
            foreach (TFunction F in C.UserFunctions.Values) WriteFunction(W, F, TCSWriter.FunctionName(F));
            foreach (TProperty P in C.Properties.Values)
            {
                string T = TCSWriter.TypeName(P.PropertyType), Name = TCSWriter.Id(P.Name);
                if (P.Getter != null) WriteFunction(W, P.Getter, "g_" + Name);
                if (P.Setter != null) WriteFunction(W, P.Setter, "s_" + Name);
                W.Line("public " + T + " p_" + Name + " { get { " + (P.Getter != null ? "return " + TCSWriter.Cast("g_" + Name + "()", P.ValueType) + ";" : "throw new global::System.Exception(\"No get\");") +
                       " } set { " + (P.Setter != null ? "s_" + Name + "(value);" : "throw new global::System.Exception(\"No set\");") + " } }");
            }
        }

        static void WriteFunction(TCSWriter W, TFunction F, string Name)
        {
            TFunction Old = W.Function;
            W.Function = F;
            string Returns = W.FunctionType == null ? "void" : TCSWriter.TypeName(W.FunctionType);
            W.Line("public " + Returns + " " + Name + "(" + string.Join(", ", F.ParamNames.Select(P => TCSWriter.TypeName(F.Variables[P].VariableType) + " " + W.VarName(F.Variables[P]))) + ") {");
            foreach (TVariable V in F.Variables.Values.Where(V => !F.ParamNames.Contains(V.Name)))
                W.Line(TCSWriter.TypeName(V.VariableType) + " " + W.VarName(V) + " = " + Initial(V.VariableType) + ";");
            W.Line(F.Body.CS(W));
            if (W.FunctionType != null) W.Line("return default(" + Returns + ");");
            W.Line("}");
            W.Function = Old;
        }

        static void WriteClass(TCSWriter W, TUserClass C)
        {
            W.Class = C;
            string Name = TCSWriter.ClassName(C);
            W.Line("public class " + Name + " : global::Equations4.TCompiledObject {");
            W.Line("TCompiled _calc; global::Equations4.TContext Context { get { return _calc.Context; } } global::System.Collections.Generic.List<global::Equations4.TOperation> Ops { get { return _calc.Ops; } }");
            WriteMembers(W, C);
            W.Line("public " + Name + "(TCompiled calc, object[] args) {");
            W.Line("_calc = calc;");
            W.Line(C.Init.CS(W));
            foreach (TFunction F in C.UserFunctions.Values.Where(F => F.Name == C.Name))
                W.Line("if (args.Length == " + F.ParamNames.Count + ") " + TCSWriter.FunctionName(F) + "(" + string.Join(", ", F.ParamNames.Select((P, i) => TCSWriter.Cast("args[" + i + "]", F.Variables[P].ValueType))) + ");");
            W.Line("} }");
            W.Class = null;
        }
        #endregion
    }

    public class TCompileResult
    {
        public string Code = "";
        public CompilerErrorCollection Errors = new CompilerErrorCollection();
        public bool Succeded { get { return Errors.Count == 0; } }
    }

    /// <summary>A language of a calculation's texts: its code (EN, DE-DE, DEU ..).</summary>
    [Serializable]
    public class TLanguage
    {
        public string Code;
        public TLanguage(string Code) { this.Code = Code; }

        /// <summary>The language's name, where the code names a known culture.</summary>
        public string LangName
        {
            get
            {
                try { return System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures).FirstOrDefault(C => C.ThreeLetterWindowsLanguageName == Code)?.NativeName ?? new System.Globalization.CultureInfo(Code).NativeName; }
                catch (System.Globalization.CultureNotFoundException) { return Code; }
            }
        }

        public override string ToString() { return Code; }
    }

    /// <summary>The languages of a calculation by code, in their order: the index of a language is its place.</summary>
    [Serializable]
    public class TLanguageList : Dictionary<string, TLanguage>
    {
        public TLanguageList() { }
        protected TLanguageList(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : base(Info, Context) { }

        public TLanguageList(IEnumerable<string> Codes) { foreach (string C in Codes) this[C] = new TLanguage(C); }

        public string[] Codes { get { return Keys.ToArray(); } }
    }

    /// <summary>The file, languages, names and prerequisites of a calculation, and what it is made for.</summary>
    [Serializable]
    public class TCalcHeader : System.ComponentModel.INotifyPropertyChanged
    {
        public string GUID = "";
        public string FileName = "";
        /// <summary>The languages of the texts, e.g. EN, DE-DE; the first is the script's own.</summary>
        public TLanguageList Languages = new TLanguageList(new[] { "EN" });
        public List<TPrerequisite> Prerequisities = new List<TPrerequisite>();
        string[] _URLs = { "" };
        /// <summary>The annotation (a document's file or address), one per language; a language without its own has the first one's.</summary>
        public string[] URLs
        {
            get { return Languages.Keys.Select((L, i) => i < _URLs.Length && _URLs[i] != "" ? _URLs[i] : _URLs.FirstOrDefault() ?? "").ToArray(); }
            set { _URLs = value; }
        }
        /// <summary>The name and description of the form, one per language.</summary>
        public string[] FormNames = { "" }, FormDescriptions = { "" };
        public int LicenceID;
        /// <summary>The material the form checks, and its author.</summary>
        public eMaterial Material;
        public string Autor = "";
        string _EWNSource = "", _PluginNameSource = "";
        eCheckType _CheckType;
        public eNormCode NormCode;
        public eStructuralMember ElementType;
        public eLimitState LimitState;

        [field: NonSerialized] public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>Raised when the pages of a deleted layout have been removed.</summary>
        [field: NonSerialized] public event EventHandler deletePages_OnFinish;

        void Changed(string Name) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(Name)); }

        /// <summary>The file of the errors, warnings and notes the script raises (its texts), kept relative to the EWN folder.</summary>
        public string EWNSource
        {
            get { return _EWNSource; }
            set
            {
                _EWNSource = value != null && value.StartsWith(Constants.EWNFilesFolder, StringComparison.OrdinalIgnoreCase) ? value.Substring(Constants.EWNFilesFolder.Length) : value;
                Changed(nameof(EWNSource));
            }
        }
        public string PluginNameSource { get { return _PluginNameSource; } set { _PluginNameSource = value; Changed(nameof(PluginNameSource)); } }
        public eCheckType CheckType { get { return _CheckType; } set { _CheckType = value; Changed(nameof(CheckType)); } }

        public void OnDeletePagesFinished() { deletePages_OnFinish?.Invoke(this, EventArgs.Empty); }

        /// <summary>The index of the language: its code, else the first of the same language (DE for DE-AT), else 0.</summary>
        /// <summary>The form's name in the language (its file name where it has none).</summary>
        public string GetCalcName(string LangCode)
        {
            int I = GetLanguageIndex(LangCode);
            string Name = I < FormNames.Length ? FormNames[I] : "";
            if (string.IsNullOrEmpty(Name) && FormNames.Length > 0) Name = FormNames[0];
            return string.IsNullOrEmpty(Name) ? Path.GetFileNameWithoutExtension(FileName ?? "") : Name;
        }

        public int GetLanguageIndex(string LangCode)
        {
            if (string.IsNullOrEmpty(LangCode)) return 0;
            string[] Codes = Languages.Codes;
            int I = Array.FindIndex(Codes, L => string.Equals(L, LangCode, StringComparison.OrdinalIgnoreCase));
            if (I < 0) I = Array.FindIndex(Codes, L => L.Split('-')[0].Equals(LangCode.Split('-')[0], StringComparison.OrdinalIgnoreCase));
            return Math.Max(I, 0);
        }
    }

    /// <summary>The header of a form's CLC file: its names, languages and what it is made for.</summary>
    public class THeader
    {
        public readonly TCalcHeader Header;

        public THeader(string CLC) { Header = new TMasterCLC(CLC).ParentCalc.Header; }

        public string GetCalcName(string LangCode) { return Header.GetCalcName(LangCode); }

        static string UILanguage { get { return System.Threading.Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName; } }
        /// <summary>The form's name and description in the language of the user interface.</summary>
        public string LocalFormName { get { return GetCalcName(UILanguage); } }
        public string LocalFormDescription
        {
            get
            {
                int I = Header.GetLanguageIndex(UILanguage);
                return I < Header.FormDescriptions.Length ? Header.FormDescriptions[I] : "";
            }
        }
        public string FileName { get { return Header.FileName; } }
        public eNormCode NormCode { get { return Header.NormCode; } }
        public eMaterial Material { get { return Header.Material; } }
        public string Autor { get { return Header.Autor; } }
    }

    /// <summary>An image of a calculation's library: its name and its picture, kept as PNG.</summary>
    [Serializable]
    public partial class TCalculationImage
    {
        public string Name;
        internal byte[] Data;
        [NonSerialized] System.Drawing.Image _Image;

        public TCalculationImage(string Name, System.Drawing.Image Image)
        {
            this.Name = Name;
            this.Image = Image;
        }

        public System.Drawing.Image Image
        {
            get { return _Image ?? (_Image = Data == null ? null : System.Drawing.Image.FromStream(new MemoryStream(Data))); }
            set
            {
                _Image = value;
                using (var MS = new MemoryStream())
                {
                    new System.Drawing.Bitmap(value).Save(MS, System.Drawing.Imaging.ImageFormat.Png);
                    Data = MS.ToArray();
                }
            }
        }

        public override string ToString() { return Name; }
    }

    /// <summary>
    /// The variables of an old binary dialog block: a count, then per variable its name, its
    /// kind (eOpType) and its value. The present format keeps no such block; it is read to be
    /// passed over.
    /// </summary>
    public partial class TVariableCollection : TVariableList
    {
        public void LoadFromStream(TLoadContext Context)
        {
            BinaryReader BR = Context.BR;
            int Count = BR.ReadInt32();
            for (int i = 0; i < Count; i++)
            {
                TVariable V = CF.CreateVariable(BR.ReadString(), (eOpType)BR.ReadInt32());
                switch (V.VariableType)
                {
                    case eOpType.otNumeric: V.Value = BR.ReadDouble(); break;
                    case eOpType.otBool: V.Value = BR.ReadBoolean(); break;
                    default: V.Value = BR.ReadString(); break;
                }
                AddVariable(V);
            }
        }
    }

    /// <summary>A layout of the report: its name in each language.</summary>
    [Serializable]
    public class TLayout
    {
        public string[] Name;
        /// <summary>Whether the layout is offered (an inactive one is kept but not drawn by the host).</summary>
        public bool Active = true;
    }

    /// <summary>The variables whose values are the calculation's results: those with an ESA id, in their order.</summary>
    [Serializable]
    public class TCalcResults
    {
        public TCalculation Calculation;
        /// <summary>Worked out when read: a compile can make new variable objects.</summary>
        public List<TVariable> ResultVariables { get { return Calculation.Variables.InOrder.Where(V => V.ESA_ID != "").ToList(); } }

        public TCalcResults(TCalculation Calculation) { this.Calculation = Calculation; }

        public void Refresh() { }
    }

    public enum ePrerequisiteType { Member, Combination, Section, SectionCombination }

    /// <summary>A calculation that must have run on the member before this one.</summary>
    [Serializable]
    public class TPrerequisite
    {
        public string CLC;
        public string ResultKey;
        public ePrerequisiteType Type;
    }

    public enum eExternCLCReferenceType { ID, ByFullFillePath }

    /// <summary>How a calculation is saved.</summary>
    public class TSaveContext
    {
        public eExternCLCReferenceType ReferenceType;
        public bool OptimiseMethodCall;

        /// <summary>The calculations saved with the context (the last item's), the folder a project is saved in, and what went wrong.</summary>
        public List<TCalculation> Calculations = new List<TCalculation>();
        public string Folder;
        public List<string> ErrorMsgs = new List<string>();
        internal readonly HashSet<string> ExternCLCFiles = new HashSet<string>();

        public TSaveContext(eExternCLCReferenceType ReferenceType) { this.ReferenceType = ReferenceType; }

        /// <summary>Saving into a folder (a project's): the extern calculations of what is saved are gathered to go with it.</summary>
        public TSaveContext(eExternCLCReferenceType ReferenceType, string Folder) : this(ReferenceType) { this.Folder = Folder; }

        /// <summary>The files of the extern calculations that the saved calculations load.</summary>
        public IEnumerable<string> GetExternCLCFiles() { return ExternCLCFiles; }
    }

    /// <summary>The reader and file version a calculation is loaded with.</summary>
    public class TLoadContext
    {
        public TMasterCLC MasterCLC;
        public BinaryReader BR;
        public int Version;

        /// <summary>The calculation being read.</summary>
        public TCalculation Calculation;

        public TLoadContext(TMasterCLC MasterCLC) { this.MasterCLC = MasterCLC; }
        public TLoadContext(TMasterCLC MasterCLC, TCalculation Calculation) : this(MasterCLC) { this.Calculation = Calculation; }
    }
}
