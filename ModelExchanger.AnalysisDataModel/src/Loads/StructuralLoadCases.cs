using System;
using System.Collections.Generic;
using GarveNor;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace ModelExchanger.AnalysisDataModel.Loads
{
    /// <summary>
    /// A group of load cases that act together, exclusively or permanently.
    /// </summary>
    public class StructuralLoadGroup : StructuralAnalysisObjectBase
    {
        public LoadGroupType LoadGroupType { get; set; }

        public Relation Relation { get; set; }

        public FlexibleEnum<Load> Load { get; set; }
    }

    /// <summary>
    /// A load case in a load group; the actions refer to it.
    /// </summary>
    public class StructuralLoadCase : StructuralAnalysisObjectBase
    {
        public string Description { get; set; }

        public ActionType ActionType { get; set; }

        public StructuralLoadGroup LoadGroup { get; set; }

        public LoadCaseType LoadType { get; set; }

        public Duration Duration { get; set; }
    }

    /// <summary>
    /// One load case of a combination with its factor and multiplier.
    /// </summary>
    public class StructuralLoadCombinationData : StructuralLoadCombinationDataBase<StructuralLoadCase>
    {
        public StructuralLoadCombinationData()
        {
        }

        public StructuralLoadCombinationData(StructuralLoadCase loadCase, double factor, double multiplier) : base(loadCase, factor, multiplier)
        {
        }
    }

    /// <summary>
    /// A combination of load cases.
    /// </summary>
    public class StructuralLoadCombination : StructuralAnalysisObjectBase
    {
        public StructuralLoadCombination()
        {
        }

        public StructuralLoadCombination(Guid id, string name, LoadCaseCombinationCategory category, IEnumerable<StructuralLoadCombinationData> combinations) : base(id, name)
        {
            Category = category;
            Combinations = combinations;
        }

        public string Description { get; set; }

        public LoadCaseCombinationCategory Category { get; set; }

        public LoadCaseCombinationStandard? NationalStandard { get; set; }

        public LoadCaseCombinationType? Type { get; set; }

        public IEnumerable<StructuralLoadCombinationData> Combinations { get; set; } = new List<StructuralLoadCombinationData>();
    }
}
