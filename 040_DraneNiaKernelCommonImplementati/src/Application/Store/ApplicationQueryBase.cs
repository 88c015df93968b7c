using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.AppInOut;
using System.IO;
using System.Linq;

namespace DraneNia.Kernel.Common.Implementation.Application.Store
{
    /// <summary>
    /// query base
    /// </summary>
    /// <typeparam name="TInput">type of input json</typeparam>
    /// <typeparam name="TOutput">type of output json</typeparam>
    /// <typeparam name="TShared">type of shared data holder</typeparam>
    /// <typeparam name="TExchangeResult">type of exchange result</typeparam>
    public class ApplicationQueryBase<TInput, TOutput, TShared, TExchangeResult> : IApplicationQuery<TInput, TOutput, TShared, TExchangeResult>, INoIocResolve where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new() where TShared : class, new()
    where TExchangeResult : class, new()
    {
        /// <summary>
        /// Every property reads through the store on each access, and this class keeps no copies.
        /// ApplicationOutputFilePath uses Path.Combine: for example, "C:\work" and "out.json" give
        /// "C:\work\out.json", and an absolute OutputFileName replaces the directory.
        /// </summary>
        protected IApplicationStore<TInput, TOutput, TShared, TExchangeResult> StoreService { get; }
        /// <summary>
        /// Derived queries must supply the store. Every property below dereferences it, so it must
        /// not be null.
        /// </summary>
        protected ApplicationQueryBase(IApplicationStore<TInput, TOutput, TShared, TExchangeResult> storeService)
        {
            StoreService = storeService;
        }

        /// <summary>
        /// live data object (runtime only)
        /// </summary>
        public TShared ApplicationShared => StoreService.ApplicationShared;

        /// <summary>
        /// export
        /// </summary>
        public string ApplicationOutputFilePath => System.IO.Path.Combine(JsonInput.WorkingDirectory, JsonInput.OutputFileName);

        /// <summary>
        /// input json file
        /// </summary>
        public string ApplicationInputFilePath => Context.InputFileJsonPath;

        /// <summary>
        /// context
        /// </summary>
        public ApplicationContext<TInput> Context => StoreService.Context;

        /// <summary>
        /// should show in task bar
        /// </summary>
        public bool IsShowInTaskBar => JsonInput.IsShowInTaskBar;

        /// <summary>
        /// does user can close app
        /// </summary>
        public bool CanUserClose => JsonInput.CanUserClose;

        /// <summary>
        /// json from input
        /// </summary>
        public TInput JsonInput => Context.UserSetting;

        /// <summary>
        /// path to shared data json file setting
        /// </summary>
        public string ApplicationSharedDataFilePath => Path.Combine(WorkingDirectoryShared, JsonInput.ApplicationSharedDataFileName);

        /// <summary>
        /// call backs for app events
        /// </summary>
        public ApplicationIntegrationData Integration => JsonInput.Integration;

        /// <summary>
        /// connection key for pipes server
        /// </summary>
        public string ConnectionKey => JsonInput.ConnectionKey;

        /// <summary>
        /// starts client for pipe
        /// </summary>
        public bool IsStartPipeClient => JsonInput.IsStartPipeClient;

        /// <summary>
        /// process id of host
        /// </summary>
        public int ParentProcessId => JsonInput.ParentProcessId;

        /// <summary>
        /// is process still running
        /// </summary>
        public bool IsParentProcessRun => ParentProcessId > -1;

        /// <summary>
        /// working directory
        /// </summary>
        public string WorkingDirectory => JsonInput.WorkingDirectory;

        /// <summary>
        /// working directory for shared
        /// </summary>
        public string WorkingDirectoryShared => JsonInput.WorkingDirectoryShared;

        /// <summary>
        /// json outpu
        /// </summary>
        public TOutput JsonOutput => StoreService.JsonOutput;

        /// <summary>
        /// view state of apps final state
        /// </summary>
        public ApplicationViewState ApplicationViewState => JsonOutput.ApplicationViewState;

        /// <summary>
        /// exchange data in with parent process
        /// </summary>
        public TExchangeResult Exchange => StoreService.Exchange;

        /// <summary>
        /// gets store worker
        /// </summary>
        /// <typeparam name="TStore"></typeparam>
        /// <returns></returns>
        protected TStore GetStoreWorker<TStore>() where TStore : class, IApplicationStore<TInput, TOutput, TShared, TExchangeResult>
        {
            // This lets derived queries reach store-specific members. It fails with "invalid cast"
            // when the store is not a TStore.
            return Guard.IsNotNull(StoreService as TStore, "invalid cast");
        }
    }
}
