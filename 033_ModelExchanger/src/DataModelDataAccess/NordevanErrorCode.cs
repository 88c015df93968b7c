namespace DataModelDataAccess
{
    public enum NordevanErrorCode
    {
        UnknownCurve,
        UnknownEnum,
        NotImplemented,
        LockFailed,
        NullPointer,
        AlgorithmFailed
    }
}
