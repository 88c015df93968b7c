using System;
using System.Collections.Generic;
using System.IO;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.Excel.Conversion.Contracts
{
    /// <summary>
    /// How a SAF file is read.
    /// </summary>
    public class ExcelImportControl
    {
        public AnalysisModelImportValidity Validity { get; set; } = AnalysisModelImportValidity.Check;

        /// <summary>
        /// Edge indexes of surface-edge connections count from 0 (else from 1).
        /// </summary>
        public bool AreRelConnectsSurfaceEdgeEdgeIndexesZeroBased { get; set; }
    }

    /// <summary>
    /// Reads an analysis model from a SAF file (.xlsx).
    /// </summary>
    public interface IExcelReader
    {
        /// <summary>
        /// The model with the messages of reading the file (ValidationResults) and of the model's validation.
        /// </summary>
        ImportResult Read(Stream stream, ExcelImportControl importControl);
    }

    /// <summary>
    /// Writes an analysis model as a SAF file (.xlsx).
    /// </summary>
    public interface IExcelWriter
    {
        /// <summary>
        /// In the newest SAF version.
        /// </summary>
        void Write(Stream stream, AnalysisModel model);

        void Write(Stream stream, AnalysisModel model, Version version);
    }

    /// <summary>
    /// The SAF versions that the reader and the writer know.
    /// </summary>
    public interface IExcelVersionsService
    {
        IReadOnlyList<Version> GetSupportedVersions();
    }
}
