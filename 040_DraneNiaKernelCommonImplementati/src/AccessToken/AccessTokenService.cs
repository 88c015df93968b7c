using DraneNia.Kernel.Common.Contracts.AccessToken;

namespace DraneNia.Kernel.Common.Implementation.AccessToken
{
    /// <summary>
    /// access token service registered by the common module; nothing calls a member of it yet
    /// </summary>
    internal sealed class AccessTokenService : IAccessTokenService
    {
    }
}
