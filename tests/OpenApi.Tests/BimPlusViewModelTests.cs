using System;
using System.Collections;
using System.IO;
using System.Linq;
using BimPlus.Client;
using BimPlus.Client.Integration;
using BimPlusNORDEVANSettings;
using BimPlusServer;
using TalvoMex;
using TalvoMex.ViewModel;
using TORTETRA.OpenAPI.StructureModelDefinition;
using Xunit;
using Environment = TORTETRA.OpenAPI.Environment;

namespace OpenApi.Tests
{
    /// <summary>
    /// 094's upload view model as its task window builds it: the BIM+ integration signed in with the shared token on
    /// the BIM+ server's stand-in, the BIM+ model that the active project is linked to (114's settings), and the
    /// host's selection through the settings module (NORDEVAN_NET_Wraper.dll beside the tests). The task window's
    /// other view models hold WPF images and visibilities, which Mono cannot load.
    /// </summary>
    [Collection("Host")]
    public class BimPlusViewModelTests : IDisposable
    {
        private readonly string folder = TestFiles.Folder();
        private readonly BimPlusServerStandIn server;
        private readonly Environment environment;

        public BimPlusViewModelTests()
        {
            server = new BimPlusServerStandIn(Path.Combine(folder, "server"), "engineer", "secret");
            server.Start(TestFiles.FreePort());
            environment = new Environment(AppDomain.CurrentDomain.BaseDirectory, folder, "1.0.0.0");
            Assert.True(environment.RunJalvaVex(Environment.GuiMode.ShowWindowHide));
        }

        public void Dispose()
        {
            environment.Dispose();
            server.Dispose();
        }

        [Fact]
        public void UploadViewModelHoldsTheLinkedModelAndTheHostSelection()
        {
            // The BIM+ project and model, made by the connector.
            var connector = new BIMPlus { HostURL = server.BaseUrl + "/v2" };
            var token = connector.Logon("engineer", "secret");
            connector.TeamSlug = "engineering";
            var bimPlusProject = connector.NewProject("Bridge", "Over the river");
            connector.ProjectID = bimPlusProject.Id;
            var bimPlusModel = connector.NewModel("Structure", "Analysis model");

            // The application's project, linked to them.
            var node = Guid.NewGuid();
            var project = environment.OpenProject(TestFiles.Project(folder, "bridge.esa", ("adm_model.json", "[]")));
            Assert.True(project.Model.CreateNode(new StructNode(node, "N1", 0, 0, 0)));
            Assert.True(project.Model.RefreshModel_ToJalvaVex());
            Assert.True(BimPlusSettings.SetSetting(new BimPlusSettingsModel { ProjectId = bimPlusProject.Id, ModelId = bimPlusModel.Id, IsTortetraFileConnectedToBimPlus = true }));

            // Signed in with the token another application shares, as the connector's log-in does.
            var integration = new IntegrationBase(new Guid("BCDCEED5EC41466B94EA4D331EC07B21"), null, false);
            Assert.True(integration.ConnectWithAccessTokenAndServerName(token, server.BaseUrl));
            Assert.Equal("engineer", integration.UserName);
            integration.SetTeam(integration.ApiCore.GetTeams().Single(team => team.Slug == "engineering").Id.ToString());
            integration.EventHandlerCore.OnProjectChanged(new BimPlusEventArgs { Id = BimPlusSettings.GetProjectId() });
            Assert.Equal("Bridge", integration.CurrentProject.Name);

            // The export finds the linked model among the project's divisions.
            var division = integration.ApiCore.Divisions.GetProjectDivisions(integration.CurrentProject.Id).FirstOrDefault(item => item.Id == BimPlusSettings.GetModelId());
            var viewModel = new BimPlusUploadViewModel(integration, division, new NordevanWrapper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NORDEVAN_NET_Wraper.dll")));
            Assert.Equal("Structure", viewModel.Division.Name);
            Assert.Same(integration, viewModel.IntegrationBase);

            Assert.True(viewModel.SelectConnection.SelectObject(new ArrayList { node.ToString() }, true));
            ArrayList selected = null;
            string path = null;
            Assert.True(viewModel.SelectConnection.GetCurrentSelObjects(ref selected, ref path));
            Assert.Equal(new object[] { node }, selected.Cast<object>());
            Assert.EndsWith("bridge.esa", path);
        }
    }
}
