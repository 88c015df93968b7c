/*
 * Two applications share a model through a SignalR hub, each application bootstrapped in its own
 * container. The constructor bootstraps the first container and starts the hub on a fixed loopback
 * port, and both clients connect to that server's connection. Each test waits on callbacks with a
 * 30-second limit before it checks the receiver's model. The second test sends the model before
 * the receiver connects, so the receiver never holds it when the added member arrives.
 */
using System;
using System.Linq;
using System.Threading;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Server;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Integration.Modules;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using DraneNia.Kernel.Common.Implementation.App;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using Xunit;

namespace ThirdParty.Tests
{
    /// <summary>
    /// Two applications, each with its own container, share a model through the hub that the first one hosts
    /// on 127.0.0.1.
    /// </summary>
    public class AdmToAdmTests : IDisposable
    {
        /// <summary>
        /// Bounds every wait, so a lost message fails an assertion instead of hanging the run.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly BootstrapperBase first = new BootstrapperBase();
        private readonly BootstrapperBase second = new BootstrapperBase();
        private readonly SignalRServerConnectionContext server;

        public AdmToAdmTests()
        {
            // xUnit builds a new instance per test, so the server on port 18750 starts anew for
            // each test and Dispose follows it. The fixed port depends on the assembly attribute
            // in TestModel.cs that keeps tests from running in parallel.
            server = first.Boostrapp<AdmSignalRIntegrationModule>().Resolve<ISignalRServer>().StartServer(new SignalRServerStartConnectionInfo("http://127.0.0.1", 18750));
        }

        public void Dispose()
        {
            first.Dispose();
            second.Dispose();
        }

        [Fact]
        public void ModelAndAddedMemberReachTheOtherApplication()
        {
            // The first container was bootstrapped in the constructor; the second is bootstrapped
            // here for the receiver.
            var sender = Connect(first, "A");
            var receiver = Connect(second.Boostrapp<AdmSignalRIntegrationModule>(), "B");
            var applied = new SemaphoreSlim(0);
            // Released once per processed Json message, so each Wait below matches one message.
            receiver.Callbacks.RegisterReceivedMessageProcessedCallback(message => applied.Release(), AdmSignalRMessageType.Json);

            Assert.True(sender.Modifications.TrySynchronizeModel(TestModel.Create()));
            Assert.True(applied.Wait(Timeout));
            TestModel.AssertSame(receiver.AnalysisModel);

            Assert.True(sender.Modifications.TryAddToModel(new[] { Diagonal(sender) }));
            Assert.True(applied.Wait(Timeout));
            // The new member's end node must be the same instance as the receiver's N3. That shows
            // it was linked to the receiver's own node, not to a copy.
            var diagonal = receiver.AnalysisModel.OfType<StructuralCurveMember>().Single(member => member.Name == "D1");
            Assert.Same(receiver.AnalysisModel.OfType<StructuralPointConnection>().Single(node => node.Name == "N3"), diagonal.Curves.Single().Nodes[1]);
        }

        [Fact]
        public void MemberOfAModelTheReceiverDoesNotHoldIsRefused()
        {
            var sender = Connect(first, "A");
            var sent = new ManualResetEventSlim();
            // Registered before sending so the signal cannot be missed. The receiver connects only
            // after the model has gone out.
            sender.Callbacks.RegisterSendMessageCallback(message => sent.Set());
            Assert.True(sender.Modifications.TrySynchronizeModel(TestModel.Create()));
            Assert.True(sent.Wait(Timeout));
            var receiver = Connect(second.Boostrapp<AdmSignalRIntegrationModule>(), "B");
            var confirmed = new ManualResetEventSlim();
            // The sender's confirmation of the added member is what the test waits for. The
            // receiver's Json flag must then still be false and its model empty.
            sender.Callbacks.RegisterReceivedMessageProcessedCallback(message => confirmed.Set(), AdmSignalRMessageType.ConfirmationSucess);
            var applied = false;
            receiver.Callbacks.RegisterReceivedMessageProcessedCallback(message => applied = true, AdmSignalRMessageType.Json);

            Assert.True(sender.Modifications.TryAddToModel(new[] { Diagonal(sender) }));
            Assert.True(confirmed.Wait(Timeout));
            Assert.False(applied);
            Assert.Empty(receiver.AnalysisModel);
            Assert.Contains(sender.AnalysisModel, item => item.Name == "D1");
        }

        private IAdmSignalRService Connect(DraneNia.Kernel.Common.Contracts.Ioc.IInversionOfControlResolver container, string name)
        {
            var service = container.Resolve<IAdmSignalRService>();
            // StartClient must report IsStarted, or the test stops here.
            Assert.True(service.ClientControl.StartClient(new SignalRClientConnectionInfo { ClientName = name, ServerConnection = server.Connection }).IsStarted);
            return service;
        }

        private IAdmSignalRService Connect(BootstrapperBase bootstrapper, string name) => Connect(bootstrapper.Container, name);

        /// <summary>
        /// A new member from N1 to N3 with the sender's cross-section.
        /// </summary>
        private static StructuralCurveMember Diagonal(IAdmSignalRService sender)
        {
            // The nodes come in the order TestModel adds them, so nodes[0] is N1 and nodes[2] is
            // N3. A new Guid keeps the member distinct from those already in the model.
            var nodes = sender.AnalysisModel.OfType<StructuralPointConnection>().ToList();
            return new StructuralCurveMember
            {
                Id = Guid.NewGuid(), Name = "D1", CrossSection = sender.AnalysisModel.OfType<StructuralCrossSection>().Single(), Type = Member1DType.ColumnWall,
                Curves = new[] { new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { nodes[0], nodes[2] }) },
            };
        }
    }
}
