/*
 * Declares creation of a StructuralPointConnection in an analysis model at given coordinates.
 * Through the using alias, Point means Infrastructure.Geometry.Point.
 */
using Point = Infrastructure.Geometry.Point;
using System;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="StructuralPointConnectionService"/>.
    /// </summary>
    internal interface IStructuralPointConnectionService
    {
        /// <summary>
        /// The NamingCounter is passed in rather than held by the service, so one counter can be
        /// handed to several Create calls.
        /// </summary>
        StructuralPointConnection Create(AnalysisModel analysisModel, Point coordinates, NamingCounter namingCounter);
    }
}
