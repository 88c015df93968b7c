/*
 * Contract for converting a shared-model ICoordinate into a NordevanSolid3DPoint.
 */
using System;
using GarveNor.Converters;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public interface ICoordinateToSolid3DPointConverter
    {
        NordevanSolid3DPoint Convert(ICoordinate source);
    }
}
