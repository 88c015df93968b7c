using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

namespace DraneNia.BimExchange.Core.Models.Events
{
    /// <summary>
    /// The host wrote its model file again (or its status changed).
    /// </summary>
    public class AppContextModelInChanged : ApplicationPayload
    {
        public AppContextModelInChanged(ModelWriteStatus modelWriteStatus, bool isReload)
        {
            ModelWriteStatus = modelWriteStatus;
            IsReload = isReload;
        }

        public ModelWriteStatus ModelWriteStatus { get; }

        public bool IsReload { get; }
    }

    /// <summary>
    /// The host's progress of a results export, in percent.
    /// </summary>
    public class ResultProgressEventPayload : ApplicationPayload
    {
        public ResultProgressEventPayload(ResultProgressPayload progress)
        {
            Progress = progress;
        }

        public ResultProgressPayload Progress { get; }
    }

    /// <summary>
    /// The tool's model changed: how the host's model file stands, and the model read.
    /// </summary>
    public class CoreModelChangedEventPayLoad : ApplicationPayload
    {
        public CoreModelChangedEventPayLoad(AppContextModelInChanged modelInPayload, ExchangeCoreResult actualModel)
        {
            ModelInPayload = modelInPayload;
            ActualModel = actualModel;
        }

        public AppContextModelInChanged ModelInPayload { get; }

        public ExchangeCoreResult ActualModel { get; }
    }

    /// <summary>
    /// What changed in the input JSON that the host wrote again.
    /// </summary>
    public class BimExchangeInputJsonChanged
    {
        public bool IsReload { get; set; }

        public bool IsAdmReload { get; set; }

        public bool IsModelWriteStatusChanged { get; set; }

        public bool IsResultProgress { get; set; }
    }
}
