using System;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus
{
    /// <summary>
    /// Whether the host's model file is bound to a BIM+ team, project and division.
    /// </summary>
    public enum TortetraFileBimPlusConnectionState
    {
        NotConnected,
        Connected,
    }

    /// <summary>
    /// The BIM+ server and the place in it (team, project, division, revision) that a model is exchanged with.
    /// </summary>
    public class BimPlusConnectionShared
    {
        public string BimPlusUrl { get; set; }

        public string BimPlusTeamSlug { get; set; }

        public Guid? TeamId { get; set; }

        public string BimPlusProject { get; set; }

        public Guid? ProjectId { get; set; }

        public string BimPlusDivision { get; set; }

        public Guid? DivisionId { get; set; }

        public int? RevisionNumber { get; set; }

        public TortetraFileBimPlusConnectionState TortetraFileBimPlusConnectionState { get; set; }
    }

    /// <summary>
    /// The user's BIM+ connection: log-in, token and options, and where the exchange goes (Shared).
    /// </summary>
    public class BimPlusConnectionSetting
    {
        public string BimPlusUserName { get; set; }

        public string BimPlusUserLogin { get; set; }

        public string BimPlusPassword { get; set; }

        public string BimPlusAccessToken { get; set; }

        public DateTime BimPlusAccessTokenExpiresOn { get; set; }

        public bool CanRememberUserSetting { get; set; }

        public bool IsAsyncFileUpload { get; set; }

        public bool ShouldApplyProjectOffset { get; set; }

        public bool IsLogOut { get; set; }

        public bool IsReLogin { get; set; }

        public BimPlusConnectionShared Shared { get; set; } = new BimPlusConnectionShared();

        /// <summary>
        /// Forgets the token and its expiry.
        /// </summary>
        public void ResetTokenHelp()
        {
            BimPlusAccessToken = null;
            BimPlusAccessTokenExpiresOn = default;
        }
    }

    /// <summary>
    /// A server and a token to ask it with.
    /// </summary>
    public class BimPlusClientLightConnection
    {
        public BimPlusClientLightConnection(string apiUrl, string accessToken)
        {
            ApiUrl = apiUrl;
            AccessToken = accessToken;
        }

        public string ApiUrl { get; }

        public string AccessToken { get; }
    }

    /// <summary>
    /// The server's answer about a token.
    /// </summary>
    public class BimPlusTokenInformationResponse
    {
        public string UserId { get; set; }

        public string ExpiresInSeconds { get; set; }
    }

    /// <summary>
    /// The server's answer about a user.
    /// </summary>
    public class BimPlusUserInformationResponse
    {
        public string Id { get; set; }

        public string Email { get; set; }

        public string FullName { get; set; }
    }

    public class BimPlusTokenInformation
    {
        public BimPlusTokenInformation(BimPlusClientLightConnection connection)
        {
            Connection = connection;
        }

        public BimPlusClientLightConnection Connection { get; }

        public BimPlusTokenInformationResponse Response { get; set; }

        public bool IsValid { get; set; }
    }

    public class BimPlusUserInformation
    {
        public BimPlusUserInformation(BimPlusClientLightConnection connection)
        {
            Connection = connection;
        }

        public BimPlusClientLightConnection Connection { get; }

        public BimPlusUserInformationResponse Response { get; set; }

        public bool IsValid { get; set; }
    }
}

namespace DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus
{
    /// <summary>
    /// How an export to BIM+ runs: whether it first checks that the structural names are unique.
    /// </summary>
    public class CoreToBimPlusConfiguration
    {
        public bool IsCheckingDuplicatedNames { get; set; } = true;
    }
}
