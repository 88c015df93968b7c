/*
 * Declares a generic class with one type parameter and no members.
 */
namespace evlenor.Adapters;

public class ADataService<T>
{

}
