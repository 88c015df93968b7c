/*
 * Contract for getting a polyline's face indexes. The caller supplies a point-to-index lookup,
 * which may return null, and an index-to-edge getter.
 */
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public interface ISolid3DToFacesIndexService
    {
        IList<int> GetFaceIndexes( System.Func<NordevanSolid3DPoint, int?> pointIndexGetter, System.Func<int, NordevanSolid3DEdge> edgeGetter, NordevanSolid3DPolyline polyline);
    }
}
