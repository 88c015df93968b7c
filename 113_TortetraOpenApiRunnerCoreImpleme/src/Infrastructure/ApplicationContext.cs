/*
 * Holds one runner input and one runner output together; the constructor rejects a null value for
 * either.
 */
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using DraneNia.Kernel.Common.Contracts.Logs;

namespace Tortetra.OpenApiRunner.Core.Implementation.Infrastructure
{
    public class ApplicationContext
    {
        public ApplicationContext(
            OpenApiRunnerInputJsonCore input,
            OpenApiRunnerOutputJsonCore output)
        {
            Input = GarveNor.CodeContracts.Guard.IsNotNull(input,nameof(input));
            Output = GarveNor.CodeContracts.Guard.IsNotNull(output,nameof(output));

        }

        public OpenApiRunnerInputJsonCore Input { get; }

        public OpenApiRunnerOutputJsonCore Output { get; }
    }
}
