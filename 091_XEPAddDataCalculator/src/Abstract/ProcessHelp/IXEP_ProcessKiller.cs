namespace XEP_AddDataCalculator.Abstract.ProcessHelp
{
    /// <summary>
    /// Zabije Proces.
    /// </summary>
    public interface IXEP_ProcessKiller
    {
        /// <summary>
        /// Spustí zabíjení.
        /// </summary>
        void Kill();
    }
}
