/*
 * Declares an empty public class with no members in the GarveNor namespace.
 */
namespace GarveNor
{
    public class CSInfrastuctureAssembly
    {
    }
}
