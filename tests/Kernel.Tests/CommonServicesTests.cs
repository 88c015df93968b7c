/*
 * Tests the shared services that the common integration module registers. xUnit builds a new
 * instance for each test, so every test gets a fresh container whose logging callback records each
 * message as "category:message" in a list, and the bootstrapper is disposed after the test. Each
 * test resolves a service by its interface and checks what it does to files, JSON text, events,
 * ports, processes, HTTP requests and file locks. Several tests create folders with
 * KernelTestFolder.Create, open local ports or start a process, so they depend on the machine they
 * run on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Extensions;
using DraneNia.Kernel.Common.Contracts.Files;
using DraneNia.Kernel.Common.Contracts.Http;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Contracts.Ports;
using DraneNia.Kernel.Common.Contracts.ProcessHelp;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Implementation.Http;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Communication;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.Common.Models.Http;
using DraneNia.Kernel.Common.Models.Logs;
using NLog;
using NLog.Config;
using NLog.Targets;
using SimpleInjector;
using Xunit;
using ILogger = DraneNia.Kernel.Common.Contracts.Logs.ILogger;

namespace Kernel.Tests
{
    public class CommonServicesTests : IDisposable
    {
        private readonly BootstrapperBase bootstrapper = new BootstrapperBase();
        /// <summary>
        /// Filled by the logging callback given to Boostrapp, so a test can assert on exactly what
        /// reached the logger, and in what order.
        /// </summary>
        private readonly List<string> logged = new List<string>();
        private readonly IInversionOfControlResolver container;

        public CommonServicesTests()
        {
            // With this format, logging "hello" as Warning becomes the single entry
            // "Warning:hello", which is what the logger test compares against.
            container = bootstrapper.Boostrapp<CommonIntegrationModule>((message, category) => logged.Add($"{category}:{message}"));
        }

        public void Dispose()
        {
            bootstrapper.Dispose();
        }

        [Fact]
        public void ModuleBootstrapsContainerThatResolvesSharedLogger()
        {
            // One call through the easy facade must add exactly one entry, so the facade reaches
            // the callback once and adds nothing of its own.
            container.Resolve<ILoggerFacadeEasy>().Log("hello", Category.Warning);

            Assert.Equal(new[] { "Warning:hello" }, logged);
            // Two resolves giving the same instance show that ILogger is registered as a single
            // shared object in this container.
            Assert.Same(container.Resolve<ILogger>(), container.Resolve<ILogger>());
        }

        /// <summary>
        /// Minimal payload for the file share test: one text property on top of the base payload,
        /// with MemberwiseClone giving a shallow copy for ICloneable.
        /// </summary>
        public class Note : FileShareCommunicationPayload, ICloneable
        {
            public string Text { get; set; }

            public object Clone() => MemberwiseClone();
        }

        [Fact]
        public void FileShareReadRetriesUntilTheFileIsWrittenAndGivesUpOnAnEmptyOne()
        {
            var share = container.Resolve<IFileShareCommunicator<Note>>();
            var data = new FileShareCommunicationData { WorkingDirectoryFullPath = KernelTestFolder.Create(), FileName = "note.json" };
            var file = Path.Combine(data.WorkingDirectoryFullPath, data.FileName);
            // The file starts out empty, so the first Read finds nothing it can use and has to
            // keep trying until the delayed writer fills it about 300 ms later.
            File.WriteAllText(file, string.Empty);
            var writer = Task.Run(async () =>
            {
                await Task.Delay(300);
                return share.TryWrite(data, new Note { Text = "ready" });
            });

            // This returns "ready" only if Read kept retrying until TryWrite had written the file,
            // instead of giving up on the empty content it first saw.
            Assert.Equal("ready", share.Read(data).Text);
            // Result blocks until the writer task ends, then checks that TryWrite reported
            // success.
            Assert.True(writer.Result);
            File.WriteAllText(file, string.Empty);
            // With the file emptied again and no writer running, Read has to give up and return
            // null rather than wait forever.
            Assert.Null(share.Read(data));
        }

        [Fact]
        public void ContainerTakesOnlyModuleTypes()
        {
            using (var wrapper = new SimpleInjectorContainerWrapper(new Container()))
            {
                wrapper.AddModuleRegistration(typeof(CommonIntegrationModule));

                Assert.True(wrapper.IsModuleRegistered(typeof(CommonIntegrationModule)));
                // string is not a module type, so AddModuleRegistration throws an
                // ArgumentException whose message starts with "Type has to be module".
                Assert.StartsWith("Type has to be module", Assert.Throws<ArgumentException>(() => wrapper.AddModuleRegistration(typeof(string))).Message);
                // A null type is rejected with ArgumentNullException, and its parameter is named
                // "module".
                Assert.Equal("module", Assert.Throws<ArgumentNullException>(() => wrapper.IsModuleRegistered(null)).ParamName);
            }
        }

        [Fact]
        public void JsonFileIsWrittenReadBackAndDoublesRounded()
        {
            // Nothing in this test creates the "new" subfolder, so WriteJson has to create it
            // before it writes the file.
            var path = Path.Combine(KernelTestFolder.Create(), "new", "output.json");
            var json = container.Resolve<IEasyJsonMaker<SafExchangeOutputJsonCore>>();

            json.WriteJson(path, new SafExchangeOutputJsonCore { ModelFullPath = "model.xlsx", ApplicationState = ApplicationState.Ok });
            var read = json.ReadJson(path);

            Assert.Equal("model.xlsx", read.ModelFullPath);
            Assert.Equal(ApplicationState.Ok, read.ApplicationState);
            // Rounding to 2 decimals turns 3.14159 into 3.14, 2.50 into 2.5 with the trailing zero
            // dropped, and leaves 0 as 0.
            Assert.Equal("{\"a\":3.14,\"b\":2.5,\"c\":0}", container.Resolve<IJsonTextImprover>().RoundDoublesInJson("{\"a\":3.14159,\"b\":2.50,\"c\":0}", 2));
        }

        [Fact]
        public void RoundingDoublesLeavesStringsAndLongIntegersAsTheyAre()
        {
            // "B1.23456" looks numeric but sits inside a string, and 12345678901234567890 is
            // larger than long.MaxValue (9223372036854775807); both must come back exactly as
            // written.
            var json = "{\"name\":\"B1.23456\",\"id\":12345678901234567890}";

            Assert.Equal(json, container.Resolve<IJsonTextImprover>().RoundDoublesInJson(json, 2));
        }

        [Fact]
        public void JsonFileWatcherReportsChangedContent()
        {
            var path = Path.Combine(KernelTestFolder.Create(), "watched.json");
            var json = container.Resolve<IEasyJsonMaker<SafExchangeOutputJsonCore>>();
            // The file already exists before watching starts, so the second write is a change to
            // its content, not the creation of a file.
            json.WriteJson(path, new SafExchangeOutputJsonCore());
            // TrySetResult ignores any later reports, so the test still passes if the watcher
            // fires more than once for one write.
            var changed = new TaskCompletionSource<SafExchangeOutputJsonCore>();
            using (var watcher = container.Resolve<IJsonFileWatcher<SafExchangeOutputJsonCore>>())
            {
                watcher.WatchFile(path, data => changed.TrySetResult(data));
                json.WriteJson(path, new SafExchangeOutputJsonCore { ModelFullPath = "changed" });

                // The 20 s limit leaves room for slow file system notifications before the test
                // counts as failed.
                Assert.True(changed.Task.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal("changed", changed.Task.Result.ModelFullPath);
            }
        }

        [Fact]
        public async Task EventBusRunsSyncAndAsyncHandlersOfThePayloadType()
        {
            var callBacks = container.Resolve<IApplicationCallBacks>();
            var sync = new List<string>();
            var async = new List<string>();
            callBacks.RegisterCallBack(payload => sync.Add(payload.GetPayload<ApplicationProgressMessageEventPayload>().Message), typeof(ApplicationProgressMessageEventPayload));
            callBacks.RegisterCallBackAsync(async payload =>
            {
                // Yield makes the handler finish asynchronously, so its message is in the list
                // only if ApplyCallBacksAsync really awaits the handler.
                await Task.Yield();
                async.Add(payload.GetPayload<ApplicationProgressMessageEventPayload>().Message);
            }, typeof(ApplicationProgressMessageEventPayload));
            // Handlers are chosen by payload type; only progress payloads are applied here, so
            // this reload handler must never run and "other" must never appear.
            callBacks.RegisterCallBack(payload => sync.Add("other"), typeof(ApplicationReloadEventPayload));

            // The results show that each apply call runs only its own kind of handler: the sync
            // call gives one result and adds "one" only to the sync list, and the async call adds
            // "two" only to the async list.
            var results = callBacks.ApplyCallBacks(new ApplicationProgressMessageEventPayload { Message = "one" });
            await callBacks.ApplyCallBacksAsync(new ApplicationProgressMessageEventPayload { Message = "two" });

            Assert.Single(results);
            Assert.Equal(new[] { "one" }, sync);
            Assert.Equal(new[] { "two" }, async);
        }

        [Fact]
        public void EventBusRunsEveryHandlerAndGathersEachErrorWhenOneThrows()
        {
            var callBacks = container.Resolve<IApplicationCallBacks>();
            var ran = new List<string>();
            callBacks.RegisterCallBack(payload => throw new InvalidOperationException("first"), typeof(ApplicationProgressMessageEventPayload));
            callBacks.RegisterCallBack(payload => throw new InvalidOperationException("second"), typeof(ApplicationProgressMessageEventPayload));
            callBacks.RegisterCallBack(payload => ran.Add("third"), typeof(ApplicationProgressMessageEventPayload));

            // Both throwing handlers end up in one AggregateException; Flatten removes any
            // nesting, so the count of 2 holds however the errors are wrapped.
            var error = Assert.Throws<AggregateException>(() => callBacks.ApplyCallBacks(new ApplicationProgressMessageEventPayload { Message = "one" }));

            Assert.Equal(2, error.Flatten().InnerExceptions.Count);
            // The third handler still runs after two failures, so an exception does not stop the
            // handlers registered after it.
            Assert.Equal(new[] { "third" }, ran);
        }

        [Fact]
        public void ConsoleAppLogsIntoNLogFile()
        {
            var file = Path.Combine(KernelTestFolder.Create(), "app.log");
            var config = new LoggingConfiguration();
            // Sends every logger's Debug to Error messages to the test file;
            // LogManager.Configuration is shared by the whole process, so other tests' NLog output
            // goes there too.
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Error, new FileTarget("file") { FileName = file }, "*");
            LogManager.Configuration = config;
            var app = new ConsoleAppBase();
            app.Boostrapp<CommonIntegrationModule>();

            app.Log("written to file", Category.Error);
            // Flushing makes the file target write out its buffered lines before the file is read.
            LogManager.Flush();

            Assert.Contains("Error:written to file", File.ReadAllText(file));
        }

        [Fact]
        public void SplitTextIsWholeAgainWhenItsPiecesAreJoined()
        {
            // 1501 characters cycling from a to z; the first check only proves that splitting into
            // pieces of 500 loses or reorders nothing.
            var text = string.Concat(Enumerable.Range(0, 1501).Select(i => (char)('a' + i % 26)));
            var split = container.Resolve<IStringExtensions>();

            Assert.Equal(text, string.Concat(split.Split(text, 500)));
            // A 501-character text comes back as one piece of 501, so Split does not cut off a
            // one-character remainder.
            Assert.Equal(new[] { 501 }, split.Split(text.Substring(0, 501), 500).Select(piece => piece.Length));
        }

        [Fact]
        public void FreePortIsFoundAfterAnOccupiedOne()
        {
            // Port 0 lets the operating system pick a free port, and the running listener keeps
            // that port occupied during the search.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var occupied = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                // Starting the search at the occupied port means the first tested port fails, so
                // the port it returns has to be a higher one that accepts connections.
                var result = container.Resolve<IPortService>().FindEmptyPortOnLocalHost(occupied, 50);

                Assert.True(result.IsFinalPortConnectAble);
                Assert.Equal(occupied, result.Tested[0]);
                Assert.True(result.FinalPort > occupied);
            }
            finally
            {
                // Stopping the listener in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void ProcessWatcherCallsBackWhenProcessEnds()
        {
            var ended = new ManualResetEventSlim();
            // Relies on a "sleep" command on the path; the process lives for about one second.
            var process = Process.Start(new ProcessStartInfo("sleep", "1") { UseShellExecute = false });

            container.Resolve<IProcessActivityWatcher>().WatchProcess(process.Id, ended.Set, 100);

            // No callback may come in the first 300 ms, while the process is still alive.
            Assert.False(ended.Wait(300));
            // Once the process has ended, the callback must come within 10 s.
            Assert.True(ended.Wait(TimeSpan.FromSeconds(10)));
            ended.Reset();
            // After the reset the event must stay unset, so the callback runs once and not on
            // every later check.
            Assert.False(ended.Wait(500));
        }

        [Fact]
        public async Task HttpGetWithTimeoutReadsJson()
        {
            // Searches for a free port starting at 47300, so the listener does not clash with a
            // port that is already in use.
            var port = container.Resolve<IPortService>().FindEmptyPortOnLocalHost(47300, 50).FinalPort;
            using (var server = new HttpListener())
            {
                server.Prefixes.Add($"http://127.0.0.1:{port}/");
                server.Start();
                var serve = Task.Run(() =>
                {
                    // GetContext blocks until one request arrives; the server answers just that
                    // one request, sending the request path back as the Message field of a JSON
                    // body.
                    var context = server.GetContext();
                    var body = Encoding.UTF8.GetBytes("{\"Message\":\"" + context.Request.Url.AbsolutePath + "\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                // ApiUrl has no trailing slash; the request path is made from it, ApiVersion() and
                // "/item".
                var client = new TestHttpClient(container.Resolve<IHttpClientWrapper>()) { ApiUrl = $"http://127.0.0.1:{port}" };

                var result = await client.GetAsync<ApplicationProgressMessageEventPayload>(client.ApiVersion() + "/item", HttpClientTimeout.Short, CancellationToken.None);

                // Awaiting the server task brings out any exception it threw before the result is
                // checked.
                await serve;
                // The path sent back shows that the request went to "/v2/item" and that the JSON
                // body was read into the payload's Message.
                Assert.Equal("/v2/item", result.Message);
            }
        }

        [Fact]
        public void FileOpenedByAnotherStreamIsLocked()
        {
            var path = Path.Combine(KernelTestFolder.Create(), "locked.txt");
            File.WriteAllText(path, "x");
            var fileInfo = container.Resolve<IFileInfoService>();

            // FileShare.None holds the file exclusively, so IsFileLocked must see it as locked
            // until the using block closes the stream.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.True(fileInfo.IsFileLocked(path));
            }

            Assert.False(fileInfo.IsFileLocked(path));
        }

        /// <summary>
        /// Concrete subclass that only passes the wrapper on, so the test can use GetAsync and
        /// ApiVersion from HttpClientLight.
        /// </summary>
        private sealed class TestHttpClient : HttpClientLight
        {
            public TestHttpClient(IHttpClientWrapper client) : base(client)
            {
            }
        }
    }
}
