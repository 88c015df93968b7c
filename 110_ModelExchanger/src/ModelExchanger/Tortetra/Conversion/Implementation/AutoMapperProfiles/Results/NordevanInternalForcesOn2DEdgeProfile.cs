/*
 * Builds a ResultAnalysis2DInternalForces for each NordevanInternalForcesOn2DEdge row by pairing
 * it with edge data that the caller must put in the mapping context under the key
 * InternalForcesOn2DEdgeMapping before mapping. The row's Name selects the edge entry, its Index
 * selects a result position on that edge, and its LoadCase is resolved through the context.
 */
using System;
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Results
{
    public sealed class NordevanInternalForcesOn2DEdgeProfile:Profile
    {
        public NordevanInternalForcesOn2DEdgeProfile()
        {
            //The input data is already in the right CS - no further modifications are needed
            CreateMap<NordevanInternalForcesOn2DEdge, ResultAnalysis2DInternalForces>()
                .ConstructUsing((source, context) =>
                {
                    // The cast fails if anything other than a Dictionary<string, SurfaceEdge> is
                    // stored under this key.
                    var internalForcesOn2DEdgeMapping = (System.Collections.Generic.Dictionary<string, SurfaceEdge>)
                            context.Items["InternalForcesOn2DEdgeMapping"];
                    // A Name missing from the dictionary throws KeyNotFoundException.
                    var mapValue = internalForcesOn2DEdgeMapping[source.Name];
                        // Every value is passed through the constructor, so the members below are
                        // ignored to keep AutoMapper from overwriting them by convention;
                        // CombinationKey and LoadCombination are left as the constructor sets
                        // them.
                        return new ResultAnalysis2DInternalForces(mapValue.Member2D, mapValue.Edge,
                        context.GetReferenceObject<StructuralLoadCase>(source.LoadCase),
                        mapValue.ResultPositions[source.Index].Index.Value,
                        mapValue.ResultPositions[source.Index].Section);
                })
                .ForMember(destination => destination.Member2D, options => options.Ignore())
                .ForMember(destination => destination.Edge, options => options.Ignore())
                .ForMember(destination => destination.CombinationKey, options => options.Ignore())
                .ForMember(destination => destination.Section, options => options.Ignore())
                .ForMember(destination => destination.Index, options => options.Ignore())
                .ForMember(destination => destination.LoadCase, options => options.Ignore())
                .ForMember(destination => destination.LoadCombination, options => options.Ignore());
        }
    }
}
