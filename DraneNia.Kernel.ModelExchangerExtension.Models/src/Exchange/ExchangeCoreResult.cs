using System;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.Exchange
{
    /// <summary>
    /// What an exchange tool holds of the model it read: the analysis model, the messages of its import, and the
    /// exception that stopped it, if any.
    /// </summary>
    public class ExchangeCoreResult
    {
        public AnalysisModel Model { get; set; }

        public ImportResult ImportResult { get; set; }

        public Exception Exception { get; set; }
    }
}
