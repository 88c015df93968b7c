namespace DraneNia.Bimcloud.Business.Integration.Integration
{
    /// <summary>
    /// holds the services of the BIMcloud client
    /// </summary>
    public interface IBimcloudBusinessIntegrator
    {
        TService GetService<TService>() where TService : class;
    }
}
