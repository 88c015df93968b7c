// Stand-in for the BIM+ SDK data classes (BimPlus.Sdk.Data.*): the objects that the BIM+ REST API sends and
// takes, with the members that the BIM+ connector (094) uses; JSON names as the server writes them.
using System;
using Newtonsoft.Json;

namespace BimPlus.Sdk.Data.Authentication
{
    public class AuthenticationAuthorizeRequest
    {
        [JsonProperty("user_id")]
        public string UserId { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("client_id")]
        public Guid ClientId { get; set; }

        [JsonProperty("application_id")]
        public Guid ApplicationId { get; set; }
    }

    public class AuthenticationAuthorizeResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }
    }

    /// <summary>The server's information on the token in use.</summary>
    public class DtoTokenInfo
    {
        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("expiresInSeconds")]
        public int ExpiresIn { get; set; }
    }
}

namespace BimPlus.Sdk.Data.TenantDto
{
    public class DtoClientTeam
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Slug { get; set; }
    }

    public class DtoShortProject
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string ShortDescription { get; set; }

        public string TeamSlug { get; set; }
    }

    public class DtoDivision
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}

namespace BimPlus.Sdk.Data.UserAdministration
{
    public class DtoUser
    {
        public Guid Id { get; set; }

        public string Email { get; set; }

        public string FullName { get; set; }
    }
}

namespace BimPlus.Sdk.Data.Bcf
{
    public class DtoIssue
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Classification { get; set; }

        public string Status { get; set; }
    }

    public class Point
    {
        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    public class Direction : Point
    {
        public Direction(double x, double y, double z) : base(x, y, z)
        {
        }
    }

    public class PerspectiveCamera
    {
        public Direction CameraDirection { get; set; }

        public Point CameraUpVector { get; set; }

        public Point CameraViewPoint { get; set; }

        public double FieldOfView { get; set; }
    }
}
