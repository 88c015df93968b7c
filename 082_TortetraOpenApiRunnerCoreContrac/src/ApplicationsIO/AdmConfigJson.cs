/*
 * ADM settings whose defaults turn results and JSON export on and leave the model path empty.
 */
namespace Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO
{
    public class AdmConfigJson
    {
        public bool IncludeResults { get; set; } = true;
        public bool ExportToJson { get; set; } = true;
        public string AdmModelJsonFullPath { get; set; } = string.Empty;
    }
}
