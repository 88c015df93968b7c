/*
 * Builds the parse tables of the script grammar once and hands them to the ShiftReduceParser
 * driver. BuildTables numbers the rules from DefineGrammar and computes nullable symbols and FIRST
 * sets. It then builds the LR(0) states and gives their kernel items lookaheads, first spontaneous
 * ones and then propagated ones. Finally each state becomes an action list and a goto list. The
 * tables sit in static fields guarded by TableLock, so every TParser shares them. Initialize
 * builds them on first use, and DoAction maps a rule number back to its action in RuleDefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Parser
{
    /// <summary>
    /// The parse tables of the script grammar: an LALR(1) automaton built once from the rules
    /// (lookaheads by propagation). A shift/reduce conflict shifts (the dangling ELSE binds to the
    /// nearest IF); a reduce/reduce conflict takes the earlier rule.
    /// </summary>
    public partial class TParser
    {
        /// <summary>A rule of the grammar: its left side, its right-side symbols and its action.</summary>
        class TRuleDef
        {
            public string Left;
            public string[] Right;
            public Action<TParser> Action;
        }

        /// <summary>
        /// The list index decides the rule numbers: RuleDefs[i] becomes rule i + 1, which DoAction
        /// relies on when it looks an action up.
        /// </summary>
        static readonly List<TRuleDef> RuleDefs = new List<TRuleDef>();
        static State[] TableStates;
        static Rule[] TableRules;
        static string[] NonTerminalNames;
        /// <summary>Conflicts the builder resolved, as text (for checking the grammar).</summary>
        public static readonly List<string> Conflicts = new List<string>();
        static readonly object TableLock = new object();

        static void R(string Left, string Right, Action<TParser> Action)
        {
            RuleDefs.Add(new TRuleDef { Left = Left, Right = Right.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), Action = Action });
        }

        /// <summary>A terminal's code: a Tokens member by name, or a character in quotes.</summary>
        static int Terminal(string Name)
        {
            // A three-character quoted name is a character terminal whose code is the character
            // itself; for example "'+'" gives 43. Any other name must be a Tokens member, or
            // Enum.Parse throws.
            if (Name.Length == 3 && Name[0] == '\'' && Name[2] == '\'') return Name[1];
            return (int)(Tokens)Enum.Parse(typeof(Tokens), Name);
        }

        static void BuildTables()
        {
            DefineGrammar();
            var NonTerminals = RuleDefs.Select(D => D.Left).Distinct().ToList();
            // Nonterminals get negative codes in order of first appearance, so "$accept" from
            // DefineGrammar's first rule is -1 and "Program" is -2. Terminals stay positive, and
            // later steps use the sign to tell the two kinds apart.
            Func<string, int> Symbol = S => NonTerminals.Contains(S) ? -(NonTerminals.IndexOf(S) + 1) : Terminal(S);
            // Rule numbers start at 1, as the driver expects; rule 1 accepts.
            var Rules = new List<Rule> { new Rule(0, new int[0]) };
            foreach (var D in RuleDefs) Rules.Add(new Rule(Symbol(D.Left), D.Right.Select(Symbol).ToArray()));
            var ByLeft = Rules.Select((Rl, i) => new { Rl, i }).Skip(1).GroupBy(X => X.Rl.LeftHandSide).ToDictionary(G => G.Key, G => G.Select(X => X.i).ToList());

            // Nullable symbols and FIRST sets.
            var Nullable = new HashSet<int>();
            var First = new Dictionary<int, HashSet<int>>();
            foreach (int N in ByLeft.Keys) First[N] = new HashSet<int>();
            HashSet<int> FirstOf(int S) { return S > 0 ? new HashSet<int> { S } : First[S]; }
            // The loop repeats until a full pass adds nothing. Each right-side symbol adds its
            // FIRST set, and the scan stops at the first symbol that cannot be empty. A rule whose
            // symbols can all be empty, such as the StmtList rule with an empty right side, makes
            // its left side nullable.
            for (bool Changed = true; Changed;)
            {
                Changed = false;
                for (int i = 1; i < Rules.Count; i++)
                {
                    int L = Rules[i].LeftHandSide;
                    foreach (int S in Rules[i].RightHandSide)
                    {
                        foreach (int T in FirstOf(S)) Changed |= First[L].Add(T);
                        if (!(S < 0 && Nullable.Contains(S))) goto NextRule;
                    }
                    Changed |= Nullable.Add(L);
                NextRule:;
                }
            }
            // FIRST of a symbol string followed by the lookaheads La.
            HashSet<int> FirstSeq(int[] Right, int From, IEnumerable<int> La)
            {
                // For "Mods TYPE" from position 0, Mods can be empty, so the result is FIRST(Mods)
                // plus TYPE and the loop stops there. La is added only when every remaining symbol
                // can be empty.
                var Result = new HashSet<int>();
                for (int k = From; k < Right.Length; k++)
                {
                    Result.UnionWith(FirstOf(Right[k]));
                    if (!(Right[k] < 0 && Nullable.Contains(Right[k]))) return Result;
                }
                Result.UnionWith(La);
                return Result;
            }

            // LR(0) item sets; an item is rule * 64 + dot.
            List<int> Closure0(IEnumerable<int> Kernel)
            {
                var Items = new List<int>(Kernel);
                var Seen = new HashSet<int>(Items);
                for (int k = 0; k < Items.Count; k++)
                {
                    int[] Right = Rules[Items[k] / 64].RightHandSide;
                    int Dot = Items[k] % 64;
                    if (Dot < Right.Length && Right[Dot] < 0)
                        foreach (int r in ByLeft[Right[Dot]])
                            if (Seen.Add(r * 64)) Items.Add(r * 64);
                }
                return Items;
            }
            // State 0's kernel is the accept rule with the dot at the start, which is item 64. New
            // kernels are appended while the loop runs and get their own pass later.
            var Kernels = new List<int[]> { new[] { 1 * 64 } };
            var KernelIndex = new Dictionary<string, int> { { "64", 0 } };
            var Gotos = new List<Dictionary<int, int>>();
            for (int s = 0; s < Kernels.Count; s++)
            {
                var Moves = new Dictionary<int, List<int>>();
                foreach (int Item in Closure0(Kernels[s]))
                {
                    int[] Right = Rules[Item / 64].RightHandSide;
                    int Dot = Item % 64;
                    if (Dot >= Right.Length) continue;
                    if (!Moves.TryGetValue(Right[Dot], out var L)) Moves[Right[Dot]] = L = new List<int>();
                    L.Add(Item + 1);
                }
                var G = new Dictionary<int, int>();
                foreach (var M in Moves)
                {
                    int[] K = M.Value.Distinct().OrderBy(I => I).ToArray();
                    string Key = string.Join(",", K);
                    if (!KernelIndex.TryGetValue(Key, out int Target))
                    {
                        KernelIndex[Key] = Target = Kernels.Count;
                        Kernels.Add(K);
                    }
                    G[M.Key] = Target;
                }
                Gotos.Add(G);
            }

            // LR(1) closure of items with lookahead sets.
            const int Probe = int.MinValue;
            // Works on a copy so the caller's sets are left unchanged. An item goes back on the
            // queue whenever its lookahead set grows, so new lookaheads reach the items it closes
            // over.
            Dictionary<int, HashSet<int>> Closure1(Dictionary<int, HashSet<int>> Kernel)
            {
                var Items = Kernel.ToDictionary(P => P.Key, P => new HashSet<int>(P.Value));
                var Work = new Queue<int>(Items.Keys);
                while (Work.Count > 0)
                {
                    int Item = Work.Dequeue();
                    int[] Right = Rules[Item / 64].RightHandSide;
                    int Dot = Item % 64;
                    if (Dot >= Right.Length || Right[Dot] > 0) continue;
                    var La = FirstSeq(Right, Dot + 1, Items[Item]);
                    foreach (int r in ByLeft[Right[Dot]])
                    {
                        if (!Items.TryGetValue(r * 64, out var Set)) { Items[r * 64] = Set = new HashSet<int>(); Work.Enqueue(r * 64); }
                        int Before = Set.Count;
                        Set.UnionWith(La);
                        if (Set.Count != Before && !Work.Contains(r * 64)) Work.Enqueue(r * 64);
                    }
                }
                return Items;
            }

            // Lookaheads of the kernel items: spontaneous ones, then propagated to a fixed point.
            var Lookaheads = Kernels.Select(K => K.ToDictionary(I => I, I => new HashSet<int>())).ToList();
            var Propagate = new List<(int, int, int, int)>();
            for (int s = 0; s < Kernels.Count; s++)
                foreach (int K in Kernels[s])
                    foreach (var P in Closure1(new Dictionary<int, HashSet<int>> { { K, new HashSet<int> { Probe } } }))
                    {
                        int[] Right = Rules[P.Key / 64].RightHandSide;
                        int Dot = P.Key % 64;
                        if (Dot >= Right.Length) continue;
                        // Every item here with a symbol after the dot had a move in the LR(0)
                        // pass, so this goto exists, and the advanced item is a kernel item of
                        // Target.
                        int Target = Gotos[s][Right[Dot]];
                        foreach (int La in P.Value)
                            if (La == Probe) Propagate.Add((s, K, Target, P.Key + 1));
                            else Lookaheads[Target][P.Key + 1].Add(La);
                    }
            for (bool Changed = true; Changed;)
            {
                Changed = false;
                foreach (var (s, K, t, I) in Propagate)
                {
                    int Before = Lookaheads[t][I].Count;
                    Lookaheads[t][I].UnionWith(Lookaheads[s][K]);
                    Changed |= Lookaheads[t][I].Count != Before;
                }
            }

            // Actions: shifts, then reductions where no shift is (shift wins), earlier rule first.
            var States = new State[Kernels.Count];
            for (int s = 0; s < Kernels.Count; s++)
            {
                var Actions = new Dictionary<int, int>();
                // A shift stores the target state, which is at least 1 because no move leads back
                // to state 0. A reduction stores the negative rule number, so the sign tells the
                // two apart.
                foreach (var G in Gotos[s].Where(G => G.Key > 0)) Actions[G.Key] = G.Value;
                // The LR(1) closure is rebuilt so that empty rules in it, whose items are complete
                // with the dot at 0, can reduce too. Ordering by item puts lower rule numbers
                // first.
                var Reductions = Closure1(Lookaheads[s]).Where(P => P.Key % 64 == Rules[P.Key / 64].RightHandSide.Length).OrderBy(P => P.Key);
                foreach (var P in Reductions)
                    foreach (int La in P.Value)
                    {
                        // An existing entry wins. In the state after "IF ( Expr ) Stmt", the ELSE
                        // shift is already present, so the short IF rule's reduction on ELSE is
                        // only logged.
                        if (!Actions.ContainsKey(La)) Actions[La] = -(P.Key / 64);
                        else Conflicts.Add("State " + s + " on " + La + ": " + (Actions[La] > 0 ? "shift" : "rule " + (-Actions[La])) + " over rule " + P.Key / 64);
                    }
                int[] GotoList = Gotos[s].Where(G => G.Key < 0).SelectMany(G => new[] { G.Key, G.Value }).ToArray();
                // The state after "Program EOF" has no shifts. The accept rule is never given
                // lookaheads, so that state has no reductions either, and it is built with -1 in
                // place of an action list.
                bool AcceptOnly = Actions.Count == 0 && Kernels[s].Any(I => I / 64 == 1);
                States[s] = AcceptOnly ? new State(-1, GotoList) : new State(Actions.SelectMany(A => new[] { A.Key, A.Value }).ToArray(), GotoList);
                States[s].number = s;
            }
            TableStates = States;
            TableRules = Rules.ToArray();
            NonTerminalNames = NonTerminals.ToArray();
        }

        protected override void Initialize()
        {
            lock (TableLock)
                if (TableStates == null) BuildTables();
            InitRules(TableRules);
            InitStates(TableStates);
            InitNonTerminals(NonTerminalNames);
            InitSpecialTokens((int)Tokens.error, (int)Tokens.EOF);
        }

        protected override void DoAction(int actionNumber)
        {
            // Set before the action runs so that V, E, S, O and Line index the value stack for
            // this rule's length.
            CurrentRuleLength = TableRules[actionNumber].RightHandSide.Length;
            // Rule n's action is RuleDefs[n - 1] because rule 0 is the placeholder; action 1 runs
            // the $accept action.
            RuleDefs[actionNumber - 1].Action(this);
        }

        protected override string TerminalToString(int terminal)
        {
            return terminal < (int)Tokens.error ? CharToString((char)terminal) : ((Tokens)terminal).ToString();
        }
    }
}
