/*
 * A segment defined by a start and an end cross-section and a double Span. Its alignment defaults
 * to Center when not set.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes
{
    public sealed class NordevanArbitraryDefinitionSegment
    {
        public NordevanStructuralCrossSection CrossSectionBegin { get; set; }

        public NordevanStructuralCrossSection CrossSectionEnd { get; set; }

        public double Span { get; set; }

        public CurveAlignment Alignment { get; set; } = CurveAlignment.Center;
    }
}
