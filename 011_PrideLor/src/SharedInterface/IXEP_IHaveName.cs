/*
 * Contract for any object exposing a readable and writable string Name.
 */
namespace PrideLor.SharedInterface
{

    public interface IXEP_IHaveName
    {
        string Name { get; set; }
    }
}
