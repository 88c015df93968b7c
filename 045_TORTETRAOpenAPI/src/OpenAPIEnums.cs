// The choices of the model definition classes (StructureModelDefinition); Structure gives each its meaning in
// the analysis model, where the members of the same name stand.
namespace TORTETRA.OpenAPI.OpenAPIEnums
{
    public enum eDirection
    {
        X,
        Y,
        Z
    }

    public enum eLineLoadDistribution
    {
        Uniform,
        Trapezoidal
    }

    public enum eCoordinationSystem
    {
        GCS,
        LCS
    }

    public enum eLineLoadLocation
    {
        Length,
        Projection
    }

    public enum eLineOrigin
    {
        FromStart,
        FromEnd
    }

    public enum eCoordinateDefinition
    {
        Absolute,
        Relative
    }

    public enum eConstraintType
    {
        Free,
        Rigid,
        Flexible
    }

    public enum eLoadCaseCombinationCategory
    {
        Ultimate,
        Serviceability,
        Accidental,
        NationalStandard
    }

    public enum eLoadCaseCombinationStandard
    {
        ECEN,
        ECEF,
        ECAN,
        ECAF
    }

    public enum eDuration
    {
        Long,
        Medium,
        Short,
        Instantaneous
    }
}
