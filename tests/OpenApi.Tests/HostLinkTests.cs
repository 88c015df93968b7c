/*
 * Drives the connection to the engineering application end to end. A test starts the application
 * through the connection, waits for the started event on the shared aggregator, queries its state,
 * and opens projects; Dispose then closes the application. Call turns the connection's
 * callback-style methods into blocking ones, and small nested classes supply the logger, busy
 * indicator and run-mode objects that the connection's constructor takes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using EnvESA80;
using ESAAtl;
using EsaHost;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using XEP_ESA_ATL;
using XEP_Interfaces;
using XEP_PM_Events;
using Xunit;

namespace OpenApi.Tests
{
    /// <summary>
    /// 017's connection to the engineering application, on the host stand-in installed beside the tests. The
    /// application runs without a licence (viewer), so a new project is refused while an existing one opens.
    /// The dialog service is left out: its messages are WPF message boxes, which Mono cannot load; none is
    /// shown on these paths.
    /// </summary>
    [Collection("Host")]
    public class HostLinkTests : IDisposable
    {
        private readonly string folder = TestFiles.Folder();
        private readonly Logger logger = new Logger();
        /// <summary>
        /// The same aggregator goes into the connection, so the test can subscribe to the events it
        /// publishes.
        /// </summary>
        private readonly EventAggregator events = new EventAggregator();
        private readonly EsaAtlConnection connection;

        public HostLinkTests()
        {
            connection = new EsaAtlConnection(logger, new BusyIndicator(), null, events, new RunModeInfo());
        }

        /// <summary>The connection leaves the application it started running (it never closes it), so the test quits it.</summary>
        public void Dispose()
        {
            // The pipe is reached through ESAActivator rather than through the connection.
            var pipe = (EnvESAAppPipe)((EnvESA)ESAActivator.newESA(typeof(EnvESAClass))).ESAAppPipe;
            pipe.CloseJalvaVex();
        }

        [Fact]
        public void ApplicationIsStartedAskedAndAProjectOpened()
        {
            var started = new ManualResetEventSlim();
            // Subscribing before the run starts keeps the event from being missed if it is
            // published early.
            events.GetEvent<NordevanStartedEvent>().Subscribe(payload => started.Set());
            bool? runResult = null;
            connection.RunEsaVisibleAsyncWait((succeeded, text) => runResult = succeeded);
            // runResult is checked right after the call returns, so the callback must already have
            // run by then.
            Assert.True(runResult);
            Assert.True(started.Wait(TimeSpan.FromSeconds(30)), "The started event follows once the application answers.");

            Assert.True(connection.IsEsaOpenAsyncWait(out var visible, out var mine));
            Assert.True(visible);
            Assert.True(mine);
            Assert.True(connection.GetSupportedProjectsAsyncWait(out List<Guid> projectTypes));
            // The viewer still reports ten supported project types; the first of them is used for
            // the refused new project.
            Assert.Equal(10, projectTypes.Count);
            Assert.True(connection.IsViewerAsyncWait());
            Assert.False(connection.IsStudentAsyncWait());

            Assert.Equal((false, "The application runs as a viewer: no project can be created."), Call(done => connection.NewProjectAsync(projectTypes[0], done)));

            var path = TestFiles.Project(folder, "opened.esa", ("adm_model.json", "[]"));
            // The project file is a zip holding an empty model JSON, made by TestFiles.Project.
            Assert.True(Call(done => connection.OpenProjectAsync(path, done)).Succeeded);
            Assert.Equal(path, EsaApplication.ActiveProject.FilePath);
            Assert.False(Call(done => connection.OpenProjectAsync(System.IO.Path.Combine(folder, "missing.esa"), done)).Succeeded);

            // Closing is left to the application's user.
            Assert.False(connection.CloseEsaAsyncWait());
        }

        /// <summary>
        /// Turns a callback-taking call into a blocking one. It waits up to 60 seconds for the
        /// callback and returns its success flag and text; a callback that never comes fails the
        /// test rather than hanging it.
        /// </summary>
        private static (bool Succeeded, string Text) Call(Action<EsaActionCallBack<string>> call)
        {
            var answered = new ManualResetEventSlim();
            (bool, string) answer = default;
            call((succeeded, text) =>
            {
                answer = (succeeded, text);
                answered.Set();
            });
            Assert.True(answered.Wait(TimeSpan.FromSeconds(60)));
            return answer;
        }

        private sealed class Logger : ILoggerFacade
        {
            public List<string> Messages { get; } = new List<string>();

            public void Log(string message, Category category, Priority priority)
            {
                // The lock keeps messages logged from several threads at once from corrupting the
                // list.
                lock (Messages)
                {
                    Messages.Add(message);
                }
            }
        }

        private sealed class BusyIndicator : XEP_IGUIBusyIndicator
        {
            public bool IsBusy { get; set; }

            /// <summary>
            /// Starts empty rather than null.
            /// </summary>
            public string BusyContent { get; set; } = string.Empty;

            public bool Canceling { get; set; }

            public bool DisplayCancelButton { get; set; }
        }

        private sealed class RunModeInfo : XEP_IRunModeInfo
        {
            public int ParentProcessId { get; set; }

            /// <summary>
            /// Always false, so the connection is told it was not started as a child process.
            /// </summary>
            public bool IsStartedAsChild => false;

            /// <summary>
            /// The arguments are ignored.
            /// </summary>
            public void SetCmdLineArguments(string[] args)
            {
            }
        }
    }
}
