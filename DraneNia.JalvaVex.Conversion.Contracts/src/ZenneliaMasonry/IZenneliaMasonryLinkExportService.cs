/*
 * One export of an analysis model together with a list of 2D member geometries, returning a
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Excel.Conversion.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.JalvaVex.Conversion.Contracts.ZenneliaMasonry;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Contracts.ZenneliaMasonry
{
    /// <summary>
    /// The contract of the ZenneliaMasonryLinkExportService service.
    /// </summary>
    public interface IZenneliaMasonryLinkExportService
    {
        /// <summary>
        /// exportType is ViewAndEdit when left out; the returned string is all the caller gets
        /// back.
        /// </summary>
        string Export(AnalysisModel model, IReadOnlyList<Member2DGeometry> geometryList, ZenneliaMasonryExportType exportType = ZenneliaMasonryExportType.ViewAndEdit);
    }
}
