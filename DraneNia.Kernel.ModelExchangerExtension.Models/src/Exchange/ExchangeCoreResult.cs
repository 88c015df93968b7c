using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.Exchange
{
    /// <summary>
    /// What an exchange tool holds of the model it read: the analysis model, the messages of its import, and the
    /// exception that stopped it, if any.
    /// </summary>
    public class ExchangeCoreResult : ExchangeResult
    {
        private AnalysisModel model;

        /// <summary>
        /// The model set here, else the model of the import.
        /// </summary>
        public AnalysisModel Model
        {
            get => model ?? ImportResult?.Model;
            set => model = value;
        }

        public ImportResult ImportResult { get; set; }
    }
}
