/*
 * Pairs a point, which a contract check requires to be non-null, with an int index; both are
 * read-only.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    using GarveNor.CodeContracts;

    public class NordevanSolid3DPointDictionaryValue
    {
        public NordevanSolid3DPointDictionaryValue(NordevanSolid3DPoint point, int index)
        {
            Point = point.IsNotNull(nameof(point));
            Index = index;
        }

        public NordevanSolid3DPoint Point { get; }

        public int Index { get; }
    }
}
