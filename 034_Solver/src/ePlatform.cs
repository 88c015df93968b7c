/*
 * Platform code: 0 for x86, 1 for x64.
 */
namespace Solver
{
    public enum ePlatform
    {
        x86 = 0,
        x64 = 1
    }
}
