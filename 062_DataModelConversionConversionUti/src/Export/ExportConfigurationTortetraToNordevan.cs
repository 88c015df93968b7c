namespace DataModelConversion.ConversionUtils.Export
{
    using System;

    using GarveNor.CodeContracts;

    using DataModelConversion.ConversionUtils.Extensions;
    using DataModelConversion.ConversionUtils.NordevanData;

    using ModelExchanger.Tortetra.DataAccess.Models.Base;

    using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

    /// <summary>
    /// Import config for convert
    /// </summary>
    public class ExportConfigurationTortetraToNordevan
    {
        /// <summary>
        /// The export setting.
        /// </summary>
        private ExportSetting exportSetting = new ExportSetting();

        /// <summary>
        /// Gets or sets the export settings.
        /// </summary>
        /// <value>
        /// The export settings.
        /// </value>
        public ExportSetting ExportSetting
        {
            get => this.exportSetting;

            // Null is rejected so the Prepare methods can always dereference ExportSetting.
            set => this.exportSetting = Guard.IsNotNull(value, nameof(this.ExportSetting));
        }

        /// <summary>
        /// Gets or sets a value indicating whether export model with load objects.
        /// </summary>
        /// <value>
        /// true == as export model or only combinations - because of sel31 fixing.
        /// </value>
        public bool ExportLoadObjects { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether export model has to be in ZenneliaMasonryMode
        /// </summary>
        /// <value>
        /// true == export in masonry mode, because of sel31 fixing.
        /// </value>
        public bool ExportZenneliaMasonryMode { get; set; } = false;

        /// <summary>
        /// Gets or sets the loads for export.
        /// </summary>
        /// <value>
        /// The loads for export.
        /// </value>
        public NordevanDataServer LoadsForExport { get; set; } = new NordevanDataServer();

        /// <summary>
        /// Gets or sets the get progress message function. Shows info messages when converting is performed
        /// </summary>
        /// <value>
        /// title and message to show
        /// </value>
        public Func<string, string> ProgressAction { get; set; } = null;

        /// <summary>
        /// The prepare no results export.
        /// </summary>
        public void PrepareNoResultsExport()
        {
            // Only the top-level, 1D and 0D flags are turned off; the detailed 1D and 0D flags
            // stay as they were and take no effect while the parent flags are off.
            this.ExportSetting.Results.CanExportResults = false;
            this.ExportSetting.Results.OneD.CanExportResults = false;
            this.ExportSetting.Results.ZeroD.CanExportResults = false;
            this.ExportSetting.Results.CanAddResultsToExisting = false;
            this.ExportSetting.Results.CanExportDangerousCombinations = true;
        }

        /// <summary>
        /// The Prepare results export.
        /// </summary>
        public void PrepareResultsExport()
        {
            this.ExportSetting.Results.CanExportResults = true;
            this.ExportSetting.Results.ZeroD.CanExportResults = true;
            // Unlike the SAF variant, this also turns node displacements on explicitly.
            this.ExportSetting.Results.ZeroD.CanExportNodeDisplacement = true;
            this.ExportSetting.Results.OneD.CanExportResults = true;
            this.ExportSetting.Results.OneD.CanExportDeformations = true;
            this.ExportSetting.Results.OneD.CanExportInternalForces = true;
            this.ExportSetting.Results.CanAddResultsToExisting = false;
            this.ExportSetting.Results.CanExportDangerousCombinations = true;
        }

        /// <summary>
        /// The prepare results export for SAF
        /// <remarks>
        /// SAF format can't handle curve deformation results (it's a results per segment).
        /// For next read to work, we have to ignore those segments.
        /// </remarks>
        /// </summary>
        public void PrepareResultsExportForSAF()
        {
            this.ExportSetting.Results.CanExportResults = true;
            this.ExportSetting.Results.ZeroD.CanExportResults = true;
            this.ExportSetting.Results.OneD.CanExportResults = true;
            // Curve deformations are turned off because SAF stores them per segment and the file
            // could not be read back with them.
            this.ExportSetting.Results.OneD.CanExportDeformations = false;
            this.ExportSetting.Results.OneD.CanExportInternalForces = true;
            this.ExportSetting.Results.CanAddResultsToExisting = false;
            this.ExportSetting.Results.CanExportDangerousCombinations = true;
        }

        /// <summary>
        /// Make progress info - title - Exporting: %Type Name% , description count - %itemCount% items.
        /// </summary>
        /// <param name="nordevanType">nordevanItem Type</param>
        /// <param name="itemCount">An items count.</param>
        public void MakeProgress(Type nordevanType, int itemCount)
        {
            if (this.ProgressAction == null)
            {
                return;
            }

            var nordevanTypeName = NordevanObjectExtensions.GetNordevanTypeName(nordevanType);
            // Nothing is reported for unknown types or empty batches.
            if (string.IsNullOrWhiteSpace(nordevanTypeName) || itemCount <= 0)
            {
                return;
            }

            this.MakeProgress($"Exporting: {nordevanTypeName} ({itemCount} elements)");
        }

        /// <summary>
        /// Make progress info - title - Exporting: %Type Name% , description count - %itemCount% items.
        /// </summary>
        /// <param name="msg">msg to write to progress window</param>
        public void MakeProgress(string msg)
        {
            if (this.ProgressAction == null || string.IsNullOrWhiteSpace(msg))
            {
                return;
            }

            // The function's return value is ignored; only the side effect of showing the message
            // is used.
            this.ProgressAction?.Invoke(msg);
        }
    }
}
