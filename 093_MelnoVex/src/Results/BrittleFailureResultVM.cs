/*
 * Abstract base that groups the brittle-failure result variants under BaseCheckResultVM.
 */
namespace MelnoVex.Results
{
    public abstract class BrittleFailureResultVM : BaseCheckResultVM
    {
        protected BrittleFailureResultVM()
        {
        }
    }
}
