/*
 * Contract for converting an analysis-model BoundaryRepresentationGeometry into a
 * Solid3DPlanesToNordevanConversion result.
 */
using GarveNor.CodeContracts;
using GarveNor.Converters;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    public interface ISolid3DPlanesToNordevanConverter
    {
        Solid3DPlanesToNordevanConversion Convert(BoundaryRepresentationGeometry source);
    }
}
