namespace GarveNor.FluentValidation
{
    /// <summary>
    /// A message about one invalid field, with its error code.
    /// </summary>
    public interface IValidationMessage
    {
        string DefaultErrorMessage { get; }

        string ErrorMessageCode { get; }
    }
}
