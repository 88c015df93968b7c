/*
 * Builds arbitrary-definition segment models from a curve alignment, a span fraction and begin and
 * end cross sections. The setters only record values. CreateModel fills in any cross section that
 * is still missing at build time: it creates a default begin section and reuses it for the end
 * when no end was given. Span starts at 1 and WithSpan checks it against the range 0 to 1 before
 * storing it.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using GarveNor.CodeContracts;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public sealed class NordevanArbitraryDefinitionSegmentBuilder
        : BuilderBase<NordevanArbitraryDefinitionSegment, NordevanArbitraryDefinitionSegmentBuilder>
    {
        private CurveAlignment alignment = CurveAlignment.Centroid;
        private double span = 1;
        private NordevanStructuralCrossSection crossSectionBegin;
        private NordevanStructuralCrossSection crossSectionEnd;
        protected override string NamePrefix => "";

        protected override NordevanArbitraryDefinitionSegment CreateModel()
        {
            // The default begin section is written back to the field, so later builds from the
            // same builder reuse that instance. If WithCrossSections was called with a null begin
            // and a real end, the begin is defaulted here and the end stays as given.
            if (crossSectionBegin is null)
                crossSectionBegin = BuilderBase<NordevanStructuralCrossSection, NordevanStructuralCrossSectionBuilder>.Create();
            // An unset end takes the begin section, so both ends reference the same object.
            if (crossSectionEnd is null) crossSectionEnd = crossSectionBegin;

            return new NordevanArbitraryDefinitionSegment
            {
                Alignment = alignment,
                CrossSectionBegin = crossSectionBegin,
                CrossSectionEnd = crossSectionEnd,
                Span = span
            };
        }

        public NordevanArbitraryDefinitionSegmentBuilder WithCrossSection(NordevanStructuralCrossSection crossSection)
        {
            // Both ends get the one section. Passing null leaves both ends to be defaulted in
            // CreateModel.
            crossSectionBegin = crossSection;
            crossSectionEnd = crossSection;
            return this;
        }

        public NordevanArbitraryDefinitionSegmentBuilder WithCrossSections(NordevanStructuralCrossSection cssBegin,
            NordevanStructuralCrossSection cssEnd)
        {
            crossSectionBegin = cssBegin;
            crossSectionEnd = cssEnd;
            return this;
        }

        public NordevanArbitraryDefinitionSegmentBuilder WithAlignment(CurveAlignment alignment)
        {
            this.alignment = alignment;
            return this;
        }

        public NordevanArbitraryDefinitionSegmentBuilder WithSpan(double span)
        {
            // The value is checked against 0 to 1 before assignment, so the field is replaced only
            // after the check passes.
            Guard.IsInRange(span, 0, 1, nameof(span));
            this.span = span;
            return this;
        }
    }
}
