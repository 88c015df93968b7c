using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// Common base of the command and response files of the SAF exchange.
    /// </summary>
    public abstract class ApiBase
    {
    }

    /// <summary>
    /// A SAF exchange command of a third party: what to do (Identification), on which objects, with which file
    /// and which result and export settings.
    /// </summary>
    public sealed class ApiCommand : ApiBase
    {
        public ApiCommand(ApiCommandIdentification identification, ApiSelection selection, ApiFileInfo fileInfo, ApiResultSetting resultSetting, ApiExportSetting exportSetting)
        {
            Identification = identification;
            Selection = selection;
            FileInfo = fileInfo;
            ResultSetting = resultSetting;
            ExportSetting = exportSetting;
        }

        [JsonConstructor]
        private ApiCommand()
        {
        }

        [JsonProperty]
        public ApiCommandIdentification Identification { get; private set; }

        [JsonProperty]
        public ApiSelection Selection { get; private set; }

        [JsonProperty]
        public ApiFileInfo FileInfo { get; private set; }

        [JsonProperty]
        public ApiResultSetting ResultSetting { get; private set; }

        [JsonProperty]
        public ApiExportSetting ExportSetting { get; private set; }

        public static ApiCommand CreateDefault()
        {
            return new ApiCommand(ApiCommandIdentification.CreateDefault(), ApiSelection.CreateDefault(), ApiFileInfo.CreateDefault(), ApiResultSetting.CreateDefault(), ApiExportSetting.CreateDefault());
        }
    }
}
