namespace DraneNia.Kernel.Common.Contracts.Communication
{
    /// <summary>
    /// names of the messages both pipe ends know
    /// </summary>
    public interface IPipeMessages : IPipeCommunicatorBase
    {
        string IntegrationMsg { get; }

        string ProgressMsg { get; }

        string ServerRegistrationReadyMsg { get; }

        string ConTextSwitchName { get; }

        string ConTextSwitchShowName { get; }
    }
}
