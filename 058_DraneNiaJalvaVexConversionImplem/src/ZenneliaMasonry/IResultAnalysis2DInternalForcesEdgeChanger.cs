/*
 * Declares producing a ResultAnalysis2DInternalForces from an original result, an edge index, a
 * second index and a Length for the begin node's section.
 */
using System;
using ModelExchanger.AnalysisDataModel.Results;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultAnalysis2DInternalForcesEdgeChanger"/>.
    /// </summary>
    internal interface IResultAnalysis2DInternalForcesEdgeChanger
    {
        ResultAnalysis2DInternalForces ChangeEdgeFor(ResultAnalysis2DInternalForces original, int edgeIndex, int index, Length sectionOfBeginNode);
    }
}
