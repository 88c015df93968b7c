/*
 * Runs the IBimcloudWebApiManager proxy, built through the business integrator, against a local
 * server that StartServer opens on a free port with a temporary storage folder and one user. The
 * first test makes every call of one session in order: log in, list the root and its single
 * folder, upload the same file twice, list the folder, download, read the history, log out and
 * list again. It asserts only after the last call. The second test logs in with a wrong password
 * and expects an invalid context.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BimcloudServer;
using DraneNia.Bimcloud.Business.Contracts.Manager;
using DraneNia.Bimcloud.Business.Integration.Integration;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Kernel.Common.Contracts.Ports;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Modules;
using Xunit;

namespace Kernel.Tests
{
    public class BimcloudClientTests
    {
        [Fact]
        public async Task ClientLogsInListsUploadsDownloadsReadsHistoryAndLogsOut()
        {
            var storage = KernelTestFolder.Create();
            // This subfolder becomes the root's only folder, so root.Folders.Single() finds it,
            // and uploads into it are checked on disk below.
            Directory.CreateDirectory(Path.Combine(storage, "Models"));
            using (var server = StartServer(storage))
            using (var integrator = new BimcloudBusinessIntegrator())
            {
                var manager = new BimcloudBusinessProxyService<IBimcloudWebApiManager>(integrator).GetServiceProxy();
                var setting = new BimcloudWebApiSetting(server.BaseUrl);

                var context = await manager.CreateContextAsync(setting, new SessionRequest("engineer", "secret"));
                var root = await manager.GetRootFolderContentAsync(context);
                var models = await manager.GetFolderAsync(context, root.Folders.Single().Id);
                var bytes = Encoding.UTF8.GetBytes("SAF model");
                // The same name is uploaded twice, so the folder should still list one file, and
                // its history should show revisions "1" and "2".
                await manager.UploadFileAsync(context, new BimcloudFileUploadRequest(models, new MemoryStream(bytes), "model.xlsx"));
                var upload = await manager.UploadFileAsync(context, new BimcloudFileUploadRequest(models, new MemoryStream(bytes), "model.xlsx"));
                // Single() throws if the two uploads produced two entries rather than one file
                // with two revisions.
                var file = (await manager.GetFolderContentAsync(context, models.Id)).Files.Single();
                var download = await manager.DownloadFileAsync(context, new BimcloudFileDownloadRequest(file));
                var history = await manager.GetBlobHistoryAsync(context, file);
                await manager.CloseContextAsync(context);
                // Listed with the context already closed: the test expects an empty file list
                // rather than an exception.
                var afterLogOut = await manager.GetFolderContentAsync(context, models.Id);

                Assert.Equal("engineer", context.User.UserName);
                Assert.Equal("Models", models.Name);
                Assert.True(upload.IsValid, upload.Message);
                Assert.Equal(upload.Id, file.Id);
                // The download stream is cast to MemoryStream; any other stream type fails the
                // cast.
                Assert.Equal(bytes, ((MemoryStream)download.Stream).ToArray());
                // The uploaded bytes are expected in the storage folder, under a subfolder with
                // the folder's name.
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(storage, "Models", "model.xlsx")));
                Assert.Equal(new[] { "1", "2" }, history.Revisions.Select(revision => revision.Revision));
                Assert.Empty(afterLogOut.Files);
            }
        }

        [Fact]
        public async Task WrongPasswordGivesInvalidContext()
        {
            using (var server = StartServer(KernelTestFolder.Create()))
            using (var integrator = new BimcloudBusinessIntegrator())
            {
                var manager = new BimcloudBusinessProxyService<IBimcloudWebApiManager>(integrator).GetServiceProxy();

                var context = await manager.CreateContextAsync(new BimcloudWebApiSetting(server.BaseUrl), new SessionRequest("engineer", "wrong"));

                Assert.False(context.IsValid);
            }
        }

        private static BimcloudServerStandIn StartServer(string storage)
        {
            int port;
            using (var bootstrapper = new BootstrapperBase())
            {
                // The port service comes from a bootstrapper that is disposed right after, and
                // only the port number it found is kept.
                port = bootstrapper.Boostrapp<CommonIntegrationModule>().Resolve<IPortService>().FindEmptyPortOnLocalHost(47400, 50).FinalPort;
            }

            // These credentials are the ones the first test logs in with; the second test's
            // "wrong" password is checked against them.
            var server = new BimcloudServerStandIn(storage, "engineer", "secret");
            server.Start(port);
            return server;
        }
    }
}
