/*
 * Tests of the BIMPlus connector against a BimPlusServerStandIn that each test instance starts on
 * a free port with one user and one password, and stops in Dispose. A signed-in connector creates
 * a project and a model, then uploads a file that the server stores under its own folder. A logon
 * with the wrong password leaves the connector unconnected. A second logon after a list call still
 * succeeds.
 */
using System;
using System.IO;
using System.Linq;
using BimPlusServer;
using TalvoMex;
using Xunit;

namespace OpenApi.Tests
{
    /// <summary>
    /// 094's BIM+ connector against the BIM+ server's stand-in on this machine (its host address is a setting of
    /// the connector).
    /// </summary>
    public class BimPlusTests : IDisposable
    {
        private readonly string folder = TestFiles.Folder();
        private readonly BimPlusServerStandIn server;

        public BimPlusTests()
        {
            server = new BimPlusServerStandIn(Path.Combine(folder, "server"), "engineer", "secret");
            server.Start(TestFiles.FreePort());
        }

        public void Dispose() => server.Dispose();

        [Fact]
        public void ProjectAndModelAreCreatedAndTheModelUploaded()
        {
            // HostURL is the server's base address with "/v2" appended.
            var bimPlus = new BIMPlus { HostURL = server.BaseUrl + "/v2" };
            Assert.NotEqual(Guid.Empty, bimPlus.Logon("engineer", "secret"));
            Assert.True(bimPlus.IsConnected());
            // Setting TeamSlug is expected to fill TeamName from the server's team, so
            // "engineering" gives "Engineering".
            bimPlus.TeamSlug = "engineering";
            Assert.Equal("Engineering", bimPlus.TeamName);
            Assert.NotEqual(Guid.Empty, bimPlus.TeamExist("Engineering"));

            var project = bimPlus.NewProject("Bridge", "Over the river");
            Assert.Equal(project.Id, bimPlus.ProjectExist("Bridge"));
            Assert.Equal(Guid.Empty, bimPlus.ProjectExist("Tower"));
            bimPlus.ProjectID = project.Id;
            var model = bimPlus.NewModel("Structure", "Analysis model");
            Assert.Equal(new[] { "Structure" }, bimPlus.GetModelList().Select(division => division.Name));
            bimPlus.ModelID = model.Id;

            var file = Path.Combine(folder, "structure.json");
            File.WriteAllText(file, "{\"model\":[]}");
            Assert.True(bimPlus.UploadModel(file));
            // The uploaded content is expected unchanged in 1.json, in a folder named after the
            // model's id under the server's models folder.
            Assert.Equal("{\"model\":[]}", File.ReadAllText(Path.Combine(folder, "server", "models", model.Id.ToString(), "1.json")));
        }

        [Fact]
        public void WrongPasswordLeavesTheConnectorUnconnected()
        {
            var bimPlus = new BIMPlus { HostURL = server.BaseUrl + "/v2" };
            Assert.Equal(Guid.Empty, bimPlus.Logon("engineer", "wrong"));
            Assert.False(bimPlus.IsConnected());
            // Without a connection the list call returns null, while ProjectExist throws.
            Assert.Null(bimPlus.GetProjectList());
            Assert.Throws<Exception>(() => bimPlus.ProjectExist("Bridge"));
        }

        [Fact]
        public void Logon_after_a_list_call_signs_in_again()
        {
            var bimPlus = new BIMPlus { HostURL = server.BaseUrl + "/v2" };
            Assert.NotEqual(Guid.Empty, bimPlus.Logon("engineer", "secret"));
            Assert.NotEmpty(bimPlus.GetTeamList());
            Assert.NotEqual(Guid.Empty, bimPlus.Logon("engineer", "secret"));
        }
    }
}
