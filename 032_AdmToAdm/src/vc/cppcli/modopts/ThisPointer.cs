/*
 * Declares an empty internal class with no fields or methods.
 */
namespace vc.cppcli.modopts
{
    internal class ThisPointer
    {
    }
}
