/*
 * Holds one result switch, IsBeamInnerForcesOn, which starts as true.
 */
namespace Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO
{
    public class ResultConfigJson
    {
        public bool IsBeamInnerForcesOn { get; set; } = true;
    }
}
