/*
 * Describes a point force at a structural point connection, with magnitude, direction and a load
 * angle. Its DependsOn list is wider than the beam force's: it names surface members, openings,
 * regions, curve edges and point connections alongside the load case and curve member. The
 * properties shown refer only to a point connection and, through the base, a load case.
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
    [NordevanClass(guid: "F8371A21-F459-11D4-94D3-000000000000")]
    [DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralSurfaceMember),
        typeof(NordevanStructuralSurfaceMemberOpening), typeof(NordevanStructuralSurfaceMemberRegion), typeof(NordevanStructuralCurveEdge),
        typeof(NordevanStructuralPointConnection))]
    [Resembles(typeof(StructuralPointAction<PointStructuralReferenceOnPoint>))]
    public class NordevanStructuralPointActionOnNode : NordevanStructuralPointActionBase, IHasGeomReferenceOnStructuralPointConnection, INordevanHasPointLoadDirectionVector
    {
        #region Properties
        [NordevanProperty(guid: "49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value { get; set; }

        [NordevanProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        [NordevanGeomReference]
        public NordevanStructuralPointConnection StructuralReference { get; set; }

        [NordevanProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
        public string LoadAngle { get; set; } = string.Empty;
        /// <summary>
        /// As on the beam force, each instance gets its own LoadAngleExport and LoadAngleImport
        /// objects, and only LoadAngle carries a property guid.
        /// </summary>
        public LoadAngleExport LoadAngleExport { get; set; } = new LoadAngleExport();
        public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
        #endregion
    }
}
