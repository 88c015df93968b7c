using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Shared base of the surface and free actions: load case, direction, type and coordinate system.
    /// </summary>
    public abstract class NordevanStructuralActionBase : NordevanBaseElement, Interfaces.INordevanStructuralLoadElement
    {
        [NordevanReference]
        public NordevanStructuralLoadCase LoadCase { get; set; }

        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        [NordevanProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
        public ActionLoadType Type { get; set; }

        [NordevanProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
        public CoordinateSystem CoordinateSystem { get; set; }
    }

    /// <summary>
    /// An action that is not placed on a curve of a member; it may hold for a range of heights only.
    /// </summary>
    public abstract class NordevanStructuralActionBaseNoCurve : NordevanStructuralActionBase
    {
        [NordevanProperty("0FB44074-7F6B-41A0-9CE3-EB7779861490")]
        public Validity Validity { get; set; }

        [NordevanProperty("E1554D75-61DC-4cfd-96AB-3C84E7BE8B6A")]
        public double ValidityFrom { get; set; }

        [NordevanProperty("65F1B835-6639-403d-9D19-4CC7A519C8C1")]
        public double ValidityTo { get; set; }
    }

    /// <summary>
    /// A free action: placed by its own curves, not on a member. Curve1D unless the subclass says otherwise.
    /// </summary>
    public abstract class NordevanStructuralActionFreeBase : NordevanStructuralActionBaseNoCurve, IHasCoordinateCurves
    {
        [NordevanProperty("E2B671A4-2A15-41E5-84BD-5A2A5B827A40")]
        public Location Location { get; set; }

        public IEnumerable<NordevanCoordinateCurve> Curves { get; set; }

        /// <summary>
        /// True when the action has curves to create its element from.
        /// </summary>
        public bool IsAutoCreation() => Curves != null;

        public virtual AutoCreation CreationType() => AutoCreation.Curve1D;
    }
}
