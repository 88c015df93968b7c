/*
 * Connects the Bimcloud application to the shared exchange communicator base by fixing its input,
 * output and shared-data types. The constructor passes through the event handlers and resolves the
 * pipe client and logger from their IoC adapters. It casts the Bimcloud query and store modifier
 * to the generic interfaces the base expects.
 */
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Kernel.ApplicationShared.Implementation.Communicator;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;

namespace DraneNia.Bimcloud.Core.Implementation.Communication
{
    internal sealed class BimcloudApplicationCommunicator : SafExchangeApplicationCommunicatorBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared>, IApplicationCommunicator
    {
        /// <summary>
        /// The explicit casts throw InvalidCastException during construction if the supplied query
        /// or modifier does not implement the generic interface for these exact type arguments.
        /// </summary>
        public BimcloudApplicationCommunicator(IApplicationEventHandlers eventHandlers, IBimcloudApplicationQuery query, IBimcloudApplicationStoreModifier modificator, IIocAdapter<IPipeClient> pipeClient, IIocAdapter<ILoggerFacadeEasy> logger) : base(eventHandlers, (IApplicationQuery<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared, ExchangeCoreResult>)query, (IApplicationStoreModifier<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared, ExchangeCoreResult>)modificator, pipeClient.GetServiceProxy(), logger.GetServiceProxy())
        {
        }
    }
}
