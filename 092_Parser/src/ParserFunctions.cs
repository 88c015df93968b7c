/*
 * Turns parsed source constructs into the operation tree and back into formatted text. GetFunction
 * maps a called name, compared without regard to case, to a built-in operation node after checking
 * its argument count with CheckParams. Any name it does not know becomes a CallFunction keyed by
 * "name|count", which GetInitializer later splits back into a name. Unit arguments must be string
 * literals, and GetUnitFromParam parses them while the tree is being built. GetReformatedCode
 * pretty-prints a token list with a running indent depth, and ProcessBrackets walks a finished
 * calculation to decide which bracket nodes must be drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Equations4;
using Equations4.UnitParser;
using Parser;

namespace Parser
{
    public static class ParserFunctions
    {
        /// <summary>
        /// Process-wide static switch read by CheckParams; while it is false every arity check in
        /// GetFunction is skipped, for every caller at once.
        /// </summary>
        public static bool CheckParamCount = true;

        /// <summary>
        /// Maps a declared type name, compared after ToUpper, to a return kind; OBJECT and OBJECT[]
        /// give the same kind, and any name outside the listed cases throws.
        /// </summary>
        public static eFunctionReturnType GetFunctionReturnType(TUserClass Class, string Type, string ID)
        {
            switch (Type.ToUpper())
            {
                case "DOUBLE":
                    return eFunctionReturnType.eVar_double;
                case "STRING":
                    return eFunctionReturnType.eVar_string;
                case "BOOL":
                    return eFunctionReturnType.eVar_bool;
                case "OBJECT":
                    return eFunctionReturnType.eVar_object;
                case "OBJECT[]":
                    return eFunctionReturnType.eVar_object;
                case "VOID":
                    // A VOID member is a constructor only when a class is given and ID equals its
                    // name under ordinal comparison: "Point" in class Point gives eConstructor,
                    // "point" falls through to eVoid.
                    if (Class != null && ID == Class.Name) return eFunctionReturnType.eConstructor;
                    break;
                default:
                    throw new Exception("Unknown eFunctionReturnType \"" + Type.ToUpper() + "\" !");
            }
            return eFunctionReturnType.eVoid;
        }

        /// <summary>
        /// Each known case checks arity with CheckParams first and only then builds its node, so a
        /// wrong count fails before any node is made; unknown names become a CallFunction whose key
        /// joins the original-case ID and the argument count, e.g. Foo(a, b) gives "Foo|2", so
        /// calls that differ only in argument count get different keys.
        /// </summary>
        public static TOperation GetFunction(int CodeLine, TMasterCLC MasterCLC, string ID, ExpressionList Params)
        {
            switch (ID.ToUpper())
            {
                case "BOOKMARK":
                    {
                        CheckParams(ID, Params, 1, 1);
                        // The bookmark name is evaluated now with GetResult(null), so it is fixed
                        // when the node is built rather than when the program runs.
                        string arg = Params[0].GetResult(null).ToString();
                        return new BookMark(CodeLine, arg);
                    }
                case "CONTINUE":
                    CheckParams(ID, Params, 0, 0);
                    return new SetFlag(CodeLine, eInstFlag.eContinue);
                case "CLEARRESULTS":
                    CheckParams(ID, Params, 1, 1);
                    return new OE_ClearResults(Params[0]);
                case "CUNIT":
                    {
                        // Params[1] is the target unit and the optional Params[2] the source unit;
                        // with no source, an empty dimension with coefficient 1 is used, and the
                        // factor passed on is From.Coef / To.Coef, e.g. a source coefficient of
                        // 1000 and a target of 1 give 1000.
                        CheckParams(ID, Params, 2, 3);
                        TUnit To = GetUnitFromParam(Params[1]);
                        TUnit From;

                        if (Params.Count == 3) From = GetUnitFromParam(Params[2]);
                        else From = new TUnit(SIUnit.Empty, 1, "");

                        return new NumOpConvertUnits(Params[0], From.Dim, To.Dim, From.Coef / To.Coef);
                    }
                case "LOADDLL":
                    {
                        CheckParams(ID, Params, 1, 1);
                        // Only a StringLiteral or StrOp_Join node is accepted as the path, so a
                        // variable or any other computed expression is rejected while parsing.
                        if (Params[0] is StringLiteral || Params[0] is StrOp_Join)
                            return new OE_DLL(Params[0]);
                        else
                            throw new Exception("Path to the ExternCLC must be constant!");

                    }
                case "LOADEXTERNCLC":
                    {
                        CheckParams(ID, Params, 1, 2);
                        if (Params[0] is StringLiteral || Params[0] is StrOp_Join)
                        {
                            // The optional second argument must itself be a BoolLiteral, so a
                            // variable or computed bool is rejected while parsing.
                            if (Params.Count > 1 && !(Params[1] is BoolLiteral))
                            {
                                 throw new Exception("Synchronize styles parameter must be constant!");
                            }
                            return new OE_Calculation(Params, MasterCLC, MasterCLC.ParentCalc);
                        }
                        else
                            throw new Exception("Path to the ExternCLC must be constant!");
                    }
                case "LOWINDEX":
                    CheckParams(ID, Params, 1, 1);
                    return new StrOp_LowIndex(Params[0]);
                case "UPINDEX":
                    CheckParams(ID, Params, 1, 1);
                    return new StrOp_UpIndex(Params[0]);
                case "BREAK":
                    CheckParams(ID, Params, 0, 0);
                    return new SetFlag(CodeLine, eInstFlag.eBreak);
                case "POWER":
                    CheckParams(ID, Params, 2, 2);
                    return new NumOpPOWER(Params);
                case "ROUND":
                    // With three arguments, the third is a unit string whose coefficient is handed
                    // to NumOpROUND; with one or two arguments the coefficient is 1.
                    CheckParams(ID, Params, 1, 3);
                    if (Params.Count == 3)
                    {
                        TUnit u = GetUnitFromParam(Params[2]);
                        return new NumOpROUND(Params, u.Coef);
                    }
                    else
                        return new NumOpROUND(Params, 1);
                case "ARCTG":
                    CheckParams(ID, Params, 1, 2);
                    return new NumOpARCTAN(Params);
                case "SQRT":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpSQRT(Params);
                case "FLOOR":
                    CheckParams(ID, Params, 1, 2);
                    return new NumOpFLOOR(Params);
                case "EXIT":
                    CheckParams(ID, Params, 0, 0);
                    return new SetFlag(CodeLine, eInstFlag.eExit);
                case "ISNAN":
                    CheckParams(ID, Params, 1, 1);
                    return new BoolOpISNAN(Params);
                case "SORT":
                    CheckParams(ID, Params, 2, 3);
                    return new OE_Sort(Params);
                case "SINH":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpSINH(Params);
                case "COSH":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpCOSH(Params);
                case "COTG":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpCOTG(Params);
                case "RESTART":
                    CheckParams(ID, Params, 0, 0);
                    return new SetFlag(CodeLine, eInstFlag.eRestart);
                case "RENAMEVAR":
                    {
                        CheckParams(ID, Params, 1, 2);
                        // The target must be a plain variable pointer with no property part; when
                        // no new name is given, the variable's current name is used as a
                        // StringLiteral.
                        if (!(Params[0] is VarPointer)) throw new Exception("First parameter must be variable pointer!");
                        if ((Params[0] as VarPointer).Property != null) throw new Exception("Unable to rename property!");

                        TSDFExpression newName = Params.Count > 1 ? Params[1] 
                            : new StringLiteral((Params[0] as VarPointer).Variable.Name);
                        OE_RenameVariable re = new OE_RenameVariable(Params[0] as VarPointer,                             
                            newName);

                        return re;
                    }
                case "LOG":
                    {
                        CheckParams(ID, Params, 1, 2);
                        // A missing base is added to the caller's own Params list as the literal
                        // 10, so NumOpLOG always receives two arguments, e.g. LOG(x) is built as
                        // LOG(x, 10).
                        if (Params.Count == 1) Params.AddExpression(new NumericLiteral(10));
                        return new NumOpLOG(Params);
                    }
                case "MIN":
                    // An upper bound of 999999 lets MIN take any practical number of arguments;
                    // the same bound is used for the other variadic functions below.
                    CheckParams(ID, Params, 1, 999999);
                    return new NumOpMIN(Params);
                case "DIV":
                    CheckParams(ID, Params, 2, 2);
                    return new NumOpDIV(Params);
                case "TR":
                    CheckParams(ID, Params, 1, 999999);
                    return new StrOp_Translated(Params);

                case "AVERAGE":
                    CheckParams(ID, Params, 1, 999999);
                    return new NumOpAVERAGE(Params);
                case "ROUNDUP":
                    {
                        // Same shape as ROUND: an optional third argument is a unit string whose
                        // coefficient is passed on, otherwise 1.
                        CheckParams(ID, Params, 1, 3);
                        if (Params.Count == 3)
                        {
                            TUnit u = GetUnitFromParam(Params[2]);
                            return new NumOpROUNDUP(Params, u.Coef);
                        }
                        else
                            return new NumOpROUNDUP(Params, 1);
                    }
                case "COMPARE":
                    CheckParams(ID, Params, 2, 3);
                    return new NumOpCOMPARE(Params);
                case "ROUNDPOLYLINE":
                    CheckParams(ID, Params, 3, 3);
                    return new OE_RoundPolyline(Params);
                case "TG":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpTG(Params);
                case "ROUNDDOWN":
                    {
                        // Same unit handling as ROUND and ROUNDUP.
                        CheckParams(ID, Params, 1, 3);
                        if (Params.Count == 3)
                        {
                            TUnit u = GetUnitFromParam(Params[2]);
                            return new NumOpROUNDDOWN(Params, u.Coef);
                        }
                        else
                            return new NumOpROUNDDOWN(Params, 1);
                    }

                case "PHYSCONST":
                    CheckParams(ID, Params, 2, 2);
                    // The second argument is a unit string and only its coefficient is passed to
                    // the constant node.
                    TUnit eu = GetUnitFromParam(Params[1]);
                    return new NumOpPHYSICCONSTANT(Params, eu.Coef);
                case "LN":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpLN(Params);
                case "POINTFROMLINE":
                    CheckParams(ID, Params, 3, 3);
                    return new NumOpPointFromLine(Params);
                case "LININTERP":
                    CheckParams(ID, Params, 2, 999999);
                    return new NumOpINTERP(Params);
                case "READRESULTS":
                    CheckParams(ID, Params, 1, 2);
                    return new OE_ReadResults(Params);
                case "TRYREADRESULTS":
                    CheckParams(ID, Params, 3, 3);
                    return new OE_TryReadResults(Params);
                case "SAVERESULTS":
                    CheckParams(ID, Params, 2, 3);
                    return new OE_SaveResults(Params);
                case "LINEXTRAP":
                    CheckParams(ID, Params, 3, 3);
                    return new NumOpEXTRAP(Params);
                case "DESCRIPTION":
                    CheckParams(ID, Params, 1, 1);
                    return new StrOp_VarDescription(Params[0], MasterCLC.ParentCalc);
                case "VAL":
                    CheckParams(ID, Params, 2, 2);
                    return new StrOp_VAL(Params[0], Params[1]);
                case "GETLENGTH":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpGETLENGTH(Params);
                case "SIN":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpSIN(Params);
                case "SUM":
                    CheckParams(ID, Params, 1, 999999);
                    return new NumOpSUM(Params);
                case "COS":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpCOS(Params);
                case "TGH":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpTGH(Params);
                case "ABS":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpABS(Params);
                case "ODM":
                    CheckParams(ID, Params, 1, 1);
                    // ODM takes one argument and builds the same NumOpSQRT node as SQRT.
                    return new NumOpSQRT(Params); //Nemeckyne ODmocnine
                case "CEILING":
                    CheckParams(ID, Params, 1, 2);
                    return new NumOpCEILING(Params);
                case "PARMIN":
                    CheckParams(ID, Params, 1, 999999);
                    return new NumOpPARMIN(Params);
                case "PARMAX":
                    CheckParams(ID, Params, 1, 999999);
                    return new NumOpPARMAX(Params);
                case "MAX":
                    CheckParams(ID, Params, 1, 999999);
                    return new NumOpMAX(Params);
                case "MOD":
                    CheckParams(ID, Params, 2, 2);
                    return new NumOpMOD(Params);
                case "ARCCOS":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpARCCOS(Params);
                case "ARCSIN":
                    CheckParams(ID, Params, 1, 1);
                    return new NumOpARCSIN(Params);
                case "ISINFINITY":
                    CheckParams(ID, Params, 1, 1);
                    return new BoolOpIsInfinity(Params);
                case "ISPOSITIVEINFINITY":
                    CheckParams(ID, Params, 1, 1);
                    return new BoolOpISPositiveInfinity(Params);
                case "ISNEGATIVEINFINITY":
                    CheckParams(ID, Params, 1, 1);
                    return new BoolOpIsNegativeInfinity(Params);
                case "ISNULLOREMPTY":
                    CheckParams(ID, Params, 1, 1);
                    return new BoolOpIsNullOrEmpty(Params);
                case "ISNULLORWHITESPACE":
                    CheckParams(ID, Params, 1, 1);
                    return new BoolOpIsNullOrWhiteSpace(Params);
                case "GETBOUNDS":
                    CheckParams(ID, Params, 1, 1);
                    return new OE_GetBounds(Params);

                default:
                    // No built-in name matched, so the call is resolved later through the
                    // "name|count" key.
                    return new CallFunction(ID + "|" + Params.Count.ToString(), Params);
            }
        }

        /// <summary>
        /// For a CallFunction, the text before the last '|' of its key becomes the class name, e.g.
        /// "Point|2" gives "Point", and the original arguments are reused; for a GetMethod, its
        /// base and target name become a GetField; any other expression throws.
        /// </summary>
        public static Initializer GetInitializer(TSDFExpression E, TCalculation Calculation)
        {
            if (E is CallFunction)
            {
                CallFunction call = E as CallFunction;
                return new Initializer(new StringLiteral(call.FunctionUniqueName.Substring(0, call.FunctionUniqueName.LastIndexOf("|"))), call.Params, Calculation);
            }
            else if (E is GetMethod)
            {
                GetMethod get = E as GetMethod;
                return new Initializer(new GetField(get.Base, get.TargetName, false), get.Params, Calculation);
            }
            throw new Exception("Inner exception in method 'GetInitializer'.");
        }

        /// <summary>
        /// Min and Max are inclusive bounds; the message reports the count actually passed, and
        /// nothing is checked while CheckParamCount is false.
        /// </summary>
        static void CheckParams(string ID, ExpressionList Params, int Min, int Max)
        {
            if (CheckParamCount)
            {
                if (Params.Count < Min || Params.Count > Max)
                    throw new Exception("No method '" + ID + "' takes " + Params.Count.ToString() + " argument(s)!");
            }
        }

        /// <summary>
        /// Accepts only a StringLiteral and parses its Result with UnitParser.Parse; a non-literal
        /// or unparsable unit throws ArgumentException with a message looked up through SM.Get, so
        /// unit text must be known while parsing.
        /// </summary>
        static TUnit GetUnitFromParam(TSDFExpression E)
        {
            if (!(E is StringLiteral)) throw new ArgumentException(SM.Get("CUnitNotStringLiteral"));

            TUnit u;
            if (!UnitParser.Parse(((E as StringLiteral).Result).ToString(), out u))
                throw new ArgumentException(string.Format(SM.Get("UnitError"), (E as StringLiteral).Result));

            return u;
        }

        /// <summary>
        /// Builds a fresh list on each call holding one eOperation parameter named "value", the
        /// argument list a property setter receives.
        /// </summary>
        public static FunctionParamList GetSetterParam()
        {
            FunctionParamList l = new FunctionParamList();
            l.Add(new FunctionParam(eOpType.eOperation, "value", false));
            return l;
        }

        /// <summary>
        /// Rebuilds source text token by token; tabs holds the current indent depth, raised by "{"
        /// and by unclosed tags in remark tokens and lowered by "}" and closing tags, and newlines
        /// appear only for "space" tokens.
        /// </summary>
        public static string GetReformatedCode(List<Token> Tokens)
        {
            int tabs = 0;

            StringBuilder sb = new StringBuilder();
            for (int t = 0; t < Tokens.Count; t++)
            {
                switch (Tokens[t].Type)
                {
                    case "TYPE":
                        sb.Append(Tokens[t].ContentWithID);
                        // The space after a type is left out when the next token is an OP, so the
                        // type and that operator are written next to each other.
                        if (Tokens[t + 1].Type != "OP") sb.Append(" ");
                        break;
                    case "MODIFIER":
                        // Modifiers are written in lower case followed by a space.
                        sb.Append(Tokens[t].ContentWithID.ToLower() + " ");
                        break;
                    case "OP":
                        switch (Tokens[t].Content)
                        {
                            // Depth rises before the brace is written, but tabs are only appended
                            // after a newline, so the brace itself stays on the current line and
                            // only the lines after it are indented.
                            case "{":
                                tabs++;
                                //if previous line ends with newline or indentation
                                if (sb[sb.Length - 1] == '\n' || sb[sb.Length - 1] == '\t') sb.Append("{ ");
                                else sb.Append(" { ");
                                break;
                            case "}":
                                // Dropping one trailing tab puts a closing brace one level left of
                                // the block's body: at depth 2 the newline wrote two tabs, one is
                                // removed, and the depth then becomes 1.
                                if (sb[sb.Length - 1] == '\t') sb.Remove(sb.Length - 1, 1);
                                tabs--;
                                sb.Append("} ");
                                break;
                            case ",":
                                // Commas and semicolons get a trailing space only, while
                                // comparison, logical and conditional operators below get a space
                                // on both sides.
                                sb.Append(", ");
                                break;
                            case ";":
                                sb.Append("; ");
                                break;
                            case "&":
                                sb.Append(" & ");
                                break;
                            case "&&":
                                sb.Append(" && ");
                                break;
                            case "||":
                                sb.Append(" || ");
                                break;
                            case "==":
                                sb.Append(" == ");
                                break;
                            case "!=":
                                sb.Append(" != ");
                                break;
                            case ">=":
                                sb.Append(" >= ");
                                break;
                            case "<=":
                                sb.Append(" <= ");
                                break;
                            case ">":
                                sb.Append(" > ");
                                break;
                            case "<":
                                sb.Append(" < ");
                                break;
                            case "?":
                                sb.Append(" ? ");
                                break;
                            case ":":
                                sb.Append(" : ");
                                break;
                            default: //   Op = "+, -, *, /" 
                                sb.Append(Tokens[t].ContentWithID);
                                break;
                        }
                        break;
                    case "EQ":
                        // EQ tokens are written with a space on each side.
                        sb.Append(" " + Tokens[t].ContentWithID + " ");
                        break;
                    case "KEYWORD":
                        switch (Tokens[t].Content)
                        {
                            case "THIS":
                                sb.Append(Tokens[t].ContentWithID.ToLower());
                                break;
                            case "IN":
                                sb.Append(" " + Tokens[t].Content.ToLower() + " ");
                                break;
                            case "OUT":
                                sb.Append(Tokens[t].Content.ToLower() + " ");
                                break;
                            case "NEW":
                                sb.Append(Tokens[t].Content.ToLower() + " ");
                                break;
                            case "SET":
                                sb.Append(Tokens[t].Content.ToLower());
                                break;
                            case "GET":
                                sb.Append(Tokens[t].Content.ToLower());
                                break;
                            case "CASE":
                                sb.Append(Tokens[t].Content + " ");
                                break;
                            case "CLASS":
                                sb.Append(Tokens[t].Content.ToLower() + " ");
                                break;
                            case "RETURN":
                                sb.Append(Tokens[t].Content.ToLower() + " ");
                                break;
                            default:    //od default je jen true false  a jeste null, ktere nereformatuje
                                sb.Append(Tokens[t].ContentWithID);
                                break;
                        }
                        break;
                    case "REF":
                        // REF tokens get a leading space and write Content rather than
                        // ContentWithID.
                        sb.Append(" " + Tokens[t].Content);
                        break;
                    case "space":
                        // Each "space" token becomes one newline, and the newline triggers the
                        // indent appended at the end of the loop.
                        sb.Append("\n");
                        break;
                    case "remark":
                        // Tag counting runs only when another token follows: a remark that opens a
                        // tag without closing it raises the depth, and a following token that only
                        // closes one lowers it before that token's line is indented; e.g. the
                        // lines <list>, <item>a</item>, </list> give depths 1, 0, 0, so the
                        // closing line lines up with the opening one.
                        if (t + 1 < Tokens.Count)
                        {
                            if (Tokens[t].Content.Contains("<list") && !Tokens[t].Content.Contains("</list")) tabs++;
                            if (Tokens[t].Content.Contains("<example>") && !Tokens[t].Content.Contains("</example>")) tabs++;
                            if (Tokens[t].Content.Contains("<code>") && !Tokens[t].Content.Contains("</code>")) tabs++;
                            if (Tokens[t].Content.Contains("<item>") && !Tokens[t].Content.Contains("</item>")) tabs++;

                            if (t + 1 < Tokens.Count)
                            {
                                if (!Tokens[t + 1].Content.Contains("<list") && Tokens[t + 1].Content.Contains("</list")) tabs--;
                                if (!Tokens[t + 1].Content.Contains("<example>") && Tokens[t + 1].Content.Contains("</example>")) tabs--;
                                if (!Tokens[t + 1].Content.Contains("<code>") && Tokens[t + 1].Content.Contains("</code>")) tabs--;
                                if (!Tokens[t + 1].Content.Contains("<item>") && Tokens[t + 1].Content.Contains("</item>")) tabs--;
                            }
                        }
                        // The remark text is appended after the depth update, so a change only
                        // affects lines that start after it.
                        sb.Append(Tokens[t].Content);
                        break;
                    default: //   Type = variables, numeric + (string literal)  
                        sb.Append(Tokens[t].ContentWithID);
                        break;
                }
                // After every token, a builder ending in a newline receives one tab per level of
                // the current depth.
                if (sb[sb.Length - 1] == '\n')
                {
                    for (int t0 = 0; t0 < tabs; t0++) sb.Append("\t");
                }
            }
            return sb.ToString();



        }

        /// <summary>
        /// Runs the bracket callback below over every node that the calculation's Visit reaches; it
        /// changes only the DrawBracket setting of Brackets nodes in place.
        /// </summary>
        public static void ProcessBrackets(TCalculation Calculation)
        {
            Calculation.Visit(ProcessBrackets, null);
        }

        /// <summary>
        /// For a Brackets node whose DrawBracket is not eNone, the stack item at depth 1 is
        /// checked: an expression of equal or higher priority than the bracket, or any Divide, sets
        /// eAll, e.g. bracket priority 2 under a priority-2 node; an assignment there also sets
        /// eAll. Brackets set to eNone are never changed.
        /// </summary>
        static bool ProcessBrackets(object Op, TStack<TOperation> Parents, params object[] ActionParams)
        {
            if (Op is Brackets)
            {
                Brackets b = Op as Brackets;
                if (b.DrawBracket != eDrawBracket.eNone)
                {
                    TOperation o = Parents.GetStackItem(1);
                    if (o is TSDFExpression)
                    {
                        TSDFExpression E = o as TSDFExpression;
                        if (b.Priority <= E.Priority || E is Divide)
                        {
                            b.DrawBracket = eDrawBracket.eAll;
                        }
                    }
                    else if (o is TAssignment)
                    {
                        b.DrawBracket = eDrawBracket.eAll;
                    }
                }
            }
            // The callback returns true for every node, bracket or not.
            return true;
        }

    }
}
