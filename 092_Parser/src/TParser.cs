/*
 * Defines the script grammar as rules with actions, plus the helpers those actions use to build
 * the program during the parse. An action reads its symbols' values through V, E, S and O and
 * stores its result through SetOp or SetO. Statements become lists of Instruction, which StmtList
 * concatenates and Program wraps. Functions, properties and classes register themselves in Scope
 * and in MasterCLC.ParentCalc as soon as their header rule reduces. DeclModifier, DeclType,
 * Properties and VC_ID carry information from one reduction to a later one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Equations4;

namespace Parser
{
    /// <summary>
    /// The parser of the calculation-script language. It drives ShiftReduceParser with the
    /// tables of its grammar (TParser.Tables.cs) and builds the engine's program: statements,
    /// expressions, functions, classes and properties, declared in the scopes of ParserScopes.
    /// </summary>
    public partial class TParser : ShiftReduceParser
    {
        public TParser(TLexer Lexer) : base(Lexer) { }

        /// <summary>
        /// The number of symbols in the rule being reduced, set by DoAction. V and Line count back
        /// from the stack top with it.
        /// </summary>
        int CurrentRuleLength;
        /// <summary>Modifier and type of the declaration being read.</summary>
        eModifier DeclModifier;
        /// <summary>
        /// Set by DeclStart and read by each later DeclName, so in "double a, b = 2" both a and b
        /// get type double.
        /// </summary>
        string DeclType;
        /// <summary>
        /// PropHeader pushes a property and the end of its accessors pops it. GetHead reads the top
        /// entry to type its getter.
        /// </summary>
        readonly Stack<TProperty> Properties = new Stack<TProperty>();

        // The value of the k-th symbol (from 1) of the rule being reduced.
        ValueType V(int k) { return ValueStack[ValueStack.Depth - CurrentRuleLength + k - 1]; }
        /// <summary>
        /// With V's indexing, a three-symbol rule on a stack of depth 10 reads slots 7, 8 and 9 for
        /// k = 1, 2 and 3, so the last symbol is at the top.
        /// </summary>
        TSDFExpression E(int k) { return (TSDFExpression)V(k).Op; }
        string S(int k) { return V(k).S; }
        T O<T>(int k) { return (T)V(k).O; }
        /// <summary>
        /// Passes the k-th symbol's distance from the top, counted from 1: in a three-symbol rule,
        /// k = 1 gives 3 and k = 3 gives 1.
        /// </summary>
        int Line(int k) { return GetCodeLine(CurrentRuleLength - k + 1); }

        void SetOp(TOperation Op) { CurrentSemanticValue.Op = Op; }
        void SetO(object O) { CurrentSemanticValue.O = O; }
        /// <summary>
        /// Wraps one operation in a single-instruction list. Arguments are evaluated left to right,
        /// so Register reads the pending VC id before TakeVC_ID clears it.
        /// </summary>
        void SetInst(TOperation Op, int Line) { SetO(new List<Instruction> { new Instruction(Register(Op), Line, TakeVC_ID()) }); }

        /// <summary>
        /// A statement that shows in the report takes the id and settings that GetVCSetting found
        /// and stands for them in the calculation's visual components.
        /// </summary>
        TOperation Register(TOperation Op)
        {
            // Only a VisualComponent with a non-empty pending id is recorded, under that id in the
            // parent calculation, replacing any entry with the same id. Missing settings become a
            // new TVCSetting.
            if (Op is VisualComponent VC && !string.IsNullOrEmpty(VC_ID))
            {
                VC.VC_ID = VC_ID;
                VC.Settings = VCSetting ?? new TVCSetting();
                MasterCLC.ParentCalc.VisualComponents[VC_ID] = VC;
            }
            return Op;
        }

        /// <summary>The id GetVCSetting gave the statement being reduced; it is used once.</summary>
        string TakeVC_ID()
        {
            string ID = VC_ID ?? "";
            // Clearing the id makes it apply to one statement only; the next statement starts with
            // an empty id.
            VC_ID = "";
            return ID;
        }

        /// <summary>
        /// Turns a null value into a new empty list, so rules whose value is null, such as an empty
        /// statement, join in as nothing.
        /// </summary>
        static List<Instruction> List(object O) { return (List<Instruction>)O ?? new List<Instruction>(); }
        static TInstructionList IL(object O) { return new TInstructionList(List(O)); }

        /// <summary>
        /// Parses case-insensitively, so "private" and "PRIVATE" both give eModifier.Private.
        /// </summary>
        static eModifier Modifier(string Text) { return (eModifier)Enum.Parse(typeof(eModifier), Text, true); }

        static eOpType OpType(string Type)
        {
            switch (Type.ToUpper())
            {
                case "DOUBLE": return eOpType.otNumeric;
                case "STRING": return eOpType.otString;
                case "BOOL": return eOpType.otBool;
                // Only these names are recognized, ignoring case. "Double<x>" is still numeric,
                // while any other name, such as "int", falls to otObject.
                default: return Type.ToUpper().StartsWith("DOUBLE<") ? eOpType.otNumeric : eOpType.otObject;
            }
        }

        TSDFExpression Binary(eBinary Op) { return new TBinaryOperation(Op, E(1), E(3)); }

        /// <summary>An assignment statement; its target takes its type from the value if it is new.</summary>
        void Assignment(eBinary? Op)
        {
            // Compound forms such as '+=' create the target as numeric instead of passing the
            // value along.
            if (Op == null) CreateVariable(E(1), E(3));
            else CreateVariable(E(1), eOpType.otNumeric);
            // Runs before SetInst, because SetInst consumes the pending VC id.
            GetVCSetting(3, 1);
            SetInst(new TAssignment(E(1), E(3), Op), Line(3));
        }

        TFunction NewFunction(string Name, eFunctionReturnType Kind, eModifier Mod, IEnumerable<Tuple<string, string, bool>> Params)
        {
            // The function belongs to the current Scope.Class and replaces any function there with
            // the same UniqueName. Setting Scope.Function keeps it current while the body is
            // parsed, and the rule that ends the body resets it to null.
            TFunction F = new TFunction(Name, Kind, Scope.Class) { Modifier = Mod };
            foreach (var P in Params)
            {
                TVariable Var = CF.CreateVariable(P.Item2, OpType(P.Item1));
                F.Variables.AddVariable(Var);
                F.ParamNames.Add(P.Item2);
            }
            Scope.Class.UserFunctions[F.UniqueName] = F;
            Scope.Function = F;
            return F;
        }

        /// <summary>
        /// The call order numbers the rules, so "$accept" must come first to become rule 1 and
        /// nonterminal -1. P is the parser instance the action runs on.
        /// </summary>
        static void DefineGrammar()
        {
            R("$accept", "Program EOF", P => { });
            R("Program", "StmtList", P => P.Program = new TProgram { IL = IL(P.V(1).O) });
            R("StmtList", "", P => P.SetO(new List<Instruction>()));
            // Left recursion: each reduction appends the new statement's instructions to the list
            // built so far, so statements keep their source order.
            R("StmtList", "StmtList Stmt", P => { var L = List(P.V(1).O); L.AddRange(List(P.V(2).O)); P.SetO(L); });

            // Statements; the value of a statement is a list of instructions.
            R("Stmt", "Expr ';'", P => P.SetInst(P.V(1).Op, P.Line(2)));
            R("Stmt", "Assign ';'", P => P.SetO(P.V(1).O));
            R("Stmt", "Decl ';'", P => P.SetO(P.V(1).O));
            R("Stmt", "Block", P => P.SetO(P.V(1).O));
            R("Stmt", "';'", P => P.SetO(null));
            // A statement that fails to parse, up to the next ';', adds no instructions.
            R("Stmt", "error ';'", P => P.SetO(null));
            R("Stmt", "IF '(' Expr ')' Stmt", P => P.SetInst(new TIf(P.E(3), IL(P.V(5).O), null), P.Line(1)));
            R("Stmt", "IF '(' Expr ')' Stmt ELSE Stmt", P => P.SetInst(new TIf(P.E(3), IL(P.V(5).O), IL(P.V(7).O)), P.Line(1)));
            R("Stmt", "WHILE '(' Expr ')' Stmt", P => P.SetInst(new TWhile(P.E(3), IL(P.V(5).O)), P.Line(1)));
            // OptExpr may hold a null Op, so an empty condition reaches TFor as null. An empty
            // init or step becomes an empty instruction list.
            R("Stmt", "FOR '(' ForInit ';' OptExpr ';' ForStep ')' Stmt", P => P.SetInst(new TFor(IL(P.V(3).O), (TSDFExpression)P.V(5).Op, IL(P.V(7).O), IL(P.V(9).O)), P.Line(1)));
            R("Stmt", "FOREACH '(' ForEachVar IN Expr ')' Stmt", P => P.SetInst(new TForEach(P.E(3), P.E(5), IL(P.V(7).O)), P.Line(1)));
            R("Stmt", "SWITCH '(' Expr ')' '{' Cases '}'", P =>
            {
                TSwitch Sw = new TSwitch(P.E(3));
                // Labels and bodies are added in pairs at the same index; a DEFAULT case has a
                // null label.
                foreach (var C in P.O<List<Tuple<TSDFExpression, List<Instruction>>>>(6)) { Sw.Labels.Add(C.Item1); Sw.Bodies.Add(new TInstructionList(C.Item2)); }
                P.SetInst(Sw, P.Line(1));
            });
            R("Stmt", "RETURN ';'", P => P.SetInst(new TReturn(null), P.Line(1)));
            R("Stmt", "RETURN Expr ';'", P => P.SetInst(new TReturn(P.E(2)), P.Line(1)));
            R("Stmt", "TEXT '(' Args ')' ';'", P => { P.GetVCSetting(5, 5); P.SetInst(new TText(P.O<ExpressionList>(3)), P.Line(1)); });
            R("Stmt", "IMG '(' Args ')' ';'", P => { P.GetVCSetting(5, 5); P.SetInst(new TImage(P.O<ExpressionList>(3)[0]), P.Line(1)); });
            R("Stmt", "PAGEBREAK '(' ')' ';'", P => { P.GetVCSetting(4, 4); P.SetInst(new TPageBreak(), P.Line(1)); });
            R("Stmt", "BLOCK Block", P => P.SetInst(new TBlock(null, IL(P.V(2).O)), P.Line(1)));
            R("Stmt", "BLOCK '(' Args ')' Block", P => { P.GetVCSetting(5, 5); P.SetInst(new TBlock(P.O<ExpressionList>(3), IL(P.V(5).O)), P.Line(1)); });
            // FuncHeader reduces while '{' is still the lookahead, before the body is parsed, so
            // Scope.Function is set for the body. This rule clears it and adds no instructions.
            R("Stmt", "FuncHeader Block", P => { P.O<TFunction>(1).Body = IL(P.V(2).O); P.Scope.Function = null; P.SetO(null); });
            // The class's statements become its Init list, and Scope.UserClass is reset once the
            // closing brace is read.
            R("Stmt", "ClassHeader '{' StmtList '}'", P => { P.O<TUserClass>(1).Init = IL(P.V(3).O); P.Scope.UserClass = null; P.SetO(null); });
            // The '}' here closes the brace that PropHeader opened. The finished property is
            // popped and added to the current class.
            R("Stmt", "PropHeader Accessors '}'", P => { P.AddProperty(P.Scope.Class, P.Properties.Pop()); P.SetO(null); });
            R("Block", "'{' StmtList '}'", P => P.SetO(P.V(2).O));

            R("Assign", "Postfix '=' Expr", P => P.Assignment(null));
            R("Assign", "Postfix PlusEq Expr", P => P.Assignment(eBinary.Add));
            R("Assign", "Postfix MinusEq Expr", P => P.Assignment(eBinary.Subtract));
            R("Assign", "Postfix MultiEq Expr", P => P.Assignment(eBinary.Multiply));
            R("Assign", "Postfix DivEq Expr", P => P.Assignment(eBinary.Divide));
            R("Assign", "Postfix PP", P => { P.CreateVariable(P.E(1), eOpType.otNumeric); P.SetInst(new TIncrement(P.E(1), 1), P.Line(2)); });
            R("Assign", "Postfix MM", P => { P.CreateVariable(P.E(1), eOpType.otNumeric); P.SetInst(new TIncrement(P.E(1), -1), P.Line(2)); });

            // Declarations: [modifier] type name [= value], ... ; functions, properties and classes.
            R("Mods", "", P => P.SetO(eModifier.Private));
            R("Mods", "MODIFIER", P => P.SetO(Modifier(P.S(1))));
            R("DeclStart", "Mods TYPE", P => { P.DeclModifier = P.O<eModifier>(1); P.DeclType = P.S(2); P.SetO(Tuple.Create(P.DeclModifier, P.DeclType)); });
            R("Decl", "DeclStart DeclItems", P => P.SetO(P.V(2).O));
            R("DeclItems", "DeclItem", P => P.SetO(P.V(1).O));
            R("DeclItems", "DeclItems ',' DeclItem", P => { var L = List(P.V(1).O); L.AddRange(List(P.V(3).O)); P.SetO(L); });
            // CreateVariable runs as soon as the name reduces, before any '=' and its value are
            // parsed.
            R("DeclName", "ID", P => { P.CreateVariable(P.DeclModifier, P.DeclType, P.S(1)); P.SetOp(P.GetPointer(P.S(1))); });
            R("DeclItem", "DeclName", P => P.SetO(null));
            R("DeclItem", "DeclName '=' Expr", P => { P.GetVCSetting(3, 1); P.SetInst(new TAssignment(P.E(1), P.E(3), null), P.Line(3)); });
            R("FuncHeader", "DeclStart ID '(' ParamList ')'", P =>
            {
                var D = P.O<Tuple<eModifier, string>>(1);
                // The return kind depends on the enclosing class, the type text and the function
                // name.
                P.SetO(P.NewFunction(P.S(2), ParserFunctions.GetFunctionReturnType(P.Scope.UserClass, D.Item2, P.S(2)), D.Item1, P.O<List<Tuple<string, string, bool>>>(4)));
            });
            R("ParamList", "", P => P.SetO(new List<Tuple<string, string, bool>>()));
            R("ParamList", "Params", P => P.SetO(P.V(1).O));
            R("Params", "Param", P => P.SetO(new List<Tuple<string, string, bool>> { P.O<Tuple<string, string, bool>>(1) }));
            R("Params", "Params ',' Param", P => { var L = P.O<List<Tuple<string, string, bool>>>(1); L.Add(P.O<Tuple<string, string, bool>>(3)); P.SetO(L); });
            R("Param", "TYPE ID", P => P.SetO(Tuple.Create(P.S(1), P.S(2), false)));
            R("Param", "OUT TYPE ID", P => P.SetO(Tuple.Create(P.S(2), P.S(3), true)));
            R("PropHeader", "DeclStart ID '{'", P =>
            {
                var D = P.O<Tuple<eModifier, string>>(1);
                P.Properties.Push(new TProperty(P.S(2), OpType(D.Item2)) { Modifier = D.Item1 });
            });
            R("Accessors", "Accessor", P => { });
            R("Accessors", "Accessors Accessor", P => { });
            R("Accessor", "GetHead Block", P => { P.O<TFunction>(1).Body = IL(P.V(2).O); P.Scope.Function = null; });
            R("Accessor", "SetHead Block", P => { P.O<TFunction>(1).Body = IL(P.V(2).O); P.Scope.Function = null; });
            R("GetHead", "GET", P =>
            {
                // Maps the property's type back to a type name so the getter's return kind matches
                // the property; any other type becomes "object".
                var Kind = ParserFunctions.GetFunctionReturnType(null, P.Properties.Peek().PropertyType == eOpType.otNumeric ? "double" : P.Properties.Peek().PropertyType == eOpType.otString ? "string" : P.Properties.Peek().PropertyType == eOpType.otBool ? "bool" : "object", "GET");
                P.SetO(P.NewFunction("GET", Kind, eModifier.Private, new Tuple<string, string, bool>[0]));
            });
            R("SetHead", "SET", P =>
            {
                P.SetO(P.NewFunction("SET", eFunctionReturnType.eVoid, eModifier.Private, ParserFunctions.GetSetterParam().Select(F => Tuple.Create(F.Type == eOpType.eOperation ? "object" : F.Type.ToString(), F.Name, F.IsOut))));
            });
            R("ClassHeader", "Mods CLASS ID", P =>
            {
                TUserClass C = new TUserClass(P.S(3)) { Modifier = P.O<eModifier>(1) };
                // The class is registered under its name in the parent calculation, replacing a
                // class of the same name. It becomes Scope.UserClass for the statements inside its
                // braces.
                P.MasterCLC.ParentCalc.UserClasses[C.Name] = C;
                P.Scope.UserClass = C;
                P.SetO(C);
            });

            R("ForInit", "", P => P.SetO(null));
            R("ForInit", "Assign", P => P.SetO(P.V(1).O));
            R("ForInit", "Decl", P => P.SetO(P.V(1).O));
            R("ForStep", "", P => P.SetO(null));
            R("ForStep", "Assign", P => P.SetO(P.V(1).O));
            R("OptExpr", "", P => P.SetOp(null));
            R("OptExpr", "Expr", P => P.SetOp(P.E(1)));
            R("ForEachVar", "ID", P => P.SetOp(P.GetPointer(P.S(1))));
            R("ForEachVar", "TYPE ID", P => { P.CreateVariable(eModifier.Private, P.S(1), P.S(2)); P.SetOp(P.GetPointer(P.S(2))); });
            R("Cases", "", P => P.SetO(new List<Tuple<TSDFExpression, List<Instruction>>>()));
            R("Cases", "Cases Case", P => { var L = P.O<List<Tuple<TSDFExpression, List<Instruction>>>>(1); L.Add(P.O<Tuple<TSDFExpression, List<Instruction>>>(2)); P.SetO(L); });
            R("Case", "CASE Expr ':' StmtList", P => P.SetO(Tuple.Create(P.E(2), List(P.V(4).O))));
            R("Case", "DEFAULT ':' StmtList", P => P.SetO(Tuple.Create((TSDFExpression)null, List(P.V(3).O))));

            // Expressions, from the loosest binding to the tightest.
            R("Expr", "Cond", P => { });
            R("Cond", "OrExpr", P => { });
            // The else branch is a Cond, so a ? b : c ? d : e groups as a ? b : (c ? d : e).
            R("Cond", "OrExpr '?' Expr ':' Cond", P => P.SetOp(new TConditional(P.E(1), P.E(3), P.E(5))));
            // OR and XOR share one level and group to the left: a OR b XOR c is (a OR b) XOR c.
            R("OrExpr", "OrExpr OR AndExpr", P => P.SetOp(P.Binary(eBinary.Or)));
            R("OrExpr", "OrExpr XOR AndExpr", P => P.SetOp(P.Binary(eBinary.Xor)));
            R("OrExpr", "AndExpr", P => { });
            R("AndExpr", "AndExpr AND EqExpr", P => P.SetOp(P.Binary(eBinary.And)));
            R("AndExpr", "EqExpr", P => { });
            R("EqExpr", "EqExpr EE RelExpr", P => P.SetOp(P.Binary(eBinary.Equal)));
            R("EqExpr", "EqExpr NE RelExpr", P => P.SetOp(P.Binary(eBinary.NotEqual)));
            R("EqExpr", "RelExpr", P => { });
            R("RelExpr", "RelExpr '<' AddExpr", P => P.SetOp(P.Binary(eBinary.Less)));
            R("RelExpr", "RelExpr '>' AddExpr", P => P.SetOp(P.Binary(eBinary.Greater)));
            R("RelExpr", "RelExpr LE AddExpr", P => P.SetOp(P.Binary(eBinary.LessEqual)));
            R("RelExpr", "RelExpr GE AddExpr", P => P.SetOp(P.Binary(eBinary.GreaterEqual)));
            R("RelExpr", "AddExpr", P => { });
            R("AddExpr", "AddExpr '+' MulExpr", P => P.SetOp(P.Binary(eBinary.Add)));
            R("AddExpr", "AddExpr '-' MulExpr", P => P.SetOp(P.Binary(eBinary.Subtract)));
            // '&' joins strings at the same level as + and -.
            R("AddExpr", "AddExpr '&' MulExpr", P => P.SetOp(new StrOp_Join(P.E(1), P.E(3))));
            R("AddExpr", "MulExpr", P => { });
            R("MulExpr", "MulExpr '*' Unary", P => P.SetOp(P.Binary(eBinary.Multiply)));
            R("MulExpr", "MulExpr '/' Unary", P => P.SetOp(new Divide(P.E(1), P.E(3))));
            R("MulExpr", "Unary", P => { });
            R("Unary", "'-' Unary", P => P.SetOp(new TUnaryOperation(eUnary.Negate, P.E(2))));
            R("Unary", "'+' Unary", P => P.SetOp(new TUnaryOperation(eUnary.Plus, P.E(2))));
            R("Unary", "'!' Unary", P => P.SetOp(new TUnaryOperation(eUnary.Not, P.E(2))));
            R("Unary", "PowExpr", P => { });
            // The base is a Postfix and the exponent a Unary. So a^b^c is a^(b^c), -a^2 is -(a^2),
            // and 2^-3 parses.
            R("PowExpr", "Postfix '^' Unary", P => P.SetOp(P.Binary(eBinary.Power)));
            // The bracketed form takes any Expr as the exponent, closed by '←'.
            R("PowExpr", "Postfix '↑' Expr '←'", P => P.SetOp(new TBinaryOperation(eBinary.Power, P.E(1), P.E(3))));
            R("PowExpr", "Postfix", P => { });
            R("Postfix", "Primary", P => { });
            R("Postfix", "Postfix '.' ID", P => P.SetOp(P.ReduceGetProperty(P.E(1), P.S(3))));
            R("Postfix", "Postfix '.' ID '(' Args ')'", P => P.SetOp(new GetMethod(P.E(1), P.S(3), P.O<ExpressionList>(5))));
            R("Postfix", "Postfix '[' Expr ']'", P => P.SetOp(P.ReduceGetArray(P.E(1), P.E(3))));
            R("Primary", "NUMBER", P => P.SetOp(new NumericLiteral(P.V(1).D)));
            R("Primary", "STRING", P => P.SetOp(new StringLiteral(P.S(1))));
            R("Primary", "BOOL", P => P.SetOp(new BoolLiteral(P.V(1).B)));
            R("Primary", "ID", P => P.SetOp(P.GetPointer(P.S(1))));
            R("Primary", "ID '(' Args ')'", P =>
            {
                TOperation F = ParserFunctions.GetFunction(P.Line(1), P.MasterCLC, P.S(1), P.O<ExpressionList>(3));
                if (F is CallFunction Call)
                {
                    TFunction Known;
                    // A call that comes back as CallFunction is tied to a known user function,
                    // first in the current class, then in the global scope. A call to a function
                    // declared later gets no Resolved value here.
                    if (P.Scope.UserClass != null && P.Scope.UserClass.UserFunctions.TryGetValue(Call.FunctionUniqueName, out Known)) Call.Resolved = Known;
                    else if (P.Scope.Global.UserFunctions.TryGetValue(Call.FunctionUniqueName, out Known)) Call.Resolved = Known;
                }
                P.SetOp(F);
            });
            R("Primary", "'(' Expr ')'", P => P.SetOp(new Brackets(P.E(2))));
            R("Primary", "THIS", P => P.SetOp(P.GetThisPointer()));
            R("Primary", "IO", P => P.SetOp(new IOPointer()));
            R("Primary", "NEW NewTarget '(' Args ')'", P =>
            {
                var Names = P.O<List<string>>(2);
                ExpressionList Args = P.O<ExpressionList>(4);
                TSDFExpression Call;
                // A single name becomes a call to "Name|argcount"; for example, new Foo(a, b)
                // calls "Foo|2". Dotted names start from a pointer to the first name, read the
                // middle names as fields and call the last one as a method.
                if (Names.Count == 1) Call = new CallFunction(Names[0] + "|" + Args.Count, Args);
                else
                {
                    TSDFExpression Base = (TSDFExpression)P.GetPointer(Names[0]);
                    for (int i = 1; i < Names.Count - 1; i++) Base = new GetField(Base, Names[i], false);
                    Call = new GetMethod(Base, Names[Names.Count - 1], Args);
                }
                P.SetOp(ParserFunctions.GetInitializer(Call, P.MasterCLC.ParentCalc));
            });
            R("NewTarget", "ID", P => P.SetO(new List<string> { P.S(1) }));
            R("NewTarget", "NewTarget '.' ID", P => { var L = P.O<List<string>>(1); L.Add(P.S(3)); P.SetO(L); });
            R("Args", "", P => P.SetO(new ExpressionList()));
            R("Args", "ArgList", P => P.SetO(P.V(1).O));
            R("ArgList", "Arg", P => P.SetO(new ExpressionList { P.E(1) }));
            R("ArgList", "ArgList ',' Arg", P => { var L = P.O<ExpressionList>(1); L.Add(P.E(3)); P.SetO(L); });
            R("Arg", "Expr", P => { });
            // An OUT argument passes its target to CreateVariable as object type, then wraps it.
            R("Arg", "OUT Postfix", P => { P.CreateVariable(P.E(2), eOpType.otObject); P.SetOp(new TOutArgument(P.E(2))); });
        }
    }
}
