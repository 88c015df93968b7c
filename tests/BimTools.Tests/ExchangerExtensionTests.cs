/*
 * Checks that the BimPlus export service, resolved from the
 * ModelExchangerExtensionIntegrationModule container, turns a refused sign-in into a
 * ModelExchangerException. Each test starts its own BimPlusServerStandIn on a free port found from
 * 47700; Dispose stops the server and then disposes the container.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using BimPlusServer;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using GarveNor.Exceptions;
using ModelExchanger.BimPlus.Client.Models;
using Xunit;

namespace BimTools.Tests
{
    public class ExchangerExtensionTests : IDisposable
    {
        private readonly BootstrapperBase bootstrapper = new BootstrapperBase();
        private readonly BimPlusServerStandIn server;

        public ExchangerExtensionTests()
        {
            server = new BimPlusServerStandIn(Path.Combine(TestModel.Folder(), "bimplus"), "engineer", "secret");
            server.Start(TestModel.FreePort(47700));
        }

        public void Dispose()
        {
            server.Dispose();
            bootstrapper.Dispose();
        }

        [Fact]
        public async Task ExportWithRevisionInfoThatBimPlusRefusesReportsTheError()
        {
            var service = bootstrapper.Boostrapp<ModelExchangerExtensionIntegrationModule>().Resolve<ICoreToBimPlusService>();
            // "mistyped" is not the server's password "secret", so the export is refused. The
            // division id is a new random GUID.
            var connection = new BimPlusApiConnectionInfo("engineer", "mistyped", false, server.BaseUrl, "app", "engineering") { DivisionId = Guid.NewGuid() };

            var error = await Assert.ThrowsAsync<ModelExchangerException>(() => service.ExportAsync(TestModel.Create(), connection, new RevisionInfo("R1", "first")));

            // The HTTP status of the refusal is expected to appear in the exception message.
            Assert.Contains("401", error.Message);
        }
    }
}
