namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// Kind of a constraint of a hinge between members.
    /// </summary>
    public enum NordevanRelConnectsStructuralMemberConstraintType
    {
        Continuous,
        ContinuousWhithoutNci,
        Elastic,
        Flexible
    }

    /// <summary>
    /// Kind of a constraint of a hinge on a surface edge.
    /// </summary>
    public enum NordevanRelConnectsSurfaceEdgeConstraintType
    {
        Continuous,
        ContinuousWhithoutNci,
        Flexible
    }
}
