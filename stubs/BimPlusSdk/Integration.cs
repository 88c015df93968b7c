// Stand-in for the BIM+ SDK integration layer (BimPlus.Client, BimPlus.Client.Integration): the connection of
// an application to a BIM+ server (sign-in, user, token, teams, the current team and project), its REST calls
// and its events. The calls go to the server named by ServerName; the member set is the one the BIM+ connector
// (094) uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BimPlus.LightCaseClient;
using BimPlus.Sdk.Data.Authentication;
using BimPlus.Sdk.Data.Bcf;
using BimPlus.Sdk.Data.TenantDto;
using BimPlus.Sdk.Data.UserAdministration;

namespace BimPlus.Client
{
    public class BimPlusEventArgs : EventArgs
    {
        public Guid Id { get; set; }
    }
}

namespace BimPlus.Client.Integration
{
    public class EventHandlerCore
    {
        public event EventHandler<BimPlusEventArgs> ClientConnected;
        public event EventHandler<BimPlusEventArgs> ProjectChanged;
        public event EventHandler<BimPlusEventArgs> IssueSelected;
        public event EventHandler<BimPlusEventArgs> IssueViewSelected;
        public event EventHandler<BimPlusEventArgs> IssueDeleted;

        public void OnClientConnected(BimPlusEventArgs e) => ClientConnected?.Invoke(this, e);

        public void OnProjectChanged(BimPlusEventArgs e) => ProjectChanged?.Invoke(this, e);

        public void OnIssueSelected(BimPlusEventArgs e) => IssueSelected?.Invoke(this, e);

        public void OnIssueViewSelected(BimPlusEventArgs e) => IssueViewSelected?.Invoke(this, e);

        public void OnIssueDeleted(BimPlusEventArgs e) => IssueDeleted?.Invoke(this, e);
    }

    public class IntegrationBase
    {
        private readonly StreamWriter log;

        public IntegrationBase(Guid applicationId, StreamWriter log, bool useProxy)
        {
            ApplicationId = applicationId;
            this.log = log;
            ApiCore = new ApiCore(this);
            EventHandlerCore.ProjectChanged += (sender, e) => CurrentProject = e.Id == Guid.Empty ? null : ApiCore.Projects.GetDtoProject(e.Id);
        }

        public Guid ApplicationId { get; }

        public string ServerName { get; private set; } = "https://api.bimplus.net";

        public ClientConfiguration ClientConfiguration { get; } = GenericProxies.CreateDefaultConfiguration();

        public ApiCore ApiCore { get; }

        public EventHandlerCore EventHandlerCore { get; } = new EventHandlerCore();

        public DtoUser DtoUser { get; private set; }

        public string UserName => DtoUser?.FullName;

        public DtoClientTeam CurrentTeam { get; private set; }

        public DtoShortProject CurrentProject { get; private set; }

        internal string Url(string path) => ServerName.TrimEnd('/') + "/v2/" + path;

        internal string TeamUrl(string path) => Url((CurrentTeam?.Slug ?? string.Empty) + "/" + path);

        /// <summary>Signs in with the user and password of a login dialog; false when the dialog is cancelled.</summary>
        public bool ConnectWithLoginDialog()
        {
            var user = new TextBox();
            var password = new PasswordBox();
            var ok = new Button { Content = "OK", IsDefault = true };
            var dialog = new Window { Title = "BIM+", SizeToContent = SizeToContent.WidthAndHeight, Content = new StackPanel { Children = { user, password, ok } } };
            ok.Click += (s, e) => dialog.DialogResult = true;
            return dialog.ShowDialog() == true && Connect(user.Text, password.Password);
        }

        public bool Connect(string userName, string password)
        {
            var answer = GenericProxies.RestPost<AuthenticationAuthorizeResponse, AuthenticationAuthorizeRequest>(Url("authorize"),
                new AuthenticationAuthorizeRequest { UserId = userName, Password = password, ClientId = Guid.NewGuid(), ApplicationId = ApplicationId });
            return answer != null && Guid.TryParse(answer.AccessToken, out var token) && ConnectWithAccessTokenAndServerName(token, ServerName, answer.TokenType);
        }

        /// <summary>Uses a token the user already has with the server; false when the server does not accept it.</summary>
        public bool ConnectWithAccessTokenAndServerName(Guid accessToken, string serverName) =>
            ConnectWithAccessTokenAndServerName(accessToken, serverName, null);

        private bool ConnectWithAccessTokenAndServerName(Guid accessToken, string serverName, string tokenType)
        {
            ServerName = serverName;
            ClientConfiguration.AuthorizationAccessToken = accessToken;
            ClientConfiguration.AuthorizationTokenType = tokenType ?? "BimPlus";
            var info = ApiCore.GetTokenInfo();
            DtoUser = info == null ? null : GenericProxies.RestGet<DtoUser>(Url("users/" + info.UserId), ClientConfiguration);
            log?.WriteLine($"{DateTime.Now:G}: connected to {serverName}: {DtoUser != null}");
            return DtoUser != null;
        }

        public HttpStatusCode Disconnect()
        {
            var status = GenericProxies.Status(GenericProxies.Send(HttpMethod.Delete, Url("authorize"), null, ClientConfiguration));
            ClientConfiguration.AuthorizationAccessToken = Guid.Empty;
            DtoUser = null;
            CurrentTeam = null;
            CurrentProject = null;
            return status;
        }

        public void SetTeam(string teamId) => CurrentTeam = ApiCore.GetTeams()?.FirstOrDefault(team => team.Id.ToString() == teamId);
    }

    public class ApiCore
    {
        private readonly IntegrationBase integration;

