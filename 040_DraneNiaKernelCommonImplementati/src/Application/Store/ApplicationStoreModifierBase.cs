using System.Diagnostics;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Files;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Implementation.Application.Store
{
    /// <summary>
    /// base of the classes that change the store and write its files
    /// </summary>
    /// <typeparam name="TInput">type of input json</typeparam>
    /// <typeparam name="TOutput">type of output json</typeparam>
    /// <typeparam name="TShared">type of shared data holder</typeparam>
    /// <typeparam name="TExchangeResult">type of exchange result</typeparam>
    public abstract class ApplicationStoreModifierBase<TInput, TOutput, TShared, TExchangeResult> : IApplicationStoreModifier<TInput, TOutput, TShared, TExchangeResult>, INoIocResolve where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new() where TShared : class, new()
        where TExchangeResult : class, new()
    {
        protected ApplicationStoreModifierBase(IApplicationQuery<TInput, TOutput, TShared, TExchangeResult> query, IApplicationStore<TInput, TOutput, TShared, TExchangeResult> storeService, IApplicationFileReaderWriter<TInput, TOutput, TShared, TExchangeResult> fileReaderWriter, IApplicationEventHandlers eventHandlers)
        {
            Query = Guard.IsNotNull(query, nameof(query));
            StoreService = Guard.IsNotNull(storeService, nameof(storeService));
            FileReaderWriter = Guard.IsNotNull(fileReaderWriter, nameof(fileReaderWriter));
            EventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
        }

        protected IApplicationQuery<TInput, TOutput, TShared, TExchangeResult> Query { get; }

        protected IApplicationStore<TInput, TOutput, TShared, TExchangeResult> StoreService { get; }

        protected IApplicationFileReaderWriter<TInput, TOutput, TShared, TExchangeResult> FileReaderWriter { get; }

        protected IApplicationEventHandlers EventHandlers { get; }

        /// <summary>
        /// context of the application
        /// </summary>
        public ApplicationContext<TInput> Context
        {
            set => StoreService.Context = value;
        }

        /// <summary>
        /// The view state is written to the output file at once.
        /// </summary>
        public ApplicationViewState ApplicationViewState
        {
            set
            {
                StoreService.JsonOutput.ApplicationViewState = value;
                WriteModelOutput();
            }
        }

        /// <summary>
        /// rereads the input json from the path of the context
        /// </summary>
        public void ReadApplicationInput()
        {
            StoreService.Context = new ApplicationContext<TInput>(FileReaderWriter.ReadApplicationInput(), Query.ApplicationInputFilePath);
        }

        /// <summary>
        /// reads the data shared with other instances
        /// </summary>
        public void ReadApplicationSharedDataFile()
        {
            StoreService.ApplicationShared = FileReaderWriter.ReadApplicationSharedDataFile();
        }

        /// <summary>
        /// tells the host that the ui framework runs
        /// </summary>
        public void FrameWorkReady()
        {
            var output = StoreService.JsonOutput;
            output.ApplicationFrameWork = ApplicationFrameWork.Ready;
            output.ProcessId = Process.GetCurrentProcess().Id;
            output.WorkingDirectory = Query.WorkingDirectory;
            WriteModelOutput();
        }

        public abstract void WriteModelOutput();

        public abstract void ClearModelInfo();

        public abstract void ReadAdmJsonOutputModelFile();

        /// <summary>
        /// gets store worker
        /// </summary>
        protected TStore GetStoreWorker<TStore>() where TStore : class, IApplicationStore<TInput, TOutput, TShared, TExchangeResult>
        {
            return Guard.IsNotNull(StoreService as TStore, "invalid cast");
        }
    }
}
