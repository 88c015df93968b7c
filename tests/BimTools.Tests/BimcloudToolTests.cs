/*
 * Runs the cloud-storage tool end to end against a BimcloudServerStandIn that is built over this
 * test's "storage" folder and knows the user "engineer" with the password "secret". xUnit creates
 * a new instance of the class for each test, so each test gets its own temp folder and its own
 * server on a free port, and Dispose stops that server. The upload test works only through the
 * tool's view models: it logs in, browses, uploads a new file and then uploads a revision of that
 * file. The download test seeds two revisions through the web API manager and then reads the
 * tool's output JSON. Start must run before LogInAsync, because LogInAsync reads the login screen
 * from the ToolHost that Start returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BimcloudServer;
using DraneNia.Bimcloud.Business.Contracts.Manager;
using DraneNia.Bimcloud.Business.Integration.Integration;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Core.Contracts.Application;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Implementation.Application;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.AppRun;
using DraneNia.Bimcloud.Core.Implementation.ViewModels.Authentication;
using DraneNia.Kernel.Common.Contracts.Ports;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using Xunit;

namespace BimTools.Tests
{
    public class BimcloudToolTests : IDisposable
    {
        private readonly string folder = TestModel.Folder();
        private readonly BimcloudServerStandIn server;

        public BimcloudToolTests()
        {
            // The Models folder must exist before the server starts, because the tests take
            // root.Folders.Single() and expect its name to be "Models".
            Directory.CreateDirectory(Path.Combine(folder, "storage", "Models"));
            // The credentials given here decide the login results: LogInAsync with "wrong" is
            // refused, and LogInAsync with "secret" succeeds.
            server = new BimcloudServerStandIn(Path.Combine(folder, "storage"), "engineer", "secret");
            server.Start(TestModel.FreePort(47500));
        }

        public void Dispose() => server.Dispose();

        [Fact]
        public async Task UserLogsInBrowsesAndUploadsTheSafFileAsNewFileAndAsRevision()
        {
            // The parent process id is -1 here, while the download test passes its own process id.
            // The input is discarded because this test reads no output file.
            var tool = Start(-1, out _);
            var saf = Path.Combine(folder, "frame.xlsx");
            File.WriteAllBytes(saf, Encoding.UTF8.GetBytes("SAF content"));
            // Every open-file request from the tool is answered with the prepared path, so the
            // upload reads frame.xlsx without a dialog.
            tool.Provider.Resolve<IBimcloudExternal>().ConnectResult(payload => new OpenFileEventResult(saf), typeof(OpenFileEventPayload));

            var login = await LogInAsync(tool, "wrong");
            // The refusal message is captured before the second login, which uses the same screen
            // and may overwrite it.
            var refused = login.ConnectionMsg;
            await LogInAsync(tool, "secret");
            var composed = tool.Screen<BimcloudComposedViewModel>();
            var root = await composed.BimcloudExportViewModel.GetRootContentAsync();
            // With a folder selected, the upload creates a new file in Models. With the uploaded
            // file selected (below), the same command adds a revision instead, which gives the two
            // history entries checked at the end.
            composed.BimcloudTreeViewModel.SelectedBimcloudItem = new BimcloudTreeItemViewModel(root.Folders.Single());
            // The name is given without an extension, yet the test expects the stored file to be
            // named frame.xlsx.
            composed.BimcloudExportViewModel.UploadFileName = "frame";
            await composed.BimcloudExportViewModel.UploadCommand.ExecuteAsync();
            // The folder is read again after the upload to get the file with its server-side Id,
            // which names its .history subfolder.
            var uploaded = (await composed.BimcloudTreeViewModel.GetFolderContentAsync(root.Folders.Single().Id)).Files.Single();
            composed.BimcloudTreeViewModel.SelectedBimcloudItem = new BimcloudTreeItemViewModel(uploaded);
            await composed.BimcloudExportViewModel.UploadCommand.ExecuteAsync();

            Assert.False(string.IsNullOrWhiteSpace(refused));
            Assert.Equal("Models", root.Folders.Single().Name);
            Assert.Equal("frame.xlsx", uploaded.Name);
            Assert.Equal("SAF content", File.ReadAllText(Path.Combine(folder, "storage", "Models", "frame.xlsx")));
            // One history entry is expected for each upload: the first one and the revision.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "storage", ".history", uploaded.Id)).Length);
        }

        [Fact]
        public async Task HostGetsTheChosenRevisionOfAFile()
        {
            // Seeding goes straight through the IBimcloudWebApiManager proxy. The integrator is
            // disposed before the tool starts.
            using (var integrator = new BimcloudBusinessIntegrator())
            {
                var manager = new BimcloudBusinessProxyService<IBimcloudWebApiManager>(integrator).GetServiceProxy();
                var context = await manager.CreateContextAsync(new BimcloudWebApiSetting(server.BaseUrl), new SessionRequest("engineer", "secret"));
                var models = (await manager.GetRootFolderContentAsync(context)).Folders.Single();
                // Uploading the same name twice into Models makes two revisions. The test expects
                // them listed as "2" and then "1", so revision 1 holds "first".
                await manager.UploadFileAsync(context, new BimcloudFileUploadRequest(models, new MemoryStream(Encoding.UTF8.GetBytes("first")), "frame.xlsx"));
                await manager.UploadFileAsync(context, new BimcloudFileUploadRequest(models, new MemoryStream(Encoding.UTF8.GetBytes("second")), "frame.xlsx"));
            }

            // The output file location comes from the input, so the input is kept here.
            var tool = Start(Process.GetCurrentProcess().Id, out var input);
            await LogInAsync(tool, "secret");
            var composed = tool.Screen<BimcloudComposedViewModel>();
            var models2 = (await composed.BimcloudExportViewModel.GetRootContentAsync()).Folders.Single();
            var file = (await composed.BimcloudTreeViewModel.GetFolderContentAsync(models2.Id)).Files.Single();
            composed.BimcloudTreeViewModel.SelectedBimcloudItem = new BimcloudTreeItemViewModel(file);
            var import = composed.BimcloudImportViewModel;
            // Revisions load after the selection changes. The loop polls up to 100 times at 100 ms
            // each, about 10 s, for both revisions to appear; if they don't, the Single below
            // throws.
            for (var wait = 0; wait < 100 && import.Items.Count < 2; wait++) Thread.Sleep(100);
            import.SelectedItem = import.Items.Single(revision => revision.Revision == "1");
            await import.DownloadFileCommand.ExecuteAsync();
            var output = ToolHost.Read<BimcloudOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName));

            Assert.Equal(new[] { "2", "1" }, import.Items.Select(revision => revision.Revision));
            Assert.True(output.IsModelOk);
            Assert.True(output.IsValid);
            // The downloaded file holds "first", so choosing revision 1 fetched the older upload,
            // not the latest.
            Assert.Equal("first", File.ReadAllText(output.ModelFullPath));
        }

        /// <summary>
        /// Both tests start the tool this way, with work and shared folders under the test folder
        /// and the pipe client turned off. The input is written to disk and its path is handed to
        /// the BimcloudApplication start-up.
        /// </summary>
        private ToolHost Start(int parentProcessId, out BimcloudInputJsonCore input)
        {
            input = new BimcloudInputJsonCore
            {
                WorkingDirectory = Directory.CreateDirectory(Path.Combine(folder, "work")).FullName,
                WorkingDirectoryShared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName,
                IsStartPipeClient = false,
                ParentProcessId = parentProcessId,
            };
            var inputPath = ToolHost.WriteInput(input.WorkingDirectory, input);
            return new ToolHost().Start<BimcloudApplication>(new BimcloudApplicationStartUp(MvvmCrossCoreApplication.Instance(), new ApplicationStateExporter<BimcloudOutputJsonCore>()), inputPath);
        }

        /// <summary>
        /// Fills in the server URL, the user "engineer" and the given password, then awaits
        /// authentication. The screen is returned so the caller can read ConnectionMsg.
        /// </summary>
        private async Task<BimcloudAuthenticationViewModel> LogInAsync(ToolHost tool, string password)
        {
            var login = tool.Screen<BimcloudAuthenticationViewModel>();
            login.SelectedApiUrl = server.BaseUrl;
            login.UserName = "engineer";
            login.Password = password;
            await login.AuthenticateCommand.ExecuteAsync();
            return login;
        }
    }
}
