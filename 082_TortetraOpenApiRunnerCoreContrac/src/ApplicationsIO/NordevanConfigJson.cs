/*
 * Holds one switch, RunCalculation, which starts as true.
 */
namespace Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO
{
    public class NordevanConfigJson
    {
        public bool RunCalculation { get; set; } = true;
    }
}
