using System;
using System.Runtime.InteropServices;

namespace CLI;

/// <summary>
/// Owns one native result store of FemBaseSM.dll (the files "path.*" of one model in the given plane), whose
/// pointer CFemBaseResW reads through; it also combines result files of several analyses into one.
/// </summary>
public sealed class CFemBaseNetW : IDisposable
{
    private IntPtr _h;

    public CFemBaseNetW(string path, byte plane)
    {
        _h = Native.FbNet_Create(path, plane);
    }

    public IntPtr GetPointer() => _h;

    /// <summary>Writes the results of the analyses (count, their result types, ids and factors) summed into the .OST file of the store.</summary>
    public unsafe void MakeOST(uint count, byte* femBaseTypes, uint* analysisIds, double* coefficients)
    {
        Native.FbNet_MakeOST(_h, count, femBaseTypes, analysisIds, coefficients);
    }

    /// <summary>Sums the results of the analyses, each times its factor, into the file "path" + ext.</summary>
    public static unsafe void SumFiles(string path, string ext, uint count, byte* femBaseTypes, uint* analysisIds, double* coefficients)
    {
        Native.FbNet_SumFiles(path, ext, count, femBaseTypes, analysisIds, coefficients);
    }

    public void Dispose()
    {
        if (_h != IntPtr.Zero)
        {
            Native.FbNet_Destroy(_h);
            _h = IntPtr.Zero;
        }
        GC.SuppressFinalize(this);
    }

    ~CFemBaseNetW()
    {
        if (_h != IntPtr.Zero)
        {
            Native.FbNet_Destroy(_h);
            _h = IntPtr.Zero;
        }
    }

    static class Native
    {
        const string DLL = "FemBaseSM.dll";

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr FbNet_Create(string path, byte plane);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbNet_Destroy(IntPtr h);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbNet_MakeOST(IntPtr h, uint count, byte* femBaseTypes, uint* analysisIds, double* coefficients);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern unsafe void FbNet_SumFiles(string path, string ext, uint count, byte* femBaseTypes, uint* analysisIds, double* coefficients);
    }
}
