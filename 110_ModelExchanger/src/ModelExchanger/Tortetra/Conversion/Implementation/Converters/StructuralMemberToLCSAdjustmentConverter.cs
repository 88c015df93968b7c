/*
 * Builds a new LCS adjustment from a structural member's stored LCS fields, turning radians into
 * an Angle and meter values into Lengths, the reverse direction of
 * LCSAdjustmentToStructuralMemberConverter.
 */
using GarveNor.Converters;
using System;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models;
using DataModelDataAccess.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters
{
    public class StructuralMemberToLCSAdjustmentConverter<T> : IModelConverter<IHasLCSAdjustment<T>, LCSAdjustment<T>>
        where T : struct, Enum
    {
        private readonly bool _isGeneralDirection;

        public StructuralMemberToLCSAdjustmentConverter(bool isGeneralDirection)
        {
            _isGeneralDirection = isGeneralDirection;
        }

        public LCSAdjustment<T> Convert(IHasLCSAdjustment<T> source, LCSAdjustment<T> destination)
        {
            if (source == null)
            {
                return null;
            }
            // The destination argument is ignored and a fresh object is returned each time. In
            // general-direction mode X, Y and Z are left null, so any vector stored on the member
            // is not read.
            var result = new LCSAdjustment<T>()
            {
                LCS = source.LCSType,
                Rotation = Angle.FromRadians(source.LCSRotation),
                X = _isGeneralDirection ? null : new Length?(Length.FromMeters(source.LCSVectX)),
                Y = _isGeneralDirection ? null : new Length?(Length.FromMeters(source.LCSVectY)),
                Z = _isGeneralDirection ? null : new Length?(Length.FromMeters(source.LCSVectZ)),
            };
            return result;
        }
    }
}
