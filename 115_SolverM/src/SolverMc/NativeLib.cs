using System;
using System.Runtime.InteropServices;

namespace SolverMc
{
    /// <summary>Loads the native engines (by name from the search path, or by full path) on any platform: zero where a library or export is missing.</summary>
    public static class NativeLib
    {
        public static IntPtr Load(string library)
            => NativeLibrary.TryLoad(library, out IntPtr handle) ? handle : IntPtr.Zero;

        public static IntPtr GetExport(IntPtr library, string name)
            => library != IntPtr.Zero && NativeLibrary.TryGetExport(library, name, out IntPtr address) ? address : IntPtr.Zero;

        public static bool Free(IntPtr library)
        {
            if (library == IntPtr.Zero) return false;
            NativeLibrary.Free(library);
            return true;
        }
    }
}
