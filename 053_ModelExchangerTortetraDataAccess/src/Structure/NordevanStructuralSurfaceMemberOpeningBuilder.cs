/*
 * Builds NordevanStructuralSurfaceMemberOpening models tied to a host surface member. By default
 * the builder makes its own surface and reuses that surface's edges as the opening's edges.
 * WithSurface and WithCurves replace them separately, and null arguments are ignored.
 */
using System.Collections.Generic;
using DataModelDataAccess.Subtypes;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class NordevanStructuralSurfaceMemberOpeningBuilder : BuilderBase<NordevanStructuralSurfaceMemberOpening, NordevanStructuralSurfaceMemberOpeningBuilder>
    {
        #region Overrides of BuilderBase<NordevanStructuralSurfaceMemberOpening>

        protected override string NamePrefix => "O";

        /// <summary>
        /// Field initializers run before the constructor body, so _surface already exists when the
        /// constructor reads its Edges.
        /// </summary>
        private NordevanStructuralSurfaceMember _surface = new NordevanStructuralSurfaceMemberBuilder().Build();
        private IEnumerable<Curve> _edges;

        /// <summary>
        /// The opening starts with the same edges object as its default host surface.
        /// </summary>
        public NordevanStructuralSurfaceMemberOpeningBuilder()
        {
            _edges = _surface.Edges;
        }

        protected override NordevanStructuralSurfaceMemberOpening CreateModel()
        {
            return new NordevanStructuralSurfaceMemberOpening
            {
                Id = Id,
                Name = Name,
                Member2D = _surface,
                Edges = _edges,
            };
        }

        #endregion

        public NordevanStructuralSurfaceMemberOpeningBuilder WithCurves(IEnumerable<Curve> edges)
        {
            _edges = edges ?? _edges;
            return this;
        }

        /// <summary>
        /// Changes only the host. The edges still belong to the surface built by default until
        /// WithCurves replaces them.
        /// </summary>
        public NordevanStructuralSurfaceMemberOpeningBuilder WithSurface(NordevanStructuralSurfaceMember surface)
        {
            _surface = surface ?? _surface;
            return this;
        }
    }
}
