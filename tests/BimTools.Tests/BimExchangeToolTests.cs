/*
 * Runs the BIM exchange tool end to end against a local BimPlus server (BimPlusServerStandIn), a
 * fresh one per test, started on a port from TestModel.FreePort and disposed after it. The test
 * seeds a project and division through BimPlusClient and writes a shared connection setting that
 * points at that server. It then starts the tool in export mode with the test model, signs in,
 * picks team, project and division and uploads. A second run in import-create mode, over the same
 * shared folder, picks the revision just made and reads back the downloaded model. ToolHost.Wait
 * is given lambdas that return null while a screen or state is not yet there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BimPlusServer;
using DraneNia.BimExchange.Core.Implementation.Application;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Authentication;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Import;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.BimPlus.Client.Implementation;
using ModelExchanger.BimPlus.Client.Models;
using Xunit;

namespace BimTools.Tests
{
    public class BimExchangeToolTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder from TestModel.Folder; the server data, the
        /// shared settings and each tool run's working directory all live beneath it.
        /// </summary>
        private readonly string folder = TestModel.Folder();
        private readonly BimPlusServerStandIn server;

        public BimExchangeToolTests()
        {
            // The server accepts the user engineer with password secret, the same credentials that
            // the client and the sign-in screen use below.
            server = new BimPlusServerStandIn(Path.Combine(folder, "bimplus"), "engineer", "secret");
            server.Start(TestModel.FreePort(47600));
        }

        public void Dispose() => server.Dispose();

        [Fact]
        public void UserSignsInPicksTeamProjectAndDivisionExportsTheHostModelAndImportsItBack()
        {
            var client = new BimPlusClient();
            // The client signs in on its own, to seed the project Bridge with the division Frame
            // and later to list that division's revisions.
            client.AuthenticateAsync(new BimPlusApiConnectionInfo("engineer", "secret", false, server.BaseUrl, "app", "engineering")).Wait();
            var project = client.CreateProjectAsync("Bridge").Result;
            var division = client.CreateDivisionAsync(project, "Frame").Result;
            var shared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName;
            // The setting saved in the shared folder points the tool at this server's URL; both
            // tool runs use this same shared folder.
            new ToolHostJson<BimPlusConnectionSetting>().Write(Path.Combine(shared, "BimPlusConnectionSetting.json"),
                new BimPlusConnectionSetting { CanRememberUserSetting = true, Shared = new BimPlusConnectionShared { BimPlusUrl = server.BaseUrl } });

            var export = StartTool(shared, "export", ApplicationBimMode.Export, true);
            var login = ToolHost.Wait(2, () => export.Screen<BimExchangeAuthenticationViewModel>());
            // Read before any credentials are entered and asserted false at the end, so sign-in
            // must stay disabled while name and password are empty.
            var canSignInWithoutPassword = login.AuthenticateCommand.CanExecute();
            login.UserName = "engineer";
            login.Password = "secret";
            login.AuthenticateCommand.ExecuteAsync().Wait();
            var setting = ToolHost.Wait(4, () => export.Screen<BimPlusExportComposedViewModel>()).ExportSettingViewModel;
            var hostModel = export.Provider.Resolve<ICoreModelService>();
            // Waits until the host model that StartTool wrote has been loaded, before any team,
            // project or division is picked.
            ToolHost.Wait(20, () => hostModel.IsActualExportModelOk() ? hostModel.ActualExportModel.Model : null);
            setting.SelectedTeam = ToolHost.Wait(5, () => setting.Teams.FirstOrDefault());
            setting.SelectedProject = ToolHost.Wait(6, () => setting.Projects.FirstOrDefault());
            setting.SelectedDivision = ToolHost.Wait(7, () => setting.Divisions.FirstOrDefault());
            // Waits until ExportBimCommand can execute with the picks made, then runs it to its
            // end.
            ToolHost.Wait(8, () => setting.ExportBimCommand.CanExecute() ? setting : null).ExportBimCommand.ExecuteAsync().Wait();
            var upload = ToolHost.Wait(10, () => export.Screen<BimPlusExportViewModel>());
            ToolHost.Wait(11, () => upload.IsOperationFinished ? upload : null);
            var revisions = client.GetDivisionRevisionsAsync(division.Id).Result;
            Assert.True(upload.IsOperationOk, upload.Status);
            // One upload must give exactly one revision, numbered 1; Single throws if the division
            // has none or several.
            Assert.Equal(1, revisions.Single().RevisionNumber);

            var import = StartTool(shared, "import", ApplicationBimMode.ImportCreate, false);
            var choice = ToolHost.Wait(12, () => import.Screen<BimPlusImportComposedViewModel>()).ImportSettingViewModel;
            // The lambda gives null while a team is already selected, so the pick is made only
            // once none is selected and a team is listed.
            choice.SelectedTeam = ToolHost.Wait(13, () => choice.SelectedTeam == null ? choice.Teams.FirstOrDefault() : null);
            choice.SelectedProject = ToolHost.Wait(14, () => choice.Projects.FirstOrDefault());
            choice.SelectedDivision = ToolHost.Wait(15, () => choice.Divisions.FirstOrDefault());
            choice.SelectedRevision = ToolHost.Wait(16, () => choice.Revisions.FirstOrDefault());
            choice.ImportBimCommand.ExecuteAsync().Wait();
            var download = ToolHost.Wait(18, () => import.Screen<BimPlusImportViewModel>());
            ToolHost.Wait(19, () => download.IsOperationFinished ? download : null);
            // The downloaded file is read with the same business container that wrote
            // model_in.json in StartTool.
            var imported = MvvmCrossCoreApplication.Instance().ContainerBusiness.Resolve<IJsonToCoreFileService>().ReadJson(download.ImportModelPath);

            Assert.False(canSignInWithoutPassword);
            Assert.True(download.IsOperationOk, download.Status);
            // Names are sorted, so the check holds whatever order the members come back in.
            Assert.Equal(new[] { "B1", "C1" }, imported.Model.OfType<StructuralCurveMember>().Select(member => member.Name).OrderBy(name => name));
        }

        /// <summary>
        /// Starts the tool as the host does: the host's model is written, and the host tells so in the input
        /// once the tool runs.
        /// </summary>
        private ToolHost StartTool(string shared, string name, ApplicationBimMode mode, bool withModel)
        {
            var work = Directory.CreateDirectory(Path.Combine(folder, name)).FullName;
            var input = new BimExchangeInputJsonCore();
            input.Shared.WorkingDirectory = work;
            input.Shared.WorkingSharedDirectory = shared;
            input.Shared.BimMode = mode;
            // The test's own process is given as the tool's parent process.
            input.Shared.ParentProccessId = Process.GetCurrentProcess().Id;
            input.Shared.ModelDataIn.ModelFileName = "model_in.json";
            var inputPath = ToolHost.WriteInput(work, input);
            // The tool starts from the input before any model file exists; for export the model
            // comes afterwards.
            var tool = new ToolHost().Start<BimExchangeApplication>(new BimExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), new BimExchangeApplicationStateExporter()), inputPath);
            if (withModel)
            {
                // With a model, it is written to model_in.json only once the tool runs, and the
                // input is then written again with status Connected and ReloadCounter raised by
                // one, as the summary above describes the host doing.
                MvvmCrossCoreApplication.Instance().ContainerBusiness.Resolve<ICoreToJsonFileService>().WriteJson(TestModel.Create(), Path.Combine(work, "model_in.json"));
                input.Shared.ModelDataIn.ModelWriteStatus = ModelWriteStatus.Connected;
                input.Shared.ModelDataIn.ReloadCounter++;
                ToolHost.WriteInput(work, input);
            }

            return tool;
        }

        /// <summary>
        /// Writes a settings object as JSON with EasyJsonMaker; here it writes the BimPlus
        /// connection setting into the shared folder.
        /// </summary>
        private sealed class ToolHostJson<T> where T : class
        {
            public void Write(string path, T data) => new DraneNia.Kernel.Common.Implementation.Json.EasyJsonMaker<T>().WriteJson(path, data);
        }
    }
}
