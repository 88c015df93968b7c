/*
 * Runs a table-driven LALR(1) shift-reduce parse over the tokens the lexer reads from an
 * ExtendedTextBox, and fills the calculation's variables and program as it goes. Parse drives the
 * loop. For each state, its table maps the lookahead to a positive state to shift to or a negative
 * rule to reduce, and a subclass's DoAction runs the semantic action of each reduced rule. Three
 * stacks are kept in step: states, semantic values, and the source tokens each symbol covers.
 * Names not yet declared get placeholder pointers, which Finish resolves after parsing. Syntax
 * errors and exceptions from actions are recorded, and the parser recovers by skipping to the next
 * ';'.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using Equations4;
using ControlsLibrary;
using System.Linq;

namespace Parser
{
    public abstract class ShiftReduceParser
    {
        protected abstract void Initialize();

        protected abstract void DoAction(int actionNumber);

        protected abstract string TerminalToString(int terminal);

        /// <summary>
        /// Returns the second entry from the top of the value stack. While DoAction runs, the
        /// rule's right-hand side is still on the stack, so this is its next-to-last symbol.
        /// </summary>
        public TOperation DotExpression
        {
            get { return ValueStack[ValueStack.Depth - 2].Op; }
        }

        public TMasterCLC MasterCLC;
        public TProgram Program;
        public List<TError> Errors = new List<TError>();
        protected TVCSetting VCSetting;
        protected string VC_ID;
        public TLexer Lexer;
        private ExtendedTextBox ETB;

        /// <summary>
        /// Holds placeholder pointers for names that matched no variable or property when first
        /// seen, keyed by the pointer itself. AddProperty binds some of them early, and
        /// NotifyUnknownVars settles the rest once parsing ends.
        /// </summary>
        private Dictionary<VarPointer, TUnknownVar> UnknownVars = new Dictionary<VarPointer, TUnknownVar>();
        /// <summary>
        /// Maps pointers that had no variable to the type CreateVariable recorded for them.
        /// NotifyUnknownVars uses that type to create the variable when no declaration turns up.
        /// </summary>
        private Dictionary<VarPointer, eOpType> KnownVars = new Dictionary<VarPointer, eOpType>();
        protected ParserScopes Scope = new ParserScopes();

        /* Parse state variables. */
        protected ValueType CurrentSemanticValue;
        /// <summary>
        /// Holds the lookahead most recently fetched in Parse; error recovery starts skipping from
        /// it.
        /// </summary>
        protected int LastToken;
        /// <summary>
        /// Zero means no lookahead is held, and Parse then fetches one from the lexer. Shift resets
        /// it to zero except at end of file, so the EOF token stays as lookahead.
        /// </summary>
        protected int NextToken;
        private PushdownPrefixState<State> StateStack = new PushdownPrefixState<State>();
        private State FsaState;
        private int errorToken;
        private int endOfFileToken;
        private string[] nonTerminals;
        private State[] states;
        private Rule[] rules;
        /// <summary>
        /// Set on each Parse. When false, the CreateVariable overloads that take a pointer or a
        /// declared type add no variables and record no types.
        /// </summary>
        private bool CanCreateVariable = false;
        /// <summary>
        /// Stays 0 while parsing continues. Accept sets it to 1 and Abort to -1; the loop stops
        /// after the reduce in which either was called and reports success only for 1.
        /// </summary>
        private int CompilingResult = 0;
        protected PushdownPrefixState<ValueType> ValueStack = new PushdownPrefixState<ValueType>();
        /// <summary>
        /// Holds one list of source tokens per stack symbol. A reduce joins the lists of the
        /// symbols it replaces, so each nonterminal knows the tokens it spans; these give error
        /// ranges and the locations of unknown names.
        /// </summary>
        protected PushdownPrefixState<List<Token>> TokenListStack = new PushdownPrefixState<List<Token>>();

        protected ShiftReduceParser(TLexer _Lexer)
        {
            Lexer = _Lexer;
        }

        protected void InitRules(Rule[] rules)
        {
            this.rules = rules;
        }

        protected void InitStates(State[] states)
        {
            this.states = states;
        }

        protected void InitStateTable(int size)
        {
            this.states = new State[size];
        }

        protected void InitSpecialTokens(int err, int end)
        {
            errorToken = err;
            endOfFileToken = end;
        }

        protected void InitNonTerminals(string[] names)
        {
            this.nonTerminals = names;
        }

        /// <summary>
        /// Clears the calculation's properties, user functions and classes and this parser's
        /// bookkeeping, and primes the lexer from the text box. It then loops until the accepting
        /// rule is reduced, an action calls Accept or Abort, or error recovery gives up. It returns
        /// true only if parsing ended well and no error was recorded, including unknown-variable
        /// errors found at the end.
        /// </summary>
        public bool Parse(ExtendedTextBox _ETB, TMasterCLC _MasterCLC, bool CheckParamsCount, bool _CreateVariable)
        {
            this.Initialize();
            this.ETB = _ETB;
            this.MasterCLC = _MasterCLC;
            this.MasterCLC.ParentCalc.Properties.Clear();
            this.MasterCLC.ParentCalc.UserFunctions.Clear();
            this.MasterCLC.ParentCalc.UserClasses.Clear();
            Errors.Clear();
            Scope.Reset(MasterCLC.ParentCalc);
            this.UnknownVars.Clear();
            this.KnownVars.Clear();
            // This is a static member, so the setting is shared beyond this parser instance.
            ParserFunctions.CheckParamCount = CheckParamsCount;
            CanCreateVariable = _CreateVariable;
            CompilingResult = 0;

            Lexer.ReadTokens(ETB);
            NextToken = 0;
            FsaState = states[0];

            Errors.Clear();
            StateStack.Clear();
            StateStack.Push(FsaState);
            TokenListStack.Clear();
            TokenListStack.Push(new List<Token>());
            ValueStack.Clear();
            // The bottom value entry pairs with the start state, so the value and state stacks
            // start at equal depth.
            ValueStack.Push(CurrentSemanticValue);

            while (true)
            {
                // A state without a table acts on its default action and reads no lookahead.
                // Otherwise, a token listed in the table overrides the default; an unlisted token
                // falls back to it, and the default is 0 (an error) unless the state was built
                // with one.
                int ruleNumber = FsaState.defaultAction;
                if (FsaState.ParserTable != null)
                {
                    if (NextToken == 0)
                    {
                        NextToken = Lexer.GetNextToken();
                        LastToken = NextToken;
                    }
                    if (FsaState.ParserTable.ContainsKey(NextToken))
                    {
                        ruleNumber = FsaState.ParserTable[NextToken];
                    }
                }
                // A positive number shifts to that state index, zero is a syntax error, and a
                // negative number reduces by the negated rule number.
                if (ruleNumber > 0)
                {
                    Shift(ruleNumber);
                }
                // When recovery succeeds, ruleNumber stays 0, so the loop starts again from the
                // recovered state with the skipped-to lookahead.
                if (ruleNumber == 0 && ErrorRecovery("") != true)
                {
                    return Finish(false);
                }
                if (ruleNumber < 0)
                {
                    try
                    {
                        Reduce(-ruleNumber);
                        // Checked straight after the reduce, so an Accept or Abort called in the
                        // rule's action ends the parse at once.
                        if (CompilingResult != 0) return Finish(CompilingResult == 1);
                        // Reducing rule 1 counts as acceptance.
                        if (ruleNumber == -1) return Finish(true);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions thrown by semantic actions, such as the type errors from
                        // CreateVariable, become recorded errors with this prefix. They then go
                        // through the same recovery as syntax errors.
                        if (ErrorRecovery("Compiler error: " + ex.Message)) continue;
                        return Finish(false);
                    }
                }
            }
        }

        /// <summary>
        /// Unknown names are resolved before the result is computed, so their errors count against
        /// success. The program is handed to the calculation even when parsing failed.
        /// </summary>
        private bool Finish(bool Result)
        {
            NotifyUnknownVars();
            MasterCLC.ParentCalc.Program = Program;
            return (Result && Errors.Count == 0);
        }

        /// <summary>
        /// Looks up each unresolved name in order: the function it appeared in, then its class,
        /// then global variables, then global properties. If none matches but KnownVars holds a
        /// type for the pointer, a variable made by CF.CreateVariable from the name and that type
        /// is added to the innermost of those scopes. Otherwise an 'Unknown variable' error
        /// covering the name's tokens is added.
        /// </summary>
        private void NotifyUnknownVars()
        {
            foreach (TUnknownVar UV in this.UnknownVars.Values)
            {
                eOpType AssumedType;
                TVarScope VS;
                TVariable V;
                TProperty P;
                if (UV.Function != null && UV.Function.Variables.TryGetValue(UV.VarName, out V)) UV.VP.SetVariable(V, UV.Function);
                else if (UV.Class != null && UV.Class.Variables.TryGetValue(UV.VarName, out V)) UV.VP.SetVariable(V, UV.Class);
                else if (Scope.Global.Variables.TryGetValue(UV.VarName, out V)) UV.VP.SetVariable(V, Scope.Global);
                else if (Scope.Global.Properties.TryGetValue(UV.VarName, out P)) UV.VP.SetProperty(P, Scope.Global);
                else if (KnownVars.TryGetValue(UV.VP, out AssumedType))
                {
                    // This is the innermost scope recorded when the name was first seen: the
                    // function, else the class, else global.
                    VS = UV.Function ?? (TVarScope)UV.Class ?? Scope.Global;
                    V = CF.CreateVariable(UV.VarName, AssumedType);
                    VS.Variables.AddVariable(V);
                    UV.VP.SetVariable(V, VS);
                }
                else   Errors.Add(new TError("Unknown variable '" + UV.VarName + "' !", UV.Start, UV.End, new LexLocation(UV.Start, UV.End)));
            }
        }

        protected void Accept()
        {
            this.CompilingResult = 1;
        }

        protected void Abort()
        {
            this.CompilingResult = -1;
        }

        /// <summary>
        /// Index counts back from the top of the value stack, where 1 is the last symbol. Returns
        /// iLine of that entry's token end plus one, so the entry must hold a Token.
        /// </summary>
        internal int GetCodeLine(int Index)
        {
            return this.ValueStack[this.ValueStack.Depth - Index].Token.End.iLine + 1;
        }

        internal void CreateVariable(TOperation Op1, TOperation Op2, eOpType VariableType)
        {
            CreateVariable(Op1, VariableType);
            CreateVariable(Op2, VariableType);
        }

        /// <summary>
        /// Chooses the type from the right expression's return type, testing numeric, then string,
        /// then bool. Any other return type records nothing.
        /// </summary>
        internal void CreateVariable(TSDFExpression Left, TSDFExpression Right)
        {
            if (CF.IsNumericType(Right.ReturnType))
            {
                CreateVariable(Left, eOpType.otNumeric);
            }
            else if (CF.IsStringType(Right.ReturnType))
            {
                CreateVariable(Left, eOpType.otString);
            }
            else if (Right.ReturnType == typeof(bool))
            {
                CreateVariable(Left, eOpType.otBool);
            }
        }

        /// <summary>
        /// Only VarPointer operands count. An existing variable must already have the requested
        /// type, unless that type is otNone or otObject; otherwise an exception is thrown. A
        /// pointer with no variable gets its type noted in KnownVars, and a later call for the same
        /// pointer overwrites it.
        /// </summary>
        internal void CreateVariable(TOperation Op, eOpType VariableType)
        {
            if (CanCreateVariable && Op is VarPointer)
            {
                VarPointer VP = Op as VarPointer;
                if (VP.Variable != null)
                {
                    if (VariableType != eOpType.otNone && VariableType != eOpType.otObject && VP.Variable.VariableType != VariableType)
                    {
                        throw new Exception("Variable \"" + VP.Variable.Name + "\" is not valid type!");
                    }
                }
                else KnownVars[VP] = VariableType;
            }
        }

        /// <summary>
        /// Handles a declaration. Text between a '&lt;' that is not the first character and a
        /// trailing '&gt;' is split on commas and cut from the type name. Example:
        /// "double&lt;a,2&gt;" has '&lt;' at index 6, so the substring from 7 of length 11-6-2=3 is
        /// "a,2", giving args ["a","2"] and Type "double". The type name is matched in any case.
        /// </summary>
        internal void CreateVariable(eModifier Modifier, string Type, string Name)
        {
            if (CanCreateVariable)
            {
                int index;
                string[] args = null;
                index = Type.IndexOf('<');
                if (index > 0 && Type[Type.Length - 1] == '>')
                {
                    args = Type.Substring(index + 1, Type.Length - index - 2).Split(new char[] { ',' });
                    Type = Type.Substring(0, index);
                }

                TVariable Var = null, Last;
                // Last is the variable of the same name already in the innermost scope, or null.
                this.Scope.Peek.Variables.TryGetValue(Name, out Last);
                switch (Type.ToUpper())
                {
                    case "DOUBLE":
                        // A plain double redeclared over a numeric variable keeps the old one. A
                        // unit-qualified declaration always makes a new variable, which needs both
                        // a unit and a precision argument; AddVariable gives its unit and precision
                        // to the old object of the same name, which stays.
                        if (args == null && Last != null && Last.VariableType == eOpType.otNumeric) break;
                        if (args == null)
                            Var = new TDouble(Name);
                        else
                        {
                            TUnit U;
                            if (Equations4.UnitParser.UnitParser.Parse(args[0], out U))
                                Var = new TDouble(Name) { Unit = U, Precision = Convert.ToInt32(args[1]) };
                            else
                                throw new Exception("Unknow unit '" + args[0] + "' !");
                        }
                        break;
                    case "STRING":
                        // An existing variable of the same kind is kept: Var stays null and
                        // nothing is added.
                        if (Last == null || Last.VariableType != eOpType.otString)
                            Var = new TString(Name);
                        break;
                    case "BOOL":
                        if (Last == null || Last.VariableType != eOpType.otBool)
                            Var = new TBoolean(Name);
                        break;
                    case "OBJECT":
                        // An existing object, static object or class variable all satisfy an
                        // OBJECT declaration.
                        if (Last == null || (Last.VariableType != eOpType.otObject && Last.VariableType != eOpType.otStaticObject && Last.VariableType != eOpType.otClass))
                            Var = new TObject(Name);
                        break;
                    case "BOOL[]":
                    case "DOUBLE[]":
                    case "STRING[]":
                    case "OBJECT[]":
                        // Every array declaration makes a TObject. An existing object or class
                        // variable is kept, but an existing static object is replaced.
                        if (Last == null || (Last.VariableType != eOpType.otObject && Last.VariableType != eOpType.otClass))
                            Var = new TObject(Name);
                        break;
                    default:
                        throw new Exception("Unknown variable type \"" + Type.ToUpper() + "\" !");
                }
                if (Var != null)
                {
                    Var.Modifier = Modifier;
                    // A replacing variable inherits the old one's description and ESA_ID. A new
                    // name gets a single empty description line and an empty ESA_ID.
                    Var.Description = Last != null ? Last.Description : new string[] { "" };
                    Var.ESA_ID = Last != null ? Last.ESA_ID : "";
                    this.Scope.Peek.Variables.AddVariable(Var);
                }
            }
        }

        /// <summary>
        /// Finds the visual component that the key token's text range belongs to and loads its
        /// settings, or new default settings when there is none. KeyIndex counts back from the
        /// value-stack top; when it is zero or less, the last token of the top token list is the
        /// key. The other tokens among the top Depth entries have their VC_ID cleared, so only the
        /// key shows the ID.
        /// </summary>
        internal void GetVCSetting(int Depth, int KeyIndex)
        {
            Token k = KeyIndex > 0 ? ValueStack[ValueStack.Depth - KeyIndex].Token : TokenListStack.TopElement()[TokenListStack.TopElement().Count - 1];
            for (int i = 1; i <= Depth; i++) if (i != KeyIndex && ValueStack[ValueStack.Depth - i].Token != null) ValueStack[ValueStack.Depth - i].Token.VC_ID = "";
            VC_ID = k.VC_ID = new Range(ETB, k.Start, k.End).GetVC_ID(true);
            VisualComponent VC;
            if (MasterCLC.ParentCalc.VisualComponents.TryGetValue(VC_ID, out VC)) VCSetting = VC.Settings;
            else VCSetting = new TVCSetting();
        }

        /// <summary>
        /// If global variable doesn'nt exists, create a null pointer, for future initialization of the variable.
        /// If variable exists, create a valid VaraiblePointer
        /// If ID is language construct like "Math", "Tools", etc., create specific pointer.
        /// </summary>
        /// <param name="ID">Variable ID</param>
        /// <returns>Variable pointer</returns>
        internal TOperation GetPointer(string ID)
        {
            // Known static type names are checked first and matched exactly; the built-in names
            // below match in any case.
            if (StaticObject.KnownTypes.Contains(ID))
            {
                return new StaticObject(ID);
            }
            switch (ID.ToUpper())
            {
                case "DB":
                    return new CalculationPointer("DB");
                case "IO":
                    return new CalculationPointer("IO");
                case "EWN":
                    return new CalculationPointer("EWN");
                case "DIALOG":
                    return new CalculationPointer("Dialog");
                case "LINQ":
                    return new BuiltInObjectPointer(this.MasterCLC, "LINQ");
                case "MATH":
                    return new BuiltInObjectPointer(this.MasterCLC, "MATH");
                case "TOOLS":
                    return new BuiltInObjectPointer(this.MasterCLC, "TOOLS");
                case "CONCRETE":
                    return new BuiltInObjectPointer(this.MasterCLC, "CONCRETE");
                case "EUROCODE":
                    return new BuiltInObjectPointer(this.MasterCLC, "EUROCODE");
                case "SENMODIFICATOR":
                    return new BuiltInObjectPointer(this.MasterCLC, "SENMODIFICATOR");
                case "STEELSECTIONS":
                    return new BuiltInObjectPointer(this.MasterCLC, "STEELSECTIONS");

                default:
                    VarPointer VP;

                    //1. Ако променливата съществува в текущия скоуп, то той е или Global, Function или Class
                    if (TryGetPointer(ID, Scope.Peek, out VP)) return VP;

                    //2. Ако сме във функция на метод на класове.
                    if (Scope.Function != null && Scope.UserClass != null && TryGetPointer(ID, Scope.UserClass, out VP)) return VP;

                    //3. Ако дотук все още не се конвертира към валиден pointer, създаваме непроинициализиран, за загодни времена.
                    VP = new VarPointer(null, null, null);
                    // The first token of the current token list gives the range reported if the
                    // name is never resolved.
                    Token T = TokenListStack.TopElement()[0];
                    // The current class and function are stored with the placeholder so that later
                    // resolution searches those scopes.
                    UnknownVars[VP] = new TUnknownVar(ID, VP, this.Scope.UserClass, this.Scope.Function, T.Start, T.End);
                    return VP;
            }

        }

        internal ThisPointer GetThisPointer()
        {
            // Inside a user class, the pointer is scoped to the class; anywhere else, to the
            // calculation.
            return new ThisPointer(Scope.UserClass != null ? eScope.scUserClass : eScope.scCalc);
        }

        /// <summary>
        /// Moves the accessor functions stored under "SET|1" and "GET|0" out of the class's user
        /// functions into the property, renamed to the property's name. It then binds any
        /// placeholder pointers from that class with the same name to the property, so uses parsed
        /// before the declaration resolve.
        /// </summary>
        internal void AddProperty(TClass Class, TProperty P)
        {
            if (Class.UserFunctions.TryGetValue("SET|1", out P.Setter))
            {
                P.Setter.Name = P.Name;
                Class.UserFunctions.Remove("SET|1");
            }
            if (Class.UserFunctions.TryGetValue("GET|0", out P.Getter))
            {
                P.Getter.Name = P.Name;
                Class.UserFunctions.Remove("GET|0");
            }
            Class.Properties.Add(P.Name, P);
            // ToArray takes a snapshot, so entries can be removed from UnknownVars inside the
            // loop.
            foreach (TUnknownVar UV in UnknownVars.Values.Where(uv => uv.Class == Class && uv.VarName == P.Name).ToArray())
            {
                UV.VP.SetProperty(P, Class);
                UnknownVars.Remove(UV.VP);
            }
        }

        /// <summary>
        /// A variable wins over a property of the same name. Properties are searched only when the
        /// scope is a TClass, and a null scope finds nothing.
        /// </summary>
        private bool TryGetPointer(string ID, TVarScope VS, out VarPointer VP)
        {
            if (VS != null)
            {
                TVariable V;
                if (VS.Variables.TryGetValue(ID, out V))
                {
                    VP = new VarPointer(V, null, VS);
                    return true;
                }
                TProperty P;
                if (VS is TClass && (VS as TClass).Properties.TryGetValue(ID, out P))
                {
                    VP = new VarPointer(null, P, VS);
                    return true;
                }
            }
            VP = null;
            return false;
        }

        /// <summary>
        /// Pushes the lexer's current value and token along with the new state, so all three stacks
        /// grow by one.
        /// </summary>
        private void Shift(int stateIndex)
        {
            this.FsaState = states[stateIndex];

            ValueStack.Push(Lexer.TokenValue);
            TokenListStack.Push(new List<Token>() { Lexer.CurrentToken });
            StateStack.Push(FsaState);

            // The EOF lookahead is kept, so no token is requested past the end of input.
            if (NextToken != endOfFileToken)
            {
                NextToken = 0;
            }
        }

        /// <summary>
        /// Runs the rule's action while its right-hand side is still on the state and value stacks,
        /// so actions can read their operands by offset from the top. Only afterwards are the
        /// states and values popped and the goto state pushed with the new value.
        /// </summary>
        private void Reduce(int ruleNumber)
        {
            DisplayRule(ruleNumber);

            Rule rule = rules[ruleNumber];
            // For a rule with symbols, the new value starts as a copy of the last symbol's value
            // (ValueType is a struct); an empty rule starts from a default ValueType.
            this.CurrentSemanticValue = (rule.RightHandSide.Length != 1) ? ((rule.RightHandSide.Length != 0) ? ValueStack.TopElement() : new ValueType()) : ValueStack.TopElement();
            List<Token> TL = new List<Token>();
            List<List<Token>> Parts = new List<List<Token>>();
            // Lists come off the top, so the merged list holds the last symbol's tokens first.
            // Example: for "a + b", TL is [b, +, a]. This is why ErrorRecovery takes the start
            // from TL's last element and the end from its first.
            for (int i = 0; i < rule.RightHandSide.Length; i++)
            {
                TL.AddRange(TokenListStack.TopElement());
                Parts.Add(TokenListStack.TopElement());
                TokenListStack.Pop();
            }
            TokenListStack.Push(TL);
            try
            {
                DoAction(ruleNumber);
            }
            catch
            {
                // The stack gets back one list per right-hand side symbol, as the state stack has;
                // the merged list stays on top, so the error spans the whole command.
                TokenListStack.Pop();
                for (int i = Parts.Count - 1; i > 0; i--) TokenListStack.Push(Parts[i]);
                if (Parts.Count > 0) TokenListStack.Push(TL);
                throw;
            }

            for (int i = 0; i < rule.RightHandSide.Length; i++)
            {
                StateStack.Pop();
                ValueStack.Pop();
            }

            FsaState = StateStack.TopElement();

            if (FsaState.Goto.ContainsKey(rule.LeftHandSide))
            {
                FsaState = states[FsaState.Goto[rule.LeftHandSide]];
            }

            StateStack.Push(FsaState);
            ValueStack.Push(CurrentSemanticValue);
        }

        /// <summary>
        /// A member access on an IOPointer appends ".ID" to its path and returns the same object;
        /// any other parent is wrapped in a GetField.
        /// </summary>
        protected TSDFExpression ReduceGetProperty(TSDFExpression Parent, string ID)
        {
            if (Parent is IOPointer)
            {
                (Parent as IOPointer).AddPath("." + ID);
                return Parent;
            }

            return new GetField(Parent, ID, false);
        }

        /// <summary>
        /// Only a numeric literal index extends an IOPointer path, so an index of 2 appends "[2]".
        /// Any other combination builds an ArrayPointer.
        /// </summary>
        protected TSDFExpression ReduceGetArray(TSDFExpression Parent, TSDFExpression Index)
        {
            if (Parent is IOPointer && Index is NumericLiteral)
            {
                (Parent as IOPointer).AddPath("[" + Convert.ToInt32(Index.Result).ToString("0") + "]");
                return Parent;
            }

            return new ArrayPointer(Parent, Index);
        }

        /// <summary>
        /// Builds a message such as "Syntax error, unexpected X, expecting A, or B". The expected
        /// terminals are listed only when the state's table has fewer than ten entries.
        /// </summary>
        private string ErrorMessage()
        {
            StringBuilder msg = new StringBuilder();

            msg.AppendFormat("Syntax error, unexpected {0}", TerminalToString(NextToken));

            if (FsaState.ParserTable != null && FsaState.ParserTable.Count < 10)
            {
                bool first = true;
                foreach (int terminal in FsaState.ParserTable.Keys)
                {
                    if (first)
                    {
                        msg.Append(", expecting ");
                    }
                    else
                    {
                        msg.Append(", or ");
                    }

                    msg.Append(TerminalToString(terminal));

                    first = false;
                }
            }

            return msg.ToString();
        }

        /// <summary>
        /// Records an error covering the current top token list, or position (0,0) when it is
        /// empty. It then pops states until one can shift the error token, shifts it, and discards
        /// input up to the next ';' or end of file. Returns false at end of file or when no state
        /// accepts the error token, and the parse then ends.
        /// </summary>
        private bool ErrorRecovery(string Message)
        {
            if (Message == "") Message = ErrorMessage();
            List<Token> TL = this.TokenListStack.IsEmpty ? new List<Token>() : this.TokenListStack.TopElement();
            Errors.Add(new TError(Message, TL.Count > 0 ? TL[TL.Count - 1].Start : new Place(0, 0), TL.Count > 0 ? TL[0].End : new Place(0, 0), Lexer.TokenLocation));
            if (NextToken == Convert.ToInt32(Tokens.EOF)) return false;

            if (!FindErrorRecoveryState()) return false;

            ShiftErrorToken();
            // Skipping starts from the last lookahead read. The ';' it stops at stays as the next
            // token, so the grammar can shift it after the error token.
            NextToken = LastToken;
            while (NextToken != Convert.ToInt32(Tokens.EOF) && NextToken != Convert.ToInt32(';')) NextToken = Lexer.GetNextToken();
            // The error's command range is stretched to the ';' or end of file where skipping
            // stopped.
            Errors[Errors.Count - 1].CmdEnd = Lexer.TokenLocation.End;
            return true;
        }

        /// <summary>
        /// Shift would zero NextToken, so the real lookahead is saved and restored around shifting
        /// the error token.
        /// </summary>
        private void ShiftErrorToken()
        {
            int temp = NextToken;
            NextToken = errorToken;
            Shift(FsaState.ParserTable[NextToken]);
            NextToken = temp;
        }

        /// <summary>
        /// The current state is tested before anything is popped. The state, value and token-list
        /// stacks are popped together, the token list only while one remains. Returns false once
        /// the state stack is empty.
        /// </summary>
        private bool FindErrorRecoveryState()
        {
            while (true)
            {
                if (FsaState.ParserTable != null && FsaState.ParserTable.ContainsKey(errorToken) && FsaState.ParserTable[errorToken] > 0)
                    return true;
                StateStack.Pop();
                ValueStack.Pop();
                if (!TokenListStack.IsEmpty) TokenListStack.Pop();
                DisplayStack();
                if (StateStack.IsEmpty)
                    return false;
                FsaState = StateStack.TopElement();
            }
        }

        private void DisplayStack()
        {
            for (int i = 0; i < StateStack.Depth; i++)
            {
            }
        }

        private void DisplayRule(int ruleNumber)
        {
            DisplayProduction(rules[ruleNumber]);
        }

        private void DisplayProduction(Rule rule)
        {
            if (rule.RightHandSide.Length != 0)
            {
                foreach (int symbol in rule.RightHandSide)
                {
                }
            }
        }

        private string SymbolToString(int symbol)
        {
            // Negative symbols are nonterminals: -1 maps to nonTerminals[0], -2 to
            // nonTerminals[1].
            if (symbol < 0) 
                return nonTerminals[-symbol - 1];
            return TerminalToString(symbol);
        }

        /// <summary>
        /// Control characters are shown as their quoted escape sequences, so a newline becomes
        /// '\n'. Any other character is quoted as it is, using the invariant culture.
        /// </summary>
        protected static string CharToString(char input)
        {
            switch (input)
            {
                case '\a':
                    return @"'\a'";
                case '\b':
                    return @"'\b'";
                case '\f':
                    return @"'\f'";
                case '\n':
                    return @"'\n'";
                case '\r':
                    return @"'\r'";
                case '\t':
                    return @"'\t'";
                case '\v':
                    return @"'\v'";
                case '\0':
                    return @"'\0'";
                default:
                    return String.Format(CultureInfo.InvariantCulture, "'{0}'", input);
            }
        }
    }
}
