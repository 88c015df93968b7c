/*
 * Contract for converting a read-only list of ICoordinate values into a list of
 * NordevanSolid3DPoint.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using GarveNor.Converters;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public interface ISolid3DVerticesToNordevanConverter
    {
        IList<NordevanSolid3DPoint> Convert(IReadOnlyList<ICoordinate> source);
    }
}
