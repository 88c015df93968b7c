/*
 * Maps a list of coordinates to solid vertices by passing each one, in order, to the injected
 * point converter and collecting the results in a new list. A null source gives null, while an
 * empty source gives an empty list, so callers can tell the two apart.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using GarveNor.Converters;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public class Solid3DVerticesToNordevanConverter : ISolid3DVerticesToNordevanConverter
    {
        private readonly ICoordinateToSolid3DPointConverter itemConvertor;

        public Solid3DVerticesToNordevanConverter(ICoordinateToSolid3DPointConverter itemConvertor)
        {
            // The item converter is checked once here and reused for every coordinate.
            this.itemConvertor = Guard.IsNotNull(itemConvertor, nameof(itemConvertor));
        }

        public IList<NordevanSolid3DPoint> Convert(IReadOnlyList<ICoordinate> source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new List<NordevanSolid3DPoint>();
            foreach (var item in source)
            {
                result.Add(this.itemConvertor.Convert(item));
            }

            return result;
        }
    }
}
