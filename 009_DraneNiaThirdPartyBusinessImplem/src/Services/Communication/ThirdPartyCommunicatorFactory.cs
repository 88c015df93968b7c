/*
 * Builds the two kinds of third-party communicator from one set of shared services.
 * CreateObsoleteCommunicator returns the older ThirdPartyCommunicator, which its caller must still
 * Start. CreateInitializedApiCommunicator assembles a folder monitor, a file writer and an
 * ApiCommunicatorForConnectorWithThirdParty. It initializes that communicator with settings from
 * the path maker before returning it.
 */
using System;
using GarveNor.Events;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Factory;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal sealed class ThirdPartyCommunicatorFactory : IThirdPartyCommunicatorFactory
    {
        private readonly IThirdPartyPathMaker pathMaker;
        private readonly IEventService eventService;
        private readonly IThirdPartyStarter starter;
        private readonly IApiLogger apiLogger;
        private readonly IUntilConditionWorker untilConditionWorker;
        private readonly IJsonService jsonService;
        private readonly IThirdPartyConstants constants;
        private readonly IAppSettingsService appSettingsService;

        public ThirdPartyCommunicatorFactory(
            IEventService eventService,
            IThirdPartyPathMaker pathMaker,
            IThirdPartyStarter starter,
            IUntilConditionWorker untilConditionWorker,
            IJsonService jsonService,
            IApiLogger apiLogger,
            IAppSettingsService appSettingsService,
            IThirdPartyConstants constants)
        {
            this.eventService = eventService;
            this.pathMaker = pathMaker;
            this.starter = starter;
            this.untilConditionWorker = untilConditionWorker;
            this.jsonService = jsonService;
            this.apiLogger = apiLogger;
            this.appSettingsService = appSettingsService;
            this.constants = constants;
        }

        public IThirdPartyCommunicator CreateObsoleteCommunicator()
        {
            // Each call creates a fresh end point from ApiFactory, so communicators never share
            // one.
            return new ThirdPartyCommunicator(
                this.pathMaker,
                ApiFactory.CreateApiCommunicatorEndPoint(this.apiLogger),
                this.starter,
                this.appSettingsService,
                this.constants
            );
        }

        public IThirdPartyApiCommunicator CreateInitializedApiCommunicator(Guid thirdPartyId, string thirdPartyName, string thirdPartyWorkingFolder, string thirdPartyExecutable)
        {
            // The monitor and writer share this factory's condition worker and JSON service.
            var folderMonitor = ApiFactory.CreateFolderMonitor(this.untilConditionWorker, this.apiLogger, this.jsonService);
            var fileWriter = ApiFactory.CreateApiMessageFileWriter(this.untilConditionWorker, this.jsonService);
            var communicator = new ApiCommunicatorForConnectorWithThirdParty(folderMonitor, fileWriter, this.apiLogger);
            // The input takes its arguments in a different order from this method: id, executable,
            // name, then working folder.
            var initializationSettings = this.pathMaker.CreateApiCommunicatorSettings(new ThirdPartyCommunicatorInput(thirdPartyId, thirdPartyExecutable, thirdPartyName, thirdPartyWorkingFolder));
            // Initialized before return, so the caller gets a communicator whose folder settings
            // the path maker derived from this third party's id, name, executable and working
            // folder.
            communicator.Initialize(initializationSettings);
            return communicator;
        }
    }
}
