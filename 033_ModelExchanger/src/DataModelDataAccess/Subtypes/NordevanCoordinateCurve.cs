/*
 * Curve whose nodes are named coordinates. The shaped constructor forwards to the base, and the
 * parameterless one leaves Nodes unset.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models;

namespace DataModelDataAccess.Subtypes
{
    public class NordevanCoordinateCurve : NordevanCurveBase<NordevanCoordinate>
    {
        public NordevanCoordinateCurve()
        {
        }

        public NordevanCoordinateCurve(CurveGeometricalShape shape, IEnumerable<NordevanCoordinate> nodes) : base(shape, nodes)
        {
        }
    }
}
