/*
 * Contract for any object exposing a readable and writable integer ID.
 */
namespace PrideLor.SharedInterface
{

    public interface IXEP_IHaveID
    {
        int ID { get; set; }
    }
}
