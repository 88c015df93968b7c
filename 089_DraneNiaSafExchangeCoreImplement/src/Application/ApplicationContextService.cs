/*
 * Coordinates the exchange application's context and user actions. The constructor subscribes to
 * view-state payloads from the UI and installs WriteModelOutput as the store's output callback.
 * InitializeContext stores the context and then loads mapping rules, the rolled-profile database
 * and shared data; InitializeContextAsync starts the communicator once and returns the stored
 * context. Closing and exporting go through the communicator, and WriteModelOutput derives its OK
 * flags from the store's exchange and cross-section mapping before writing the output file. The
 * store service is the state these paths share.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.SafExchange.Core.Implementation.Communication;
using DraneNia.SafExchange.Core.Implementation.Events;

using GarveNor.CodeContracts;

using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
  internal sealed class ApplicationContextService : IApplicationContextService
  {
    private readonly IProfileLibraryInitializer profileLibraryInitializer;
    private readonly IApplicationStoreService storeService;
    private readonly ISafExchangeFileReaderWriter fileReaderWriter;
    private readonly IApplicationCommunicator applicationCommunicator;
    private readonly ILoggerFacadeEasy logger;
    private readonly IApplicationEventHandlers eventHandlers;
    private readonly ICrossSectionMappingService mappingService;

    /// <summary>
    /// This is global state to protect not to start pipe client two times.
    /// </summary>
    private bool isInitializeContextAsyncRun;


    public ApplicationContextService(IProfileLibraryInitializer profileLibraryInitializer, IApplicationStoreService storeService,
      ISafExchangeFileReaderWriter fileReaderWriter, IApplicationCommunicator applicationCommunicator,
      IApplicationEventHandlers eventHandlers, IIocAdapter<ILoggerFacadeEasy> logger, IIocAdapter<ICrossSectionMappingService> mappingService)
    {
      this.mappingService = Guard.IsNotNull(mappingService, nameof(mappingService)).GetServiceProxy();
      this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
      this.logger = Guard.IsNotNull(logger, nameof(logger)).GetServiceProxy();
      this.applicationCommunicator = Guard.IsNotNull(applicationCommunicator, nameof(applicationCommunicator));
      this.fileReaderWriter = Guard.IsNotNull(fileReaderWriter, nameof(fileReaderWriter));
      this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
      this.profileLibraryInitializer = Guard.IsNotNull(profileLibraryInitializer, nameof(profileLibraryInitializer));

      // Payloads of type SafApplicationViewStatePayload are routed to ChangeWindowStateHandler;
      // the next line lets the store call back into WriteModelOutput whenever it writes output.
      this.eventHandlers.AddApplicationEventChangeHandler(ChangeWindowStateHandler, typeof(SafApplicationViewStatePayload));
      this.storeService.WriteOutputCallback = WriteModelOutput;
    }

    /// <summary>
    /// A cancel click marks the result invalid and any other close marks it valid; the window is
    /// then hidden and the store's current view state is republished as a generic view-state event.
    /// </summary>
    private void ChangeWindowStateHandler(ApplicationPayload payLoad)
    {
      var data = payLoad.GetPayload<SafApplicationViewStatePayload>();
      storeService.IsValid = !data.IsCancelClick;

      applicationCommunicator.SetApplicationViewState(ApplicationViewState.Hidden);
      // The payload takes the value from the store, so it shows Hidden when the communicator has
      // already stored the hide.
      eventHandlers.CallApplicationEvent(new ApplicationViewStatePayload
      {
        ApplicationViewState = storeService.ApplicationViewState
      });
    }

    /// <summary>
    /// The result is marked invalid before the window is hidden.
    /// </summary>
    public void UserApplicationClose()
    {
      storeService.IsValid = false;
      applicationCommunicator.SetApplicationViewState(ApplicationViewState.Hidden);
    }

    public void UserCallSafExport()
    {
      // The input file is written first; the key "SafExport" is then mapped by the communicator to
      // the export-start pipe message.
      fileReaderWriter.WriteApplicationInput();
      applicationCommunicator.UserCallMsg("SafExport");
    }

    public void WriteModelOutput(SafExchangeOutputJsonCore data)
    {
      // The model counts as OK only when an exchange exists with status Ok; a missing
      // exchange gives false.
      data.IsModelOk = storeService.Exchange?.Status == AdmChangeStatus.Ok;
      // Mapping counts as OK only when the model is OK and GetNotMapped returns no entries; &&
      // skips the mapping query when the model is not OK. Example: exchange status Ok with two
      // unmapped sections gives IsModelOk true and IsMappingOk false.
      data.IsMappingOk = data.IsModelOk && !mappingService.GetNotMapped(storeService.CrossSectionMapping).Any();
      fileReaderWriter.WriteApplicationOutputFile(data);
    }

    public void InitializeContext(ApplicationContext<SafExchangeInputJsonCore> context)
    {
      // The context is stored before the mapping rules, the profile database and the shared data
      // are read, in that order.
      storeService.Context = context;
      fileReaderWriter.ReadMappingRulesJson();
      ReadRolledProfileDatabase();
      //shared read because json data.
      fileReaderWriter.ReadApplicationSharedDataFile();

      logger.Log("InitializeContext", Category.Debug);
    }

    /// <summary>
    /// Returns whatever InitializeContext stored; StartAsync reads Context.UserSetting, so the
    /// context must be set before the first call.
    /// </summary>
    public async Task<ApplicationContext<SafExchangeInputJsonCore>> InitializeContextAsync()
    {
      // The flag is set before StartAsync is awaited, so a call arriving while the start is still
      // pending skips straight to returning the context; nothing resets it.
      if (!isInitializeContextAsyncRun)
      {
        //protect to start twice due to IsActive and OnActivated both are called and starts context.
        isInitializeContextAsyncRun = true;

        //here because safScene exist.
        await applicationCommunicator.StartAsync();
      }

      return storeService.Context;
    }

    private void ReadRolledProfileDatabase()
    {
      // The database path is split for the initializer, e.g. C:\lib\rolled.db gives directory
      // C:\lib and name rolled.db.
      var fileInfo = new FileInfo(storeService.RolledProfilesDatabaseFilePath());
      profileLibraryInitializer.Initialize(fileInfo.DirectoryName, fileInfo.Name);
    }
  }
}
