// Stand-in for a BIMcloud server (the cloud host the BIMcloud client talks to): the management and blob
// routes that client calls, served on 127.0.0.1. One user may log in; folders are the sub-folders of the
// storage folder, and each upload stores the file there and keeps every revision under .history.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BimcloudServer
{
    /// <summary>
    /// Serves BIMcloud management and blob-store routes over HttpListener, handling one request at
    /// a time under a lock on the resource map. The constructor mirrors the storage folder as
    /// resources: each sub-folder becomes a resource group and each file a blob with one revision,
    /// with .history skipped. A login gives a management session, and a single-use ticket obtained
    /// with it buys a blob session, which the blob routes require. Uploaded parts gather in memory
    /// until commit writes the file into storage and a new numbered revision under .history. A
    /// missing key answers 404 and any other exception 400, both as a JSON error.
    /// </summary>
    public sealed class BimcloudServerStandIn : IDisposable
    {
        private const string RootId = "projectRoot";
        private const string RootName = "Project Root";
        private const string ServerId = "model-server-1";
        private readonly string storage;
        private readonly string userName;
        private readonly string password;
        private readonly HashSet<string> sessions = new HashSet<string>();
        private readonly HashSet<string> tickets = new HashSet<string>();
        private readonly HashSet<string> blobSessions = new HashSet<string>();
        private readonly Dictionary<string, Resource> resources = new Dictionary<string, Resource>();
        private readonly Dictionary<string, Upload> uploads = new Dictionary<string, Upload>();
        private readonly HttpListener listener = new HttpListener();
        private int counter;

        public BimcloudServerStandIn(string storageFolder, string userName, string password)
        {
            storage = Directory.CreateDirectory(storageFolder).FullName;
            this.userName = userName;
            this.password = password;
            resources[RootId] = new Resource { Id = RootId, Name = RootName, Type = "resourceGroup", Path = RootName, ParentId = "" };
            ScanFolder(storage, resources[RootId]);
        }

        public string BaseUrl { get; private set; }

        public void Start(int port)
        {
            BaseUrl = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Task.Run(ListenAsync);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task ListenAsync()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                lock (resources)
                {
                    Handle(context);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var query = request.QueryString;
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            var route = request.Url.AbsolutePath.TrimEnd('/');
            object answer;
            try
            {
                answer = Route(route, query["session-id"], query, body);
            }
            catch (KeyNotFoundException)
            {
                answer = HttpStatusCode.NotFound;
            }
            catch (Exception)
            {
                answer = HttpStatusCode.BadRequest;
            }

            var response = context.Response;
            if (answer is HttpStatusCode status)
            {
                response.StatusCode = (int)status;
                answer = new JObject { ["error"] = status.ToString() };
            }

            var bytes = answer as byte[] ?? Encoding.UTF8.GetBytes(answer as string ?? JsonConvert.SerializeObject(answer));
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private object Route(string route, string session, System.Collections.Specialized.NameValueCollection query, byte[] body)
        {
            if (route == "/management/latest/create-session")
            {
                var login = JObject.Parse(Encoding.UTF8.GetString(body));
                if ((string)login["username"] != userName || (string)login["password"] != password) return HttpStatusCode.Unauthorized;
                return new JObject { ["user-id"] = "user-1", ["session-id"] = Add(sessions, "session"), ["expire-timeout"] = "3600" };
            }

            if (route == "/session-service/1.0/create-session")
            {
                var data = JObject.Parse(Encoding.UTF8.GetString(body))["data"];
                if (!tickets.Remove((string)data["ticket"]) || (string)data["username"] != userName) return HttpStatusCode.Unauthorized;
                return Data(new JObject { ["id"] = Add(blobSessions, "blob-session"), ["owner"] = userName });
            }

            var isBlobRoute = route.StartsWith("/blob-store-service/") || route.StartsWith("/session-service/");
            if (!(isBlobRoute ? blobSessions : sessions).Contains(session ?? "")) return HttpStatusCode.Unauthorized;
            switch (route)
            {
                case "/management/latest/close-session":
                    sessions.Remove(session);
                    return new JObject();
                case "/session-service/1.0/close-session":
                    blobSessions.Remove(session);
                    return new JObject();
                case "/management/latest/get-user":
                    return new JObject { ["id"] = query["user-id"], ["name"] = userName, ["username"] = userName, ["emailAddress"] = "" };
                case "/management/latest/get-resources-by-criterion":
                    var criterion = Regex.Match(Encoding.UTF8.GetString(body), "\"\\$eq\":\\{\"(?<key>[^\"]+)\":\"(?<value>[^\"]*)\"");
                    var byParent = criterion.Groups["key"].Value == "$parentId";
                    return resources.Values.Where(item => (byParent ? item.ParentId : item.Id) == criterion.Groups["value"].Value)
                        .OrderBy(item => item.Name).Select(ToDto).ToList();
                case "/management/latest/get-model-server":
                    return new JObject { ["id"] = ServerId, ["name"] = "model server", ["connectionUrls"] = new JArray(BaseUrl) };
                case "/management/latest/ticket-generator/get-ticket":
                    return Add(tickets, "ticket");
                case "/management/latest/get-inherited-default-blob-server-id":
                    return resources[query["resource-group-id"]].Type == "resourceGroup" ? $"\"{ServerId}\"" : (object)HttpStatusCode.NotFound;
                case "/blob-store-service/1.0/get-blob-content":
                    return File.ReadAllBytes(RevisionPath(resources[query["blob-id"]], query["revision"]));
                case "/blob-store-service/1.0/begin-batch-upload":
                    var batch = Add(new HashSet<string>(), "batch");
                    return Data(new JObject { ["id"] = batch, ["namespace-name"] = batch });
                case "/blob-store-service/1.0/begin-upload":
                    var upload = new Upload { Id = Add(new HashSet<string>(), "upload"), BlobName = query["blob-name"], Batch = query["namespace-name"] };
                    uploads[upload.Id] = upload;
                    return Data(new JObject { ["id"] = upload.Id });
                case "/blob-store-service/1.0/put-blob-content-part":
                    uploads[query["upload-session-id"]].Content.Write(body, 0, body.Length);
                    return Data(new JObject { ["id"] = query["upload-session-id"] });
                case "/blob-store-service/1.0/commit-upload":
                    var blob = Store(uploads[query["upload-session-id"]]);
                    return Data(new JObject { ["standard-metadata"] = Metadata(blob) });
                case "/blob-store-service/1.0/commit-batch-upload":
                    var batchName = query["batch-upload-session-id"];
                    var committed = uploads.Values.Where(item => item.Batch == batchName && item.Blob != null).ToList();
                    committed.ForEach(item => uploads.Remove(item.Id));
                    return Data(new JArray(committed.Select(item => new JObject { ["standard-metadata"] = Metadata(item.Blob) })));
                case "/blob-store-service/1.0/get-blob-history":
                    var history = resources[query["blob-id"]];
                    return Data(new JArray(history.Revisions.Select((revision, index) => new JObject
                    {
                        ["content-size"] = revision.Size, ["created"] = revision.Created, ["blob-name"] = history.Name,
                        ["created-by-user-id"] = "user-1", ["created-by-user-name"] = userName,
                        ["modification"] = index == 0 ? "created" : "modified", ["revision"] = $"{index + 1}:1",
                    })));
                default:
                    return HttpStatusCode.NotFound;
            }
        }

        private void ScanFolder(string folder, Resource parent)
        {
            foreach (var directory in Directory.GetDirectories(folder).Where(item => Path.GetFileName(item) != ".history"))
            {
                var child = AddResource(parent, Path.GetFileName(directory), "resourceGroup");
                ScanFolder(directory, child);
            }

            foreach (var file in Directory.GetFiles(folder))
            {
                AddRevision(AddResource(parent, Path.GetFileName(file), "blob"), File.ReadAllBytes(file));
            }
        }

        private Resource AddResource(Resource parent, string name, string type)
        {
            var resource = new Resource { Id = Add(new HashSet<string>(), type), Name = name, Type = type, ParentId = parent.Id, Path = parent.Path + "/" + name };
            parent.Members.Add(resource.Id);
            return resources[resource.Id] = resource;
        }

        /// <summary>
        /// The blob name is the folder path below the root plus the file name, for example "/Models/a.xlsx".
        /// </summary>
        private Resource Store(Upload upload)
        {
            var name = upload.BlobName.Trim('/');
            var folderPath = (RootName + "/" + Path.GetDirectoryName(name).Replace('\\', '/')).TrimEnd('/');
            var folder = resources.Values.First(item => item.Type == "resourceGroup" && item.Path == folderPath);
            var fileName = Path.GetFileName(name);
            var blob = resources.Values.FirstOrDefault(item => item.ParentId == folder.Id && item.Name == fileName) ?? AddResource(folder, fileName, "blob");
            var bytes = upload.Content.ToArray();
            File.WriteAllBytes(Path.Combine(storage, name), bytes);
            AddRevision(blob, bytes);
            return upload.Blob = blob;
        }

        private void AddRevision(Resource blob, byte[] bytes)
        {
            blob.Revisions.Add(new Revision { Size = bytes.Length, Created = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds });
            var path = RevisionPath(blob, blob.Revisions.Count.ToString());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>
        /// A revision "2:1" or "2" names the second one; none names the last one.
        /// </summary>
        private string RevisionPath(Resource blob, string revision)
        {
            var number = string.IsNullOrWhiteSpace(revision) ? blob.Revisions.Count.ToString() : revision.Split(':')[0];
            return Path.Combine(storage, ".history", blob.Id, number);
        }

        private JObject ToDto(Resource resource)
        {
            return new JObject
            {
                ["id"] = resource.Id, ["name"] = resource.Name, ["type"] = resource.Type, ["$path"] = resource.Path,
                ["$parentId"] = resource.ParentId, ["$parentName"] = resource.ParentId == "" ? "" : resources[resource.ParentId].Name,
                ["$size"] = resource.Revisions.LastOrDefault()?.Size ?? 0, ["$currentRevision"] = $"{resource.Revisions.Count}:1",
                ["revision"] = resource.Revisions.Count, ["members"] = new JArray(resource.Members), ["modelServerId"] = ServerId,
            };
        }

        private JObject Metadata(Resource blob)
        {
            return new JObject
            {
                ["blob-id"] = blob.Id, ["blob-name"] = blob.Path, ["content-revision"] = $"{blob.Revisions.Count}:1",
                ["namespace-name"] = RootName, ["size"] = blob.Revisions.Last().Size.ToString(),
            };
        }

        private static JObject Data(JToken data)
        {
            return new JObject { ["data-content-type"] = "application/json", ["data"] = data };
        }

        private string Add(HashSet<string> set, string kind)
        {
            var id = $"{kind}-{++counter}";
            set.Add(id);
            return id;
        }

        private sealed class Resource
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public string ParentId { get; set; }
            public string Path { get; set; }
            public List<string> Members { get; } = new List<string>();
            public List<Revision> Revisions { get; } = new List<Revision>();
        }

        private sealed class Revision
        {
            public long Size { get; set; }
            public long Created { get; set; }
        }

        private sealed class Upload
        {
            public string Id { get; set; }
            public string BlobName { get; set; }
            public string Batch { get; set; }
            public MemoryStream Content { get; } = new MemoryStream();
            public Resource Blob { get; set; }
        }
    }
}
