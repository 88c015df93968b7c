using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.Shared
{
    public class SafExchangeInputJsonCoreBase : ApplicationInputJsonBase
    {
        public bool IsExport { get; set; }

        /// <summary>
        /// The file in the working directory into which the host exports its model as ADM JSON.
        /// </summary>
        public string AdmTortetraExportFileName { get; set; } = "AdmTortetraExport.json";

        /// <summary>
        /// What the host tells of its last model export.
        /// </summary>
        public TortetraModelExportInfo TortetraModelExportInfo { get; set; } = new TortetraModelExportInfo();

        public string AdmTortetraExportFileFullPath() => System.IO.Path.Combine(WorkingDirectory, AdmTortetraExportFileName);

        public static string StartTortetraJsonExportPipeMsgName() => "$PIPE_start_tortetra_json_export$";

        public static string TortetraJsonExportFinishedPipeMsgName() => "$PIPE_tortetra_json_export_finished$";
    }
}
