/*
 * Describes a load on a surface member, with a location and magnitude. It can also refer to a
 * region and to a distribution element. It extends NordevanStructuralActionBase, and its DependsOn
 * names the load case together with the three types it refers to.
 */
using System;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [NordevanClass("BC16B3CA-F464-11D4-94D3-000000000000")]
    [DependsOn(typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralSurfaceMemberRegion), typeof(NordevanStructuralSurfaceActionDistribution), typeof(NordevanStructuralLoadCase))]
    [Resembles(typeof(StructuralSurfaceAction))]
    public class NordevanStructuralSurfaceAction : NordevanStructuralActionBase
    {
        #region Properties
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2DReference { get; set; }

        [NordevanGeomReference]
        public NordevanStructuralSurfaceMemberRegion Member2DRegionReference { get; set; }

        [NordevanGeomReference]
        public NordevanStructuralSurfaceActionDistribution Member2DDistributionReference { get; set; }

        [NordevanProperty(guid: "F68C16F1-8E6D-11d4-A419-000000000000")]
        public Location Location { get; set; }

        [NordevanProperty("49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value { get; set; }

        /// <summary>
        /// ParentId is a nullable Guid with no attribute, and null means no parent id is recorded.
        /// It holds an id, where the members above hold object references.
        /// </summary>
        public Guid? ParentId { get; set; }
        #endregion
    }
}
