namespace DraneNia.JalvaVex.Conversion.Implementation.Utils.WindowsRegistry
{
    /// <summary>
    /// The registry hive a value is read from.
    /// </summary>
    public enum WindowsRegistryStore
    {
        CurrentUser,
        LocalMachine,
    }
}
