/*
 * Behaviours of a 2D member, from Stochastic (0) to Axissymmetric (4).
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Member2DBehaviour
    {
        Stochastic,
        Plane,
        Slab,
        PlaneStress,
        Axissymmetric
    }
}
