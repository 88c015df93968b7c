/*
 * Builds every ApiCommand and ApiResponse the SDK sends or hands back, so each command type is
 * always paired with the same set of parts. Each Create method wraps the caller's identification
 * in an ApiCommandIdentification tagged with one ApiCommandType. It then fills the selection, file
 * info, result setting and export setting either from arguments or from each part's CreateDefault.
 * Callers such as the integrator only choose the identification and the parts a command actually
 * uses.
 */
using DraneNia.ThirdParty.SDK.Models.Commands;

namespace DraneNia.ThirdParty.SDK.Services.Factory
{
    public static class ApiCommandFactory
    {
        /// <summary>
        /// Only the identification varies here; all four other parts come from CreateDefault.
        /// </summary>
        public static ApiCommand CreateRequestBackUpFolder(ApiCommandIdentificationBase identification)
        {
            return new ApiCommand(
                new ApiCommandIdentification(ApiCommandType.RequestBackUpFolder, identification),
                ApiSelection.CreateDefault(),
                ApiFileInfo.CreateDefault(),
                ApiResultSetting.CreateDefault(),
                ApiExportSetting.CreateDefault());
        }

        public static ApiCommand CreateReadSaf3RdPartySelection(ApiCommandIdentificationBase identification, ApiSelection selection, ApiFileInfo fileInfo, ApiResultSetting resultSetting, ApiExportSetting exportSetting)
        {
            return new ApiCommand(
                new ApiCommandIdentification(ApiCommandType.ReadSaf3RdPartySelection, identification),
                selection,
                fileInfo,
                resultSetting,
                exportSetting);
        }

        /// <summary>
        /// Unlike the third-party selection variant, the selection is always the default, so only
        /// file, result and export settings come from the caller.
        /// </summary>
        public static ApiCommand CreateReadSafEndPointSelection(ApiCommandIdentificationBase identification, ApiFileInfo fileInfo, ApiResultSetting resultSetting, ApiExportSetting exportSetting)
        {
            return new ApiCommand(
                new ApiCommandIdentification(ApiCommandType.ReadSafEndPointSelection, identification),
                ApiSelection.CreateDefault(),
                fileInfo,
                resultSetting,
                exportSetting);
        }

        /// <summary>
        /// Takes a result setting but no export setting, which is always the default.
        /// </summary>
        public static ApiCommand CreateReadSafAll(ApiCommandIdentificationBase identification, ApiFileInfo fileInfo, ApiResultSetting setting)
        {
            return new ApiCommand(
                new ApiCommandIdentification(ApiCommandType.ReadSafAll, identification),
                ApiSelection.CreateDefault(),
                fileInfo,
                setting,
                ApiExportSetting.CreateDefault());
        }

        /// <summary>
        /// The write commands take only file info. They differ from each other solely in the
        /// ApiCommandType they carry.
        /// </summary>
        public static ApiCommand CreateWriteSafAll(ApiCommandIdentificationBase identification, ApiFileInfo fileInfo)
        {
            return new ApiCommand(
                new ApiCommandIdentification(ApiCommandType.WriteSafAll, identification),
                ApiSelection.CreateDefault(),
                fileInfo,
                ApiResultSetting.CreateDefault(),
                ApiExportSetting.CreateDefault());
        }

        public static ApiCommand CreateWriteSafSelection(ApiCommandIdentificationBase identification, ApiFileInfo fileInfo)
        {
            return new ApiCommand(
                new ApiCommandIdentification(ApiCommandType.WriteSafSelection, identification),
                ApiSelection.CreateDefault(),
                fileInfo,
                ApiResultSetting.CreateDefault(),
                ApiExportSetting.CreateDefault());
        }

        public static ApiResponse CreateCommandResponse(ApiResponseInfo info, ApiCommand source)
        {
            return new ApiResponse(info, source);
        }

        /// <summary>
        /// Reuses the ReadSafEndPointSelection type but builds the identification from
        /// ThirdPartyReadyId and an empty string instead of a caller-supplied base. Being internal,
        /// it is reachable only inside this assembly.
        /// </summary>
        internal static ApiCommand CreateThirdPartyReadyApiCommand()
        {
            return new ApiCommand(
                new ApiCommandIdentification(ApiCommandType.ReadSafEndPointSelection, ApiCommandIdentification.ThirdPartyReadyId(), string.Empty),
                ApiSelection.CreateDefault(),
                ApiFileInfo.CreateDefault(),
                ApiResultSetting.CreateDefault(),
                ApiExportSetting.CreateDefault());
        }
    }
}
