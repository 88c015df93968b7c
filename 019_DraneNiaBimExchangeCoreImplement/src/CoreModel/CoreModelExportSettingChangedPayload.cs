using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.BimExchange.Core.Implementation.CoreModel
{
    /// <summary>
    /// Send when ExportSettings changed.
    /// </summary>
    /// <seealso cref="DraneNia.Kernel.Common.Models.App.ApplicationPayload" />
    public class CoreModelExportSettingChangedPayload : ApplicationPayload
    {
        /// <summary>
        /// Gets or sets the export setting.
        /// </summary>
        /// <value>The export setting.</value>
        public ExportSetting ExportSetting { get; set; }
    }
}
