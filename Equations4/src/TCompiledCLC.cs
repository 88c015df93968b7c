using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Equations4
{
    /// <summary>
    /// The compiled (C#) form of a calculation. Calculate runs it on an IO structure and gives
    /// the values of the result variables.
    /// </summary>
    public class TCompiledCLC
    {
        public TContext Context;
        readonly TMasterCLC MasterCLC;
        readonly Type CompiledType;

        public TCompiledCLC(TMasterCLC MasterCLC)
        {
            this.MasterCLC = MasterCLC;
            Context = new TContext(MasterCLC) { IO = new TStructure("IO") };
            CompiledType = Assembly.Load(MasterCLC.ParentCalc.CompiledAssembly).GetType("TCompiled");
        }

        readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        /// <summary>A variable's value given to the compiled form; it goes in before each run.</summary>
        public object this[string VariableName]
        {
            get { return Values.TryGetValue(VariableName, out object V) ? V : null; }
            set { Values[VariableName] = value; }
        }

        public object[] Calculate(TStructure IO, bool ReturnResults)
        {
            object[] Results = Run(IO, null);
            return ReturnResults ? Results : null;
        }

        /// <summary>Runs on the IO with the variables' values given (their defaults where none).</summary>
        internal object[] Run(TStructure IO, Dictionary<TVariable, object> Inputs)
        {
            Context.IO = IO;
            Context.Calc = MasterCLC.ParentCalc;
            // The master's list too: CalcExe reads the warnings there.
            Context.EWN = MasterCLC.Context.EWN = new TEWN();
            TCompiledBase Calc = (TCompiledBase)Activator.CreateInstance(CompiledType);
            Calc.Context = Context;
            Calc.Ops = MasterCLC.ParentCalc.CompiledOps;
            if (Inputs != null)
                foreach (var I in Inputs)
                    if (I.Value != null) Calc.SetProperty(Context, I.Key.Name, I.Value);
            foreach (var V in Values)
                if (V.Value != null) Calc.SetProperty(Context, V.Key, V.Value);
            Calc.Run();
            return MasterCLC.ParentCalc.Results.ResultVariables.Select(V => Calc.GetProperty(Context, V.Name)).ToArray();
        }
    }

    /// <summary>
    /// Base of compiled objects: their variables (fields v_Name), properties (p_Name) and
    /// methods (f_Name_Count) by their script names, so a script reaches them like the
    /// interpreter's objects.
    /// </summary>
    public abstract class TCompiledObject : IReflection
    {
        public object GetProperty(TContext Context, string PropName)
        {
            FieldInfo F = GetType().GetField("v_" + TCSWriter.Id(PropName));
            if (F != null) return F.GetValue(this);
            PropertyInfo P = GetType().GetProperty("p_" + TCSWriter.Id(PropName));
            if (P != null) return P.GetValue(this);
            throw new Exception("'" + GetType().Name + "' has no member '" + PropName + "' !");
        }

        public void SetProperty(TContext Context, string PropName, object value)
        {
            FieldInfo F = GetType().GetField("v_" + TCSWriter.Id(PropName));
            if (F != null) { F.SetValue(this, To(value, F.FieldType)); return; }
            PropertyInfo P = GetType().GetProperty("p_" + TCSWriter.Id(PropName));
            if (P != null) { P.SetValue(this, To(value, P.PropertyType)); return; }
            throw new Exception("'" + GetType().Name + "' has no member '" + PropName + "' !");
        }

        public object CallMethod(TContext Context, string MethodName, ExpressionList Params)
        {
            object[] Args = Params.Results;
            MethodInfo M = GetType().GetMethod("f_" + TCSWriter.Id(MethodName) + "_" + Args.Length);
            if (M == null) throw new Exception("'" + GetType().Name + "' has no method '" + MethodName + "' !");
            return M.Invoke(this, M.GetParameters().Select((P, i) => To(Args[i], P.ParameterType)).ToArray());
        }

        static object To(object V, Type T)
        {
            if (T == typeof(double)) return TRuntime.ToDouble(V);
            if (T == typeof(bool)) return TRuntime.ToBool(V);
            if (T == typeof(string)) return TRuntime.ToType(V, eOpType.otString);
            return V;
        }
    }

    /// <summary>Base of a compiled calculation: Body is its program; Run repeats it on RESTART().</summary>
    public abstract class TCompiledBase : TCompiledObject
    {
        public TContext Context;
        public List<TOperation> Ops;

        public abstract void Body();

        public void Run()
        {
            for (int Restarts = 0; ; Restarts++)
            {
                try
                {
                    Body();
                    return;
                }
                catch (TFlowException E)
                {
                    if (E.Flag != eInstFlag.eRestart || Restarts >= Constants.WhileLimit) return;
                }
            }
        }

        public static void Ignore(object Value) { }

        public static object UnknownFunction(string Name) { throw new Exception(string.Format(SM.Get("UnknownFunction"), Name)); }

        public static void WhileLimit() { throw new Exception(string.Format(SM.Get("WhileLimit"), Constants.WhileLimit)); }
    }
}
