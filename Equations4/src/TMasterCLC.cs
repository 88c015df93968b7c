// Stand-in for the missing calculation engine: a compiled calculation (CLC) and what CalcExe reads
// from it. No CLC format or interpreter exists in this tree, so loading a CLC throws and every
// request that needs one is answered with that error.
using System;
using System.Collections.Generic;

namespace Equations4
{
    public class TMasterCLC
    {
        public string FileName;
        public TContext Context = new TContext();
        public TCalculation ParentCalc;
        public TStructure IO = new TStructure("IO");
        public bool IsCompiled;
        public TCompiledCLC CompiledCLC;

        public TMasterCLC(string FileName)
        {
            throw new NotSupportedException($"Cannot load calculation '{FileName}': the calculation engine (CLC interpreter) is not available.");
        }

        public object this[string VariableName] { get { throw new NotSupportedException(); } }
        public int GetLanguageIndex(string LangCode) { throw new NotSupportedException(); }
        public void Calculate(int Language) { throw new NotSupportedException(); }
        public void Draw(int Layout, int Language) { throw new NotSupportedException(); }
    }

    public class TCompiledCLC
    {
        public TContext Context = new TContext();
        public object[] Calculate(TStructure IO, bool ReturnResults) { throw new NotSupportedException(); }
    }

    public class TCalculation
    {
        public TCalcHeader Header = new TCalcHeader();
        public List<TLayout> Layouts = new List<TLayout>();
        public TCalcResults Results = new TCalcResults();
        public IEnumerable<string> GetListOfESAIDs(TMasterCLC Instance) { throw new NotSupportedException(); }
    }

    public class TCalcHeader { public List<TPrerequisite> Prerequisities = new List<TPrerequisite>(); }

    public class TLayout { public string[] Name; }

    public class TCalcResults { public List<string> ResultVariables = new List<string>(); }

    public enum ePrerequisiteType { Member, Combination, Section, SectionCombination }

    /// <summary>A calculation that must have run on the member before this one.</summary>
    public class TPrerequisite
    {
        public string CLC;
        public string ResultKey;
        public ePrerequisiteType Type;
    }
}
