/*
 * Converts a list of solid points into coordinates one by one through the injected point
 * converter, keeping list order and length.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using GarveNor.Converters;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Converter from IList {<see cref="NordevanSolid3DPoint"/>} to IList {<see cref="ICoordinate"/>}
    /// </summary>
    public class Solid3DVerticesToCoreConverter : ISolid3DVerticesToCoreConverter
    {
        private readonly ISolid3DPointToICoordinateConverter itemConvertor;

        /// <summary>
        /// Initialize converter with given pointConverter
        /// </summary>
        /// <param name="itemConvertor"></param>
        public Solid3DVerticesToCoreConverter(ISolid3DPointToICoordinateConverter itemConvertor)
        {
            this.itemConvertor = Guard.IsNotNull(itemConvertor, nameof(itemConvertor));
        }

        /// <inheritdoc cref="IModelConverterService{TSour, TDest}.Convert(TSour)"/>
        public IReadOnlyList<Coordinate> Convert(IList<NordevanSolid3DPoint> source)
        {
            // A null list gives null, while an empty list gives an empty result.
            if (source == null)
            {
                return null;
            }

            var retVal = new List<Coordinate>();

            foreach (NordevanSolid3DPoint point in source)
            {
                // Each point is passed as it is, so what a null element becomes is up to the item
                // converter; Solid3DPointToICoordinateConverter returns null for it, which leaves
                // a null entry at that position.
                retVal.Add(this.itemConvertor.Convert(point));
            }

            return retVal;
        }
    }
}
