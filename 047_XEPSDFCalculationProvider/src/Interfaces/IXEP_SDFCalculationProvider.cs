namespace XEP_SDFCalculationProvider.Interfaces
{
    /// <summary>
    /// The SDF calculation provider: it runs, refreshes and cancels calculations when their start,
    /// refresh and cancel events are published, so it needs only to be created.
    /// </summary>
    public interface IXEP_SDFCalculationProvider
    {
    }
}
