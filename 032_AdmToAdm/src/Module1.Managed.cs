using DataModelConversion;

/// <summary>
/// The module state of the exchange glue that its managed code reads.
/// </summary>
internal static partial class Module1
{
    private static readonly ModuleState State = new ModuleState();

    internal static ModuleState GetModuleState() => State;

    /// <summary>
    /// Whether the main program is still starting, when no information box may be shown; a program that is running
    /// has started.
    /// </summary>
    internal static bool IsNativeStartupSafe() => false;

    internal sealed class ModuleState
    {
        public TortetraDataServerDataReader TortetraDsDataReader { get; } = new TortetraDataServerDataReader();
    }
}
