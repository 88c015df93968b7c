using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Equations4
{
    /// <summary>
    /// An instance of a calculation as a script sees another one: its variables and properties
    /// by name, its functions, Calculate and Draw (drawn into the caller's report).
    /// </summary>
    public abstract partial class TCalcInstance : IReflection
    {
        public TCalculation ParentCalc = new TCalculation();
        public abstract TContext OwnContext { get; }

        /// <summary>The number of languages of the calculation's texts.</summary>
        public int LangCount { get { return ParentCalc.Header.Languages.Count; } }

        public object GetProperty(TContext Context, string PropName)
        {
            if (ParentCalc.Variables.TryGetValue(PropName, out TVariable V)) return V.Value;
            if (ParentCalc.Properties.TryGetValue(PropName, out TProperty P)) return P.Get(OwnContext, null);
            if (ParentCalc.UserClasses.TryGetValue(PropName, out TUserClass C)) return C;
            throw new Exception("The calculation has no member '" + PropName + "' !");
        }

        public void SetProperty(TContext Context, string PropName, object value)
        {
            if (ParentCalc.Variables.TryGetValue(PropName, out TVariable V)) V.Value = value;
            else if (ParentCalc.Properties.TryGetValue(PropName, out TProperty P)) P.Set(OwnContext, null, value);
            else throw new Exception("The calculation has no member '" + PropName + "' !");
        }

        public object CallMethod(TContext Context, string MethodName, ExpressionList Params)
        {
            object[] Args = Params.Results;
            TMasterCLC Self = (TMasterCLC)this;
            switch (MethodName)
            {
                case "Calculate": Self.Run(Context.Language, 0, null); return null;
                case "Draw":
                    Self.Run(Context.Language, 0, Context.Report != null && Context.CallDepth == 0 ? Context.Report.BeginContainer(Context, ParentCalc) : null);
                    return null;
            }
            if (!ParentCalc.UserFunctions.TryGetValue(MethodName + "|" + Args.Length, out TFunction F))
                throw new Exception(string.Format(SM.Get("UnknownFunction"), MethodName));
            OwnContext.Language = Context.Language;
            return F.Invoke(OwnContext, null, Args);
        }
    }

    /// <summary>
    /// A calculation loaded from a CLC file (or compiled into it), with its IO structure and run
    /// context. Calculate runs the program; Draw runs it and lays the report out in pages
    /// (Context.MF.Pars). A CLC file is the Int32 version followed by the calculation
    /// (TCalculation.SaveToStream); a dialog part that may follow it is not read here.
    /// </summary>
    public partial class TMasterCLC : TCalcInstance
    {
        public const int CLCVersion = 170005;

        public TContext Context;
        public TStructure IO = new TStructure("IO");
        /// <summary>The input dialog of the calculation, when an application shows one.</summary>
        public object Dialog;
        /// <summary>Extern calculations the script loaded, by full path.</summary>
        public Dictionary<string, TMasterCLC> ExternInstances = new Dictionary<string, TMasterCLC>();
        /// <summary>Calculations of the open extern editors, by their CLC name.</summary>
        public Dictionary<string, TCalculation> CLCs = new Dictionary<string, TCalculation>();
        /// <summary>The values of the variables when the last run began.</summary>
        Dictionary<TVariable, object> Inputs = new Dictionary<TVariable, object>();
        TCompiledCLC _CompiledCLC;

        public TMasterCLC() { Context = new TContext(this); }

        public TMasterCLC(string FileName) : this()
        {
            this.FileName = FileName;
            using (var BR = new BinaryReader(File.OpenRead(FileName)))
            {
                var LC = new TLoadContext(this) { BR = BR };
                LC.Version = BR.ReadInt32();
                if (LC.Version != CLCVersion) throw new Exception("'" + FileName + "' is no calculation of version " + CLCVersion + " !");
                ParentCalc.LoadFromStream(LC);
            }
            ParentCalc.Header.FileName = FileName;
            Context.Calc = ParentCalc;
        }

        /// <summary>Loads what TCalculation.SaveToString gave.</summary>
        public void LoadFromString(string CLC)
        {
            using (var BR = new BinaryReader(new MemoryStream(Convert.FromBase64String(CLC))))
            {
                var LC = new TLoadContext(this) { BR = BR, Version = BR.ReadInt32() };
                ParentCalc.LoadFromStream(LC);
            }
            Context.Calc = ParentCalc;
        }

        /// <summary>Writes the CLC file.</summary>
        public void SaveCLC(string FileName, TSaveContext SaveContext)
        {
            using (var BW = new BinaryWriter(File.Open(FileName, FileMode.Create)))
            {
                BW.Write(CLCVersion);
                ParentCalc.SaveToStream(BW, SaveContext);
            }
        }

        public override TContext OwnContext { get { return Context; } }

        public object this[string VariableName]
        {
            get { return GetVariable(VariableName).Value; }
            set { GetVariable(VariableName).Value = value; }
        }

        public object this[TVariable Variable] { get { return Variable.Value; } set { Variable.Value = value; } }

        TVariable GetVariable(string Name)
        {
            if (ParentCalc.Variables.TryGetValue(Name, out TVariable V)) return V;
            throw new Exception("The calculation has no variable '" + Name + "' !");
        }

        public int GetLanguageIndex(string LangCode) { return ParentCalc.Header.GetLanguageIndex(LangCode); }

        /// <summary>The code of the language of the index (the first for an index out of range).</summary>
        public string GetLanguageCode(int Language)
        {
            string[] Codes = ParentCalc.Header.Languages.Codes;
            return Codes.Length == 0 ? "" : Codes[Language >= 0 && Language < Codes.Length ? Language : 0];
        }

        /// <summary>The extern calculations the run has loaded (cleared to load them again).</summary>
        public Dictionary<string, TMasterCLC> BuiltInObjects { get { return ExternInstances; } }

        volatile bool DrawingCancelled;

        /// <summary>The drawing that runs now ends before its next statement; its pages are not kept.</summary>
        public void CancelDrawing()
        {
            DrawingCancelled = true;
            Context.Cancelled = true;
        }

        public void Calculate(int Language = 0) { Run(Language, 0, null); }

        /// <summary>Runs the program and lays its report out for the layout, in the language.</summary>
        public void Draw(int Layout, int Language)
        {
            DrawingCancelled = false;
            Context.LayoutIsReady = false;
            Run(Language, Layout, new TReport(ParentCalc, Layout, Context.XmlOutputNode));
        }

        /// <summary>
        /// Runs the program with a fresh trace and EWN list. RESTART() runs it again from the top
        /// (at most Constants.WhileLimit times); a run-time error ends the run and is recorded in
        /// Context.Errors and the trace. With a report, its pages go to Context.MF.
        /// </summary>
        internal void Run(int Language, int Layout, TReport Report)
        {
            TContext C = Context;
            C.MasterCLC = this;
            C.Calc = ParentCalc;
            C.IO = IO;
            C.Language = Language;
            C.Errors.Clear();
            C.Trace = new TTrace();
            C.EWN = new TEWN();
            C.CLCs.Clear();
            C.CLCs.Add(this);
            C.DisplayNames.Clear();
            C.Report = Report;
            C.Flag = eInstFlag.eNone;
            C.CallDepth = 0;
            C.Cancelled = false;
            C.LayoutIsReady = false;
            C.FunctionRuns.Clear();
            C.ClassInstances.Clear();
            C.MF.Report = Report;
            C.This = null;
            Inputs = ParentCalc.Variables.Values.ToDictionary(V => V, V => V.Value);
            try
            {
                for (int Restarts = 0; ; Restarts++)
                {
                    ParentCalc.Program.IL.Run(C);
                    if (C.Flag != eInstFlag.eRestart || Restarts >= Constants.WhileLimit) break;
                    C.Flag = eInstFlag.eNone;
                }
            }
            catch (TRuntimeError E)
            {
                TErrorHandler EH = new TErrorHandler { Message = E.Message, CodeLine = E.CodeLine, VC_ID = E.VC_ID, TraceDescription = "Line " + E.CodeLine + ": " + E.Message };
                C.Errors.Add(EH);
                Report?.AddErrors(new[] { EH });
                C.Trace.AddError(FileName ?? ParentCalc.Header.FileName, E);
            }
            catch (TDebugCancel) { }
            finally
            {
                C.Flag = eInstFlag.eNone;
                C.Report = null;
                C.MF.Report = null;
            }
            if (Report != null && !Report.IsContainer && !DrawingCancelled)
            {
                C.Bookmarks.Clear();
                C.MF.Pars = Report.Finish(C.Bookmarks);
                C.Size = new System.Drawing.SizeF(TReport.PageWidth, C.MF.Pars.Count * TReport.PageHeight);
                C.LayoutIsReady = true;
            }
            C.DebugInfo?.Finished();
        }

        /// <summary>
        /// Draws the layout and gives where lines of the report overlap: the common part of each
        /// two that do (a block's title counts as a line), in report units. None gives an empty list.
        /// </summary>
        public List<System.Drawing.RectangleF> DetectCollisions(int Layout, int Language)
        {
            Draw(Layout, Language);
            var Collisions = new List<System.Drawing.RectangleF>();
            foreach (TParagraph Page in Context.MF.Pars)
                for (int i = 0; i < Page.Lines.Count; i++)
                    for (int j = i + 1; j < Page.Lines.Count; j++)
                    {
                        var R = System.Drawing.RectangleF.Intersect(Page.Lines[i].Bounds, Page.Lines[j].Bounds);
                        if (R.Width > 0 && R.Height > 0) Collisions.Add(R);
                    }
            return Collisions;
        }

        public bool IsCompiled { get { return ParentCalc.CompiledAssembly != null; } }

        public TCompiledCLC CompiledCLC
        {
            get
            {
                if (_CompiledCLC == null && IsCompiled) _CompiledCLC = new TCompiledCLC(this);
                return _CompiledCLC;
            }
        }

        public void ClearCompiled()
        {
            ParentCalc.CompiledAssembly = null;
            ParentCalc.CompiledOps = null;
            _CompiledCLC = null;
        }

        /// <summary>
        /// Runs the compiled form on the inputs of the last run and gives the values of the
        /// result variables.
        /// </summary>
        public object[] RunCompiled()
        {
            if (!IsCompiled) throw new TNotCompiledException();
            return CompiledCLC.Run(IO, Inputs);
        }
    }

    /// <summary>Raised when the compiled form of a calculation is asked for and there is none.</summary>
    public class TNotCompiledException : Exception
    {
        public TNotCompiledException() : base("The calculation was not compiled to C# !") { }
    }

    /// <summary>A calculation that a script loads (LOADEXTERNCLC) and runs as an object; its report is drawn in ExternLayout (none when negative).</summary>
    public class TExternCLC : TMasterCLC
    {
        public int ExternLayout;

        public TExternCLC(string FileName) : base(FileName) { }
    }
}
