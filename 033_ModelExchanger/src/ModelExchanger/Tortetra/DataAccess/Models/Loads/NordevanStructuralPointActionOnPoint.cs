/*
 * Defines two point-moment elements, one on a curve member and one on a point connection, both
 * tied to StructuralPointMoment through Resembles. The beam moment repeats the beam force's
 * positional members and defaults but extends NordevanBaseElement directly. The node moment reuses
 * NordevanStructuralPointActionBase. Both declare Direction as MomentDirection rather than
 * ActionDirection.
 */
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using GarveNor.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Point moment on a beam. It derives from NordevanBaseElement rather than
    /// NordevanStructuralPointActionBase, so it declares LoadCase and CoordinateSystem itself.
    /// </summary>
    [NordevanClass(guid: "6A363EA4-0BD3-42C0-973A-8C48B14C9FB9")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMember))]
    [Resembles(typeof(StructuralPointMoment<PointStructuralReferenceOnBeam>))]
    public class NordevanStructuralPointMomentOnBeam : NordevanBaseElement, INordevanStructuralLoadElement, DataModelDataAccess.Interfaces.IHasNordevanPointStructuralActionOnBeam
    {
        #region Public properties
        /// <summary>
        /// Shares its property guid with Value on the force classes, so force and moment magnitudes
        /// use one guid.
        /// </summary>
        [NordevanProperty(guid: "49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value { get; set; }

        /// <summary>
        /// Uses the same direction guid as the force classes, but declared as MomentDirection, so
        /// one guid carries a different enum type.
        /// </summary>
        [NordevanProperty(guid: "49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }

        /// <summary>
        /// This class has no ActionLoadType Type property, because that comes only from
        /// NordevanStructuralPointActionBase, which it does not extend.
        /// </summary>
        [NordevanReference]
        public NordevanStructuralLoadCase LoadCase { get; set; }

        /// <summary>
        /// No default is set here, unlike the Local default in NordevanStructuralPointActionBase, so an
        /// unset value is the enum's zero value.
        /// </summary>
        [NordevanProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
        public CoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// Its type matches the NordevanStructuralCurveMember named in DependsOn, the member that
        /// carries the moment.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralCurveMember ReferenceMember { get; set; }

        /// <summary>
        /// Position, Repeat and DeltaX, and Origin, Extent and CoordinateDefinition below, reuse
        /// the beam force's property guids for members of the same names.
        /// </summary>
        [NordevanProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
        public double Position { get; set; }

        [NordevanProperty("EDA4B5AF-8A80-11d4-A414-000000000000")]
        public int Repeat { get; set; }

        [NordevanProperty("EDA4B5B0-8A80-11d4-A414-000000000000")]
        public double DeltaX { get; set; }

        /// <summary>
        /// Defaults match the beam force: NormalToNormal, BetweenTwoPoints and Absolute.
        /// </summary>
        [NordevanProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
        public Origin Origin { get; set; } = Origin.NormalToNormal;

        [NordevanProperty("")]
        public ExtentOfForceOnBeam Extent { get; set; } = ExtentOfForceOnBeam.BetweenTwoPoints;

        [NordevanProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
        public CoordinateDefinition CoordinateDefinition { get; set; } = CoordinateDefinition.Absolute;
        #endregion
    }

    /// <summary>
    /// Point moment on a node. It inherits LoadCase and CoordinateSystem (default Local) from the
    /// base. Its DependsOn list omits NordevanStructuralCurveEdge, which the node point force lists.
    /// </summary>
    [NordevanClass(guid: "80A77F82-F6A0-11D4-94D7-000000000000")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralSurfaceMember),
        typeof(NordevanStructuralSurfaceMemberOpening), typeof(NordevanStructuralSurfaceMemberRegion),
        typeof(NordevanStructuralPointConnection))]
    [Resembles(typeof(StructuralPointMoment<PointStructuralReferenceOnPoint>))]
    public class NordevanStructuralPointMomentOnNode : NordevanStructuralPointActionBase, INordevanStructuralLoadElement, IHasGeomReferenceOnStructuralPointConnection
    {
        #region Public properties
        /// <summary>
        /// The node force uses the same property name and type for its point connection reference.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralPointConnection StructuralReference { get; set; }

        /// <summary>
        /// Direction is declared as MomentDirection here, while the inherited Type stays an
        /// ActionLoadType from the base.
        /// </summary>
        [NordevanProperty(guid: "49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }

        [NordevanProperty(guid: "49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value { get; set; }
        #endregion
    }
}
