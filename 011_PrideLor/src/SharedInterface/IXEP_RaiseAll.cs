/*
 * Contract requiring one parameterless void RaiseAll method from each implementing type.
 */
namespace PrideLor.SharedInterface
{

    public interface IXEP_RaiseAll
    {
        void RaiseAll();
    }
}
