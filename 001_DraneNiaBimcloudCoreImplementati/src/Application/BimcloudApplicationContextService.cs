/*
 * Connects the Bimcloud WPF window to the shared application store and to the host application. It
 * loads the context and shared data, reacts to the view-state event raised when the window closes,
 * and asks the host for open and save file paths through application events. The constructor
 * subscribes ChangeWindowStateHandler to BimcloudApplicationViewStatePayload. Closing the form
 * therefore marks the store valid or not, sets the view state to Close, disconnects the web
 * session, clears the web context and then broadcasts the resulting view state. InitializeContext
 * sets the context before the store is read, and InitializeContextAsync starts the communicator
 * only once per instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraneNia.Bimcloud.Core.Contracts.BimcloudWeb;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Implementation.Events;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.Bimcloud.Core.Implementation.Application;

internal sealed class BimcloudApplicationContextService : IBimcloudApplicationContextService, IApplicationContextServiceWpf<BimcloudInputJsonCore>, INoIocResolve
{
    private readonly IBimcloudWebCommunicator webCommunicator;
    private readonly IBimcloudApplicationQuery query;
    private readonly IBimcloudApplicationStoreModifier modifier;
    private readonly IApplicationCommunicator applicationCommunicator;
    /// <summary>
    /// Set on the first call of InitializeContextAsync, so later calls skip
    /// applicationCommunicator.StartAsync and only return the stored context.
    /// </summary>
    private bool isInitializeContextAsyncRun;
    private readonly ILoggerFacadeEasy logger;
    private readonly IApplicationEventHandlers eventHandlers;

    /// <summary>
    /// File-dialog filter syntax puts a description and its patterns in pairs separated by '|'.
    /// SafFileGeneralUser appends AllFilesFilter to give two filter entries.
    /// </summary>
    public string SafFileFilter { get; } = "SAF files (*.xls, *.xlsx, *.xlsm)|*.xls;*.xlsx;*.xlsm";
    public string AllFilesFilter { get; } = "All files (*.*)|*.*";

    public BimcloudApplicationContextService(IBimcloudWebCommunicator webCommunicator, IBimcloudApplicationQuery query, IBimcloudApplicationStoreModifier modifier,
        IApplicationCommunicator applicationCommunicator, IApplicationEventHandlers eventHandlers, IIocAdapter<ILoggerFacadeEasy> logger)
    {
        this.modifier = modifier;
        this.query = query;
        this.eventHandlers = eventHandlers;
        this.webCommunicator = webCommunicator;
        this.logger = logger.GetServiceProxy();
        // Only the application communicator is guarded against null; the other dependencies are
        // stored as given.
        this.applicationCommunicator = Guard.IsNotNull(applicationCommunicator, nameof(applicationCommunicator));

        this.eventHandlers.AddApplicationEventChangeHandler(ChangeWindowStateHandler, typeof(BimcloudApplicationViewStatePayload));
    }

    private void ChangeWindowStateHandler(ApplicationPayload payLoad)
    {
        var viewState = payLoad.GetPayload<BimcloudApplicationViewStatePayload>();
        // A cancel click leaves the store invalid; any other close marks it valid.
        this.modifier.IsValid = !viewState.IsCancelClick; //in case of user pressed CancelButton from the WPF form
        applicationCommunicator.SetApplicationViewState(ApplicationViewState.Close);

        // Blocks until the session is closed, so the web context is cleared only after
        // DisconnectAsync has finished. DisconnectAsync returns at once when the context is not
        // valid.
        this.webCommunicator.DisconnectAsync().Wait(); //WPF need to confirm and is using synchron
        this.modifier.ClearWebContext();


        // The view state is read back from the query after it was set to Close, so listeners get
        // the state as the query reports it.
        eventHandlers.CallApplicationEvent(new ApplicationViewStatePayload()
        {
            ApplicationViewState = query.ApplicationViewState
        });
    }

    public void UserApplicationClose()
    {
        // Closing through this user path always marks the store invalid, unlike
        // ChangeWindowStateHandler, which depends on the cancel flag.
        this.modifier.IsValid = false;
        applicationCommunicator.SetApplicationViewState(ApplicationViewState.Close);
    }

    public void UserCallSafExport()
    {
        applicationCommunicator.UserCallMsg("SafExport");
    }

    public void InitializeContext(ApplicationContext<BimcloudInputJsonCore> context)
    {
        this.modifier.Context = context;
        // The context is stored before the shared data file is read, and session and password are
        // cleared after that read.
        this.modifier.ReadApplicationSharedDataFile();
        this.modifier.ClearSession();
        this.modifier.ClearPassword();
        logger.Log("InitializeContext", Category.Debug);
    }

    public async Task<ApplicationContext<BimcloudInputJsonCore>> InitializeContextAsync()
    {
        if (!this.isInitializeContextAsyncRun)
        {
            isInitializeContextAsyncRun = true;
            await applicationCommunicator.StartAsync();
        }

        return this.query.Context;
    }

    /// <summary>
    /// Ask the user for the file to export using the open file dialog.
    /// </summary>
    /// <returns>The selected <see cref="FileInfo"/>.</returns>
    public FileInfo GetUserFileForExport()
    {
        var fileName = "SAF.xlsx";
        var result = OpenFile(fileName);
        // When the dialog gives no valid result, the default name SAF.xlsx is returned as a
        // relative FileInfo, which resolves against the current directory.
        if (!result.IsValid)
            return new FileInfo("SAF.xlsx");

        return new FileInfo(result.FileFullPath);
    }

    public OpenFileEventResult OpenFile(string userSafFileName)
    {
        var results = this.eventHandlers.CallApplicationEventResult(new OpenFileEventPayload()
        {
            FileName = userSafFileName,
            Filter = SafFileGeneralUser(),
            FilterIndex = 0,
            IsMultiSelect = false
        });

        // Only the first handler result is used. A missing result, a result of another type or a
        // blank path all yield an OpenFileEventResult with an empty path.
        var openFile = results.FirstOrDefault() as OpenFileEventResult;
        if (openFile != null && !string.IsNullOrWhiteSpace(openFile.FileFullPath))
            return openFile;

        return new OpenFileEventResult("");
    }

    public string AskUserForSaveFilePath(string userSafFileName)
    {
        var results = this.eventHandlers.CallApplicationEventResult(new SaveFileEventPayload()
        {
            FileName = userSafFileName,
            Filter = SafFileGeneralUser(),
            FilterIndex = 0
        });

        var fullSafPath = string.Empty;
        // The result is an empty string when no handler answers, the answer is not a
        // SaveFileEventResult, or the answer is not valid.
        if (results.FirstOrDefault() is SaveFileEventResult saveFile && saveFile.IsValid)
            fullSafPath = saveFile.FileFullPath;
        return fullSafPath;
    }

    public string SafFileGeneralUser()
    {
        // Yields "SAF files (*.xls, *.xlsx, *.xlsm)|*.xls;*.xlsx;*.xlsm|All files (*.*)|*.*",
        // which gives two dialog entries; the callers pass FilterIndex 0.
        return SafFileFilter + "|" + AllFilesFilter;
    }
}
