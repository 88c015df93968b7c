/*
 * Base AutoMapper profile with helpers for converting slab-edge curve loads, in both force and
 * moment forms, into analysis-model objects. Each helper finds the surface, opening, region or
 * edge it refers to by name through the resolution context's reference objects. It then wraps that
 * object in the matching curve-reference type. The `ReadValue2` helpers give the end value of a
 * distribution in SI units.
 */
using AutoMapper;
using GarveNor.Converters;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public abstract class NordevanStructuralCurveActionOnSlabEdgeProfileBase : Profile
    {
        /// <summary>
        /// Surface's edges numbering differs between TORTETRA (1-based index) and our model (0-based index), so we must convert.
        /// </summary>
        protected readonly EdgeIndexConverter converterToNordevan = new EdgeIndexConverter(x => x + 1, -1);


        /// <summary>
        /// Delegates to the private helper, so the force and moment overloads resolve edges by the
        /// same rule.
        /// </summary>
        protected ModelExchanger.AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnEdge CreateReference(
            NordevanStructuralCurveActionOnSlabEdge source, ResolutionContext ctx)
        {
            return CreateReference(source.InternalEdge, source.Surface, source.Edge, ctx);
        }

        /// <summary>
        /// The edge index is passed on unchanged here, unlike the surface fallback in the private
        /// helper, which subtracts one.
        /// </summary>
        protected ModelExchanger.AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnOpeningEdge CreateReferenceOpening(
            NordevanStructuralCurveActionOnSlabEdge source, ResolutionContext ctx)
        {
            var refObj = ctx.GetReferenceObject<StructuralSurfaceMemberOpening>(source.Opening.Name);
            return new CurveStructuralReferenceOnOpeningEdge(refObj, source.Edge);
        }

        /// <summary>
        /// Same as the force overload above, but for moment loads.
        /// </summary>
        protected ModelExchanger.AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnOpeningEdge CreateReferenceOpening(
            NordevanStructuralCurveActionMomentOnSlabEdge source, ResolutionContext ctx)
        {
            var refObj = ctx.GetReferenceObject<StructuralSurfaceMemberOpening>(source.Opening.Name);
            return new CurveStructuralReferenceOnOpeningEdge(refObj, source.Edge);
        }

        /// <summary>
        /// Resolves the subregion by name and keeps the edge index as given.
        /// </summary>
        protected ModelExchanger.AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnSubregionEdge CreateReferenceRegion(
            NordevanStructuralCurveActionOnSlabEdge source, ResolutionContext ctx)
        {
            var refObj = ctx.GetReferenceObject<StructuralSurfaceMemberRegion>(source.Region.Name);
            return new CurveStructuralReferenceOnSubregionEdge(refObj, source.Edge);
        }

        protected ModelExchanger.AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnSubregionEdge CreateReferenceRegion(
            NordevanStructuralCurveActionMomentOnSlabEdge source, ResolutionContext ctx)
        {
            var refObj = ctx.GetReferenceObject<StructuralSurfaceMemberRegion>(source.Region.Name);
            return new CurveStructuralReferenceOnSubregionEdge(refObj, source.Edge);
        }

        /// <summary>
        /// Moment counterpart of the force overload; it shares the same private helper.
        /// </summary>
        protected ModelExchanger.AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnEdge CreateReference(
            NordevanStructuralCurveActionMomentOnSlabEdge source, ResolutionContext ctx)
        {
            return CreateReference(source.InternalEdge, source.Surface, source.Edge, ctx);
        }

        /// <summary>
        /// An explicit internal edge takes precedence and is resolved together with its own member.
        /// Only when the edge is null is the surface used, and then the surface must not be null.
        /// </summary>
        private ModelExchanger.AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnEdge CreateReference(NordevanStructuralCurveEdge edge, NordevanStructuralSurfaceMember surface, int edgeIndex, ResolutionContext ctx)
        {
            if (edge != null)
            {
                var member2DObj = ctx.GetReferenceObject<StructuralSurfaceMember>(edge.Member2D.Name);
                var edgeObj = ctx.GetReferenceObject<StructuralCurveEdge>(edge.Name);
                return new CurveStructuralReferenceOnEdge(member2DObj, edgeObj);
            }
            else
            {
                var member2DObj = ctx.GetReferenceObject<StructuralSurfaceMember>(surface.Name);
                // The index is shifted down by one, so edge 3 becomes edge index 2.
                return new CurveStructuralReferenceOnEdge(member2DObj, edgeIndex - 1);
            }
        }

        /// <summary>
        /// A null source gives 0. A constant distribution repeats `Value1`, so 5 kN/m gives 5000.
        /// Any other distribution uses `Value2` in N/m, or 0 when it is unset.
        /// </summary>
        public static double ReadValue2(StructuralCurveActionAbstract<AnalysisDataModel.Enums.ActionDirection, ForcePerLength> source)
        {
            if (source == null)
                return 0;

            return source.Distribution == AnalysisDataModel.Enums.CurveDistribution.Constant ? source.Value1.NewtonsPerMeter : (source.Value2?.NewtonsPerMeter ?? 0);
        }

        /// <summary>
        /// Moment counterpart: the same null and constant rules apply, with the value read in
        /// newton-meters per meter.
        /// </summary>
        public static double ReadValue2(StructuralCurveActionAbstract<AnalysisDataModel.Enums.MomentDirection, TorquePerLength> source)
        {
            if (source == null)
                return 0;

            return source.Distribution == AnalysisDataModel.Enums.CurveDistribution.Constant ? source.Value1.NewtonMetersPerMeter : (source.Value2?.NewtonMetersPerMeter ?? 0);
        }
    }
}
