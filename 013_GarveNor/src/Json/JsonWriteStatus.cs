/*
 * Outcome codes of a JSON write; NotSet is the zero default.
 */
namespace GarveNor.Json
{
    public enum JsonWriteStatus
    {
        NotSet,
        Ok,
        InvalidInput,
        EmptyData,
        Error,
        ErrorWhileConversion
    }
}
