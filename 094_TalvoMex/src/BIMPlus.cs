/*
 * Wraps one session with the BIM+ REST API. Logon posts the credentials to the authorize endpoint
 * and stores the returned token in a shared ClientConfiguration, which every later authenticated
 * call passes along. The connected flag that Logon sets gates every team, project and model call:
 * the list and create calls return null when it is false, while the Exist lookups throw. The calls
 * follow the resource hierarchy, so the team slug, then ProjectID, then ModelID must be set before
 * any call whose URL embeds them. Each call overwrites the ServiceURL field with the endpoint it
 * used, so ServiceURL reports the last request target.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using BimPlus.LightCaseClient;
using BimPlus.Sdk.Data.Authentication;
using BimPlus.Sdk.Data.TenantDto;
using BimPlus.Sdk.Data.UserAdministration;
using IO = System.IO;

namespace TalvoMex
{
    public class BIMPlus
    {
        /// <summary>
        /// The builder starts with Title and adds no separator, so the title runs straight into the
        /// first newline. The connected flag prints as True or False, and an unset ID prints as
        /// Guid.Empty.
        /// </summary>
        public string GetDumpString(string Title)
        {
            StringBuilder dump = new StringBuilder(Title);
            dump.Append("\nBIMPlus dump ------------------------------------");
            dump.Append("\nUser: ");
            dump.Append(User);
            dump.Append("\nTeamSlug: ");
            dump.Append(TeamSlug);
            dump.Append("\nTeamName: ");
            dump.Append(TeamName);
            dump.Append("\nModelFile: ");
            dump.Append(ModelFile);
            dump.Append("\nServiceURL: ");
            dump.Append(ServiceURL);
            dump.Append("\nConnectionReady: ");
            dump.Append(_ConnectionReady);
            dump.Append("\nProjectID: ");
            dump.Append(ProjectID);
            dump.Append("\nModelID: ");
            dump.Append(ModelID);
            dump.Append("\n------------------------------------BIMPlus dump");
            return dump.ToString();
        }
         
        /// <summary>
        /// Every endpoint URL is this base plus a path. Setting HostURL replaces it for all later
        /// calls.
        /// </summary>
        private string _HostURL = "https://api.bimplus.net/v2";
        private string _DefaultUser = "default.user@company.example";
        private string _DefaultTeamSlug = "example-team";

        /// <summary>
        /// Carries the access token and token type. It is passed to every authenticated RestGet and
        /// RestPost call, and UploadModel reads it to build its own Authorization header.
        /// </summary>
        private ClientConfiguration   _NemBIMPlusConfig;
        private string _User = "";
        private string _Password = "";
        private string   _TeamSlug = "";     // BIM+ TeamSlug
        private string _TeamName = "";       // BIM+ Team name
        private string _ModelFile = @"C:\unknown.ifc";
        private Guid _ProjectID = Guid.Empty;
        private Guid _ModelID = Guid.Empty;
        private string _ServiceURL = "";
        /// <summary>
        /// Becomes true only after a Logon whose response was not null. A failed Logon and the
        /// finalizer set it back to false.
        /// </summary>
        private bool _ConnectionReady;

        public BIMPlus()
        {
            _NemBIMPlusConfig = GenericProxies.CreateDefaultConfiguration();
            _ServiceURL = _HostURL + "/authorize";
        }//BIMPlus

        /// <summary>
        /// Chaining to this() creates the configuration before Logon writes the token into it. A
        /// failed logon does not throw here, so callers must check IsConnected.
        /// </summary>
        public BIMPlus(string user, string password)
            :this()
        {
            _User = user;
            _Password = password;
            Logon(_User, _Password);

        }//BIMPlus

        /// <summary>
        /// Runs on the garbage collector's finalizer thread. It sends a DELETE to the authorize
        /// endpoint with the current configuration, then clears the stored token and the connected
        /// flag.
        /// </summary>
        ~BIMPlus()
        {
            _ServiceURL = _HostURL + "/authorize";
            GenericProxies.RestDelete(_ServiceURL, _NemBIMPlusConfig);

            _NemBIMPlusConfig.AuthorizationAccessToken = Guid.Empty;
            _ConnectionReady = false;

        }//~BIMPlus


        public ClientConfiguration BIMPluseConfig
        {
            get { return _NemBIMPlusConfig; }
        }//BIMPluseConfig

        public string DefaultUser
        {
            get { return _DefaultUser; }
        }//DefaultUser

        public string DefaultTeamSlug
        {
            get { return _DefaultTeamSlug; }
        }//DefaultTeamSlug


        public string ModelFile
        {
            get { return _ModelFile; }
            set { _ModelFile = value; }
        }//ModelFile

        public string User
        {
            get { return _User; }
            set { _User = value; }
        }//User

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }//Password

        public string TeamName
        {
            get { return _TeamName; }
        }//TeamName

        public string TeamSlug
        {
            get { return _TeamSlug; }
            // The slug is always stored. TeamName is looked up only when connected, so a slug set
            // before Logon leaves TeamName unchanged. The match is exact and case-sensitive, and
            // when no team matches, TeamName keeps its previous value.
            set
            {
                _TeamSlug = value;

                if (_ConnectionReady)
                {
                    _ServiceURL = _HostURL + "/teams";
                    List<DtoClientTeam> teamList = GenericProxies.RestGet<List<DtoClientTeam>>(_ServiceURL, _NemBIMPlusConfig);
                    int idx = -1;
                    int ii = 0;

                    foreach (DtoClientTeam team in teamList)
                    {
                        if (team.Slug.Equals(_TeamSlug))
                        {
                            idx = ii;
                            break;
                        }
                        ii++;
                    }
                    if (idx > -1)
                    {
                        _TeamName = teamList[idx].Name;
                    }
                }
            }
        }//TeamSlug


        public Guid ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }//ProjectID

        public Guid ModelID
        {
            get { return _ModelID; }
            set { _ModelID = value; }
        }//ModelID

        public string ServiceURL
        {
            get { return _ServiceURL; }
            set { _ServiceURL = value;  }
         }//ServiceURL

        public string HostURL
        {
            get { return _HostURL; }
            set 
            { 
                _HostURL = value;
                // Resets ServiceURL so it shows the authorize endpoint of the new host.
                ServiceURL = _HostURL + "/authorize";
            }
        }//HostURL

        public Guid Logon(string user, string password)
        {
            // Clearing the flag first means any failure later in this method leaves the object
            // disconnected.
            _ConnectionReady  = false;
            _User = user;
            _Password = password;

            AuthenticationAuthorizeRequest request = new AuthenticationAuthorizeRequest();
            request.UserId = _User;
            request.Password = _Password;
            // A fresh client id is generated on every call, so repeated logons never reuse one.
            request.ClientId = Guid.NewGuid();
            request.ApplicationId = new Guid("00000000-0000-0000-0000-000000000000");

            AuthenticationAuthorizeResponse result = null;
            // This post always goes to the authorize endpoint of the current host.
            _ServiceURL = _HostURL + "/authorize";
            // No configuration is passed here, so this request carries no token.
            result = GenericProxies.RestPost<AuthenticationAuthorizeResponse, AuthenticationAuthorizeRequest>(_ServiceURL, request);
            if(null == result)
            {
                _NemBIMPlusConfig.AuthorizationAccessToken = Guid.Empty;
                _ConnectionReady = false;
            }
            else
            {
                // The access token string is parsed as a Guid. A string not in Guid format throws
                // FormatException, and the connected flag stays false because it was cleared at
                // the start.
                _NemBIMPlusConfig.AuthorizationAccessToken = new Guid(result.AccessToken);
                _NemBIMPlusConfig.AuthorizationTokenType = result.TokenType;
                _ConnectionReady = true;
            }

            // Returns the new token, or Guid.Empty when the response was null.
            return _NemBIMPlusConfig.AuthorizationAccessToken;
        }//Logon

        public bool IsConnected()
        {
            return _ConnectionReady;
        }//IsConnected


        /// <summary>
        /// Returns null when not connected, which callers can tell apart from an empty team list.
        /// </summary>
        public List<DtoClientTeam> GetTeamList()
        {
            if(_ConnectionReady)
            {
                _ServiceURL = _HostURL + "/teams";
                return GenericProxies.RestGet<List<DtoClientTeam>>(_ServiceURL, _NemBIMPlusConfig);
            }
            return null;
        }//GetTeamList

        /// <summary>
        /// Matches on the team's display name, not its slug, and the first match wins. It returns
        /// Guid.Empty when no team matches and throws when not connected.
        /// </summary>
        public Guid TeamExist(string name)
        {
            Guid rtnValue = Guid.Empty;
            if(_ConnectionReady)
            {
                _ServiceURL = _HostURL + "/teams";
                List<DtoClientTeam> teamList = GenericProxies.RestGet<List<DtoClientTeam>>(_ServiceURL, _NemBIMPlusConfig);
                int idx = -1;
                int ii = 0;

                foreach(DtoClientTeam team in teamList)
                {
                    if (team.Name.Equals(name))
                    {
                        idx = ii;
                        break;
                    }
                    ii++;
                }

                if (idx > -1)
                {
                    rtnValue = teamList[idx].Id;
                }
            }
            else
            {
                throw new Exception("Error in 'TeamExist', bim+ connection is not ready.");
            }

            return rtnValue;
        }//TeamExist

        /// <summary>
        /// The team slug forms the first path segment. For example, slug "example-team" gives host
        /// + "/example-team/projects". An empty slug gives "//projects".
        /// </summary>
        public List<DtoShortProject> GetProjectList()
        {
            if (_ConnectionReady)
            {
                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects";
                return GenericProxies.RestGet<List<DtoShortProject>>(_ServiceURL, _NemBIMPlusConfig);
            }
            return null;
        }//GetProjectList

        /// <summary>
        /// 
        ///     exsit project in team, return projectGuid
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns>project Id if exist else Guid.Empty</returns>
        public Guid ProjectExist(string name)
        {
            // Follows the same first-match, case-sensitive search as TeamExist, but over the
            // current team's projects.
            Guid rtnValue = Guid.Empty;
            if (_ConnectionReady)
            {
                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects";
                List<DtoShortProject> projectList = GenericProxies.RestGet<List<DtoShortProject>>(_ServiceURL, _NemBIMPlusConfig);
                int idx = -1;
                int ii = 0;

                foreach (DtoShortProject project in projectList)
                {
                    if (project.Name.Equals(name))
                    {
                        idx = ii;
                        break;
                    }
                    ii++;
                }

                if (idx > -1)
                {
                    rtnValue = projectList[idx].Id;
                }
            }
            else
            {
                throw new Exception("Error in 'ProjectExist', bim+ connection is not ready.");
            }

            return rtnValue;
        }//ProjectExist

        /// <summary>
        /// Posts a project with the name and description and returns the server's response object.
        /// It returns null when not connected.
        /// </summary>
        public DtoShortProject NewProject(string name, string description)
        {
            if (_ConnectionReady)
            {
                DtoShortProject newProject = new DtoShortProject();
                newProject.Name = name;
                newProject.ShortDescription = description;

                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects";
                return GenericProxies.RestPost<DtoShortProject, DtoShortProject>(_ServiceURL, newProject, _NemBIMPlusConfig);
            }

            return null;
        }//NewProject

        public List<DtoDivision> GetModelList()
        {
            if (_ConnectionReady)
            {
                // ProjectID is formatted in the default hyphenated Guid form. If ProjectID was
                // never set, the URL embeds Guid.Empty.
                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects/" + _ProjectID + "/divisions";
                return GenericProxies.RestGet<List<DtoDivision>>(_ServiceURL, _NemBIMPlusConfig);
            }
            return null;
        }//GetModelList

        /// <summary>
        /// 
        ///     exsit model in Project, return modelId
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns>model Id if exist else Guid.Empty</returns>
        public Guid ModelExist(string name)
        {
            // Searches the divisions of the current project by name. It returns the first match's
            // Id, or Guid.Empty when none matches.
            Guid rtnValue = Guid.Empty;
            if (_ConnectionReady)
            {
                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects/" + _ProjectID + "/divisions";
                List<DtoDivision> modelList = GenericProxies.RestGet<List<DtoDivision>>(_ServiceURL, _NemBIMPlusConfig);
                int idx = -1;
                int ii = 0;

                foreach (DtoDivision project in modelList)
                {
                    if (project.Name.Equals(name))
                    {
                        idx = ii;
                        break;
                    }
                    ii++;
                }

                if (idx > -1)
                {
                    rtnValue = modelList[idx].Id;
                }
            }
            else
            {
                throw new Exception("Error in 'ModelExist', bim+ connection is not ready.");
            }
            return rtnValue;
        }//ModelExist

        /// <summary>
        /// Only the name is put on the posted division.
        /// </summary>
        public DtoDivision NewModel(string name, string description)
        {
            if (_ConnectionReady)
            {
                DtoDivision newModel = new DtoDivision();
                newModel.Name = name;

                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects/" + _ProjectID + "/divisions";
                return GenericProxies.RestPost<DtoDivision, DtoDivision>(_ServiceURL, newModel, _NemBIMPlusConfig);
            }
            return null;
        }//NewModel

        /// <summary>
        /// The caller supplies the division Id. Passing Guid.Empty returns null, the same result as
        /// not being connected.
        /// </summary>
        public DtoDivision NewModelMyId(string name, string description, Guid ModelId )
        {
            if (_ConnectionReady && (Guid.Empty != ModelId))
            {
                DtoDivision newModel = new DtoDivision();
                newModel.Name = name;
                newModel.Id = ModelId;

                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects/" + _ProjectID + "/divisions";
                return GenericProxies.RestPost<DtoDivision, DtoDivision>(_ServiceURL, newModel, _NemBIMPlusConfig);
            }
            return null;
        }//NewModelMyId

        /// <summary>
        /// Returns true only for an HTTP 200 or 201 response. It returns false when not connected
        /// or the server rejects the upload. Exceptions from reading the file or sending the
        /// request propagate to the caller.
        /// </summary>
        public bool UploadModel(string file)
        {
            bool rtnValue = false;
            if(_ConnectionReady)
            {
                IO.FileInfo fileInfo = new IO.FileInfo(file);
                // The whole file is read into memory before sending.
                byte[] fileBytes = IO.File.ReadAllBytes(file);

                // Uses the current slug, ProjectID and ModelID, so all three must be set first.
                _ServiceURL = _HostURL + "/" + _TeamSlug + "/projects/" + _ProjectID + "/model/" + _ModelID + "/importasync";

                var content = new ByteArrayContent(fileBytes);
                using (var client = new HttpClient())
                {
                    using (var formData = new MultipartFormDataContent())
                    {
                        // This HttpClient does not use the shared configuration, so the header is
                        // built by hand as token type, a space, then the token.
                        client.DefaultRequestHeaders.Add("Authorization", _NemBIMPlusConfig.AuthorizationTokenType + " " + _NemBIMPlusConfig.AuthorizationAccessToken.ToString());
                        // FileInfo.Name drops the directory, so "C:\models\a.ifc" becomes "a.ifc".
                        // That name serves as both the form field name and the file name.
                        formData.Add(content, fileInfo.Name,  fileInfo.Name);
                        // .Result blocks the calling thread until the response arrives.
                        var response = client.PostAsync(_ServiceURL, formData).Result;
                        if (!(response.StatusCode == System.Net.HttpStatusCode.Created || response.StatusCode == HttpStatusCode.OK))
                        {
                            rtnValue = false;
                        }
                        else
                        {
                            rtnValue = true;
                        }
                    }
                }
            }
            return rtnValue;
        }//UploadModel

    }//class BIMPlus
}
