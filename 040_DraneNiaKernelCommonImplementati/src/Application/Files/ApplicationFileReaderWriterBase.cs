/*
 * Loads and saves an application's input, output and shared-data json files at paths taken from
 * the query, each through its own json maker. Every read and write runs inside the condition
 * worker. Reads also require a non-null object, and a null result is replaced by a new default
 * object. Derived readers supply the exchange-result read and can reach their own query type
 * through GetWorker.
 */
using System.IO;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Files;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Implementation.Application.Files
{
    /// <summary>
    /// reads and writes the json files of an application at the paths its query gives; reads and
    /// writes are retried while another process holds the file
    /// </summary>
    public abstract class ApplicationFileReaderWriterBase<TInput, TOutput, TShared, TExchangeResult> : IApplicationFileReaderWriter<TInput, TOutput, TShared, TExchangeResult>, INoIocResolve where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new() where TShared : class, new()
        where TExchangeResult : class, new()
    {
        private readonly IApplicationQuery<TInput, TOutput, TShared, TExchangeResult> query;
        private readonly IEasyJsonMaker<TInput> jsonMakerIn;
        private readonly IEasyJsonMaker<TOutput> jsonMakerOut;
        private readonly IEasyJsonMaker<TShared> jsonMakerShared;
        /// <summary>
        /// Runs each file action with the ReadData or WriteData settings that the call passes.
        /// </summary>
        private readonly IUntilConditionWorker conditionWorker;

        /// <summary>
        /// Every dependency goes through Guard.IsNotNull, so later members can use the fields
        /// without null checks.
        /// </summary>
        protected ApplicationFileReaderWriterBase(IApplicationQuery<TInput, TOutput, TShared, TExchangeResult> query, IEasyJsonMaker<TInput> jsonMakerIn, IEasyJsonMaker<TOutput> jsonMakerOut, IEasyJsonMaker<TShared> jsonMakerShared, IUntilConditionWorker conditionWorker)
        {
            this.query = Guard.IsNotNull(query, nameof(query));
            this.jsonMakerIn = Guard.IsNotNull(jsonMakerIn, nameof(jsonMakerIn));
            this.jsonMakerOut = Guard.IsNotNull(jsonMakerOut, nameof(jsonMakerOut));
            this.jsonMakerShared = Guard.IsNotNull(jsonMakerShared, nameof(jsonMakerShared));
            this.conditionWorker = Guard.IsNotNull(conditionWorker, nameof(conditionWorker));
        }

        public TInput ReadApplicationInput()
        {
            // Repeats while the read throws IOException or returns null; if it still ends with
            // null, an empty TInput is returned in place of null.
            return conditionWorker.DoUntil<TInput, IOException>(() => jsonMakerIn.ReadJson(query.ApplicationInputFilePath), data => data != null, UntilConditionWorkerData.ReadData()) ?? new TInput();
        }

        public void WriteApplicationOutputFile(TOutput data)
        {
            // The write is repeated until one attempt ends without an IOException.
            conditionWorker.DoUntilNoException<IOException>(() => jsonMakerOut.WriteJson(query.ApplicationOutputFilePath, data), UntilConditionWorkerData.WriteData());
        }

        /// <summary>
        /// A missing file gives new shared data.
        /// </summary>
        public TShared ReadApplicationSharedDataFile()
        {
            var path = query.ApplicationSharedDataFilePath;
            // Returns at once for a file that is not there instead of starting a retried read.
            if (!File.Exists(path)) return new TShared();
            return conditionWorker.DoUntil<TShared, IOException>(() => jsonMakerShared.ReadJson(path), data => data != null, UntilConditionWorkerData.ReadData()) ?? new TShared();
        }

        public void WriteApplicationSharedDataFile()
        {
            // Writes the query's current ApplicationShared object, not a passed-in value, so
            // callers update it on the query first.
            conditionWorker.DoUntilNoException<IOException>(() => jsonMakerShared.WriteJson(query.ApplicationSharedDataFilePath, query.ApplicationShared), UntilConditionWorkerData.WriteData());
        }

        public abstract TExchangeResult ReadAdmJsonOutputModelFile();

        /// <summary>
        /// gets the query as the type a derived reader needs
        /// </summary>
        protected TQuery GetWorker<TQuery>() where TQuery : class
        {
            // When the query does not implement TQuery, the as cast gives null, which the guard
            // reports with the message "invalid cast".
            return Guard.IsNotNull(query as TQuery, "invalid cast");
        }
    }
}
