/*
 * Pairs an edge, which a contract check requires to be non-null, with an int index; both are
 * read-only.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    using GarveNor.CodeContracts;

    public class NordevanSolid3DEdgeDictionaryValue
    {
        public NordevanSolid3DEdgeDictionaryValue(NordevanSolid3DEdge edge, int index)
        {
            Edge = edge.IsNotNull(nameof(edge));
            Index = index;
        }

        public NordevanSolid3DEdge Edge { get; }

        public int Index { get; }
    }
}
