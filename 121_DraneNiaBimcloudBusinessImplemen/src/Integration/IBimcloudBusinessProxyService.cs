namespace DraneNia.Bimcloud.Business.Integration.Integration
{
    /// <summary>
    /// hands on a service of the BIMcloud client
    /// </summary>
    public interface IBimcloudBusinessProxyService<out TService> where TService : class
    {
        TService GetServiceProxy();
    }
}
