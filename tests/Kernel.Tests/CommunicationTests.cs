/*
 * End-to-end tests of the pipe link between a host and a child process. The first test connects a
 * pipe server and a pipe client from one container under a random key, sends 100 numbered messages
 * and a "last" marker from client to server, and checks that they arrive in order and that a
 * progress message flows back. The second test starts the child tool through the integration
 * service, waits for its user-action message and context switch, stops it, then starts and stops
 * it once more to show that a restart still talks over the pipe.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Applications.SafExchange;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.Common.Models.Integration;
using Xunit;

namespace Kernel.Tests
{
    public class CommunicationTests
    {
        [Fact]
        public async Task PipeMessagesReachTheCallbacksOfTheOtherEnd()
        {
            using (var bootstrapper = new BootstrapperBase())
            {
                var container = bootstrapper.Boostrapp<CommonIntegrationModule>();
                var server = container.Resolve<IPipeServer>();
                var client = container.Resolve<IPipeClient>();
                var atServer = new BlockingCollection<string>();
                var atClient = new BlockingCollection<string>();
                // "last" has its own callback, which adds the same text as the default one; the
                // received list matches sent only if each message triggers exactly one of the two
                // callbacks.
                server.RegisterMessageCallback("last", () => atServer.Add("last"));
                server.RegisterDefaultMessageCallback(atServer.Add);
                client.RegisterDefaultMessageCallback(atClient.Add);
                // A random key keeps this pipe apart from any other pipe open on the machine.
                var key = Guid.NewGuid().ToString("N");
                var sent = Enumerable.Range(0, 100).Select(index => "message " + index).Concat(new[] { "last" }).ToList();

                // The server task is not awaited here: it runs until the client disconnects, and
                // the test waits for it after disposing the client.
                var serverRun = server.StartAsync(key);
                await client.StartAsync(key);
                // Listening runs in the background so the client can receive the server's progress
                // message while the test goes on.
                var clientRun = client.ListenAsync();
                sent.ForEach(client.Write);
                // Waits up to 10 s for each message; a missing one becomes null, so the equality
                // check below reports both loss and reordering.
                var received = sent.Select(message => atServer.TryTake(out var item, 10000) ? item : null).ToList();
                // The client has only a default callback, so it should receive the full text: the
                // progress prefix followed by "50%".
                server.Write(server.ProgressMsg + "50%");

                Assert.Equal(sent, received);
                Assert.True(atClient.TryTake(out var progress, 10000));
                Assert.Equal(server.ProgressMsg + "50%", progress);
                client.Dispose();
                // Disposing the client must end the server's run within 10 s, which shows that the
                // server notices the disconnect.
                Assert.True(serverRun.Wait(10000));
                server.Dispose();
            }
        }

        [Fact]
        public void IntegratorStartsChildExchangesMessagesAndStopsIt()
        {
            var folder = KernelTestFolder.Create();
            var integrator = SafExchangeIntegrationService.InstanceEasy();
            // The child executable is looked for in the test's own base directory, with separate
            // work and shared folders under a fresh test folder.
            integrator.ApplicationInput = new SafExchangeInputJsonCore
            {
                ApplicationDirectory = AppDomain.CurrentDomain.BaseDirectory,
                ApplicationName = "Kernel.ChildTool.exe",
                WorkingDirectory = Path.Combine(folder, "work"),
                WorkingDirectoryShared = Path.Combine(folder, "shared"),
                ModelFullPath = "model.xlsx",
            };
            var userActionRuns = 0;
            // Matches the "child-user-action" text the child sends; each time it matches, the
            // action adds one to the counter.
            var userAction = new UserWaitAction { Message = "child-user-action", Action = () => userActionRuns++ };

            // Start returns the child's output JSON, which the child writes with the state
            // Initializing.
            var started = integrator.Start();
            // Returns once the child's user-action message has run the action and the context
            // switch has arrived; the output's ModelFullPath is the input path with ".child"
            // appended by the child.
            var output = integrator.WaitForMessageWithContextSwitch(userAction);
            integrator.Stop();
            // Started again after a stop, the child still talks over the pipe.
            var startedAgain = integrator.Start();
            // Runs on a task with a 20 s limit, so a hang after the restart fails the test instead
            // of blocking it.
            var answeredAgain = Task.Run(() => integrator.WaitForMessageWithContextSwitch(userAction)).Wait(TimeSpan.FromSeconds(20));
            integrator.Stop();

            Assert.Equal(ApplicationState.Initializing, started.ApplicationState);
            Assert.Equal(ApplicationState.Initializing, startedAgain.ApplicationState);
            Assert.True(answeredAgain);
            // Two runs, one for each start, so the action runs once per child message.
            Assert.Equal(2, userActionRuns);
            Assert.Equal("model.xlsx.child", output.ModelFullPath);
            Assert.False(integrator.IsExecutingProcessWorking());
            // The integrator's log is written in the shared folder and must show that logging
            // started.
            Assert.Contains("Logging started", File.ReadAllText(Path.Combine(folder, "shared", "ProcessIntegratorService.log")));
        }
    }
}
