using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.Shared
{
    public class SafExchangeInputJsonCoreBase : ApplicationInputJsonBase
    {
        public bool IsExport { get; set; }

        public string AdmTortetraExportFileFullPath { get; set; } = string.Empty;

        public static string StartTortetraJsonExportPipeMsgName() => "$PIPE_start_tortetra_json_export$";

        public static string TortetraJsonExportFinishedPipeMsgName() => "$PIPE_tortetra_json_export_finished$";
    }
}
