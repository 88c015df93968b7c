/*
 * Carries data between the BIM+ client and the export and import services: the connection, and the
 * team, project, division, revision and discipline records. A connection is built either from a
 * user name and password or from tokens, with the other group left at its defaults. The server and
 * the credentials are then fixed, while the team, project, division, revision and two flags stay
 * settable.
 */
using System;

namespace ModelExchanger.BimPlus.Client.Models
{
    /// <summary>
    /// How to reach BIM+: the server, the team, the credentials (user and password, or a token) and, for an
    /// export or import, the project, division and revision.
    /// </summary>
    public class BimPlusApiConnectionInfo
    {
        /// <summary>
        /// Password sign-in: AccessToken and RefreshToken stay null and both expiry counts stay 0.
        /// </summary>
        public BimPlusApiConnectionInfo(string userName, string password, bool shouldRememberUser, string apiUrl, string applicationId, string teamSlug)
        {
            UserName = userName;
            Password = password;
            ShouldRememberUser = shouldRememberUser;
            ApiUrl = apiUrl;
            ApplicationId = applicationId;
            TeamSlug = teamSlug;
        }

        /// <summary>
        /// Token sign-in: UserName and Password stay null and ShouldRememberUser stays false.
        /// </summary>
        public BimPlusApiConnectionInfo(string accessToken, long expiresInSeconds, string refreshToken, long refreshExpiresInSeconds, string apiUrl, string applicationId, string teamSlug)
        {
            AccessToken = accessToken;
            ExpiresInSeconds = expiresInSeconds;
            RefreshToken = refreshToken;
            RefreshExpiresInSeconds = refreshExpiresInSeconds;
            ApiUrl = apiUrl;
            ApplicationId = applicationId;
            TeamSlug = teamSlug;
        }

        public string UserName { get; }

        public string Password { get; }

        public bool ShouldRememberUser { get; }

        public string AccessToken { get; }

        public long ExpiresInSeconds { get; }

        public string RefreshToken { get; }

        public long RefreshExpiresInSeconds { get; }

        public string ApiUrl { get; }

        public string ApplicationId { get; }

        public string TeamSlug { get; set; }

        /// <summary>
        /// The export reads this only when DivisionId is null. It looks the project up among the
        /// client's projects and throws a ModelExchangerException when it is not found.
        /// </summary>
        public Guid ProjectId { get; set; }

        /// <summary>
        /// When null, the export creates a division in ProjectId named after the model
        /// information's name or "Model", and the import throws before signing in.
        /// </summary>
        public Guid? DivisionId { get; set; }

        public int? RevisionNumber { get; set; }

        public bool UseFileUpload { get; set; }

        public bool UseProjectOffset { get; set; }
    }

    public class BimPlusApiTeam
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Slug { get; set; }
    }

    public class BimPlusApiProject
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A model of a project; each export adds a revision to it.
    /// </summary>
    public class BimPlusApiDivision
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    public class BimPlusApiRevision
    {
        public Guid Id { get; set; }

        public int RevisionNumber { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }

    public class BimPlusApiDiscipline
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Name and description given to the revision that an export creates.
    /// </summary>
    public class RevisionInfo
    {
        /// <summary>
        /// The export overload without revision information passes null in its place to the upload.
        /// </summary>
        public RevisionInfo(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; }
    }
}
