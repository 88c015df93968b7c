namespace WpfControls.CodeAnalysis {
    using Equations4;
    using System.Collections.Generic;
    using System.Linq;

    // === What the code analysis knows of a variable: the variable and where it is declared
    internal class TVarUseInfo {
        public TVariable Variable;
        public eVarType VarType;
        public TVarUse_Root Uses = new TVarUse_Root();

        public TVarUseInfo(TVariable _Variable, eVarType _VarType) {
            Variable = _Variable;
            VarType = _VarType;
        }
    }

    // === Object for a SWITCH statement: each case body holds its own TVarUseCollection
    internal class TVarUse_SWITCH : TVarUse {
        private TSwitch Inst;
        private List<TVarUseCollection> Cases;

        public TVarUse_SWITCH(TSwitch _Inst) {
            Inst = _Inst;
            Cases = Inst.Bodies.Select(B => new TVarUseCollection()).ToList();
        }

        // A variable is fully set only when every case, and a DEFAULT, sets it; without DEFAULT a
        // value may match no case, so the most it gets is Conditional.
        public override eVarInit VarInit {
            get {
                if (Cases.Count == 0 || Cases.All(C => C.VarInit == eVarInit.None)) return eVarInit.None;
                if (Inst.Labels.Contains(null) && Cases.All(C => C.VarInit == eVarInit.Full)) return eVarInit.Full;
                return eVarInit.Conditional;
            }
        }

        public override bool HasCondInitVariable { get { return Cases.Any(C => C.HasCondInitVariable); } }

        // The use goes to the case whose body lies on the parent chain.
        internal override TVarUse GetAssignment(TVU_Context Context) {
            int i = Inst.Bodies.FindIndex(B => Context.Parents.Contains(B));
            return Cases[System.Math.Max(0, i)].GetAssignment(Context);
        }

        internal override void GetAllUses(List<TVarUse_VP> List) {
            foreach (var C in Cases)
                foreach (var U in C.Values)
                    U.GetAllUses(List);
        }
    }
}
