/*
 * Checks the named-pipe server that the container builds, both as a client sees it and when too
 * many instances share one pipe name. CreateContainer registers the ListLogger before the module
 * registrations, so the resolved servers write into that list. The tests read the list to wait for
 * a listener to be ready and to count failures. The first test sends one command and reads back
 * the result code. The second fills the pipe name with two waiting servers, then starts a third.
 */
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using RenraLio.Abstract.Pipe;
using RenraLio.Concrete.Pipe;
using RenraLio.Module;
using Unity;
using XEP_Prism.Module;
using Xunit;

namespace SectionCheck.Tests
{
    /// <summary>
    /// Keeps every logged message in arrival order and drops the category and priority.
    /// </summary>
    internal class ListLogger : ILoggerFacade
    {
        public readonly List<string> Lines = new List<string>();

        public void Log(string message, Category category, Priority priority)
        {
            // The server logs from its listening thread while the test thread reads through
            // CountLines, which locks the same list.
            lock (Lines)
            {
                Lines.Add(message);
            }
        }
    }

    public class PipeTests
    {
        private static IUnityContainer CreateContainer(ListLogger logger)
        {
            var container = new UnityContainer();
            container.RegisterInstance<ILoggerFacade>(logger);
            XEP_PrismModule.RegistrResolvers(container);
            new RenraLioModule(container).Initialize();
            return container;
        }

        [Fact]
        public void PipeServer_HandsTheCommandToTheHandler_AndAnswersTheResultCode()
        {
            var logger = new ListLogger();
            IUnityContainer container = CreateContainer(logger);
            // A fresh name per run keeps instances left by other runs out of this pipe's instance
            // count.
            string pipeName = "RenraLioTest_" + System.Guid.NewGuid().ToString("N");
            var server = container.Resolve<IXEP_PipeServer>();
            server.PipeName = pipeName;
            string received = null;
            // Only the command is recorded and the writer is left unused, so the reply the client
            // sees comes from the result-code callback.
            server.RegistrReadCallBacks((command, writer) => received = command);
            // The code 3 comes back to the client as the string "3".
            server.SetCallBack4ResultCode(() => 3);
            // Listen blocks while it waits for a client, so it runs on its own thread. Making it a
            // background thread stops a hung listener from keeping the process alive.
            var listening = new Thread(server.Listen) { IsBackground = true };
            listening.Start();

            using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
            {
                // Allows up to 10 s for the listening thread to create the pipe.
                client.Connect(10000);
                var pipeString = container.Resolve<IXEP_PipeString>();
                pipeString.PipeStream = client;
                pipeString.WriteString("XEP_ADDDATACALULATOR_MSG_REPORT_INFO");

                Assert.Equal("3", pipeString.ReadString());
                // By the time the reply is read, the callback has already stored the command.
                Assert.Equal("XEP_ADDDATACALULATOR_MSG_REPORT_INFO", received);
            }
            // The listener is expected to return by itself after one exchange and the client's
            // disposal.
            Assert.True(listening.Join(10000));
        }

        [Fact]
        public void PipeServer_BeyondTheTwoInstancesOfAName_IsRefusedAndStopsListening()
        {
            var logger = new ListLogger();
            IUnityContainer container = CreateContainer(logger);
            string pipeName = "RenraLioTest_" + System.Guid.NewGuid().ToString("N");
            var servers = new List<IXEP_PipeServer>();
            var threads = new List<Thread>();
            // Each start waits until the log holds as many "WaitForConnection is called" lines as
            // servers started. This way both instances exist before the third server tries.
            for (int i = 0; i < 2; i++)
            {
                var server = container.Resolve<IXEP_PipeServer>();
                server.PipeName = pipeName;
                servers.Add(server);
                threads.Add(new Thread(server.Listen) { IsBackground = true });
                threads[i].Start();
                SpinWait.SpinUntil(() => CountLines(logger, "WaitForConnection is called") == servers.Count, 10000);
            }

            var refused = container.Resolve<IXEP_PipeServer>();
            refused.PipeName = pipeName;
            // Called on the test thread because it is expected to return, not block: creating a
            // third instance of the name fails and is logged once.
            refused.Listen();

            Assert.Equal(1, CountLines(logger, OBVOLOR_PipeServer.c_namedPipeServerStreamCreatingException));
            // Kill ends the two servers still waiting for a connection, which lets their threads
            // be joined.
            servers.ForEach(server => server.Kill());
            threads.ForEach(thread => Assert.True(thread.Join(10000)));
        }

        /// <summary>
        /// Counts the messages that contain the text, under the same lock the logger writes with.
        /// </summary>
        private static int CountLines(ListLogger logger, string text)
        {
            lock (logger.Lines)
            {
                return logger.Lines.FindAll(line => line.Contains(text)).Count;
            }
        }
    }
}
