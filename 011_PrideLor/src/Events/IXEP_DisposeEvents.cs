/*
 * Contract for types that can release their event subscriptions on request.
 */
namespace PrideLor.Events
{
    public interface IXEP_DisposeEvents
    {
        void DisposeEvents();
    }
}
