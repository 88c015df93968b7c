/*
 * Ties the BIM exchange tool's input JSON type to the generic application context, and holds the
 * default names of the tool's input, output, export setting and error files, each settable so
 * another name can be used.
 */
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.Kernel.Common.Models.Application;

namespace DraneNia.BimExchange.Core.Models.Infrastructure
{
    public class BimExchangeApplicationContext : ApplicationContext<BimExchangeInputJsonCore>
    {
        /// <summary>
        /// Passes the parsed input and the path it was read from straight to the base context,
        /// adding nothing of its own.
        /// </summary>
        public BimExchangeApplicationContext(BimExchangeInputJsonCore userSetting, string inputFileJsonPath) : base(userSetting, inputFileJsonPath)
        {
        }
    }

    /// <summary>
    /// The names of the tool's files in its working directory.
    /// </summary>
    public class BimExchangeConstantsModel
    {
        public string ExportSettingFileName { get; set; } = "BimExchange_export_setting.json";

        public string TortetraExchangeErrorFileName { get; set; } = "BimExchange_exchange_error.txt";

        public string InputJsonFileName { get; set; } = "BimExchange_input.json";

        public string OutputJsonFileName { get; set; } = "BimExchange_output.json";
    }
}
