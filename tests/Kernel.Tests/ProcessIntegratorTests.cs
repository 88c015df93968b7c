using System;
using System.IO;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Integration.Applications.SafExchange;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.Common.Models.Integration;
using Xunit;

namespace Kernel.Tests
{
    public class ProcessIntegratorTests
    {
        [Fact]
        public void ChildStartedAgainAfterStopStillTalksOverThePipe()
        {
            var folder = KernelTestFolder.Create();
            var integrator = SafExchangeIntegrationService.InstanceEasy();
            integrator.ApplicationInput = new SafExchangeInputJsonCore
            {
                ApplicationDirectory = AppDomain.CurrentDomain.BaseDirectory,
                ApplicationName = "Kernel.ChildTool.exe",
                WorkingDirectory = Path.Combine(folder, "work"),
                WorkingDirectoryShared = Path.Combine(folder, "shared"),
                ModelFullPath = "model.xlsx",
            };
            var userActionRuns = 0;
            var userAction = new UserWaitAction { Message = "child-user-action", Action = () => userActionRuns++ };

            integrator.Start();
            integrator.WaitForMessageWithContextSwitch(userAction);
            integrator.Stop();
            var started = integrator.Start();
            var wait = Task.Run(() => integrator.WaitForMessageWithContextSwitch(userAction));
            var answered = wait.Wait(TimeSpan.FromSeconds(20));
            integrator.Stop();

            Assert.Equal(ApplicationState.Initializing, started.ApplicationState);
            Assert.True(answered);
            Assert.Equal(2, userActionRuns);
        }
    }
}
