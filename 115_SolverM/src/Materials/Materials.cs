/*
 * Declares an empty Materials class with only a parameterless constructor.
 */
namespace Materials
{
    public class Materials
    {
        public Materials()
        {
        }
    }
}
