// Stand-in for the BIM+ cloud server: the routes that the BIM+ client and its light token client call, served on
// 127.0.0.1. One user may sign in ("BimPlus" tokens); teams, projects, divisions and revisions are kept in
// state.json of the storage folder, and each uploaded model is stored there as the file of its revision.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BimPlusServer
{
    public sealed class BimPlusServerStandIn : IDisposable
    {
        /// <summary>
        /// Each sign-in reports a token life of this many seconds, yet this stub never lets a token
        /// lapse: it stays in tokens until a DELETE on authorize removes it, whereas the BIM+
        /// server ends a token when that time runs out.
        /// </summary>
        private const int TokenSeconds = 3600;
        private readonly string storage;
        private readonly string userName;
        private readonly string password;
        private readonly string userId = Guid.NewGuid().ToString();
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly HttpListener listener = new HttpListener();
        private readonly State state;

        public BimPlusServerStandIn(string storageFolder, string userName, string password)
        {
            storage = Directory.CreateDirectory(storageFolder).FullName;
            this.userName = userName;
            this.password = password;
            var statePath = Path.Combine(storage, "state.json");
            state = File.Exists(statePath) ? JsonConvert.DeserializeObject<State>(File.ReadAllText(statePath)) : new State();
            if (state.Teams.Count == 0) state.Teams.Add(new Item { Id = Guid.NewGuid(), Name = "Engineering", Slug = "engineering" });
            Save();
        }

        public string BaseUrl { get; private set; }

        public void Start(int port)
        {
            // The stub listens on plain HTTP at the loopback address, unlike the BIM+ server,
            // which is reached over HTTPS.
            BaseUrl = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Task.Run(ListenAsync);
        }

        public void Dispose() => listener.Close();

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

                // Requests are taken and answered one at a time, each under the lock on state,
                // whereas the BIM+ server serves many clients at once.
                lock (state)
                {
                    Handle(context);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            object answer;
            try
            {
                answer = Route(request.HttpMethod, request.Url.AbsolutePath.TrimEnd('/').Split('/').Skip(1).ToArray(), request.QueryString, request.Headers["Authorization"], FormFile(request.ContentType, body) ?? body);
            }
            catch (KeyNotFoundException)
            {
                answer = HttpStatusCode.NotFound;
            }
            catch (InvalidDataException exception)
            {
                context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
                answer = new JObject { ["error"] = exception.Message };
            }
            catch (Exception)
            {
                answer = HttpStatusCode.BadRequest;
            }

            var response = context.Response;
            if (answer is HttpStatusCode status)
            {
                response.StatusCode = (int)status;
                answer = new JObject { ["error"] = status == HttpStatusCode.Unauthorized ? "invalid_token" : status.ToString() };
            }

            var bytes = answer as byte[] ?? Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// Routes below /v2: authorize, users/{id}, teams, and per team slug projects, their divisions, a model
        /// imported into a project's division, the divisions' disciplines, revisions and model, and revisions/{id}.
        /// </summary>
        private object Route(string method, string[] path, System.Collections.Specialized.NameValueCollection query, string authorization, byte[] body)
        {
            if (path.Length < 2 || path[0] != "v2") return HttpStatusCode.NotFound;
            if (path[1] == "authorize" && method == "POST")
            {
                var login = JObject.Parse(Encoding.UTF8.GetString(body));
                if ((string)login["user_id"] != userName || (string)login["password"] != password) return HttpStatusCode.Unauthorized;
                var token = Guid.NewGuid().ToString("N");
                tokens.Add(token);
                return new JObject { ["access_token"] = token, ["token_type"] = "BimPlus", ["expires_in"] = TokenSeconds, ["user_id"] = userId };
            }

            // A token is a GUID, given in any of its written forms.
            var given = authorization?.StartsWith("BimPlus ") == true && Guid.TryParse(authorization.Substring(8), out var givenToken) ? givenToken.ToString("N") : null;
            if (given == null || !tokens.Contains(given)) return HttpStatusCode.Unauthorized;
            if (path[1] == "authorize")
            {
                if (method == "DELETE") tokens.Remove(given);
                return new JObject { ["userId"] = userId, ["expiresInSeconds"] = TokenSeconds.ToString() };
            }

            if (path[1] == "users") return new JObject { ["id"] = userId, ["email"] = userName + "@example.com", ["fullName"] = userName };
            if (path[1] == "teams") return state.Teams;
            if (!state.Teams.Any(team => team.Slug == path[1])) throw new KeyNotFoundException(path[1]);
            var rest = path.Skip(2).ToArray();
            switch (rest.FirstOrDefault())
            {
                case "projects" when rest.Length == 1:
                    return method == "POST" ? Add(state.Projects, path[1], Read(body)) : (object)state.Projects.Where(item => item.Parent == path[1]).ToList();
                case "projects" when rest.Length == 5 && rest[2] == "model" && rest[4] == "importasync" && method == "POST":
                    Find(state.Projects, rest[1]);
                    return Upload(Find(state.Divisions, rest[3]), query, body);
                case "projects" when rest.Length == 3 && rest[2] == "divisions":
                    var project = Find(state.Projects, rest[1]);
                    return method == "POST" ? Add(state.Divisions, project.Id.ToString(), Read(body)) : (object)state.Divisions.Where(item => item.Parent == project.Id.ToString()).ToList();
                case "divisions" when rest.Length == 3:
                    var division = Find(state.Divisions, rest[1]);
                    if (rest[2] == "disciplines") return new JArray();
                    if (rest[2] == "revisions") return state.Revisions.Where(item => item.Parent == division.Id.ToString()).ToList();
                    if (rest[2] == "model" && method == "POST") return Upload(division, query, body);
                    if (rest[2] == "model") return File.ReadAllBytes(ModelPath(division, query["revision"]));
                    break;
                case "revisions" when rest.Length == 2 && method == "PUT":
                    var revision = Find(state.Revisions, rest[1]);
                    var info = JObject.Parse(Encoding.UTF8.GetString(body));
                    revision.Name = (string)info["name"];
                    revision.Description = (string)info["description"];
                    Save();
                    return revision;
            }

            return HttpStatusCode.NotFound;
        }

        private Item Upload(Item division, System.Collections.Specialized.NameValueCollection query, byte[] body)
        {
            if (body.Length == 0) throw new InvalidDataException("empty model");
            var number = state.Revisions.Count(item => item.Parent == division.Id.ToString()) + 1;
            var revision = Add(state.Revisions, division.Id.ToString(), new Item { Name = query["name"] ?? $"Revision {number}", Description = query["description"], RevisionNumber = number });
            var file = ModelPath(division, number.ToString());
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, body);
            return revision;
        }

        /// <summary>
        /// The content of the first file of a multipart form (an import posts its model so), or null for any other
        /// body.
        /// </summary>
        private static byte[] FormFile(string contentType, byte[] body)
        {
            var marker = "boundary=";
            var at = contentType?.IndexOf(marker, StringComparison.OrdinalIgnoreCase) ?? -1;
            if (at < 0) return null;
            var boundary = Encoding.ASCII.GetBytes("--" + contentType.Substring(at + marker.Length).Trim('"'));
            var start = IndexOf(body, boundary, 0);
            var content = start < 0 ? -1 : IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
            var end = content < 0 ? -1 : IndexOf(body, boundary, content);
            if (end < 0) return null;
            content += 4;
            return body.Skip(content).Take(end - 2 - content).ToArray();
        }

        private static int IndexOf(byte[] data, byte[] part, int from)
        {
            for (var i = from; i <= data.Length - part.Length; i++)
            {
                var j = 0;
                while (j < part.Length && data[i + j] == part[j]) j++;
                if (j == part.Length) return i;
            }

            return -1;
        }

        /// <summary>
        /// The model file of a revision number; none names the newest.
        /// </summary>
        private string ModelPath(Item division, string revision)
        {
            var number = string.IsNullOrWhiteSpace(revision) ? state.Revisions.Where(item => item.Parent == division.Id.ToString()).Max(item => item.RevisionNumber) : int.Parse(revision);
            return Path.Combine(storage, "models", division.Id.ToString(), number + ".json");
        }

        private Item Add(List<Item> list, string parent, Item item)
        {
            item.Id = Guid.NewGuid();
            item.Parent = parent;
            list.Add(item);
            Save();
            return item;
        }

        private static Item Find(List<Item> list, string id) => list.FirstOrDefault(item => item.Id.ToString() == id) ?? throw new KeyNotFoundException(id);

        private static Item Read(byte[] body) => new Item { Name = (string)JObject.Parse(Encoding.UTF8.GetString(body))["name"] };

        private void Save() => File.WriteAllText(Path.Combine(storage, "state.json"), JsonConvert.SerializeObject(state, Formatting.Indented));

        private sealed class State
        {
            public List<Item> Teams { get; set; } = new List<Item>();

            public List<Item> Projects { get; set; } = new List<Item>();

            public List<Item> Divisions { get; set; } = new List<Item>();

            public List<Item> Revisions { get; set; } = new List<Item>();
        }

        private sealed class Item
        {
            public Guid Id { get; set; }

            public string Name { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Slug { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Description { get; set; }

            [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
            public int RevisionNumber { get; set; }

            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Parent { get; set; }
        }
    }
}
