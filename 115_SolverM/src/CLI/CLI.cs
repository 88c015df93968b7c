/*
 * Wraps native finite-element result objects from FemBaseSM.dll behind two disposable classes and
 * a set of byte codes. CFemBaseResW and CMinCurvatureW each hold one native handle in _h. The
 * constructor creates that handle, and Dispose or, failing that, the finalizer releases it once.
 * Almost every public method of CFemBaseResW passes _h and its arguments to the Native import of
 * the same stem, turning bool arguments into byte 1 or 0 and non-zero byte results into true.
 * GetResultPolygonProjection is the exception: it walks a native projection through count and
 * getter exports and copies the values into managed ElemInPoly, PolyProj and InfoPolyPoint
 * objects. Pointers that methods take or return cross unchanged, with no copying or length checks
 * on the managed side.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CLI;

/// <summary>
/// Wraps a native results object built over the network pointer given to the constructor. All
/// native calls go through the nested Native class, which is private to this class, so
/// CMinCurvatureW's Native of the same name does not clash with it.
/// </summary>
public sealed class CFemBaseResW : IDisposable
{
    /// <summary>
    /// Native handle, set back to IntPtr.Zero once released. Dispose and the finalizer test for
    /// that value, so FbRes_Destroy runs at most once per instance.
    /// </summary>
    private IntPtr _h;

    /// <summary>
    /// osaZUp crosses as byte 1 or 0, and the handle FbRes_Create returns is stored as is, with no
    /// check for IntPtr.Zero.
    /// </summary>
    public CFemBaseResW(IntPtr fbNet, bool osaZUp = false)
    {
        _h = Native.FbRes_Create(fbNet, osaZUp ? (byte)1 : (byte)0);
    }

    /// <summary>
    /// The three pointer arguments are handed to FbRes_MakeStrain unchanged. The wrapper neither
    /// allocates nor frees the memory they, or the pointers they point to, address.
    /// </summary>
    public unsafe void MakeStrain(byte type, uint num, float defaultCoeff, uint* numMac, uint** iMac, float** macCoeff)
    {
        Native.FbRes_MakeStrain(_h, type, num, numMac, iMac, macCoeff);
    }

    /// <summary>
    /// Uses the separate FbRes_MakeStrainSimple export, which takes no macro arrays at all.
    /// </summary>
    public void MakeStrain(byte type, uint num)
    {
        Native.FbRes_MakeStrainSimple(_h, type, num);
    }

    /// <summary>
    /// The float from the native side is returned unchanged. minLength and elemErr are raw
    /// pointers, so the memory they address must stay valid for the duration of the call.
    /// </summary>
    public unsafe float SolveAdaptivity(float req, float* minLength, float* elemErr)
    {
        return Native.FbRes_SolveAdaptivity(_h, req, minLength, elemErr);
    }

    /// <summary>
    /// nFreq and the double-pointer freq go straight to FbRes_GetFrequencies, and nothing is read
    /// from them on the managed side.
    /// </summary>
    public unsafe void GetFrequencies(uint cislo, ushort dynStab, uint* nFreq, double** freq)
    {
        Native.FbRes_GetFrequencies(_h, cislo, dynStab, nFreq, freq);
    }

    /// <summary>
    /// The five array pointers travel unchanged alongside numCombi and numEntInCombi. No length is
    /// checked here, so each array must be at least as long as the native side reads from those
    /// counts.
    /// </summary>
    public unsafe void SetCombiRule(
        uint numCombi, uint numEntInCombi,
        byte* entType, uint* entNumber, double* entCoeff, byte* entPermanent, uint* step)
    {
        Native.FbRes_SetCombiRule(_h, numCombi, numEntInCombi, entType, entNumber, entCoeff, entPermanent, step);
    }

    /// <summary>
    /// true becomes byte 1 and false byte 0, the convention every bool in this class follows at the
    /// native boundary.
    /// </summary>
    public void SetMaxCombi(bool maxCombi)
    {
        Native.FbRes_SetMaxCombi(_h, maxCombi ? (byte)1 : (byte)0);
    }

    public bool SetRequestedResults(byte entType, uint entNumber, uint freq)
    {
        // The native call returns a byte, non-zero when the results could not be set (the callers throw on true).
        return Native.FbRes_SetRequestedResults3(_h, entType, entNumber, freq) != 0;
    }

    /// <summary>
    /// Two-argument form over FbRes_SetRequestedResults2, with the same mapping of a non-zero byte
    /// to true as the three-argument overload.
    /// </summary>
    public bool SetRequestedResults(byte entType, uint entNumber)
    {
        return Native.FbRes_SetRequestedResults2(_h, entType, entNumber) != 0;
    }

    /// <summary>
    /// The count comes straight from FbRes_GetNoResultComponents3. entPath is the only argument
    /// added over the two-argument overload.
    /// </summary>
    public uint GetNoResultComponents(byte entType, uint entNumber, uint entPath)
    {
        return Native.FbRes_GetNoResultComponents3(_h, entType, entNumber, entPath);
    }

    public uint GetNoResultComponents(byte entType, uint entNumber)
    {
        return Native.FbRes_GetNoResultComponents2(_h, entType, entNumber);
    }

    /// <summary>
    /// Each SetActGroup overload maps to its own export, whose suffix is the number of arguments
    /// after the handle: 4, 3 or 2. Here sumDef crosses as byte 1 or 0.
    /// </summary>
    public void SetActGroup(byte dim, byte group, byte coordSystem, bool sumDef)
    {
        Native.FbRes_SetActGroup4(_h, dim, group, coordSystem, sumDef ? (byte)1 : (byte)0);
    }

    public void SetActGroup(byte dim, byte group, byte coordSystem)
    {
        Native.FbRes_SetActGroup3(_h, dim, group, coordSystem);
    }

    /// <summary>
    /// The shortest overload sends neither coordSystem nor sumDef, so whatever the native side uses
    /// for them is not set from this call.
    /// </summary>
    public void SetActGroup(byte dim, byte group)
    {
        Native.FbRes_SetActGroup2(_h, dim, group);
    }

    public void SetActMagnitude(byte dim, byte magnitude)
    {
        Native.FbRes_SetActMagnitude(_h, dim, magnitude);
    }

    public void SetLocation(byte dim, byte loc)
    {
        Native.FbRes_SetLocation(_h, dim, loc);
    }

    public void SetSelectionAllMacro(byte dim, bool select)
    {
        Native.FbRes_SetSelectionAllMacro(_h, dim, select ? (byte)1 : (byte)0);
    }

    public void SetSelectionSingleMacro(byte dim, uint num, bool select)
    {
        Native.FbRes_SetSelectionSingleMacro(_h, dim, num, select ? (byte)1 : (byte)0);
    }

    public void SetSelectionAllNode(bool select)
    {
        Native.FbRes_SetSelectionAllNode(_h, select ? (byte)1 : (byte)0);
    }

    /// <summary>
    /// path is marshalled as a null-terminated UTF-16 string that lives only for the call, and a
    /// null string arrives as a null pointer.
    /// </summary>
    public void SetResultPath(int iPath, string path)
    {
        Native.FbRes_SetResultPath(_h, iPath, path);
    }

    /// <summary>
    /// sectView crosses as byte 1 or 0, while point and axis are raw double pointers handed over
    /// unchanged.
    /// </summary>
    public unsafe void SetMovingPointSection(double* point, double* axis, bool sectView)
    {
        Native.FbRes_SetMovingPointSection(_h, point, axis, sectView ? (byte)1 : (byte)0);
    }

    public unsafe uint NewPointSection(double* point, double* axis)
    {
        return Native.FbRes_NewPointSection(_h, point, axis);
    }

    /// <summary>
    /// sumDef is sent as the export's setDefNotToZero byte. The returned float pointer and the
    /// three uint pointers are neither read nor copied here.
    /// </summary>
    public unsafe float* GetResult(
        byte dim,
        uint* indMin, uint* indMax, uint* pocet,
        bool sumDef)
    {
        return Native.FbRes_GetResult(_h, dim, indMin, indMax, pocet, sumDef ? (byte)1 : (byte)0);
    }

    public unsafe float* GetValuesForMacro1D(uint numMac, int* stiffChange, int* indMin, int* indMax, float* begin, float* end)
    {
        return Native.FbRes_GetValuesForMacro1D(_h, numMac);
    }

    /// <summary>
    /// count is a uint pointer handed to the export, and the returned double pointer is given back
    /// without copying.
    /// </summary>
    public unsafe double* GetPointsOnMacro1D(uint numMac, uint* count)
    {
        return Native.FbRes_GetPointsOnMacro1D(_h, numMac, count);
    }

    public unsafe double* GetOrdinatesOnMacro1D(uint numMac, uint* count)
    {
        return Native.FbRes_GetOrdinatesOnMacro1D(_h, numMac, count);
    }

    /// <summary>
    /// A non-zero byte from FbRes_GetResultForPointSection becomes true, zero becomes false.
    /// </summary>
    public unsafe bool GetResultForPointSection(
        int iSect,
        double* point,
        double* defPoint, float* value,
        ushort* info,
        double* vec,
        byte dim, uint* numExtr = null, uint** indexExtr = null)
    {
        return Native.FbRes_GetResultForPointSection(_h, iSect, point, defPoint, value) != 0;
    }

    public int GetNoElementsInSection(uint iSect)
    {
        return Native.FbRes_GetNoElementsInSection(_h, iSect);
    }

    /// <summary>
    /// The four pointer arguments go to FbRes_GetDynCaseInfo unchanged; entNumber and freq are the
    /// only value inputs.
    /// </summary>
    public unsafe void GetDynCaseInfo(uint entNumber, uint* numDynCombi, uint* numUsedFreq, uint freq, float* factor, float* info)
    {
        Native.FbRes_GetDynCaseInfo(_h, entNumber, numDynCombi, numUsedFreq, freq, factor, info);
    }

    /// <summary>
    /// numMac and Mac go together to the export, and the returned uint is whatever FbRes_NewSection
    /// gives back.
    /// </summary>
    public unsafe uint NewSection(double* first, double* second, double* axis, uint numMac, uint* Mac)
    {
        return Native.FbRes_NewSection(_h, first, second, axis, numMac, Mac);
    }

    public unsafe double* GetOrdinateForElementInSection(uint iSect, uint iElem)
    {
        return Native.FbRes_GetOrdinateForElementInSection(_h, iSect, iElem);
    }

    /// <summary>
    /// edges is passed as a plain byte, while avgEdges is converted to 1 or 0.
    /// </summary>
    public unsafe float* GetSectionOnElement(uint iSect, uint iElem, byte edges, bool avgEdges)
    {
        return Native.FbRes_GetSectionOnElement(_h, iSect, iElem, edges, avgEdges ? (byte)1 : (byte)0);
    }

    public unsafe uint SetPolygonProjection(uint nPoints, double* points, double* vec, uint nMac, uint* mac)
    {
        return Native.FbRes_SetPolygonProjection(_h, nPoints, points, vec, nMac, mac);
    }

    public unsafe uint NewLineSection(double* point, double* axis)
    {
        return Native.FbRes_NewLineSection(_h, point, axis);
    }

    public int GetNoElementsInLineSection(byte dim, uint idSect)
    {
        return Native.FbRes_GetNoElementsInLineSection(_h, dim, idSect);
    }

    public unsafe float* GetLineSectionOnElement(byte dim, uint idSect, uint iElem)
    {
        return Native.FbRes_GetLineSectionOnElement(_h, dim, idSect, iElem);
    }

    /// <summary>
    /// Copies one polygon projection into managed objects. For each element index i below
    /// FbRes_PolyProj_ElemCount, it reads the whole-element areas and centres, then that element's
    /// info points, then each part k with its own areas, centres and info points. For example, take
    /// 2 elements where element 0 has 3 info points and 1 part holding 4 info points. The first
    /// ElemInPoly then gets an elem.infoPolyPoint of count 3 and an elemPart of count 1, whose
    /// infoPolyPoint has count 4.
    /// </summary>
    public unsafe List<ElemInPoly> GetResultPolygonProjection(uint id)
    {
        List<ElemInPoly> elems = new List<ElemInPoly>();

        // v is a separate native handle for projection id, used only inside this method by the
        // PolyProj count and getter imports.
        IntPtr v = Native.FbRes_PolyProj_Get(_h, id);

        // A zero handle yields an empty list, not null, so callers see the same result for a
        // missing projection as for one with no elements.
        if (v == IntPtr.Zero)
            return elems;

        // Elements are addressed by position i from 0 to n-1. The element number stored for
        // callers comes from iElem, not from i.
        uint n = Native.FbRes_PolyProj_ElemCount(v);

        for (uint i = 0U; i < n; ++i)
        {
            ElemInPoly e = new ElemInPoly();

            // These locals are plain stack values, so their addresses can go to the native getter
            // without fixed. The getter fills them before they are read.
            uint iElem;
            double oArea, pArea;
            float ocx, ocy, pcx, pcy;

            Native.FbRes_PolyProj_GetElem(v, i,
                &iElem, &oArea, &pArea, &ocx, &ocy, &pcx, &pcy);

            e.iElem = iElem;

            // The whole-element record uses the same PolyProj shape as the parts, with areas as
            // double and centre coordinates as float.
            PolyProj part = new PolyProj
            {
                origArea = oArea,
                projArea = pArea,
                origCenter = new bod { x = ocx, y = ocy },
                projCenter = new bod { x = pcx, y = pcy },
                infoPolyPoint = new List<InfoPolyPoint>()
            };

            // Info-point count for element i alone; the inner loop reads indices 0 to m-1 with the
            // pair (i, j).
            uint m = Native.FbRes_PolyProj_ElemInfoCount(v, i);

            for (uint j = 0U; j < m; ++j)
            {
                float value, opx, opy, ppx, ppy;

                Native.FbRes_PolyProj_GetElemInfo(v, i, j,
                    &value, &opx, &opy, &ppx, &ppy);
                
                part.infoPolyPoint.Add(new InfoPolyPoint
                {
                    value = value,
                    origPoint = new bod { x = opx, y = opy },
                    projPoint = new bod { x = ppx, y = ppy }
                });
            }

            // elemPart is always set to a new list, so it is empty but not null when the element
            // has no parts.
            e.elem = part;
            e.elemPart = new List<PolyProj>();

            // Part count for element i; each part k is then read with the pair (i, k).
            uint pCount = Native.FbRes_PolyProj_PartCount(v, i);

            for (uint k = 0U; k < pCount; ++k)
            {
                double oa, pa;
                float ox, oy, px, py;

                Native.FbRes_PolyProj_GetPart(v, i, k,
                    &oa, &pa, &ox, &oy, &px, &py);

                PolyProj poly = new PolyProj
                {
                    origArea = oa,
                    projArea = pa,
                    origCenter = new bod { x = ox, y = oy },
                    projCenter = new bod { x = px, y = py },
                    infoPolyPoint = new List<InfoPolyPoint>()
                };

                // Info points of a part are counted per (i, k) and read with the triple (i, k, j).
                // They are kept apart from the element-level info points read above.
                uint mm = Native.FbRes_PolyProj_PartInfoCount(v, i, k);

                for (uint j = 0U; j < mm; ++j)
                {
                    float value, opx, opy, ppx, ppy;

                    Native.FbRes_PolyProj_GetPartInfo(
                        v, i, k, j,
                        &value, &opx, &opy, &ppx, &ppy);

                    poly.infoPolyPoint.Add(new InfoPolyPoint
                    {
                        value = value,
                        origPoint = new bod { x = opx, y = opy },
                        projPoint = new bod { x = ppx, y = ppy }
                    });
                }

                e.elemPart.Add(poly);
            }

            elems.Add(e);
        }

        return elems;
    }

    /// <summary>
    /// Destroys the native object if it still exists and zeroes _h, so a second Dispose does
    /// nothing. It then suppresses finalization so the finalizer does not run afterwards.
    /// </summary>
    public void Dispose()
    {
        if (_h != IntPtr.Zero)
        {
            Native.FbRes_Destroy(_h);
            _h = IntPtr.Zero;
        }
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs only when Dispose was not called. It repeats the zero check and destroy, so the native
    /// object is released even without explicit disposal.
    /// </summary>
    ~CFemBaseResW()
    {
        if (_h != IntPtr.Zero)
        {
            Native.FbRes_Destroy(_h);
            _h = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Imports from FemBaseSM.dll with the Cdecl convention. Booleans cross as byte, and the
    /// pointer parameters require unsafe callers.
    /// </summary>
    static class Native
    {
        const string DLL = "FemBaseSM.dll";

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FbRes_Create(IntPtr net, byte osaZUp);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_Destroy(IntPtr h);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_MakeStrain(
            IntPtr h,
            byte type,
            uint num,
            uint* numMac,
            uint** iMac,
            float** macCoeff);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_MakeStrainSimple(IntPtr h, byte type, uint num);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe float FbRes_SolveAdaptivity(
            IntPtr h,
            float req,
            float* minLength,
            float* elemErr);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_GetFrequencies(
            IntPtr h,
            uint cislo,
            ushort dynStab,
            uint* nFreq,
            double** freq);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_SetCombiRule(
            IntPtr h,
            uint numCombi,
            uint numEntInCombi,
            byte* entType,
            uint* entNumber,
            double* entCoeff,
            byte* entPermanent,
            uint* step);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetMaxCombi(IntPtr h, byte maxCombi);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte FbRes_SetRequestedResults3(
            IntPtr h,
            byte entType,
            uint entNumber,
            uint freq);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern byte FbRes_SetRequestedResults2(
            IntPtr h,
            byte entType,
            uint entNumber);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint FbRes_GetNoResultComponents3(
            IntPtr h,
            byte entType,
            uint entNumber,
            uint entPath);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint FbRes_GetNoResultComponents2(
            IntPtr h,
            byte entType,
            uint entNumber);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetActGroup4(
            IntPtr h,
            byte dim,
            byte group,
            byte coordSystem,
            byte sumDef);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetActGroup3(
            IntPtr h,
            byte dim,
            byte group,
            byte coordSystem);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetActGroup2(IntPtr h, byte dim, byte group);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetActMagnitude(IntPtr h, byte dim, byte magnitude);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetLocation(IntPtr h, byte dim, byte loc);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetSelectionAllMacro(IntPtr h, byte dim, byte select);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetSelectionSingleMacro(
            IntPtr h,
            byte dim,
            uint num,
            byte select);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FbRes_SetSelectionAllNode(IntPtr h, byte select);

        /// <summary>
        /// CharSet.Unicode and the LPWStr attribute both mark path as UTF-16 for this import.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void FbRes_SetResultPath(
            IntPtr h,
            int iPath,
            [MarshalAs(UnmanagedType.LPWStr)] string path);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_SetMovingPointSection(
            IntPtr h,
            double* point,
            double* axis,
            byte sectView);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe uint FbRes_NewPointSection(
            IntPtr h,
            double* point,
            double* axis);

        /// <summary>
        /// The last byte is the value GetResult builds from its sumDef argument.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe float* FbRes_GetResult(
            IntPtr h,
            byte dim,
            uint* indMin,
            uint* indMax,
            uint* pocet,
            byte setDefNotToZero);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe float* FbRes_GetValuesForMacro1D(
            IntPtr h,
            uint numMac);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe double* FbRes_GetPointsOnMacro1D(
            IntPtr h,
            uint numMac,
            uint* count);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe double* FbRes_GetOrdinatesOnMacro1D(
            IntPtr h,
            uint numMac,
            uint* count);

        /// <summary>
        /// Returns a byte that GetResultForPointSection turns into a bool.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe byte FbRes_GetResultForPointSection(
            IntPtr h,
            int iSect,
            double* point,
            double* defPoint,
            float* value);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FbRes_GetNoElementsInSection(IntPtr h, uint iSect);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_GetDynCaseInfo(
            IntPtr h,
            uint entNumber,
            uint* numDynCombi,
            uint* numUsedFreq,
            uint freq,
            float* factor,
            float* info);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe uint FbRes_NewSection(
            IntPtr h,
            double* first,
            double* second,
            double* axis,
            uint numMac,
            uint* Mac);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe double* FbRes_GetOrdinateForElementInSection(
            IntPtr h,
            uint iSect,
            uint iElem);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe float* FbRes_GetSectionOnElement(
            IntPtr h,
            uint iSect,
            uint iElem,
            byte edges,
            byte avgEdges);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe uint FbRes_SetPolygonProjection(
            IntPtr h,
            uint nPoints,
            double* points,
            double* vec,
            uint nMac,
            uint* mac);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe uint FbRes_NewLineSection(
            IntPtr h,
            double* point,
            double* axis);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FbRes_GetNoElementsInLineSection(IntPtr h, byte dim, uint idSect);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe float* FbRes_GetLineSectionOnElement(
            IntPtr h,
            byte dim,
            uint idSect,
            uint iElem);

        /// <summary>
        /// Returns the per-projection handle that the PolyProj count and getter imports below take
        /// as v.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FbRes_PolyProj_Get(IntPtr h, uint id);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint FbRes_PolyProj_ElemCount(IntPtr v);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_PolyProj_GetElem(
            IntPtr v,
            uint i,
            uint* iElem,
            double* origArea, double* projArea,
            float* ocx, float* ocy,
            float* pcx, float* pcy);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint FbRes_PolyProj_ElemInfoCount(IntPtr v, uint i);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_PolyProj_GetElemInfo(
            IntPtr v,
            uint i,
            uint j,
            float* value,
            float* opx, float* opy,
            float* ppx, float* ppy);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint FbRes_PolyProj_PartCount(IntPtr v, uint i);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_PolyProj_GetPart(
            IntPtr v,
            uint i,
            uint k,
            double* origArea, double* projArea,
            float* ocx, float* ocy,
            float* pcx, float* pcy);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint FbRes_PolyProj_PartInfoCount(IntPtr v, uint i, uint k);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void FbRes_PolyProj_GetPartInfo(
            IntPtr v,
            uint i,
            uint k,
            uint j,
            float* value,
            float* opx, float* opy,
            float* ppx, float* ppy);
    }
}

/// <summary>
/// Holds one native object created from a name and two int settings. GetValues calls it with a
/// point x, y and a caller-supplied float buffer, and Dispose or the finalizer destroys it.
/// </summary>
public sealed class CMinCurvatureW : IDisposable
{
    IntPtr _h; // nativní CMinCurvature*

    /// <summary>
    /// name crosses as a UTF-16 string, and the returned handle is stored without a zero check.
    /// </summary>
    public CMinCurvatureW(string name, int valPerLayer, int runCalc)
        => _h = Native.MinCurv_Create(name, valPerLayer, runCalc);

    /// <summary>
    /// values is passed as a raw float pointer with no length beside it, so its size is agreed only
    /// between the caller and the native code.
    /// </summary>
    public unsafe void GetValues(double x, double y, float* values)
        => Native.MinCurv_GetValues(_h, x, y, values);

    /// <summary>
    /// Same release pattern as CFemBaseResW: destroy once, zero the handle, then suppress
    /// finalization.
    /// </summary>
    public void Dispose()
    {
        if (_h != IntPtr.Zero)
        {
            Native.MinCurv_Destroy(_h);
            _h = IntPtr.Zero;
        }
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Finalizer path, reached only when Dispose was skipped. Zeroing _h afterwards keeps the
    /// release to a single call.
    /// </summary>
    ~CMinCurvatureW()
    {
        if (_h != IntPtr.Zero) Native.MinCurv_Destroy(_h);
        _h = IntPtr.Zero;
    }

    static class Native
    {
        const string DLL = "FemBaseSM.dll";

        /// <summary>
        /// Both CharSet.Unicode and LPWStr mark name as UTF-16 for this import.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr MinCurv_Create(
            [MarshalAs(UnmanagedType.LPWStr)] string name,
            int valPerLayer, int runCalc);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MinCurv_Destroy(IntPtr h);

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe void MinCurv_GetValues(IntPtr h, double x, double y, float* values);
    }
}

/// <summary>
/// Fixed byte codes: the FBW_ members are methods returning constant values, and Group holds static
/// byte fields.
/// </summary>
public static class Const
{
    public static byte FBW_1D() => 1;

    public static byte FBW_2D() => 2;

    public static byte FBW_3D() => 3;

    /// <summary>
    /// Returns 2, the same value as FBW_2D, so the two cannot be told apart from the byte alone.
    /// </summary>
    public static byte FBW_PLANE_XY() => 2;

    /// <summary>The magnitudes of the deformation group: the translations and the rotations about x, y and z.</summary>
    public enum Quantity : byte { UX, UY, UZ, PHIX, PHIY, PHIZ }

    /// <summary>
    /// Group codes run 1, 2, then 4 to 14, then 23 and 24, so the value, not the position in this
    /// list, is what identifies a group.
    /// </summary>
    public static class Group
    {
        public static byte deformace = 1;

        public static byte vnitrni_sily = 2;

        public static byte kontaktni_napeti = 4;

        public static byte dimenzacni_veliciny_pro_vyztuz = 5;

        public static byte vyztuz = 6;

        public static byte silove_zatizeni_maker_2D = 7;

        public static byte teplotni_zatizeni_maker_2D = 8;

        public static byte podlozi_maker_2D = 9;

        public static byte parametry_izotropie_na_makrech_2D = 10;

        public static byte podlozi_pro_soilin = 11;

        public static byte dalsi_data_pro_soilin = 12;

        public static byte trhlinky = 13;

        public static byte pomerna_pretvoreni = 14;

        public static byte heat = 23;

        public static byte pore_pressure = 24;
    }
}
