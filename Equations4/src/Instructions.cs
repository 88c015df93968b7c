/*
 * Statements of the script language and how they run. An Instruction wraps one operation with its
 * script line and visual-component id, runs it under the debugger and turns its errors into
 * TRuntimeError, and a TInstructionList runs instructions in order. Control flow goes through
 * Context.Flag: BREAK, CONTINUE, RETURN, EXIT and RESTART set it, every list stops as soon as it
 * is set, and the loop, switch or caller that owns the flag clears it. Each statement also writes
 * itself as C# through CSStatement, where break and continue become C# jumps and the other flags a
 * thrown TFlowException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Equations4
{
    /// <summary>One statement of a program, with its line in the script and its visual-component id.</summary>
    [Serializable]
    public partial class Instruction : TOperation
    {
        /// <summary>
        /// The wrapped operation: a statement, a visual component or a plain expression evaluated
        /// for its effects.
        /// </summary>
        public TOperation Op;
        /// <summary>
        /// Copied into the context before the run and into any TRuntimeError, so errors point at
        /// this line.
        /// </summary>
        public int CodeLine;
        public string VC_ID = "";

        /// <summary>Where the flow chart of the program drew the statement.</summary>
        [NonSerialized] TInstInfo _InstInfo;
        /// <summary>
        /// Created on first use when missing and left out of serialization, so a deserialized
        /// instruction starts with an empty info until the flow chart measures it again.
        /// </summary>
        public TInstInfo InstInfo { get { return _InstInfo ?? (_InstInfo = new TInstInfo()); } set { _InstInfo = value; } }

        /// <summary>
        /// For subclasses and serialization only; Op stays null.
        /// </summary>
        protected Instruction() { }

        /// <summary>A statement that shows in the report takes the line too.</summary>
        public Instruction(TOperation Op, int CodeLine, string VC_ID)
        {
            this.Op = Op;
            this.CodeLine = CodeLine;
            this.VC_ID = VC_ID ?? "";
            // A visual component keeps the line itself, so it can refer to it without the
            // instruction.
            if (Op is VisualComponent VC) VC.CodeLine = CodeLine;
        }

        /// <summary>
        /// Runs the statement. An error that is not yet a run-time error becomes one with this
        /// statement's line and id. A debugging run may stop before it and at its error; a
        /// cancelled run ends.
        /// </summary>
        public void Run(TContext Context)
        {
            // The cancel check comes before the debugger stop, so a cancelled run never pauses
            // again.
            if (Context.Cancelled) throw new TDebugCancel();
            // Pauses before the statement when the debugger asks for it; the null exception means
            // there is no error.
            Context.DebugInfo?.Stop(this, Context, null);
            // The context holds the current line and id before Op runs, so nested code and errors
            // raised inside it see them.
            Context.CodeLine = CodeLine;
            Context.VC_ID = VC_ID;
            // The first catch stops the debugger at an error raised by this very line and rethrows
            // it. Other run-time errors are rethrown as they are, keeping the line they carry. A
            // TFlowException from EXIT or RESTART passes through untouched.
            try { Op.GetResult(Context); }
            catch (TRuntimeError E) when (Context.DebugInfo != null && E.CodeLine == CodeLine) { Context.DebugInfo.Stop(this, Context, E); throw; }
            catch (TRuntimeError) { throw; }
            catch (Exception E) when (!(E is TFlowException))
            {
                // Any other exception is shown to the debugger as it is before it is wrapped.
                Context.DebugInfo?.Stop(this, Context, E);
                // A failure inside a method called by reflection arrives as a
                // TargetInvocationException, and its inner message is the one that describes it,
                // so that message is taken.
                throw new TRuntimeError(E is System.Reflection.TargetInvocationException && E.InnerException != null ? E.InnerException.Message : E.Message, CodeLine, VC_ID);
            }
        }

        public override IEnumerable<TOperation> Children { get { yield return Op; } }

        public override object GetResult(TContext Context)
        {
            // Lets an instruction stand where an operation is expected; the value is always null.
            Run(Context);
            return null;
        }

        public override string CS(TCSWriter W)
        {
            // Statements and visual components write their own C# statement; any other operation
            // is an expression, wrapped in Ignore so it forms a valid statement and still runs for
            // its effects.
            if (Op is TStatement S) return S.CSStatement(W);
            if (Op is VisualComponent VC) return VC.CSStatement(W);
            return "global::Equations4.TCompiledBase.Ignore(" + Op.CS(W) + ");";
        }
    }

    /// <summary>A list of statements that runs until a flag (break, return ...) is raised.</summary>
    [Serializable]
    public partial class TInstructionList : TOperation
    {
        /// <summary>
        /// Starts empty rather than null, so an empty block runs, draws and compiles to nothing.
        /// </summary>
        public Instruction[] Instructions = new Instruction[0];

        /// <summary>
        /// Calls Action for each statement of the list and, where it returns true, for the
        /// operations below it; Parents holds the operations above, Files the extern calculations
        /// the caller has already walked.
        /// </summary>
        public void Visit(Func<object, TStack<TOperation>, object[], bool> Action, TStack<TOperation> Parents, List<string> Files, params object[] ActionParams)
        {
            // Walks from this list through TClass.Visit, passing the parents stack and the extra
            // parameters on to Action.
            TClass.Visit(this, Parents, Action, ActionParams);
        }

        public TInstructionList() { }
        public TInstructionList(IEnumerable<Instruction> Items) { Instructions = Items.ToArray(); }

        public void Run(TContext Context)
        {
            foreach (Instruction I in Instructions)
            {
                I.Run(Context);
                // Any flag ends the list at once and stays set: the enclosing loop, switch or
                // function reads and clears it, and outer lists stop the same way on the way out.
                if (Context.Flag != eInstFlag.eNone) return;
            }
        }

        public override IEnumerable<TOperation> Children { get { return Instructions; } }

        public override object GetResult(TContext Context)
        {
            Run(Context);
            return null;
        }

        /// <summary>
        /// One C# statement per instruction, each on its own line.
        /// </summary>
        public override string CS(TCSWriter W) { return string.Join("\n", Instructions.Select(I => I.CS(W))); }
    }

    /// <summary>The compiled script of a calculation: its main statements.</summary>
    [Serializable]
    public partial class TProgram
    {
        /// <summary>
        /// Never null, so a program without statements runs as an empty list.
        /// </summary>
        public TInstructionList IL = new TInstructionList();
    }

    /// <summary>An operation used as a statement; CSStatement gives its C# as a statement.</summary>
    [Serializable]
    public abstract class TStatement : TOperation
    {
        public abstract string CSStatement(TCSWriter W);
        /// <summary>
        /// CS and CSStatement give the same text, so a statement writes the same code wherever it
        /// is asked.
        /// </summary>
        public override string CS(TCSWriter W) { return CSStatement(W); }
    }

    /// <summary>
    /// Left = Right, or with an operator (+=, -=, *=, /=). In a drawn run a number, text or
    /// yes/no value assigned at the top level is shown as "Name = expression = value".
    /// </summary>
    [Serializable]
    public class TAssignment : VisualComponent
    {
        public TSDFExpression Left, Right;
        public eBinary? Op;

        public TAssignment(TSDFExpression Left, TSDFExpression Right, eBinary? Op)
        {
            // Checked when the statement is built, so a left side that cannot be assigned is an
            // error of the parse, not of the run.
            if (!(Left is IAssignable)) throw new Exception("Only a variable, member or item can be assigned to !");
            this.Left = Left;
            this.Right = Right;
            this.Op = Op;
        }

        public override IEnumerable<TOperation> Children { get { yield return Left; yield return Right; } }

        public override object GetResult(TContext Context)
        {
            // The right side is evaluated before the left is read: for X += 2 with X = 3, the
            // value 2 is found first and then Binary(Op, 3, 2) forms the new value.
            object Value = Right.GetResult(Context);
            if (Op != null) Value = TRuntime.Binary(Op.Value, Left.GetResult(Context), Value);
            ((IAssignable)Left).SetValue(Context, Value);
            // Every assignment goes to the trace, nested calls included, as the text of the target
            // and the converted value.
            Context.Trace.Add(Context, Left.Text(Context) + " = " + TRuntime.ToStr(Value));
            // Only assignments at call depth 0 reach the report, so those inside called functions
            // do not.
            if (Context.Report != null && Context.CallDepth == 0)
                Context.Report.AddAssignment(Context, this);
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            string Value = Right.CS(W);
            Type T = Right.ReturnType;
            if (Op != null)
            {
                Value = "global::Equations4.TRuntime.Binary(global::Equations4.eBinary." + Op + ", " + Left.CS(W) + ", " + Value + ")";
                // TRuntime.Binary returns object, so the setter is told the value has type object
                // rather than the type of the right side.
                T = typeof(object);
            }
            return ((IAssignable)Left).CSSet(W, Value, T);
        }

        public override string Text(TContext Context) { return Left.Text(Context) + " = " + Right.Text(Context); }
    }

    /// <summary>X++ or X--.</summary>
    [Serializable]
    public class TIncrement : TStatement
    {
        public TSDFExpression Target;
        public double Step;

        public TIncrement(TSDFExpression Target, double Step)
        {
            if (!(Target is IAssignable)) throw new Exception("Only a variable, member or item can be incremented !");
            this.Target = Target;
            this.Step = Step;
        }

        public override IEnumerable<TOperation> Children { get { yield return Target; } }

        /// <summary>
        /// The current value is converted to a number first, so the stored result is a double even
        /// when the target held an integer or a convertible text.
        /// </summary>
        public override object GetResult(TContext Context)
        {
            ((IAssignable)Target).SetValue(Context, TRuntime.ToDouble(Target.GetResult(Context)) + Step);
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            // The compiled form does the same: the target read as a double plus the literal step,
            // set as a double.
            return ((IAssignable)Target).CSSet(W, "(" + TCSWriter.ToDouble(Target.CS(W), Target.ReturnType) + " + " + TCSWriter.Literal(Step) + ")", typeof(double));
        }
    }

    /// <summary>
    /// IF (Condition) { ... } ELSE { ... }; the condition goes through TRuntime.ToBool.
    /// </summary>
    [Serializable]
    public class TIf : TStatement
    {
        public TSDFExpression Condition;
        public TInstructionList Then, Else;

        public TIf(TSDFExpression Condition, TInstructionList Then, TInstructionList Else)
        {
            this.Condition = Condition;
            this.Then = Then;
            // A missing ELSE becomes an empty list, so running, walking and compiling never meet a
            // null branch.
            this.Else = Else ?? new TInstructionList();
        }

        public override IEnumerable<TOperation> Children { get { yield return Condition; yield return Then; yield return Else; } }

        public override object GetResult(TContext Context)
        {
            (TRuntime.ToBool(Condition.GetResult(Context)) ? Then : Else).Run(Context);
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            // Always emits an else block, which is empty when there is no ELSE.
            return "if (" + TCSWriter.ToBool(Condition.CS(W), Condition.ReturnType) + ") {\n" + Then.CS(W) + "\n} else {\n" + Else.CS(W) + "\n}";
        }
    }

    /// <summary>Base of the loops: how break and continue end a pass.</summary>
    [Serializable]
    public abstract class TLoop : TStatement
    {
        public TInstructionList Body;

        /// <summary>Runs the body once; false when the loop must stop.</summary>
        protected bool RunBody(TContext Context)
        {
            // The body stops at any flag, and the switch below decides whether the loop goes on.
            Body.Run(Context);
            switch (Context.Flag)
            {
                // BREAK and CONTINUE belong to this loop and are cleared here; eReturn and the
                // other flags stay set and end the loop, so they reach the function or program
                // above.
                case eInstFlag.eBreak: Context.Flag = eInstFlag.eNone; return false;
                case eInstFlag.eContinue: Context.Flag = eInstFlag.eNone; return true;
                case eInstFlag.eNone: return true;
                default: return false;
            }
        }
    }

    /// <summary>WHILE (Condition) { ... }; more passes than Constants.WhileLimit are a run-time error.</summary>
    [Serializable]
    public class TWhile : TLoop
    {
        public TSDFExpression Condition;

        public TWhile(TSDFExpression Condition, TInstructionList Body)
        {
            this.Condition = Condition;
            this.Body = Body;
        }

        public override IEnumerable<TOperation> Children { get { yield return Condition; yield return Body; } }

        public override object GetResult(TContext Context)
        {
            // Passes are counted before the body runs, so at most WhileLimit passes run and the
            // next true condition throws; the condition is evaluated again before each pass.
            int Passes = 0;
            while (TRuntime.ToBool(Condition.GetResult(Context)))
            {
                // The message comes from the SM text resources, with the limit put in for {0}.
                if (++Passes > Constants.WhileLimit) throw new Exception(string.Format(SM.Get("WhileLimit"), Constants.WhileLimit));
                if (!RunBody(Context)) break;
            }
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            string N = W.NewLocal();
            // The counter is a fresh local from the writer, so nested WHILE loops keep separate
            // counts.
            return "{ int " + N + " = 0; while (" + TCSWriter.ToBool(Condition.CS(W), Condition.ReturnType) + ") { if (++" + N + " > global::Equations4.Constants.WhileLimit) global::Equations4.TCompiledBase.WhileLimit();\n" + W.LoopBody(Body) + "\n} }";
        }
    }

    /// <summary>FOR (Init; Condition; Step) { ... }.</summary>
    [Serializable]
    public class TFor : TLoop
    {
        public TInstructionList Init, Step;
        public TSDFExpression Condition;

        public TFor(TInstructionList Init, TSDFExpression Condition, TInstructionList Step, TInstructionList Body)
        {
            this.Init = Init;
            this.Condition = Condition;
            this.Step = Step;
            this.Body = Body;
        }

        public override IEnumerable<TOperation> Children
        {
            get { yield return Init; if (Condition != null) yield return Condition; yield return Step; yield return Body; }
        }

        public override object GetResult(TContext Context)
        {
            // Init runs once, and Step runs after every pass that goes on, passes ended by
            // CONTINUE included; a null Condition loops until a flag stops it.
            for (Init.Run(Context); Condition == null || TRuntime.ToBool(Condition.GetResult(Context)); Step.Run(Context))
                if (!RunBody(Context)) break;
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            // Init is written before the C# for, inside its own block, and the condition emitted
            // is true when there is none; Step is written after the body, inside the loop.
            return "{\n" + Init.CS(W) + "\nfor (; " + (Condition == null ? "true" : TCSWriter.ToBool(Condition.CS(W), Condition.ReturnType)) + "; ) {\n" + W.LoopBody(Body) + "\n" + Step.CS(W) + "\n} }";
        }
    }

    /// <summary>FOREACH (Item IN Collection) { ... } over a list, a structure's values or a text's characters.</summary>
    [Serializable]
    public class TForEach : TLoop
    {
        public TSDFExpression Item, Collection;

        public TForEach(TSDFExpression Item, TSDFExpression Collection, TInstructionList Body)
        {
            if (!(Item is IAssignable)) throw new Exception("FOREACH needs a variable !");
            this.Item = Item;
            this.Collection = Collection;
            this.Body = Body;
        }

        public override IEnumerable<TOperation> Children { get { yield return Item; yield return Collection; yield return Body; } }

        /// <summary>
        /// Static and public, so compiled code uses the same enumeration.
        /// </summary>
        public static IEnumerable<object> Items(object C)
        {
            // A dictionary yields its values, not its keys; it is tested before IEnumerable
            // because a dictionary is enumerable too.
            if (C is System.Collections.IDictionary D) return D.Values.Cast<object>().ToList();
            // A string gives its characters as one-character strings. ToList reads the whole
            // collection before the body runs, so the body may change the collection without
            // breaking the walk.
            if (C is System.Collections.IEnumerable E) return E.Cast<object>().Select(O => O is char ? O.ToString() : O).ToList();
            // Anything that is not enumerable, null included, is an error.
            throw new Exception("FOREACH needs a list !");
        }

        public override object GetResult(TContext Context)
        {
            foreach (object O in Items(Collection.GetResult(Context)))
            {
                ((IAssignable)Item).SetValue(Context, O);
                if (!RunBody(Context)) break;
            }
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            string N = W.NewLocal();
            // The loop variable is a fresh local typed object, assigned through the item's setter
            // at the top of each pass.
            return "foreach (object " + N + " in global::Equations4.TForEach.Items(" + Collection.CS(W) + ")) {\n" + ((IAssignable)Item).CSSet(W, N, typeof(object)) + "\n" + W.LoopBody(Body) + "\n}";
        }
    }

    /// <summary>SWITCH (Value) { CASE x: ... DEFAULT: ... }: runs from the matching case on, to a BREAK or the end.</summary>
    [Serializable]
    public class TSwitch : TStatement
    {
        public TSDFExpression Value;
        /// <summary>The case values; null stands for DEFAULT.</summary>
        public List<TSDFExpression> Labels = new List<TSDFExpression>();
        /// <summary>
        /// Bodies[i] belongs to Labels[i], at the same index in both lists.
        /// </summary>
        public List<TInstructionList> Bodies = new List<TInstructionList>();

        public TSwitch(TSDFExpression Value) { this.Value = Value; }

        public override IEnumerable<TOperation> Children
        {
            get { yield return Value; foreach (var L in Labels.Where(L => L != null)) yield return L; foreach (var B in Bodies) yield return B; }
        }

        public override object GetResult(TContext Context)
        {
            object V = Value.GetResult(Context);
            // Labels are evaluated in order only until the first match, so the first equal CASE
            // wins; with no match the DEFAULT position is used, wherever it stands.
            int Start = Labels.FindIndex(L => L != null && TRuntime.AreEqual(V, L.GetResult(Context)));
            if (Start < 0) Start = Labels.IndexOf(null);
            // With no match and no DEFAULT, nothing runs.
            if (Start < 0) return null;
            // Runs on into the following bodies, as C fall-through would: with labels [1, 2,
            // DEFAULT] and value 2, bodies 1 and 2 both run unless body 1 raises BREAK.
            for (int i = Start; i < Bodies.Count; i++)
            {
                Bodies[i].Run(Context);
                // BREAK belongs to the switch and is cleared; any other flag, CONTINUE included,
                // ends the switch and stays set for the loop or function above.
                if (Context.Flag == eInstFlag.eBreak) { Context.Flag = eInstFlag.eNone; break; }
                if (Context.Flag != eInstFlag.eNone) break;
            }
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            string V = W.NewLocal(), C = W.NewLocal();
            // C starts at the DEFAULT index, or at -1 when there is no DEFAULT.
            string Code = "{ object " + V + " = " + Value.CS(W) + "; int " + C + " = " + Labels.IndexOf(null) + ";\n";
            // Labels are tested from last to first, so the first matching label is assigned last
            // and wins, as in the interpreted form; in this form every label expression is
            // evaluated.
            for (int i = Labels.Count - 1; i >= 0; i--)
                if (Labels[i] != null) Code += "if (global::Equations4.TRuntime.AreEqual(" + V + ", " + Labels[i].CS(W) + ")) " + C + " = " + i + ";\n";
            // The do ... while (false) gives a C# break inside a body a target that ends the
            // switch; each body runs when C is at or below its index, which yields the
            // fall-through.
            Code += "if (" + C + " >= 0) do {\n";
            for (int i = 0; i < Bodies.Count; i++) Code += "if (" + C + " <= " + i + ") {\n" + Bodies[i].CS(W) + "\n}\n";
            return Code + "} while (false); }";
        }
    }

    /// <summary>RETURN [value]: ends the function with the value.</summary>
    [Serializable]
    public class TReturn : TStatement
    {
        public TSDFExpression Value;

        public TReturn(TSDFExpression Value) { this.Value = Value; }

        public override IEnumerable<TOperation> Children { get { if (Value != null) yield return Value; } }

        public override object GetResult(TContext Context)
        {
            // A RETURN with no value stores null; the flag then stops the lists up to the function
            // that reads ReturnValue.
            Context.ReturnValue = Value?.GetResult(Context);
            Context.Flag = eInstFlag.eReturn;
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            // A null W.FunctionType means a function without a value; a bare RETURN in a function
            // that has one returns the default of its type.
            if (Value == null) return W.FunctionType == null ? "return;" : "return default(" + TCSWriter.TypeName(W.FunctionType) + ");";
            // The value is still evaluated for its effects and then dropped.
            if (W.FunctionType == null) return "{ global::Equations4.TCompiledBase.Ignore(" + Value.CS(W) + "); return; }";
            // The value is converted from the expression's type to the function's declared type.
            return "return " + TCSWriter.Convert(Value.CS(W), Value.ReturnType, W.FunctionType) + ";";
        }
    }

    /// <summary>BREAK(), CONTINUE(), EXIT() and RESTART(): raise their flag.</summary>
    [Serializable]
    public class SetFlag : TStatement
    {
        public int CodeLine;
        public eInstFlag Flag;

        public SetFlag(int CodeLine, eInstFlag Flag)
        {
            this.CodeLine = CodeLine;
            this.Flag = Flag;
        }

        public override object GetResult(TContext Context)
        {
            // The flag is read by the lists and statements above it; see TLoop.RunBody and
            // TSwitch.
            Context.Flag = Flag;
            return null;
        }

        public override string CSStatement(TCSWriter W)
        {
            switch (Flag)
            {
                // A C# break ends the innermost loop or the switch's do ... while block.
                case eInstFlag.eBreak: return "break;";
                // Jumps to the continue label that the writer holds on top for the innermost loop.
                case eInstFlag.eContinue: return "goto " + W.ContinueLabels.Peek() + ";";
                // EXIT, RESTART and any flag other than BREAK and CONTINUE leave the compiled code
                // as an exception, which Instruction.Run passes through.
                default: return "throw new global::Equations4.TFlowException(global::Equations4.eInstFlag." + Flag + ");";
            }
        }
    }

    /// <summary>BOOKMARK("text"): a named place of the report.</summary>
    [Serializable]
    public class BookMark : TStatement
    {
        public int CodeLine;
        public string Name;

        public BookMark(int CodeLine, string Name)
        {
            this.CodeLine = CodeLine;
            this.Name = Name;
        }

        public override object GetResult(TContext Context)
        {
            // Without a report the bookmark does nothing.
            Context.Report?.AddBookMark(Context, Name);
            return null;
        }

        /// <summary>
        /// The compiled form writes an empty statement, so a bookmark has an effect only in an
        /// interpreted run with a report.
        /// </summary>
        public override string CSStatement(TCSWriter W) { return ";"; }
    }

    /// <summary>Raised in compiled code by EXIT() and RESTART().</summary>
    public class TFlowException : Exception
    {
        /// <summary>
        /// The flag that was raised, for the code that catches the exception.
        /// </summary>
        public readonly eInstFlag Flag;
        public TFlowException(eInstFlag Flag) { this.Flag = Flag; }
    }

    /// <summary>An error while a calculation runs, with the line and visual component where it happened.</summary>
    public partial class TRuntimeError : Exception
    {
        public readonly int CodeLine;
        public readonly string VC_ID;
        /// <summary>The calculation the error happened in, once the trace has it.</summary>
        public string CLC;

        public TRuntimeError(string Message, int CodeLine, string VC_ID) : base(Message)
        {
            // The line and id are fixed at creation; Instruction.Run fills them from the statement
            // that failed.
            this.CodeLine = CodeLine;
            this.VC_ID = VC_ID;
        }
    }
}
