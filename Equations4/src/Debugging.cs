using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Equations4
{
    /// <summary>What the debugger does after a stop.</summary>
    public enum eDebugStep { StepInto, StepOver, StepOut, toNextBreakPoint, EndOfDebug }

    /// <summary>What the editor keeps on a statement: whether the debugger stops at it.</summary>
    [Serializable]
    public partial class TInstInfo
    {
        public bool BreakPoint;
    }

    /// <summary>
    /// A debugging run. The script runs on a worker; before each statement it asks Stop whether to
    /// pause. Pausing, it sets EWH_GUI (the editor shows the statement) and waits on EWH_SDF, which
    /// the editor sets after it has put the next step into NextStep. EndOfDebug ends the run.
    /// </summary>
    public class TDebugInfo
    {
        public eDebugStep NextStep;
        public readonly AutoResetEvent EWH_SDF = new AutoResetEvent(false);
        public readonly AutoResetEvent EWH_GUI = new AutoResetEvent(false);
        /// <summary>The statement the run stands at, null when the run has ended.</summary>
        public Instruction CurrentInstruction;
        /// <summary>The error the run stopped at, shown once by the editor.</summary>
        public Exception Exception;
        int Depth;

        internal void Stop(Instruction I, TContext Context, Exception E)
        {
            if (NextStep == eDebugStep.EndOfDebug) throw new TDebugCancel();
            bool Pause = E != null || I.InstInfo.BreakPoint;
            switch (NextStep)
            {
                case eDebugStep.StepInto: Pause = true; break;
                case eDebugStep.StepOver: Pause |= Context.CallDepth <= Depth; break;
                case eDebugStep.StepOut: Pause |= Context.CallDepth < Depth; break;
            }
            if (!Pause) return;
            CurrentInstruction = I;
            Exception = E;
            Depth = Context.CallDepth;
            EWH_GUI.Set();
            EWH_SDF.WaitOne();
            if (NextStep == eDebugStep.EndOfDebug) throw new TDebugCancel();
        }

        /// <summary>The run has ended: the editor waiting for a stop goes on.</summary>
        internal void Finished()
        {
            CurrentInstruction = null;
            EWH_GUI.Set();
        }
    }

    /// <summary>Ends a run that the debugger or CancelDrawing stopped.</summary>
    public class TDebugCancel : TFlowException
    {
        public TDebugCancel() : base(eInstFlag.eNone) { }
    }

    /// <summary>Something whose variables the debugger watches: a calculation, a class instance or a function run.</summary>
    public interface IInstance
    {
        TVariableList Variables { get; }
        /// <summary>The values of the variables, each at its variable's Index.</summary>
        object[] Values { get; }
    }

    /// <summary>A running call of a function: the values of its variables while it runs.</summary>
    public class TFunctionRun : IInstance
    {
        public readonly TFunction Function;
        public TFunctionRun(TFunction Function) { this.Function = Function; }
        public TVariableList Variables { get { return Function.Variables; } }
        public object[] Values { get { return Function.Variables.ValueArray(V => V.Value); } }
    }

    public partial class TVariable
    {
        /// <summary>The place of the variable in its list; its value's place in an instance's Values.</summary>
        public int Index;
        /// <summary>Whether a dialog lets the user enter the value (else it only shows it).</summary>
        public bool IsInput = true;
        /// <summary>Whether the name and description go to the translation table.</summary>
        public bool TranslateName = true;
    }

    public partial class TVariableList
    {
        /// <summary>An array of a value of each variable at the variable's Index.</summary>
        public object[] ValueArray(Func<TVariable, object> Value)
        {
            object[] Result = new object[Count == 0 ? 0 : Values.Max(V => V.Index) + 1];
            foreach (TVariable V in Values) Result[V.Index] = Value(V);
            return Result;
        }

        public void RemoveVariable(string Name) { Remove(Name); Order.Remove(Name); }

        public void RemoveVariables(string[] Names) { foreach (string N in Names) RemoveVariable(N); }

        /// <summary>A copy of the list; Deep copies the variables too (as binary-serialized).</summary>
        public TVariableCollection Clone(bool Deep)
        {
            TVariableCollection L = new TVariableCollection();
            foreach (TVariable V in InOrder) L.AddVariable(Deep ? CF.DeepClone(V) : V);
            return L;
        }

        /// <summary>Writes the values of the variables to a file: &lt;Values&gt;&lt;V Name= Value=/&gt;...</summary>
        public void SaveValuesToXml(string FileName)
        {
            var Doc = new System.Xml.XmlDocument();
            var Root = Doc.AppendChild(Doc.CreateElement("Values"));
            foreach (TVariable V in InOrder.Where(V => V.VariableType != eOpType.otObject))
            {
                var E = (System.Xml.XmlElement)Root.AppendChild(Doc.CreateElement("V"));
                E.SetAttribute("Name", V.Name);
                E.SetAttribute("Value", CF.ObjectToString(V.Value));
            }
            Doc.Save(FileName);
        }

        /// <summary>Reads what SaveValuesToXml wrote into the variables of the same names.</summary>
        public void LoadValuesFromXml(string FileName)
        {
            var Doc = new System.Xml.XmlDocument();
            Doc.Load(FileName);
            foreach (System.Xml.XmlElement E in Doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
                if (TryGetValue(E.GetAttribute("Name"), out TVariable V))
                {
                    string S = E.GetAttribute("Value");
                    V.Value = V.VariableType == eOpType.otNumeric ? S.StrToDouble() : V.VariableType == eOpType.otBool ? (object)S.StrToBool() : S;
                }
        }
    }

    [Serializable]
    public partial class TVariableCollection
    {
        public TVariableCollection() { }
        protected TVariableCollection(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : base(Info, Context) { }
    }

    public partial class TVCCollection
    {
        public TVCCollection Clone()
        {
            TVCCollection C = new TVCCollection();
            foreach (var P in this) C[P.Key] = CF.DeepClone(P.Value);
            return C;
        }
    }

    public partial class TStack<T>
    {
        /// <summary>The top item, the default when the stack is empty.</summary>
        public T Peek() { return Count > 0 ? this[Count - 1] : default(T); }
    }

    public partial class TContext
    {
        /// <summary>The debugging run, else null.</summary>
        public TDebugInfo DebugInfo;
        /// <summary>Set by CancelDrawing: the run ends before its next statement.</summary>
        public bool Cancelled;
        /// <summary>The running calls of functions, the innermost on top.</summary>
        public TStack<IInstance> FunctionRuns = new TStack<IInstance>();
        /// <summary>The class instances whose methods run, the innermost on top.</summary>
        public TStack<IInstance> ClassInstances = new TStack<IInstance>();
    }

    public partial class TCalcInstance : IInstance
    {
        /// <summary>The file of the calculation: its header's.</summary>
        public string FileName
        {
            get { return ParentCalc.Header.FileName; }
            set { ParentCalc.Header.FileName = value; }
        }
        public TVariableCollection Variables { get { return (TVariableCollection)ParentCalc.Variables; } }
        TVariableList IInstance.Variables { get { return ParentCalc.Variables; } }
        public object[] Values { get { return ParentCalc.Variables.ValueArray(V => V.Value); } }
    }

    public partial class TClassInstance : IInstance
    {
        public TUserClass ParentClass { get { return Class; } }
        TVariableList IInstance.Variables { get { return Class.Variables; } }
        object[] IInstance.Values { get { return Class.Variables.ValueArray(V => Values[V.Name]); } }
    }

    public partial class TMasterCLC : IDisposable
    {
        /// <summary>An empty calculation in place of this one (the editors keep their references).</summary>
        public void Clear()
        {
            ClearCompiled();
            TCalculation Empty = new TCalculation();
            // The layouts and variables are emptied in place: the preview's layout list and the dialogs hold them.
            CF.CopyFields(Empty, ParentCalc, typeof(TCalculation), "Header", "Layouts", "Variables");
            ParentCalc.Layouts.Clear();
            ParentCalc.Layouts.AddRange(Empty.Layouts);
            ParentCalc.Variables.Clear();
            CF.CopyFields(new TCalcHeader(), ParentCalc.Header, typeof(TCalcHeader));
            ParentCalc.Results.Calculation = ParentCalc;
            IO = new TStructure("IO");
            Context.MF = new TMFList();
            ExternInstances.Clear();
            CLCs.Clear();
            BuiltInObjects.Clear();
        }

        /// <summary>Gives every variable its value again in its own type (numbers as double ...).</summary>
        public void UpdateValues()
        {
            foreach (TVariable V in ParentCalc.Variables.Values) V.Value = V.Value;
        }

        public void Dispose()
        {
            foreach (TMasterCLC E in ExternInstances.Values) E.Dispose();
            ExternInstances.Clear();
            CLCs.Clear();
            BuiltInObjects.Clear();
        }
    }

    public partial class TFunction
    {
        public eFunctionReturnType ResultType { get { return ReturnKind; } }

        /// <summary>The parameters: their kinds and names, in their order.</summary>
        public FunctionParamList ParamsDefinition
        {
            get
            {
                var L = new FunctionParamList();
                foreach (string P in ParamNames) L.Add(new FunctionParam(Variables[P].VariableType, P, false));
                return L;
            }
        }
    }

    public partial class FunctionParam
    {
        public eOpType ParamType { get { return Type; } }
        public string ParamName { get { return Name; } }
    }

    public partial class FunctionParamList
    {
        public FunctionParamList Params { get { return this; } }
    }

    public partial class TClass
    {
        /// <summary>Calls Action for the statements of the functions and properties and the operations below them.</summary>
        public virtual void Visit(Func<object, TStack<TOperation>, object[], bool> Action, params object[] ActionParams)
        {
            var Parents = new TStack<TOperation>();
            foreach (TOperation Op in Statements(this)) Visit(Op, Parents, Action, ActionParams);
        }

        protected static IEnumerable<TOperation> Statements(TClass C)
        {
            return C.UserFunctions.Values.Select(F => F.Body)
                .Concat(C.Properties.Values.SelectMany(P => new[] { P.Getter, P.Setter }).Where(F => F != null).Select(F => F.Body));
        }

        /// <summary>Visits the operation and (when Action gives true) those below it; lists of statements are passed through.</summary>
        internal static void Visit(TOperation Op, TStack<TOperation> Parents, Func<object, TStack<TOperation>, object[], bool> Action, object[] ActionParams)
        {
            if (Op is TInstructionList L)
            {
                foreach (Instruction I in L.Instructions) Visit(I, Parents, Action, ActionParams);
                return;
            }
            Parents.Push(Op);
            if (Action(Op, Parents, ActionParams))
                foreach (TOperation Child in Op.Children) Visit(Child, Parents, Action, ActionParams);
            Parents.Pop();
        }
    }

    public partial class TProgram
    {
        public void Visit(Func<object, TStack<TOperation>, object[], bool> Action, params object[] ActionParams)
        {
            TClass.Visit(IL, new TStack<TOperation>(), Action, ActionParams);
        }
    }

    public partial class TRuntimeError
    {
        public TRuntimeError(int CodeLine, string Message, string CLC) : this(Message, CodeLine, "") { this.CLC = CLC; }
    }

    public partial class TCalculation
    {
        /// <summary>The variables with an ESA id, once asked for; null after a compile.</summary>
        public List<TVariable> ESAIDsVariables;

        /// <summary>The calculation of a CLC file, loaded for an editor of it.</summary>
        public TCalculation(string CLC, TMasterCLC MasterCLC) : this()
        {
            using (var BR = new System.IO.BinaryReader(System.IO.File.OpenRead(CLC)))
            {
                var LC = new TLoadContext(MasterCLC) { BR = BR, Version = BR.ReadInt32() };
                LoadFromStream(LC);
            }
            Header.FileName = CLC;
        }
    }

    public static partial class CF
    {
        /// <summary>A copy of a serializable object and all it holds.</summary>
        public static T DeepClone<T>(T Value)
        {
            using (var MS = new System.IO.MemoryStream())
            {
                var BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                BF.Serialize(MS, Value);
                MS.Position = 0;
                return (T)BF.Deserialize(MS);
            }
        }

        /// <summary>Copies the fields of the type and its bases from one object to another, but events and the fields named.</summary>
        public static void CopyFields(object From, object To, Type Type, params string[] Skip)
        {
            for (Type T = Type; T != null && T != typeof(object); T = T.BaseType)
                foreach (var F in T.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (!Skip.Contains(F.Name) && !typeof(Delegate).IsAssignableFrom(F.FieldType) && !F.IsInitOnly)
                        F.SetValue(To, F.GetValue(From));
        }
    }
}
