using ModelExchanger.AnalysisDataModel.Loads;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// A result object of the model for a load case or a load combination.
    /// </summary>
    public interface IResultAnalysisObject : IAnalysisObject
    {
        StructuralLoadCase LoadCase { get; set; }

        StructuralLoadCombination LoadCombination { get; set; }
    }

    /// <summary>
    /// A member with nodes inside it that are no ends of its curves.
    /// </summary>
    public interface IHasInternalNodes : IAnalysisObject
    {
        System.Collections.Generic.IReadOnlyList<StructuralElements.StructuralPointConnection> InternalNodes { get; set; }
    }
}

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// A load (an action on the structure) of a load case.
    /// </summary>
    public interface ILoadAnalysisObject : IAnalysisObject
    {
    }
}
