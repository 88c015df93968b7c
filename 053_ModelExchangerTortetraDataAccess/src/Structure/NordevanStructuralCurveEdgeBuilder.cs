/*
 * Builds curve-edge models that tie a set of curve segments to a surface member. The constructor
 * builds one default surface and takes that surface's Edges as the default segments. WithSurface
 * and WithCurves ignore null and keep the earlier value. Replacing only the surface keeps the
 * segments taken from the default surface.
 */
using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.DataBuilders;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class NordevanStructuralCurveEdgeBuilder : BuilderBase<NordevanStructuralCurveEdge, NordevanStructuralCurveEdgeBuilder>
    {
        private IEnumerable<Curve> _edges;
        private NordevanStructuralSurfaceMember _surface;
        protected override string NamePrefix { get; } = "CE";

        /// <summary>
        /// The surface is built once per builder, and its Edges become the default segments.
        /// </summary>
        public NordevanStructuralCurveEdgeBuilder()
        {
            var surface = new NordevanStructuralSurfaceMemberBuilder().Build();
            _surface = surface;
            _edges = surface.Edges;
        }

        protected override NordevanStructuralCurveEdge CreateModel()
        {
            var q = new NordevanStructuralCurveEdge
            {
                Id = Id,
                Name = Name,
                Member2D = _surface,
                Segments = _edges,
            };
            return q;
        }

        public NordevanStructuralCurveEdgeBuilder WithSurface(NordevanStructuralSurfaceMember surface) {
            // A null argument is ignored and the current surface is kept.
            _surface = surface ?? _surface;
            return this;
        }

        public NordevanStructuralCurveEdgeBuilder WithCurves(IEnumerable<Curve> edges) {
            _edges = edges ?? _edges;
            return this;
        }
    }
}
