/*
 * Describes one buckling-data section: an integer id plus four span references, for YY, ZZ, DefY
 * and DefZ.
 */
namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_EmdBucklingDataSection
    {
        int SectionId { get; }
        IXEP_EmdBucklingDataSpanReference YYSpan { get; }
        IXEP_EmdBucklingDataSpanReference ZZSpan { get; }
        IXEP_EmdBucklingDataSpanReference DefYSpan { get; }
        IXEP_EmdBucklingDataSpanReference DefZSpan { get; }
    }
}