        internal ApiCore(IntegrationBase integration)
        {
            this.integration = integration;
            Issues = new IssuesApi(integration);
            Projects = new ProjectsApi(integration);
            Divisions = new DivisionsApi(integration);
            Objects = new ObjectsApi(integration);
        }

        public IssuesApi Issues { get; }

        public ProjectsApi Projects { get; }

        public DivisionsApi Divisions { get; }

        public ObjectsApi Objects { get; }

        public Guid AccessToken() => integration.ClientConfiguration.AuthorizationAccessToken;

        public DtoUser GetUserInfo() => integration.DtoUser;

        public DtoTokenInfo GetTokenInfo() => GenericProxies.RestGet<DtoTokenInfo>(integration.Url("authorize"), integration.ClientConfiguration);

        public List<DtoClientTeam> GetTeams() => GenericProxies.RestGet<List<DtoClientTeam>>(integration.Url("teams"), integration.ClientConfiguration);
    }

    public class ProjectsApi
    {
        private readonly IntegrationBase integration;

        internal ProjectsApi(IntegrationBase integration)
        {
            this.integration = integration;
        }

        /// <summary>A project of the current team; null when the team has none with this id.</summary>
        public DtoShortProject GetDtoProject(Guid projectId)
        {
            var project = GenericProxies.RestGet<List<DtoShortProject>>(integration.TeamUrl("projects"), integration.ClientConfiguration)?.FirstOrDefault(p => p.Id == projectId);
            if (project != null)
                project.TeamSlug = project.TeamSlug ?? integration.CurrentTeam?.Slug;
            return project;
        }

        public DtoIssue PostDtoIssue(Guid projectId, DtoIssue issue) =>
            GenericProxies.RestPost<DtoIssue, DtoIssue>(integration.TeamUrl($"projects/{projectId}/issues"), issue, integration.ClientConfiguration);

        /// <summary>The BIM+ id of the project's object with this IFC id; Guid.Empty when there is none.</summary>
        public Guid GetBimPlusId(Guid projectId, string ifcId) =>
            GenericProxies.RestGet<DtoObjectId>(integration.TeamUrl($"projects/{projectId}/objects/ifc/{ifcId}"), integration.ClientConfiguration)?.Id ?? Guid.Empty;
    }

    public class DivisionsApi
    {
        private readonly IntegrationBase integration;

        internal DivisionsApi(IntegrationBase integration)
        {
            this.integration = integration;
        }

        public List<DtoDivision> GetProjectDivisions(Guid projectId) =>
            GenericProxies.RestGet<List<DtoDivision>>(integration.TeamUrl($"projects/{projectId}/divisions"), integration.ClientConfiguration) ?? new List<DtoDivision>();
    }

    public class ObjectsApi
    {
        private readonly IntegrationBase integration;

        internal ObjectsApi(IntegrationBase integration)
        {
            this.integration = integration;
        }

        public string GetIfcId(Guid objectId) =>
            GenericProxies.RestGet<DtoObjectId>(integration.TeamUrl($"objects/{objectId}"), integration.ClientConfiguration)?.IfcId;
    }

    internal class DtoObjectId
    {
        public Guid Id { get; set; }

        public string IfcId { get; set; }
    }

    /// <summary>The tasks (BCF issues) of the current team: their objects, camera and picture.</summary>
    public class IssuesApi
    {
        private readonly IntegrationBase integration;

        internal IssuesApi(IntegrationBase integration)
        {
            this.integration = integration;
        }

        private string IssueUrl(Guid issueId, string part = null) => integration.TeamUrl($"issues/{issueId}" + (part == null ? string.Empty : "/" + part));

        public bool DeleteIssue(Guid issueId) => GenericProxies.RestDelete(IssueUrl(issueId), integration.ClientConfiguration);

        public List<Guid> GetSelectedObjects(Guid issueId) =>
            GenericProxies.RestGet<List<Guid>>(IssueUrl(issueId, "selectedobjects"), integration.ClientConfiguration) ?? new List<Guid>();

        public bool AddSelectedObject(Guid issueId, Guid objectId) =>
            GenericProxies.Send(HttpMethod.Post, IssueUrl(issueId, $"selectedobjects/{objectId}"), null, integration.ClientConfiguration)?.IsSuccessStatusCode == true;

        public bool RemoveSelectedObject(Guid issueId, Guid objectId) =>
            GenericProxies.RestDelete(IssueUrl(issueId, $"selectedobjects/{objectId}"), integration.ClientConfiguration);

        public PerspectiveCamera GetPerspectiveCamera(Guid issueId) =>
            GenericProxies.RestGet<PerspectiveCamera>(IssueUrl(issueId, "camera"), integration.ClientConfiguration);

        public PerspectiveCamera SetPerspectiveCamera(Guid issueId, PerspectiveCamera camera) =>
            GenericProxies.RestPut<PerspectiveCamera, PerspectiveCamera>(IssueUrl(issueId, "camera"), camera, integration.ClientConfiguration);

        public bool PutIssueImage(Guid issueId, byte[] image) =>
            GenericProxies.Send(HttpMethod.Put, IssueUrl(issueId, "image"), null, integration.ClientConfiguration, image)?.IsSuccessStatusCode == true;

        /// <summary>The task's picture; null when it has none.</summary>
        public BitmapImage GetIssueImage(Guid issueId)
        {
            var response = GenericProxies.Send(HttpMethod.Get, IssueUrl(issueId, "image"), null, integration.ClientConfiguration);
            if (response?.IsSuccessStatusCode != true)
                return null;
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = new MemoryStream(response.Content.ReadAsByteArrayAsync().Result);
            image.EndInit();
            return image;
        }
    }
}
