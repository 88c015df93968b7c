/*
 * Adds write-only Min and Max bounds, a converter, and a double Validate to the validation-error
 * contract.
 */
using System.Windows.Data;

namespace PrideLor.Validation
{

    public interface IXEP_ShowValidationErrorRange : IXEP_ShowValidationError
    {
        double Max { set; }
        double Min { set; }
        IValueConverter Conventor { get; set; }
        bool Validate(double value);
    }
}
