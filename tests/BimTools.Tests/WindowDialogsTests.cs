/*
 * Starts the SAF exchange tool headless through ToolHost, reading its input from a JSON file in a
 * temporary work folder, then checks the tool's event handlers. None of the four dialog requests
 * has a handler after start-up, and WindowDialogs.Connect adds a handler for every one of them.
 */
using System.IO;
using System.Linq;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.Kernel.MvvmCross.Wpf.Window;
using DraneNia.SafExchange.Core.Contracts.Application;
using DraneNia.SafExchange.Core.Implementation.Application;
using Xunit;

namespace BimTools.Tests
{
    public class WindowDialogsTests
    {
        /// <summary>
        /// What the main window's loading connects (WindowDialogs.Connect) answers each request of the SAF tool for a file
        /// to open or save, a confirmation and an alert; the WPF dialogs themselves cannot run here.
        /// </summary>
        [Fact]
        public void MainWindowLoadingAnswersEveryFileConfirmAndAlertRequestOfTheTool()
        {
            var folder = TestModel.Folder();
            var input = new SafExchangeInputJsonCore
            {
                WorkingDirectory = Directory.CreateDirectory(Path.Combine(folder, "work")).FullName,
                WorkingDirectoryShared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName,
                IsStartPipeClient = false,
            };
            // The input JSON is written into the work folder, and its path goes to the start-up as
            // the tool's only argument.
            var tool = new ToolHost().Start<SafExchangeApplication>(new SafExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), new ApplicationStateExporter<SafExchangeOutputJsonCore>()), ToolHost.WriteInput(input.WorkingDirectory, input));
            var events = tool.Provider.Resolve<IApplicationEventHandlers>();
            var requests = new[] { typeof(OpenFileEventPayload), typeof(SaveFileEventPayload), typeof(ApplicationUserConfirmEventPayload), typeof(ApplicationUserAlertEventPayload) };
            // This snapshot is taken before Connect, so the handlers seen afterwards can be
            // credited to Connect alone.
            var unansweredBefore = requests.Where(request => !events.IsEventRegistered(request)).ToArray();

            WindowDialogs.Connect(tool.Provider.Resolve<ISafExchangeExternal>());

            // Equal against the full array, in order, means none of the four requests was handled
            // by the tool's own start-up.
            Assert.Equal(requests, unansweredBefore);
            Assert.All(requests, request => Assert.True(events.IsEventRegistered(request)));
        }
    }
}
