/*
 * Performs the disc side of an incoming message. LoadAnalysisModelFromDisc reads the analysis
 * model from a JSON file and hands it to the supplied callback, and SaveAnalysisModelOnDisc writes
 * the current core model to that same file. The other listed types succeed without doing anything.
 * Any unlisted type throws NotImplementedException, which
 * AdmSignalRMessageReceiver.SubscribeMessageFromHub catches and returns as a failed result.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;

using System.IO;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;

internal sealed class AdmSignalRMessageReceiverMessageSynchronizator : IAdmSignalRMessageReceiverMessageSynchronizator
{
    private readonly ICoreToJsonFileService jsonWriter;
    private readonly IJsonToCoreFileService jsonReader;

    public AdmSignalRMessageReceiverMessageSynchronizator(ICoreToJsonFileService jsonWriter, IJsonToCoreFileService jsonReader)
    {
        this.jsonReader = Guard.IsNotNull(jsonReader);
        this.jsonWriter = Guard.IsNotNull(jsonWriter);
    }

    public bool HandleMessageSynchronization(Action<AnalysisModel?>? synchronizeModelCallBack, AdmSignalRMessageType messageType, AnalysisModel coreModel, AdmSignalRServiceSetting setting)
    {
        // Null arguments fail with false before the switch, so no file is touched.
        if (synchronizeModelCallBack == null || coreModel == null || setting == null)
        {
            return false;
        }
        return this.RunSwitch(synchronizeModelCallBack, messageType, coreModel, setting);
    }

    private bool RunSwitch(Action<AnalysisModel?> synchronizeModelCallBack, AdmSignalRMessageType messageType, AnalysisModel coreModel, AdmSignalRServiceSetting setting)
    {
        switch (messageType)
        {
            case AdmSignalRMessageType.LoadAnalysisModelFromDisc:
                return this.LoadFromDisc(synchronizeModelCallBack, setting);
            case AdmSignalRMessageType.SaveAnalysisModelOnDisc:
                return this.SaveOnDisc(coreModel, setting);
            case AdmSignalRMessageType.SynchronizeBothModelFromReceiver:
            case AdmSignalRMessageType.Information:
            case AdmSignalRMessageType.ConfirmationSucess:
            case AdmSignalRMessageType.Json:
                return true;
            default:
                // A message type needs a case here; without one, every message of that type fails
                // through this exception.
                throw new NotImplementedException("Case not implemented");
        }
    }

    private bool LoadFromDisc(Action<AnalysisModel?> synchronizeModelCallBack, AdmSignalRServiceSetting setting)
    {
        // The path joins the directory and the file name from the setting with Path.Combine, so
        // directory "models" and name "adm.json" give "models", the platform separator, then
        // "adm.json".
        var readResultFromDisc = this.jsonReader.ReadJson(Path.Combine(setting.AnalysisModelLoadSaveDirectoryPath, setting.AnalysisModelJsonFileName));

        // Only an Ok status counts; on any other status the callback is not called and the load
        // fails.
        var dataOk = readResultFromDisc.Status == Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.Ok;

        if (dataOk && synchronizeModelCallBack != null)
        {
            synchronizeModelCallBack(readResultFromDisc.Model);
        }

        return dataOk;
    }

    private bool SaveOnDisc(AnalysisModel coreModel, AdmSignalRServiceSetting setting)
    {
        var writeResultToDisc = this.jsonWriter.WriteJson(coreModel, Path.Combine(setting.AnalysisModelLoadSaveDirectoryPath, setting.AnalysisModelJsonFileName));

        // Success is judged solely from the returned status.
        return writeResultToDisc.Status == Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.Ok;
    }
}
