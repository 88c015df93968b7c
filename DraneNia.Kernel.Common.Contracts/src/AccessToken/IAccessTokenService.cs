namespace DraneNia.Kernel.Common.Contracts.AccessToken
{
    /// <summary>
    /// access token service of the kernel; nothing calls a member of it yet
    /// </summary>
    public interface IAccessTokenService
    {
    }
}
