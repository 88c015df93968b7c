namespace WpfControls.CodeAnalysis {
    using Equations4;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    // === Speichert die Referenz zu einer Variablen
    internal class TVarRef {

        // === Infos zum Verwendungszweck
        private TVarUseInfo VUI;
        private TVarUse_VP VU;

        // === ist dieser Verwendungsort Zuweisung (oder Schreibvorgang)?
        public bool IsAssignment { get { return VU.IsAssignment; } }

        // === Name der Variablen
        public string VarName { get { return VUI.Variable.Name; } }

        // === Variablentyp
        public eVarType VarType { get { return VUI.VarType; } }

        // === Zeile in der Lesung oder Schreibung passiert
        public int CodeLine { get { return VU.InstLine; } }

        // === Vollständiger Text der Zeile
        public string Code { get; private set; }

        // === Konstruktor
        public TVarRef(TVarUseInfo _VUI, TVarUse_VP _VU, string[] _Code) {
            VUI = _VUI;
            VU = _VU;
            // InstLine is one-based, so it is shifted down by one to index the lines array. A line
            // of 0 or less, or past the end, throws here.
            Code = _Code[VU.InstLine - 1].TrimStart(' ');
        }
    }

    // === Verwaltet alle Aufrufstellen einer Variablen in einer Equation
    internal class TVarUseCollection : Dictionary<TOperation, TVarUse> {

        // === Anfängliche Belegung abfragen
        public eVarInit VarInit {
            get {
                // An empty collection means the variable is never touched in this scope, so the
                // result is None.
                if (Count <= 0) return eVarInit.None;
                // This relies on the enum order None < Conditional < Full. The strongest
                // initialisation across all operations wins.
                return (eVarInit)Values.Max(A => (int)A.VarInit);
            }
        }

        // === Object zur Op abfragen, falls nicht vorhanden, erzeugen
        public TVarUse GetAssignment(TVU_Context Context) {

            // Each operation holds exactly one entry, so repeated accesses in the same IF or
            // SWITCH share one subtree.
            if (!TryGetValue(Context.CurrentOp, out TVarUse VA))
                VA = this[Context.CurrentOp] = NewVA(Context);

            return VA;
        }

        // === Gibt es unterschiedliche Zuweisungen?
        public bool HasCondInitVariable {
            get {
                bool FirstDone = false;
                foreach (var V in Values) {
                    if (V.HasCondInitVariable)
                        return true;

                    // Once an earlier entry has set the variable on only some branches, a later
                    // read sees it possibly uninitialised.
                    if (FirstDone && V is TVarUse_VP && !(V as TVarUse_VP).IsAssignment)
                        return true;

                    // A full assignment before any such read settles it, and the later entries no
                    // longer matter.
                    if (V.VarInit == eVarInit.Full)
                        return false;

                    // This stays true once set, even if a later entry is a plain read or None.
                    FirstDone |= V.VarInit == eVarInit.Conditional;
                }
                return false;
            }
        }

        // === Neues TVarUse erzeugen, Typ hängt von der Operation ab
        private TVarUse NewVA(TVU_Context Context) {
            // A branching operation gets a node that splits its uses by branch. Any other
            // operation ends the chain as a leaf.
            if (Context.CurrentOp is TIf)
                return new TVarUse_IF(Context.CurrentOp as TIf);
            else if (Context.CurrentOp is TSwitch)
                return new TVarUse_SWITCH(Context.CurrentOp as TSwitch);
            else return new TVarUse_VP(Context);
        }
    }

    // === hält alle benötigten Infos zusammen, um Verzweigung rekursiv zu folgen
    internal class TVU_Context {

        // === Equation-Objekt
        public TCalculation Calculation;

        // === Informationen zur Variablen
        public TVarUseInfo VUI;

        // === Objekt-Hierarchie
        public TStack<TOperation> Parents;

        // === Container für Parameter/lokale Variablen
        public TVarScope VarScope;

        // === Zeile des Code, die in Verzeigungsstruktur beinhalten ist
        public int ContainerLine;

        // === Gerade betrachtete Instruktion
        public TOperation CurrentOp;

        // === ist der Zugriff ein Schreibvorgang?
        public bool IsAssignment;

        // === Konstruktor
        public TVU_Context(TCalculation _Calculation, TVarUseInfo _VUI, TVarScope _VarScope, TStack<TOperation> _Parents, TOperation _CurrentOp, int _ContainerLine, bool _IsAssignment) {
            Calculation = _Calculation;
            VUI = _VUI;
            Parents = _Parents;
            VarScope = _VarScope;
            CurrentOp = _CurrentOp;
            ContainerLine = _ContainerLine;
            IsAssignment = _IsAssignment;
        }
    }

    // === Basisklasse für VarUseRoot, VarUse, VarUseIf & Co
    internal abstract class TVarUse {

        // === Initialisierung, siehe Code-Analyse
        public abstract eVarInit VarInit { get; }

        // === Enthält die Struktur bedingt initalisierte Variablen zumindest in einem Zweig?
        public abstract bool HasCondInitVariable { get; }

        // === Object zur Op abfragen, falls nicht vorhanden, erzeugen
        internal abstract TVarUse GetAssignment(TVU_Context Context);

        internal abstract void GetAllUses(List<TVarUse_VP> List);
    }

    // === Objekt an der Wurzel des Analysebaum einer Variablen
    internal class TVarUse_Root : TVarUse {
        private TVarUseCollection Uses = new TVarUseCollection();
        public override eVarInit VarInit { get { return Uses.VarInit; } }
        public override bool HasCondInitVariable { get { return Uses.HasCondInitVariable; } }

        // === Alle Verwendungen dieser Variable mitteilen
        public List<TVarUse_VP> GetAllUses() {
            List<TVarUse_VP> List = new List<TVarUse_VP>();
            GetAllUses(List);
            return List;
        }

        internal override TVarUse GetAssignment(TVU_Context Context) {
            return Uses.GetAssignment(Context);
        }

        internal override void GetAllUses(List<TVarUse_VP> List) {
            foreach (var U in Uses.Values)
                U.GetAllUses(List);
        }
    }

    // === Objekt am Ende einer Kette von Schreib/Lesevorgängen einer Variablen
    internal class TVarUse_VP : TVarUse {
        public TVarUseInfo VUI;
        public TVarScope VarScope;
        public Instruction Inst;
        public bool IsAssignment;
        public int ContainerLine;
        public int VisibleInActiveLayouts;
        public int VisibleInNonActiveLayouts;
        public bool Visible { get { return (VisibleInActiveLayouts + VisibleInNonActiveLayouts) > 0; } }
        public int InstLine { get { return (Inst != null) ? Inst.CodeLine : ContainerLine; } }
        /// <summary>
        /// For an outer-scope variable, the call site counts, not the inner line. A negative
        /// container line becomes int.MaxValue, which TCA_Warning turns into line 0.
        /// </summary>
        public int CallLine { get { return !IsOwnScope ? (ContainerLine < 0 ? int.MaxValue : ContainerLine) : InstLine; } }
        public bool IsFunction { get { return VarScope is TFunction; } }

        // === Überprüfen, ob die Variable in Container dieser Instruktion deklariert wird (das heißt keine Überdeckung, lokale o. Parametervariable)
        public bool IsOwnScope { get { return VarScope.Variables.ContainsValue(VUI.Variable); } }

        // === Konstruktor
        public TVarUse_VP(TVU_Context Context) {

            VUI = Context.VUI;
            VarScope = Context.VarScope;
            // The innermost Instruction among the parents is used, because the last matching
            // element is taken. If there is none, Inst stays null and InstLine falls back to
            // ContainerLine.
            Inst = Context.Parents.LastOrDefault(P => P is Instruction) as Instruction;
            ContainerLine = Context.ContainerLine;
            IsAssignment = Context.IsAssignment;
            GetVisibility(Context);
        }

        /// <summary>
        /// A single access either writes the variable fully or not at all. Conditional only arises
        /// in branch nodes.
        /// </summary>
        public override eVarInit VarInit { get { return IsAssignment ? eVarInit.Full : eVarInit.None; } }
        public override bool HasCondInitVariable { get { return false; } }
        internal override TVarUse GetAssignment(TVU_Context Context) { throw new NotSupportedException(); }

        internal override void GetAllUses(List<TVarUse_VP> List) {
            List.Add(this);
        }

        // === Ermittelt Anzahl der aktiven/inaktiven Layouts, in denen die Variable enthalten ist
        private void GetVisibility(TVU_Context Context) {

            VisibleInActiveLayouts = 0;
            VisibleInNonActiveLayouts = 0;

            // Without any VisualComponent in the parents, the use is not part of a layout, and
            // both counts stay 0.
            if (Context.Parents.FirstOrDefault(Op => Op is VisualComponent) == null)
                return;    // -> keine Grafik

            for (int i = 0; i < Context.Calculation.Layouts.Count; i++) {
                // The use counts for layout i only if no enclosing VisualComponent is hidden in i.
                // Settings must therefore have at least as many entries as Layouts.
                if (Context.Parents.FirstOrDefault(Op => (Op is VisualComponent) && !(Op as VisualComponent).Settings[i].Visible) == null)
                    if (Context.Calculation.Layouts[i].Active)
                        VisibleInActiveLayouts++;
                    else
                        VisibleInNonActiveLayouts++;
            }
        }
    }

    // === Objekt für eine If-Anweisung; der True/False Branch enthalten je einen TVarUseCollection
    internal class TVarUse_IF : TVarUse {
        private TIf Inst;
        private TVarUseCollection TrueBranch = new TVarUseCollection();
        private TVarUseCollection FalseBranch = new TVarUseCollection();

        // === Konstruktor 
        public TVarUse_IF(TIf _Inst) {
            Inst = _Inst;
        }

        public override eVarInit VarInit {
            get {
                eVarInit VI_True = TrueBranch.VarInit;
                eVarInit VI_False = FalseBranch.VarInit;
                // The variable is full only if both branches assign it. A missing branch counts as
                // None, so an IF without else is at most Conditional.
                if (VI_True == eVarInit.Full && VI_False == eVarInit.Full) return eVarInit.Full;
                // If neither branch touches the variable, the result is None. Any other mix gives
                // Conditional.
                if (VI_True == eVarInit.None && VI_False == eVarInit.None) return eVarInit.None;
                return eVarInit.Conditional;
            }
        }

        public override bool HasCondInitVariable { get { return TrueBranch.HasCondInitVariable || FalseBranch.HasCondInitVariable; } }

        internal override TVarUse GetAssignment(TVU_Context Context) {
            // The use is placed in the true branch if that branch object lies on the parent chain.
            // Everything else goes to the false branch.
            if (Context.Parents.Contains(Inst.Then))
                return TrueBranch.GetAssignment(Context);
            else
                return FalseBranch.GetAssignment(Context);
        }

        internal override void GetAllUses(List<TVarUse_VP> List) {
            foreach (var U in TrueBranch.Values)
                U.GetAllUses(List);
            foreach (var U in FalseBranch.Values)
                U.GetAllUses(List);
        }
    }
}
