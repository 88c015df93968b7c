/*
 * Builds varying curve members from a list of arbitrary-definition segments. If none were given,
 * CreateModel adds one default segment at build time.
 */
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public sealed class NordevanStructuralCurveMemberVaryingBuilder : BuilderBase<NordevanStructuralCurveMemberVarying, NordevanStructuralCurveMemberVaryingBuilder>
{
    protected override string NamePrefix => "AD";

    List<NordevanArbitraryDefinitionSegment> segments = new();

    protected override NordevanStructuralCurveMemberVarying CreateModel()
    {
        // The default segment is added to the builder's own list, so later builds skip this step,
        // and all models from this builder share that same list.
        if (!segments.Any())
        {
            segments.Add(NordevanArbitraryDefinitionSegmentBuilder.Create());
        }

        return new NordevanStructuralCurveMemberVarying()
        {
            Id = Id,
            Name = Name,
            Segments = segments
        };
    }

    public NordevanStructuralCurveMemberVaryingBuilder WithSegments(params NordevanArbitraryDefinitionSegment[] segments)
    {
        // An empty call such as WithSegments() fails the guard, so the segment list can't be set
        // to empty this way.
        Guard.HasAtLeastNElements(segments, 1, nameof(segments));
        this.segments = segments.ToList();
        return this;
    }
}
