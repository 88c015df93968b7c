/*
 * Contract for a gesture that runs and returns an IXEP_GestureResult.
 */
namespace XEP_SectionCheckInterfaces.Input.Gesture
{
    public interface IXEP_GestureBase
    {
        IXEP_GestureResult Run();
    }
}
