// The compiler's marker type for init-only setters (records), which netstandard2.0 does not hold.
namespace System.Runtime.CompilerServices
{
    internal static class IsExternalInit
    {
    }
}
