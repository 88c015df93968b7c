using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Equations4
{
    /// <summary>A result variable of a result set.</summary>
    [Serializable]
    public class TResult
    {
        public TVariable Variable;
        public TResult(TVariable Variable) { this.Variable = Variable; }
        public string Name { get { return Variable.Name; } }
        public override string ToString() { return Variable.Name; }
    }

    /// <summary>
    /// A named set of result variables that the host program shows together: its name in each
    /// language (Names; Name is the first), whether the name goes to translation, and its results.
    /// </summary>
    [Serializable]
    public abstract class TResultView : ObservableCollection<TResult>
    {
        public string[] Names = { "" };
        public bool TranslateName = true;

        protected TResultView(string Name, IEnumerable<TVariable> Variables)
        {
            Names = new[] { Name };
            foreach (TVariable V in Variables) Add(new TResult(V));
        }

        public string Name { get { return Names[0]; } set { Names[0] = value; } }

        public override string ToString() { return Name; }
    }

    /// <summary>A table of results.</summary>
    [Serializable]
    public class TResultTable : TResultView
    {
        public TResultTable(IEnumerable<TVariable> Variables) : base("Table", Variables) { }
        public TResultTable(string Name, IEnumerable<TVariable> Variables, TCalculation Calculation) : base(Name, Variables) { }
    }

    /// <summary>A group of results: its variables and the result tables shown with it.</summary>
    [Serializable]
    public class TResultGroup : TResultView
    {
        public ObservableCollection<TResultTable> UsedTables = new ObservableCollection<TResultTable>();
        public TResultGroup(IEnumerable<TVariable> Variables, TCalculation Calculation) : base("Group", Variables) { }
    }

    /// <summary>A group of variables the host program draws together.</summary>
    [Serializable]
    public class TDrawingGroup : TResultView
    {
        public TDrawingGroup(IEnumerable<TVariable> Variables) : base("Drawing", Variables) { }
    }

    [Serializable] public class TResultTableCollection : ObservableCollection<TResultView> { }
    [Serializable] public class TResultGroupCollection : ObservableCollection<TResultGroup> { }
    [Serializable] public class TDrawingGroupCollection : ObservableCollection<TDrawingGroup> { }
}
