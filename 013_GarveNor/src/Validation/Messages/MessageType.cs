namespace GarveNor.Validation.Messages
{
    /// <summary>
    /// The kinds of validation message; the name is the message's error code.
    /// </summary>
    public enum MessageType
    {
        ReferenceError,
        InvalidFormatError,
        UniqueValue
    }
}
