using DraneNia.BimExchange.Core.Contracts.Infrastructure;
using DraneNia.BimExchange.Core.Models.Infrastructure;

namespace DraneNia.BimExchange.Core.Implementation.Infrastructure
{
    /// <summary>
    /// The Io folder SubFolder files and Name data.
    /// </summary>
    public sealed class BimExchangeConstants : IBimExchangeConstants
    {
        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model.</value>
        public BimExchangeConstantsModel Model { get; } = new BimExchangeConstantsModel();

        /// <summary>
        /// Gets the export setting file name.
        /// </summary>
        /// <value>The export setting file name.</value>
        public string ExportSettingFileName => Model.ExportSettingFileName;

        /// <summary>
        /// Gets the TortetraExchangeError file name.
        /// </summary>
        /// <value>The TortetraExchangeError file name.</value>
        public string TortetraExchangeErrorFileName => Model.TortetraExchangeErrorFileName;

        /// <summary>
        /// Gets the input json file name.
        /// </summary>
        /// <value>The input json file name.</value>
        public string InputJsonFileName => Model.InputJsonFileName;

        /// <summary>
        /// Gets the output json file name.
        /// </summary>
        /// <value>The output json file name.</value>
        public string OutputJsonFileName => Model.OutputJsonFileName;
    }
}
