/*
 * Dialog outcomes; the last three names mirror LibCalcState members.
 */
namespace Solver
{
    public enum LibDialogState
    {
        NotDefined,
        Canceled,
        CompleteIteration,
        CompleteTimeIteration
    }
}
