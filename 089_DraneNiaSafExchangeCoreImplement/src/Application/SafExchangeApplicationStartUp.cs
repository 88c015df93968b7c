using DraneNia.Kernel.ApplicationShared.Implementation.Application;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.MvvmCross.Implementation.Application;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <inheritdoc cref="WpfApplicationStartUp{SafExchangeInputJsonCore,SafExchangeOutputJsonCore}"/>
    public sealed class SafExchangeApplicationStartUp : WpfApplicationStartUp<SafExchangeInputJsonCore, SafExchangeOutputJsonCore>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SafExchangeApplicationStartUp"/> class.
        /// </summary>
        /// <param name="coreApp">Argument for the MvvmCross coreApp.</param>
        /// <param name="exporter">Argument for the exporter.</param>
        public SafExchangeApplicationStartUp(IMvvmCrossCoreApplication coreApp, IApplicationStateExporter<SafExchangeOutputJsonCore> exporter) 
            : base(
                  coreApp, 
                  exporter, 
                  coreAppParam => SafExchangeApplication.BoostrappBusiness(coreAppParam), 
                  (ioCProvider, context) => SafExchangeApplication.RunAppStart(ioCProvider, context), 
                  "SafExchange_WPF")
        {
        }
    }
}
