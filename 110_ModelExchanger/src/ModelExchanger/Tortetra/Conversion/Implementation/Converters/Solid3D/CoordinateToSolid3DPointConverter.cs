/*
 * Copies a coordinate's X, Y and Z into the unit fields of a new solid 3D point, and turns a null
 * coordinate into null.
 */
using System;
using GarveNor.Converters;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public class CoordinateToSolid3DPointConverter : ICoordinateToSolid3DPointConverter, IModelConverterService<ICoordinate, NordevanSolid3DPoint>
    {
        public NordevanSolid3DPoint Convert(ICoordinate source)
        {
            if (source == null)
                return null;

            // Each call builds a new point and only reads from the source coordinate.
            var point = new NordevanSolid3DPoint {UnitX = source.X, UnitY = source.Y, UnitZ = source.Z};
            return point;
        }
    }
}
