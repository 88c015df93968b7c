/*
 * Points to one span by its index, a position and a path string.
 */
namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_EmdBucklingDataSpanReference
    {
        int SpanIndex { get; }
        double Position { get; }
        string SpanPath { get; }
    }
}
