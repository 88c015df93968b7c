namespace ModelExchanger.Shared.Models.Enums
{
    /// <summary>
    /// How a free surface load varies over its area: constant, linear in one direction, or linear in two.
    /// </summary>
    public enum SurfaceDistribution
    {
        Uniform,
        OneDirection,
        TwoDirections
    }
}
