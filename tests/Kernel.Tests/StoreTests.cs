/*
 * Builds a store, query, event handlers, file reader-writer and SafExchange modifier by hand
 * around the common module's container, then checks what the modifier writes to the output json.
 * The store's context supplies the input json, and the query derives ApplicationOutputFilePath
 * from it, which the test reads twice. After IsValid is set, the file should hold the model data
 * set on the store. After ClearModelInfo, it should hold an empty path and IsModelOk false, and a
 * store-changed event named "ClearModelInfo" should fire. The nested classes only close the
 * generic bases over the test's types.
 */
using System.IO;
using System.Threading.Tasks;
using DraneNia.Kernel.ApplicationShared.Implementation.Store;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Files;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Implementation.Application.Files;
using DraneNia.Kernel.Common.Implementation.Application.Store;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using Xunit;

namespace Kernel.Tests
{
    public class StoreTests
    {
        [Fact]
        public async Task StoreWritesOutputJsonAndClearsModelInfo()
        {
            using (var bootstrapper = new BootstrapperBase())
            {
                var container = bootstrapper.Boostrapp<CommonIntegrationModule>();
                var folder = KernelTestFolder.Create();
                var store = new ApplicationStoreBase<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object, ExchangeCoreResult>();
                // The input json's WorkingDirectory is the new temp folder; the query and modifier
                // read this context after it is set here.
                store.Context = new ApplicationContext<SafExchangeInputJsonCore>(new SafExchangeInputJsonCore { WorkingDirectory = folder }, Path.Combine(folder, "input.json"));
                var query = new Query(store);
                var events = new EventHandlers(container.Resolve<IApplicationCallBacks>());
                // TrySetResult keeps only the first result, so the test sees the ProName of the
                // first store-changed event and expects it to come from ClearModelInfo.
                var changed = new TaskCompletionSource<string>();
                // Registered for ApplicationStoreChangedEventPayload only; the handler's task
                // result is the bool returned by TrySetResult.
                events.AddApplicationAsyncEventChangeHandler(payload => Task.FromResult(changed.TrySetResult(payload.GetPayload<ApplicationStoreChangedEventPayload>().ProName)), typeof(ApplicationStoreChangedEventPayload));
                var modifier = new Modifier(query, store, new ReaderWriter(query, container), events);
                var json = container.Resolve<IEasyJsonMaker<SafExchangeOutputJsonCore>>();
                // Set on the store before IsValid, so the write that follows IsValid is expected
                // to carry them.
                store.JsonOutput.ModelFullPath = "model.xlsx";
                store.JsonOutput.IsModelOk = true;

                modifier.IsValid = true;
                var written = json.ReadJson(query.ApplicationOutputFilePath);
                modifier.ClearModelInfo();
                var cleared = json.ReadJson(query.ApplicationOutputFilePath);

                Assert.Equal("model.xlsx", written.ModelFullPath);
                Assert.True(written.IsValid && written.IsModelOk);
                Assert.Equal("", cleared.ModelFullPath);
                Assert.False(cleared.IsModelOk);
                // Awaited with no timeout, so the test hangs if no store-changed event is raised.
                Assert.Equal("ClearModelInfo", await changed.Task);
            }
        }

        private sealed class Query : ApplicationQueryBase<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object, ExchangeCoreResult>, ISafExchangeApplicationQueryBase<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object>
        {
            public Query(IApplicationStore<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object, ExchangeCoreResult> store) : base(store)
            {
            }

            /// <summary>
            /// Read from the input json; implementing the SafExchange query interface needs this
            /// member.
            /// </summary>
            public bool IsExport => JsonInput.IsExport;
        }

        private sealed class EventHandlers : ApplicationEventHandlersBase
        {
            public EventHandlers(IApplicationCallBacks callBacks) : base(callBacks)
            {
            }
        }

        private sealed class ReaderWriter : ApplicationFileReaderWriterBase<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object, ExchangeCoreResult>
        {
            /// <summary>
            /// Each json maker and the until-condition worker are resolved from the container the
            /// test bootstrapped.
            /// </summary>
            public ReaderWriter(Query query, DraneNia.Kernel.Common.Contracts.Ioc.IInversionOfControlResolver container) : base(query, container.Resolve<IEasyJsonMaker<SafExchangeInputJsonCore>>(), container.Resolve<IEasyJsonMaker<SafExchangeOutputJsonCore>>(), container.Resolve<IEasyJsonMaker<object>>(), container.Resolve<IUntilConditionWorker>())
            {
            }

            /// <summary>
            /// Returns an empty result, since this test reads no model file.
            /// </summary>
            public override ExchangeCoreResult ReadAdmJsonOutputModelFile() => new ExchangeCoreResult();
        }

        private sealed class Modifier : SafExchangeApplicationStoreModifierBase<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object>
        {
            public Modifier(Query query, IApplicationStore<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object, ExchangeCoreResult> store, IApplicationFileReaderWriter<SafExchangeInputJsonCore, SafExchangeOutputJsonCore, object, ExchangeCoreResult> readerWriter, IApplicationEventHandlers events) : base(query, store, readerWriter, events)
            {
            }
        }
    }
}
