namespace XEP_SDFCalculationProvider.Interfaces
{
    /// <summary>
    ///     A type that can be reported.
    /// </summary>
    /// <typeparam name="T">The type of the progress event item.</typeparam>
    public interface IXEP_Progress<in T>
    {
        /// <summary>
        /// Called once per progress update with the value to publish.
        /// </summary>
        void Report(T value);
    }
}
