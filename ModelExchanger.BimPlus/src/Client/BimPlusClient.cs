/*
 * Talks to the BIM+ REST API. AuthenticateAsync has to run first. It stores the base URL, the team
 * slug and a token, either the token supplied or one obtained by posting credentials to
 * /v2/authorize, and then checks that token with a GET. Team-scoped routes get their "/v2/{slug}"
 * prefix from Team. JSON calls pass through SendAsync, which serialises a JObject body and
 * deserialises the answer with Json.NET. Model upload and download send and receive raw bytes
 * through RequestAsync. RequestAsync adds the token header and turns any non-success status into a
 * ModelExchangerException.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using GarveNor.Exceptions;
using ModelExchanger.BimPlus.Client.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ModelExchanger.BimPlus.Client.Contracts
{
    /// <summary>
    /// The BIM+ REST API of one signed-in user, within the team set by TeamSlug.
    /// </summary>
    public interface IBimPlusClient
    {
        string AccessToken { get; }

        /// <summary>
        /// Set by AuthenticateAsync from the connection info and writable later. Every route except
        /// the teams list and authorize is built with it.
        /// </summary>
        string TeamSlug { get; set; }

        Task AuthenticateAsync(BimPlusApiConnectionInfo connectionInfo);

        Task LogOutAsync();

        Task<BimPlusApiTeam[]> GetTeamsAsync();

        Task<BimPlusApiProject[]> GetProjectsAsync();

        Task<BimPlusApiProject> CreateProjectAsync(string name);

        Task<BimPlusApiDivision[]> GetDivisionsAsync(Guid projectId);

        Task<BimPlusApiDivision> CreateDivisionAsync(BimPlusApiProject project, string name);

        Task<IReadOnlyList<BimPlusApiDiscipline>> GetDisciplinesAsync(Guid divisionId, CancellationToken cancellationToken);

        Task<BimPlusApiRevision[]> GetDivisionRevisionsAsync(Guid divisionId);

        Task<BimPlusApiRevision[]> GetDivisionRevisionsAsync(Guid divisionId, CancellationToken cancellationToken);

        Task UpdateRevisionInfoAsync(Guid revisionId, string name, string description, CancellationToken? cancellationToken);

        /// <summary>
        /// Stores the model file as a new revision of the division.
        /// </summary>
        Task<BimPlusApiRevision> UploadModelAsync(Guid divisionId, byte[] content, RevisionInfo revisionInfo, CancellationToken cancellationToken);

        /// <summary>
        /// The model file of a revision (null: the newest).
        /// </summary>
        Task<byte[]> DownloadModelAsync(Guid divisionId, int? revisionNumber, CancellationToken cancellationToken);
    }
}

namespace ModelExchanger.BimPlus.Client.Implementation
{
    using ModelExchanger.BimPlus.Client.Contracts;

    /// <summary>
    /// Talks JSON over HTTP with the "BimPlus" authorization scheme; a failed request throws a
    /// ModelExchangerException "Error communicating with BIM+: status - error".
    /// </summary>
    public sealed class BimPlusClient : IBimPlusClient
    {
        /// <summary>
        /// One static HttpClient serves all instances. The token is set on each request, not on the
        /// client, so clients holding different tokens can share it.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();
        /// <summary>
        /// Null until AuthenticateAsync runs, and checked by RequestAsync and LogOutAsync.
        /// </summary>
        private string apiUrl;

        public string AccessToken { get; private set; }

        public string TeamSlug { get; set; }

        public async Task AuthenticateAsync(BimPlusApiConnectionInfo connectionInfo)
        {
            Guard.IsNotNull(connectionInfo, nameof(connectionInfo));
            // Trailing slashes are removed so that routes, which begin with "/", join with a
            // single slash. For example, "base/" becomes "base", and adding "/v2/teams" gives
            // "base/v2/teams".
            apiUrl = Guard.IsNotNullOrWhiteSpace(connectionInfo.ApiUrl, nameof(connectionInfo.ApiUrl)).TrimEnd('/');
            TeamSlug = connectionInfo.TeamSlug;
            AccessToken = connectionInfo.AccessToken;
            // A supplied token skips the password login. With no token, RequestAsync sends the
            // login request without an Authorization header.
            if (string.IsNullOrWhiteSpace(AccessToken))
            {
                var body = new JObject { ["user_id"] = connectionInfo.UserName, ["password"] = connectionInfo.Password, ["application_id"] = connectionInfo.ApplicationId };
                var answer = await SendAsync<JObject>(HttpMethod.Post, "/v2/authorize", body, CancellationToken.None).ConfigureAwait(false);
                // If the answer has no access_token field, AccessToken becomes null and the check
                // below runs without a token.
                AccessToken = (string)answer["access_token"];
            }

            // The token is confirmed with a GET. If it fails, the exception is thrown after
            // apiUrl, TeamSlug and AccessToken have already been stored.
            await SendAsync<JObject>(HttpMethod.Get, "/v2/authorize", null, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task LogOutAsync()
        {
            // Does nothing when the client was never authenticated or holds no token.
            if (string.IsNullOrWhiteSpace(AccessToken) || apiUrl == null) return;
            await SendAsync<JObject>(HttpMethod.Delete, "/v2/authorize", null, CancellationToken.None).ConfigureAwait(false);
            // The token is cleared only after the DELETE succeeds, so a failed logout keeps it.
            AccessToken = null;
        }

        /// <summary>
        /// Not built through Team, so it needs no TeamSlug.
        /// </summary>
        public Task<BimPlusApiTeam[]> GetTeamsAsync() => SendAsync<BimPlusApiTeam[]>(HttpMethod.Get, "/v2/teams", null, CancellationToken.None);

        public Task<BimPlusApiProject[]> GetProjectsAsync() => SendAsync<BimPlusApiProject[]>(HttpMethod.Get, Team("/projects"), null, CancellationToken.None);

        public Task<BimPlusApiProject> CreateProjectAsync(string name) => SendAsync<BimPlusApiProject>(HttpMethod.Post, Team("/projects"), new JObject { ["name"] = name }, CancellationToken.None);

        public Task<BimPlusApiDivision[]> GetDivisionsAsync(Guid projectId) => SendAsync<BimPlusApiDivision[]>(HttpMethod.Get, Team($"/projects/{projectId}/divisions"), null, CancellationToken.None);

        public Task<BimPlusApiDivision> CreateDivisionAsync(BimPlusApiProject project, string name)
        {
            Guard.IsNotNull(project, nameof(project));
            return SendAsync<BimPlusApiDivision>(HttpMethod.Post, Team($"/projects/{project.Id}/divisions"), new JObject { ["name"] = name }, CancellationToken.None);
        }

        /// <summary>
        /// The await is needed because a Task&lt;BimPlusApiDiscipline[]&gt; cannot be returned as a
        /// Task&lt;IReadOnlyList&lt;BimPlusApiDiscipline&gt;&gt;, since Task&lt;T&gt; is not
        /// covariant.
        /// </summary>
        public async Task<IReadOnlyList<BimPlusApiDiscipline>> GetDisciplinesAsync(Guid divisionId, CancellationToken cancellationToken) =>
            await SendAsync<BimPlusApiDiscipline[]>(HttpMethod.Get, Team($"/divisions/{divisionId}/disciplines"), null, cancellationToken).ConfigureAwait(false);

        public Task<BimPlusApiRevision[]> GetDivisionRevisionsAsync(Guid divisionId) => GetDivisionRevisionsAsync(divisionId, CancellationToken.None);

        public Task<BimPlusApiRevision[]> GetDivisionRevisionsAsync(Guid divisionId, CancellationToken cancellationToken) =>
            SendAsync<BimPlusApiRevision[]>(HttpMethod.Get, Team($"/divisions/{divisionId}/revisions"), null, cancellationToken);

        /// <summary>
        /// A null token falls back to CancellationToken.None, and the JSON answer is discarded.
        /// </summary>
        public Task UpdateRevisionInfoAsync(Guid revisionId, string name, string description, CancellationToken? cancellationToken) =>
            SendAsync<JObject>(HttpMethod.Put, Team($"/revisions/{revisionId}"), new JObject { ["name"] = name, ["description"] = description }, cancellationToken ?? CancellationToken.None);

        public async Task<BimPlusApiRevision> UploadModelAsync(Guid divisionId, byte[] content, RevisionInfo revisionInfo, CancellationToken cancellationToken)
        {
            // The query is built only when revisionInfo is set, and a null name or description
            // becomes an empty value. Escaping keeps names from breaking the query: "A&B" is sent
            // as "name=A%26B".
            var query = revisionInfo == null ? string.Empty : $"?name={Uri.EscapeDataString(revisionInfo.Name ?? string.Empty)}&description={Uri.EscapeDataString(revisionInfo.Description ?? string.Empty)}";
            // The file goes as raw bytes through RequestAsync rather than SendAsync, because
            // SendAsync only sends JSON bodies.
            var response = await RequestAsync(HttpMethod.Post, Team($"/divisions/{divisionId}/model{query}"), new ByteArrayContent(content), cancellationToken).ConfigureAwait(false);
            return JsonConvert.DeserializeObject<BimPlusApiRevision>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        public async Task<byte[]> DownloadModelAsync(Guid divisionId, int? revisionNumber, CancellationToken cancellationToken)
        {
            // Revision number 3 gives ".../model?revision=3", and null gives no query.
            var response = await RequestAsync(HttpMethod.Get, Team($"/divisions/{divisionId}/model{(revisionNumber.HasValue ? "?revision=" + revisionNumber : string.Empty)}"), null, cancellationToken).ConfigureAwait(false);
            return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// With TeamSlug "x", Team("/projects") gives "/v2/x/projects". The slug is inserted as it
        /// is, without escaping.
        /// </summary>
        private string Team(string route) => "/v2/" + Guard.IsNotNullOrWhiteSpace(TeamSlug, nameof(TeamSlug)) + route;

        private async Task<T> SendAsync<T>(HttpMethod method, string route, JObject body, CancellationToken cancellationToken)
        {
            // A null body sends no content, which is how the GET and DELETE calls go.
            var content = body == null ? null : new StringContent(body.ToString(), Encoding.UTF8, "application/json");
            var response = await RequestAsync(method, route, content, cancellationToken).ConfigureAwait(false);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        private async Task<HttpResponseMessage> RequestAsync(HttpMethod method, string route, HttpContent content, CancellationToken cancellationToken)
        {
            if (apiUrl == null) throw new ModelExchangerException("Error communicating with BIM+: not authenticated");
            var request = new HttpRequestMessage(method, apiUrl + route) { Content = content };
            // The header is added only when a token exists, which is the case for every request
            // except the password login.
            if (!string.IsNullOrWhiteSpace(AccessToken)) request.Headers.Authorization = new AuthenticationHeaderValue("BimPlus", AccessToken);
            var response = await Http.SendAsync(request, cancellationToken).ConfigureAwait(false);
            if (response.IsSuccessStatusCode) return response;
            // The error text is taken from the "error" field of a JSON body. A body that is not
            // valid JSON raises a JsonReaderException, a JsonException, and the raw text is used
            // instead. For example, status 404 with {"error":"not found"} gives "Error
            // communicating with BIM+: 404 - not found". JSON without an "error" field leaves the
            // message ending in "404 - ".
            var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            string error;
            try
            {
                error = (string)JObject.Parse(text)["error"];
            }
            catch (JsonException)
            {
                error = text;
            }

            throw new ModelExchangerException($"Error communicating with BIM+: {(int)response.StatusCode} - {error}");
        }
    }
}
