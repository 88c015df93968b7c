/*
 * Builds NordevanStructuralSurfaceMemberRegion models. The constructor builds a default surface
 * member and takes its edges and material as the region's defaults. Each build adds Id, Name, a
 * parent id and fixed alignment, thickness and eccentricity values.
 */
using System;
using System.Collections.Generic;
using DataModelDataAccess.Subtypes;
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class NordevanStructuralSurfaceMemberRegionBuilder : BuilderBase<NordevanStructuralSurfaceMemberRegion, NordevanStructuralSurfaceMemberRegionBuilder>
    {
        #region Overrides of BuilderBase<NordevanStructuralSurfaceMemberRegion>

        protected override string NamePrefix => "R";

        private NordevanStructuralMaterial material;
        private IEnumerable<Curve> edges;
        private NordevanStructuralSurfaceMember surface;
        /// <summary>
        /// A non-nullable Guid, so a region built without WithParentId gets Guid.Empty.
        /// </summary>
        private Guid parentId;

        /// <summary>
        /// Edges and material are read from the surface built here, so they match it until a With
        /// method changes one of them.
        /// </summary>
        public NordevanStructuralSurfaceMemberRegionBuilder()
        {
            surface = new NordevanStructuralSurfaceMemberBuilder().Build();
            edges = surface.Edges;
            material = surface.Material;
        }

        protected override NordevanStructuralSurfaceMemberRegion CreateModel()
        {
            return new NordevanStructuralSurfaceMemberRegion
            {
                Id = Id,
                Name = Name,
                Material = material,
                Member2D = surface,
                Edges = edges,
                Alignment = Member2DAlignment.Bottom,
                Thickness = 25.0,
                EccentricityEz = 1.25,
                ParentId = parentId,
            };
        }

        #endregion

        /// <summary>
        /// Null keeps the current surface. Edges and material stay those of the constructor's
        /// surface unless WithCurves and WithMaterial are called as well.
        /// </summary>
        public NordevanStructuralSurfaceMemberRegionBuilder WithSurface(NordevanStructuralSurfaceMember surface)
        {
            this.surface = surface ?? this.surface;
            return this;
        }

        public NordevanStructuralSurfaceMemberRegionBuilder WithCurves(IEnumerable<Curve> edges)
        {
            this.edges = edges ?? this.edges;
            return this;
        }

        /// <summary>
        /// Unlike WithSurface and WithCurves, this assigns without a null check, so null gives
        /// models a null material.
        /// </summary>
        public NordevanStructuralSurfaceMemberRegionBuilder WithMaterial(NordevanStructuralMaterial value)
        {
            material = value;
            return this;
        }

        public NordevanStructuralSurfaceMemberRegionBuilder WithParentId(Guid parentId)
        {
            this.parentId = parentId;
            return this;
        }
    }
}
