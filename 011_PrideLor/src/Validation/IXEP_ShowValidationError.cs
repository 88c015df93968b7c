/*
 * Contract with write-only SuperTitle and PropertyName, then Show returns a string.
 */
namespace PrideLor.Validation
{


    public interface IXEP_ShowValidationError
    {
        string SuperTitle { set; }
        string PropertyName { set; }
        string Show();
    }
}
