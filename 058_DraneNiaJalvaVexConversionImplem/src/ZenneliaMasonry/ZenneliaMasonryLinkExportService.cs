/*
 * Exports a selected masonry wall to Zennelia. The model is reduced in place to the selection, and
 * the selected wall's surface Id is looked up in it. The model is then written as an .xlsx file in
 * the temp directory, named after that Id. For the ViewAndEdit export type the Zennelia bim
 * connector is then started with a configuration that pre-selects the wall. The returned path
 * points to the written file in every case.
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

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// Extracts information of selected masonry wall and sent it to Zennelia
    /// </summary>
    public sealed class ZenneliaMasonryLinkExportService : IZenneliaMasonryLinkExportService, IJalvaVexService
    {
        private readonly IZenneliaMasonryExtractionService extractionService;
        private readonly IStreamToFileService streamToFileService;
        private readonly IExcelWriter safWriter;
        private readonly IZenneliaLauncher zenneliaMasonryLauncher;

        public ZenneliaMasonryLinkExportService(IZenneliaMasonryExtractionService extractionService,
            IProxyServiceExcel<IExcelWriter> safWriter,
            IStreamToFileService streamToFileService, IZenneliaLauncher zenneliaMasonryLauncher)
        {
            this.extractionService = extractionService;
            this.streamToFileService = streamToFileService;
            // The writer is taken from the Excel service proxy.
            this.safWriter = safWriter.GetServiceProxy();
            this.zenneliaMasonryLauncher = zenneliaMasonryLauncher;
        }

        /// <param name="exportType">Specified if Zennelia Bim connector will be launched or not after the saf is written</param>
        /// <returns>File path of written saf</returns>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="OperationCanceledException"></exception>
        public string Export(AnalysisModel model, IReadOnlyList<Member2DGeometry> geometryList, ZenneliaMasonryExportType exportType = ZenneliaMasonryExportType.ViewAndEdit)
        {
            extractionService.Extract(model, geometryList);
            // The Id has to be looked up after Extract because the search runs against the already
            // reduced model.
            Guid selectedWallId = GetSelectedWallId(geometryList, model);
            string safFilePath = WriteAdmToSaf(selectedWallId, model);
            // Any other export type only writes the file.
            if (exportType == ZenneliaMasonryExportType.ViewAndEdit)
            {
                LaunchZenneliaBimConnector(safFilePath, selectedWallId);
            }
            return safFilePath;
        }
        
        private string WriteAdmToSaf(Guid selectedWallId, AnalysisModel model)
        {
            string tempDirectoryPath = Path.GetTempPath();
            // For example, Id X gives the path <temp>X.xlsx. GetTempPath ends with a separator, so
            // plain concatenation is enough.
            var safFilePath = $@"{tempDirectoryPath}{selectedWallId}.xlsx";
            using (Stream fileStream = streamToFileService.CreateFile(safFilePath))
            {
                // The using block disposes the stream once the whole model has been written.
                safWriter.Write(fileStream, model);
            }

            return safFilePath;
        }

        private Guid GetSelectedWallId(IReadOnlyList<Member2DGeometry> geometryList, AnalysisModel model)
        {
            // Single throws InvalidOperationException when no geometry or more than one geometry
            // is marked Selected.
            Member2DGeometry selectedWall = geometryList.Single(geometry => geometry.Type == Member2DType.Selected);
            // Surfaces are matched by name. More than one match throws from SingleOrDefault, and
            // no match gives null, which leads to the ArgumentException below.
            StructuralSurfaceMember? surface =
                model.OfType<StructuralSurfaceMember>().SingleOrDefault(instance =>
                    instance.Name == selectedWall.Name);
            if (surface == null)
            {
                throw new ArgumentException(
                    "ADM did not contain StructuralSurfaceMember whose name matches selected wall");
            }

            return surface.Id;
        }

        private void LaunchZenneliaBimConnector(string safFilePath, Guid selectedWallId)
        {
            string zenneliaBimConnectorConfigurationFilePath =
                zenneliaMasonryLauncher.CreateZenneliaBimConnectorConfigurationFile(selectedWallId);

            // The launcher reports true only when the connector process exits with code 0.
            bool shouldLaunchZenneliaBimConnector =
                zenneliaMasonryLauncher.ShouldLaunchZenneliaBimConnector(safFilePath,
                    zenneliaBimConnectorConfigurationFilePath);
            if (!shouldLaunchZenneliaBimConnector)
            {
                // The file written earlier is left in place when the launch fails.
                throw new OperationCanceledException("Failed to launch Zennelia bim connector");
            }
        }
    }
}
