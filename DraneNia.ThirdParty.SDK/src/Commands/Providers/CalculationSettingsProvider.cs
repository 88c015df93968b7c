using System;

namespace DraneNia.ThirdParty.SDK.Commands.Providers
{
    /// <summary>
    /// Makes the command that configures the calculation, for the application that is set on it.
    /// </summary>
    public class CalculationSettingsProvider
    {
        private Guid applicationIdentifier;

        public CalculationSettingsProvider WithApplicationIdentifier(Guid identifier)
        {
            applicationIdentifier = identifier;
            return this;
        }

        public ConfigureCalculationCommand CreateCommand()
        {
            return new ConfigureCalculationCommand(applicationIdentifier);
        }
    }
}
