/*
 * Describes a point force on a curve member: magnitude, direction, position along the member with
 * optional repetition, and how that position is measured. DependsOn names the load case and
 * NordevanStructuralCurveMember, the types behind LoadCase and ReferenceMember. Resembles links
 * the class to StructuralPointAction with a beam point reference.
 */
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [NordevanClass("BC16B3C2-F464-11D4-94D3-000000000000")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMember))]
    [Resembles(typeof(StructuralPointAction<PointStructuralReferenceOnBeam>))]
    public class NordevanStructuralPointActionOnBeam : NordevanStructuralPointActionBase, INordevanHasPointLoadDirectionVector, DataModelDataAccess.Interfaces.IHasNordevanPointStructuralActionOnBeam
    {
        #region Properties
        [NordevanProperty(guid: "49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value { get; set; }

        [NordevanProperty(guid: "49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        /// <summary>
        /// Refers to the curve member that carries the force. Its type is the
        /// NordevanStructuralCurveMember named in DependsOn.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralCurveMember ReferenceMember { get; set; }

        [NordevanProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
        public double Position { get; set; }

        [NordevanProperty("EDA4B5AF-8A80-11d4-A414-000000000000")]
        public int Repeat { get; set; }

        [NordevanProperty("EDA4B5B0-8A80-11d4-A414-000000000000")]
        public double DeltaX { get; set; }

        /// <summary>
        /// Origin, Extent and CoordinateDefinition start at NormalToNormal, BetweenTwoPoints and
        /// Absolute, so a new instance carries these choices without any assignment.
        /// </summary>
        [NordevanProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
        public Origin Origin { get; set; } = Origin.NormalToNormal;

        [NordevanProperty("")]
        public ExtentOfForceOnBeam Extent { get; set; } = ExtentOfForceOnBeam.BetweenTwoPoints;

        [NordevanProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
        public CoordinateDefinition CoordinateDefinition { get; set; } = CoordinateDefinition.Absolute;

        /// <summary>
        /// Of the three load-angle members, only LoadAngle has a property guid. LoadAngleExport and
        /// LoadAngleImport are fresh objects for each instance and are not null after construction
        /// unless reassigned.
        /// </summary>
        [NordevanProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
        public string LoadAngle { get; set; } = string.Empty;
        public LoadAngleExport LoadAngleExport { get; set; } = new LoadAngleExport();
        public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
        #endregion
    }
}
