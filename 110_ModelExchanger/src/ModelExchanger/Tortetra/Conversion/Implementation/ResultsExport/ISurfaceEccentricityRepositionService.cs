/*
 * Contract for getting, from a structural surface member, the curves at its eccentricity positions
 * as a read-only list of ICoordinate curves.
 */
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Shared.Models.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface ISurfaceEccentricityRepositionService
    {
        IReadOnlyList<Curve<ICoordinate>> GetEccentricityPositions(StructuralSurfaceMember surface);
    }
}
