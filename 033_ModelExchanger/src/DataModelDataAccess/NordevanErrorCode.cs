/*
 * Error codes for data access; DM_ERROR is an alias that has the same value as DM_ERR.
 */
namespace DataModelDataAccess
{
    public enum NordevanErrorCode
    {
        UnknownCurve,
        UnknownEnum,
        NotImplemented,
        LockFailed,
        NullPointer,
        AlgorithmFailed,
        DM_ERR,
        DM_DATAERROR,
        DM_ERROR = DM_ERR
    }
}
