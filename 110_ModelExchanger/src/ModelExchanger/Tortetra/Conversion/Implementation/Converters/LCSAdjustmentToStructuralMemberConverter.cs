/*
 * Copies a local-coordinate-system adjustment onto a structural member's LCS fields, converting
 * the angle to radians and the vector components to meters. The constructor flag decides, for the
 * converter's lifetime, whether the direction vector is written from the source or forced to zero.
 */
using GarveNor.Converters;
using System;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models;
using DataModelDataAccess.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters
{
    public class LCSAdjustmentToStructuralMemberConverter<T> : IModelConverter<LCSAdjustment<T>, IHasLCSAdjustment<T>>
        where T : struct, Enum
    {
        private readonly bool _isGeneralDirection;

        public LCSAdjustmentToStructuralMemberConverter(bool isGeneralDirection)
        {
            _isGeneralDirection = isGeneralDirection;
        }

        public IHasLCSAdjustment<T> Convert(LCSAdjustment<T> source, IHasLCSAdjustment<T> destination)
        {
            // If either argument is null, the method returns null and writes nothing.
            if (destination == null || source == null)
            {
                return null;
            }

            destination.LCSType = source.LCS;
            destination.LCSRotation = source.Rotation.Radians;
            // In general-direction mode the source X, Y and Z are ignored; otherwise a missing
            // component is written as 0.
            if (_isGeneralDirection)
            {
                destination.LCSVectX = 0;
                destination.LCSVectY = 0;
                destination.LCSVectZ = 0;
            }
            else
            {
                destination.LCSVectX = source.X?.Meters ?? 0;
                destination.LCSVectY = source.Y?.Meters ?? 0;
                destination.LCSVectZ = source.Z?.Meters ?? 0;
            }
            return destination;
        }
    }
}
