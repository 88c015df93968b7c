/*
 * Configures the generic WPF start-up for Bimcloud by handing the base class the core application,
 * the output exporter, BimcloudApplication.BootstrapBusiness and RunAppStart as start-up
 * callbacks, and the name Bimcloud_WPF.
 */
using DraneNia.Bimcloud.Core.Implementation.Files;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.Kernel.ApplicationShared.Implementation.Application;

namespace DraneNia.Bimcloud.Core.Implementation.Application
{
    public sealed class BimcloudApplicationStartUp : WpfApplicationStartUp<BimcloudInputJsonCore, BimcloudOutputJsonCore>
    {
        public BimcloudApplicationStartUp(IMvvmCrossCoreApplication coreApp, IApplicationStateExporter<BimcloudOutputJsonCore> exporter) :
            base(coreApp, exporter, BimcloudApplication.BootstrapBusiness, BimcloudApplication.RunAppStart, "Bimcloud_WPF"
        )
        {

        }
    }
}
