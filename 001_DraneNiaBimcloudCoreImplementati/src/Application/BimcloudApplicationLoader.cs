/*
 * Loads and reloads the Bimcloud application state through the shared SAF exchange loader base,
 * typed on the Bimcloud input, output and shared-data models.
 */
using System.Threading.Tasks;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Implementation.Files;
using DraneNia.Kernel.ApplicationShared.Implementation.Application;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;

namespace DraneNia.Bimcloud.Core.Implementation.Application;

internal class BimcloudApplicationLoader : SafExchangeApplicationLoaderExportBase<BimcloudInputJsonCore, BimcloudOutputJsonCore,
        BimcloudApplicationShared>,
    IBimcloudApplicationLoader, IApplicationLoaderWpf, INoIocResolve
{
    private readonly IBimcloudApplicationStoreModifier modifier;

    public BimcloudApplicationLoader(IBimcloudApplicationStoreModifier modifier,
        IApplicationEventHandlers eventHandlers)
        : base(modifier, eventHandlers)
    {
        this.modifier = modifier;
    }

    public override void ApplicationReload()
    {
        // The base reload runs first and the session is cleared after it, so a synchronous reload
        // ends without the previous session.
        base.ApplicationReload();
        this.modifier.ClearSession();
    }

    /// <summary>
    /// Explicit interface implementation that forwards straight to the base async reload; unlike
    /// ApplicationReload, it adds no session clearing.
    /// </summary>
    Task IBimcloudApplicationLoader.ApplicationReloadAsync() => base.ApplicationReloadAsync();
}
