/*
 * Describes a temperature load on a surface member: a variation kind, a value, top and bottom
 * deltas, and the load case it belongs to. Member2D is marked NordevanGeomReference, while
 * Member2DRegion uses NordevanGeomReferenceOptional. DependsOn names both member types and the
 * load case.
 */
using System;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [NordevanClass(guid: "DE1557F2-839A-4816-899A-E8D6D84C1120")]
    [DependsOn(typeof(Model.NordevanStructuralSurfaceMember), typeof(NordevanStructuralLoadCase), typeof(Model.NordevanStructuralSurfaceMemberRegion))]
    [Resembles(typeof(StructuralSurfaceActionThermal))]
    public class NordevanStructuralSurfaceActionThermal : NordevanBaseElement, Interfaces.INordevanStructuralLoadElement
    {
        #region Properties
        [NordevanProperty(guid: "49F80185-A4E5-11d4-A43A-000000000000")]
        public TemperatureVariation Variation { get; set; }

        /// <summary>
        /// Value1 shares its property guid with Value on the other load types, despite its
        /// different name.
        /// </summary>
        [NordevanProperty(guid: "49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value1 { get; set; }

        [NordevanProperty(guid: "49F8018A-A4E5-11d4-A43A-000000000000")]
        public double DeltaZTop { get; set; }

        [NordevanProperty("49F8018C-A4E5-11d4-A43A-000000000000")]
        public double DeltaZBottom { get; set; }

        [NordevanReference]
        public NordevanStructuralLoadCase LoadCase { get; set; }

        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        [NordevanGeomReferenceOptional]
        public NordevanStructuralSurfaceMemberRegion Member2DRegion { get; set; }

        /// <summary>
        /// The same nullable id as ParentId on NordevanStructuralSurfaceAction, and null means no
        /// id is set.
        /// </summary>
        public Guid? ParentId { get; set; }
        #endregion
    }
}
