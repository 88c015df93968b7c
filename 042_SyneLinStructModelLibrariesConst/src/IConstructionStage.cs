/*
 * Declares the contracts for construction stages of a structural model. A stage carries its time,
 * load cases, combinations, creep, shrinkage and relaxation switches, and the items it adds or
 * removes. Further contracts cover per-stage cross-section part data, a member's stage time axis,
 * support and member stage attributes, and a factory that creates each of these. Only interfaces
 * and enums are declared here, with no behaviour.
 */
using System.Collections.Generic;
using CI.DataModel;
using CI.StructModel.Libraries.CrossSection;
using CI.StructModel.Libraries.Material;
using CI.StructModel.Primitive3D.Geometry;
using CI.StructModel.Structure;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    /// <summary>How a stage comes about: set by the user (External) or derived by the program (Internal).</summary>
    public enum StageType
    {
        External,
        Internal,
    }

    /// <summary>What a stage does with a structural item.</summary>
    public enum StageAction
    {
        Added,
        Removed,
    }

    /// <summary>
    /// One stage groups its loading (LoadCases, Combinations) with switches for which time effects
    /// are calculated during it.
    /// </summary>
    public interface IConstructionStage : IModelItem
    {
        string Name { get; set; }
        double Time { get; set; }
        StageType Type { get; set; }
        string Description { get; set; }
        IList<CI.StructModel.Loading.ILoadCase> LoadCases { get; }
        IList<CI.StructModel.Loading.ICombiInput> Combinations { get; }
        bool CalculateCreep { get; set; }
        bool CalculateShrinkage { get; set; }
        bool CalculateRelaxation { get; set; }
        IConstructionStageStructuralElements StructuralElements { get; }
        string LoadCasesText { get; }
        string CombinationsText { get; }
        double RelativeHumidity { get; set; }
        int Subintervals { get; set; }
    }

    public interface IConstructionStageStructuralElements
    {
        IEnumerable<IModelItem> AddedItems { get; }
        IEnumerable<IModelItem> RemovedItems { get; }
        /// <summary>
        /// Pairs an item with an attribute typed only as object, so readers have to cast it.
        /// </summary>
        IEnumerable<KeyValuePair<IModelItem, object>> ItemAttributes { get; }
        /// <summary>
        /// The StageAction tells whether the stage adds or removes the item; attributes are
        /// optional and default to null, and the bool reports the outcome.
        /// </summary>
        bool AddItem(IModelItem item, StageAction action, IList<object> attributes = null);
        bool RemoveItem(IModelItem item);
        void Clear();
    }

    public interface IConstructionStageCrossSection : IModelItem
    {
        ICrossSection CrossSection { get; set; }
        IElement1D Element1D { get; set; }
        /// <summary>
        /// Keyed by int; each entry holds the part's stage, material, Age and NotationalH.
        /// </summary>
        IDictionary<int, ICrossSectionPartInfo> CrossSectionParts { get; }
    }

    public interface ICrossSectionPartInfo
    {
        IConstructionStage Stage { get; set; }
        IMaterial Material { get; set; }
        double Age { get; set; }
        double NotationalH { get; set; }
    }

    public interface IMemberLocalTimeAxis
    {
        double AgeAtConnection { get; set; }
        IConstructionStage StageToAllowCheckInAgeLess3Days { get; set; }
        IConstructionStage FirstStageToFix2DRotation { get; set; }
        /// <summary>
        /// Each stage appears with one lcpType; AddStages takes a dictionary, so a call cannot give
        /// one stage two values.
        /// </summary>
        IEnumerable<KeyValuePair<IConstructionStage, lcpType>> Stages { get; }
        void AddStages(IDictionary<IConstructionStage, lcpType> addStages);
        void RemoveStages(IEnumerable<IConstructionStage> remStages);
        void ClearStages();
    }

    public interface ISupportStageAttribute
    {
        bool InternalSupport { get; set; }
        bool ToDesignPosition { get; set; }
        double DisplacementZ { get; set; }
    }

    public interface IMemberStageAttribute
    {
        bool IsDiafragm { get; set; }
    }

    /// <summary>
    /// Creates every item type declared above: stages with or without an Id or stand-alone, stage
    /// cross-sections, part infos, time axes and both stage attributes.
    /// </summary>
    public interface IConstructionStageFactory
    {
        IConstructionStage CreateConstructionStage();
        IConstructionStage CreateConstructionStage(int Id);
        IConstructionStage CreateStandAloneConstructionStage();
        IConstructionStageCrossSection CreateConstructionStageCrossSection(int Id);
        ICrossSectionPartInfo CreateConstructionStageCrossSectionPartInfo();
        IMemberLocalTimeAxis CreateMemberLocalTimeAxis();
        ISupportStageAttribute CreateSupportAttribute();
        IMemberStageAttribute CreateMemberAttribute();
    }
}
