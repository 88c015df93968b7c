/*
 * Provides the helpers behind a set of native-style result, graph and archive objects, plus the
 * bridge that builds structural-model input from member data and reads design results back. Object
 * lifetimes go through constructor, copy and destructor helpers. Each takes a raw pointer and
 * returns it. The deleting destructors free storage only when the lowest bit of their flag is set.
 * The bounds-checked memory copies return a status code, and the underscore wrappers pass it to
 * AfxCrtErrorCheck. Position lookups in graph and result arrays accept a tolerance of 1e-07, while
 * the fire and stability slice lookups need exact position equality.
 */
using ATL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel;

using GeoCon = CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel.ConcreteGrade;
using GeoSte = CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel.SteelGrade;

using Input = CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel.Input;
using Output = CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel.Output;

namespace VelviNix
{
    using __clr_placement_new_t = PlacementNewA.__clr_placement_new_t;
    using __clr_placement_new_t_1 = PlacementNewB.__clr_placement_new_t;

    internal partial class Module1
    {
        /// <summary>
        /// Placement form: ignores the requested size and the tag and returns the caller's address.
        /// The object is built in storage the caller already owns, and nothing is allocated here.
        /// </summary>
        internal static unsafe void* @new(ulong __unnamed000, void* _Where, __clr_placement_new_t __unnamed002)
        {
            void* result = _Where;
            return result;
        }

        /// <summary>
        /// Matching placement delete does nothing, since placement new allocated nothing and the
        /// storage stays with its owner.
        /// </summary>
        internal static unsafe void delete(void* A_0, void* A_1, __clr_placement_new_t A_2)
        {
        }

        /// <summary>
        /// Untagged placement form with the same behaviour: the size is ignored and _Where is
        /// returned as is.
        /// </summary>
        internal static unsafe void* @new(ulong _Size, void* _Where)
        {
            void* result = _Where;
            return result;
        }

        /// <summary>
        /// Maps a status code to an exception routine or passes it through. 0 and 80 return
        /// normally and 12 calls the memory-exception routine. 22, 34 and every other value call
        /// the invalid-argument routine. If the called routine returns, the original code is handed
        /// back unchanged.
        /// </summary>
        internal static unsafe int AfxCrtErrorCheck(int error)
        {
            int result = error;
            switch (result)
            {
                case 0:
                case 80:
                    break;
                case 12:
                    AfxThrowMemoryException();
                    break;
                case 22:
                case 34:
                    AfxThrowInvalidArgException();
                    break;
                // Any code not listed is treated the same as an invalid argument.
                default:
                    AfxThrowInvalidArgException();
                    break;
            }
            int result2 = error;
            return result2;
        }

        /// <summary>
        /// Sends the status of memcpy_s through AfxCrtErrorCheck, so failures are raised there; the
        /// status itself is not returned to the caller.
        /// </summary>
        internal static unsafe void _memcpy_s(void* _S1, ulong _S1max, void* _S2, ulong _N)
        {
            Module1.AfxCrtErrorCheck(Module1.memcpy_s(_S1, _S1max, _S2, _N));
        }

        /// <summary>
        /// Memory copy
        /// </summary>
        internal static unsafe int memcpy_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
        {
            int num;
            // The checks run in a fixed order: an empty copy succeeds before any pointer is
            // examined, then a null destination is rejected, then the source and the size are
            // tested. Example: with _SourceSize 0 and both pointers null the result is still 0.
            if (_SourceSize == 0UL)
            {
                num = 0;
            }
            else
            {
                int num2;
                if (_Destination != null)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                int num3 = num2;
                // The destination is checked first because every later branch writes to
                // _Destination, including the clearing memset.
                if (num3 == 0)
                {
                    *_errno() = 22;
                    _invalid_parameter_noinfo();
                    num = 22;
                }
                else if (_Source == null || _DestinationSize < _SourceSize)
                {
                    // The whole destination is zeroed over its stated size before an error is
                    // reported, so a failed copy leaves zeros rather than stale data. Example:
                    // _DestinationSize 8 and _SourceSize 16 clear 8 bytes and then report 34.
                    memset(_Destination, 0, _DestinationSize);
                    int num4;
                    if (_Source != null)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }
                    int num5 = num4;
                    // A null source is reported before a size mismatch, so with both problems
                    // present the result is 22.
                    if (num5 == 0)
                    {
                        *_errno() = 22;
                        _invalid_parameter_noinfo();
                        num = 22;
                    }
                    else
                    {
                        int num6;
                        if (_DestinationSize >= _SourceSize)
                        {
                            num6 = 1;
                        }
                        else
                        {
                            num6 = 0;
                        }
                        int num7 = num6;
                        if (num7 == 0)
                        {
                            *_errno() = 34;
                            _invalid_parameter_noinfo();
                            num = 34;
                        }
                        else
                        {
                            num = 22;
                        }
                    }
                }
                else
                {
                    // Sizes are in bytes and memcpy requires non-overlapping regions; memmove_s
                    // below handles blocks that overlap.
                    memcpy(_Destination, _Source, _SourceSize);
                    num = 0;
                }
            }
            return num;
        }

        /// <summary>
        /// Check if two GUIDs are the same?
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IsEqualGUID(_GUID* guidOne, _GUID* guidOther)
        {
            int num;
            // InlineIsEqualGUID returns a nonzero int on a match. It is narrowed to a bool here,
            // and the attribute above marshals that bool as a single byte.
            if (InlineIsEqualGUID(guidOne, guidOther) != 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            bool result = num != 0;
            return result;
        }

        /// <summary>
        /// Forwards to CStringArray_ElementAt and returns its pointer unchanged.
        /// </summary>
        internal static unsafe ATL.CString* CStringArray_At(CStringArray* _This, long nIndex)
        {
            ATL.CString* result = CStringArray_ElementAt(_This, nIndex);
            return result;
        }

        /// <summary>
        /// Managed initialisation has nothing to do and reports 0.
        /// </summary>
        internal static int _AfxInitManaged()
        {
            int result = 0;
            return result;
        }

        /// <summary>
        /// The base object holds no state here, so construction just returns the pointer and the
        /// destructor below is empty.
        /// </summary>
        internal static unsafe CObject* CObject_Ctr(CObject* _This)
        {
            return _This;
        }

        internal static unsafe void CObject_Dtr(CObject* _This)
        {
        }

        /// <summary>
        /// Base serialisation does nothing with the archive in either direction.
        /// </summary>
        internal static unsafe void CObject_Serialize(CObject* _This, CArchive* ar)
        {
        }

        /// <summary>
        /// Releases p through the single-argument delete. No destructor runs here, so the object's
        /// own teardown must already have happened.
        /// </summary>
        internal static unsafe void CObject_Delete(void* p)
        {
            delete(p);
        }

        /// <summary>
        /// Reads exactly nCount bytes into lpBuf or reports failure. A short read, including zero
        /// bytes at the end of the data, calls AfxThrowArchiveException with code 3, so a partly
        /// filled buffer is not silently accepted.
        /// </summary>
        internal static unsafe void CArchive_EnsureRead(CArchive* _This, void* lpBuf, uint nCount)
        {
            uint read = CArchive_Read(_This, lpBuf, nCount);
            if (read != nCount)
            {
                AfxThrowArchiveException(3, 0L);
            }
        }

        /// <summary>
        /// Constructor with nothing to set up; returns the same pointer.
        /// </summary>
        internal static unsafe ATL.CAtlReleaseManagedClassFactories* CAtlReleaseManagedClassFactories_Ctr(ATL.CAtlReleaseManagedClassFactories* _This)
        {
            return _This;
        }

        /// <summary>
        /// Deleting destructor, a pattern repeated for several types below. The object is always
        /// destroyed, but its storage is freed with the given size only when the lowest bit of A_0
        /// is set. Example: A_0 = 1 destroys and frees, while A_0 = 0 or 2 only destroys, which
        /// suits objects held in arrays or built by placement new. The pointer is returned in every
        /// case, even after freeing.
        /// </summary>
        internal static unsafe void* _sXEP_EnumData_Dtr(sXEP_EnumData* _This, uint A_0)
        {
            sXEP_EnumData_Dtr(_This);
            if ((A_0 & 1U) != 0U)
            {
                delete((void*)_This, 32UL);
            }
            void* result = (void*)_This;
            return result;
        }

        /// <summary>
        /// Returns the argument pointer unchanged.
        /// </summary>
        internal static unsafe char** ForwardArg(char** _Arg)
        {
            char** result = _Arg;
            return result;
        }

        /// <summary>
        /// Copy constructor: copies Res into the already allocated _This and returns _This, so it
        /// can follow a placement new directly. The other _CtrCopy helpers that take a source have
        /// the same shape.
        /// </summary>
        internal static unsafe BriefResult* _BriefResult_CtrCopy(BriefResult* _This, BriefResult* Res)
        {
            BriefResult_Copy(_This, Res);
            BriefResult* result = _This;
            return result;
        }

        internal static unsafe DetailResult* _DetailResult_CtrCopy(DetailResult* _This, DetailResult* Res)
        {
            DetailResult_Copy(_This, Res);
            DetailResult* result = _This;
            return result;
        }

        /// <summary>
        /// The default constructor delegates to ShearConResult_Init to give the fields their
        /// starting values.
        /// </summary>
        internal static unsafe ShearConResult* _ShearConResult_Ctr(ShearConResult* _This)
        {
            ShearConResult_Init(_This);
            return _This;
        }

        internal static unsafe ShearConResult* _ShearConResult_CtrCopy(ShearConResult* _This, ShearConResult* Res)
        {
            ShearConResult_Copy(_This, Res);
            ShearConResult* result = _This;
            return result;
        }

        /// <summary>
        /// ResultList is destroyed as a ResultArray, so the cast relies on the array lying at the
        /// start of the list.
        /// </summary>
        internal static unsafe void ResultList_Dtr(ResultList* _This)
        {
            ResultArray_Dtr((ResultArray*)_This);
        }

        internal static unsafe CGraph* _CGraph_CtrCopy(CGraph* _This, CGraph* Res)
        {
            CGraph_Copy(_This, Res);
            CGraph* result = _This;
            return result;
        }

        /// <summary>
        /// Position X is stored as the double at the start of the object, which is the same value
        /// the FindPosition lookups compare against.
        /// </summary>
        internal static unsafe void CGraph_SetPosX(CGraph* _This, double* dPosXTemp)
        {
            *(double*)_This = *dPosXTemp;
        }

        internal static unsafe double CGraph_GetPosX(CGraph* _This)
        {
            double result = *(double*)_This;
            return result;
        }

        /// <summary>
        /// The index is read as the int at the start of the object; CResultsForBuck_GetIndex reads
        /// its index the same way.
        /// </summary>
        internal static unsafe int CResultsForCombi_GetIndex(CResultsForCombi* _This)
        {
            int result = *(int*)_This;
            return result;
        }

        internal static unsafe CResultsForCombi* _CResultsForCombi_CtrCopy(CResultsForCombi* _This, CResultsForCombi* Res)
        {
            CResultsForCombi_Copy(_This, Res);
            CResultsForCombi* result = _This;
            return result;
        }

        internal static unsafe CResultsForBuck* _CResultsForBuck_CtrCopy(CResultsForBuck* _This, CResultsForBuck* Res)
        {
            CResultsForBuck_Copy(_This, Res);
            CResultsForBuck* result = _This;
            return result;
        }

        internal static unsafe int CResultsForBuck_GetIndex(CResultsForBuck* _This)
        {
            int result = *(int*)_This;
            return result;
        }

        /// <summary>
        /// CAlrilixResults is handled as a ResultsForBuckArray by its destroy, add, copy and count
        /// helpers. Each one casts the pointer and forwards, so the array must sit at the start of
        /// the object.
        /// </summary>
        internal static unsafe void CAlrilixResults_Dtr(CAlrilixResults* _This)
        {
            ResultsForBuckArray_Dtr((ResultsForBuckArray*)_This);
        }

        internal static unsafe CAlrilixResults* _CAlrilixResults_CtrCopy(CAlrilixResults* _This, CAlrilixResults* Res)
        {
            CAlrilixResults_Copy(_This, Res);
            CAlrilixResults* result = _This;
            return result;
        }

        internal static unsafe void CAlrilixResults_Add(CAlrilixResults* _This, CResultsForBuck* ResultsForBuck)
        {
            ResultsForBuckArray_Add((ResultsForBuckArray*)_This, ResultsForBuck);
        }

        internal static unsafe void CAlrilixResults_Copy(CAlrilixResults* _This, CAlrilixResults* Res)
        {
            ResultsForBuckArray_Copy((ResultsForBuckArray*)_This, (ResultsForBuckArray*)Res);
        }

        /// <summary>
        /// The array size is narrowed to int for the count.
        /// </summary>
        internal static unsafe int CAlrilixResults_GetCount(CAlrilixResults* _This)
        {
            int result = (int)ResultsForBuckArray_GetSize((ResultsForBuckArray*)_This);
            return result;
        }

        internal static unsafe void ResultArray_RemoveAll(ResultArray* _This)
        {
            // Resizing to zero elements empties the array, with -1 passed as the second argument.
            // Every RemoveAll helper below uses the same call on its own array type.
            ResultArray_SetSize(_This, 0L, -1L);
        }

        internal static unsafe void BriefResultArray_RemoveAll(BriefResultArray* _This)
        {
            BriefResultArray_SetSize(_This, 0L, -1L);
        }

        internal static unsafe void DetailResultArray_RemoveAll(DetailResultArray* _This)
        {
            DetailResultArray_SetSize(_This, 0L, -1L);
        }

        internal static unsafe void GraphArray_RemoveAll(GraphArray* _This)
        {
            GraphArray_SetSize(_This, 0L, -1L);
        }

        internal static unsafe void ValueArray_RemoveAll(ValueArray* _This)
        {
            ValueArray_SetSize(_This, 0L, -1L);
        }

        internal static unsafe void EntryArray_RemoveAll(EntryArray* _This)
        {
            EntryArray_SetSize(_This, 0L, -1L);
        }

        internal static unsafe void ResultsForBuckArray_RemoveAll(ResultsForBuckArray* _This)
        {
            ResultsForBuckArray_SetSize(_This, 0L, -1L);
        }

        /// <summary>
        /// Index of the graph at the given position, or -1 when there is none.
        /// </summary>
        internal static unsafe int GraphList_FindPosition(GraphList* _This, double dPosX)
        {
            // Linear scan where the first match wins; the size is re-read on each pass and each
            // element's first double is its position. A match is any value within 1e-07 in either
            // direction. Example: with 2.5 stored, asking for 2.50000005 returns that index but
            // 2.5000002 does not. If two entries lie within the tolerance, the lower index is
            // returned, and an empty list gives -1.
            for (int index = 0; index < GraphArray_GetSize((GraphArray*)_This); index++)
            {
                CGraph* graph = GraphArray_ElementAt((GraphArray*)_This, index);
                if (fabs(dPosX - *(double*)graph) <= 1e-07)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Index of the detailed result at the given position, or -1 when there is none.
        /// </summary>
        internal static unsafe int DetailResultList_FindPosition(DetailResultList* _This, double dPosX)
        {
            // Same tolerance search as GraphList_FindPosition, reading the position as the first
            // double of each detailed result.
            for (int index = 0; index < DetailResultArray_GetSize((DetailResultArray*)_This); index++)
            {
                DetailResult* detail = DetailResultArray_ElementAt((DetailResultArray*)_This, index);
                if (fabs(dPosX - *(double*)detail) <= 1e-07)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Index of the brief result at the given position, or -1 when there is none.
        /// </summary>
        internal static unsafe int BriefResultList_FindPosition(BriefResultList* _This, double dPosX)
        {
            // Same tolerance search again, reading the first double of each brief result as its
            // position.
            for (int index = 0; index < BriefResultArray_GetSize((BriefResultArray*)_This); index++)
            {
                BriefResult* brief = BriefResultArray_ElementAt((BriefResultArray*)_This, index);
                if (fabs(dPosX - *(double*)brief) <= 1e-07)
                {
                    return index;
                }
            }
            return -1;
        }

        internal static unsafe void* _BriefResult_Dtr(BriefResult* _This, uint A_0)
        {
            // The object is torn down through BriefResult_Dtr, and its storage is freed only when
            // the lowest flag bit is set.
            BriefResult_Dtr(_This);
            if ((A_0 & 1U) != 0U)
            {
                delete((void*)_This, 24UL);
            }
            void* result = (void*)_This;
            return result;
        }

        internal static unsafe void BriefResult_Dtr(BriefResult* _This)
        {
            // BriefResult's teardown is that of the ResultsBase at its start, so the base must
            // come first in its layout.
            ResultsBase_Dtr((ResultsBase*)_This);
        }

        internal static unsafe void* _DetailResult_Dtr(DetailResult* _This, uint A_0)
        {
            // Same deleting-destructor pattern, with the free size for a DetailResult.
            DetailResult_Dtr(_This);
            if ((A_0 & 1U) != 0U)
            {
                delete((void*)_This, 24UL);
            }
            void* result = (void*)_This;
            return result;
        }

        internal static unsafe void* _CGraph_Dtr(CGraph* _This, uint A_0)
        {
            // Same deleting-destructor pattern, with the free size for a CGraph.
            CGraph_Dtr(_This);
            if ((A_0 & 1U) != 0U)
            {
                delete((void*)_This, 168UL);
            }
            void* result = (void*)_This;
            return result;
        }

        internal static unsafe void* _CResultsForCombi_Dtr(CResultsForCombi* _This, uint A_0)
        {
            // Same deleting-destructor pattern, with the free size for a CResultsForCombi.
            CResultsForCombi_Dtr(_This);
            if ((A_0 & 1U) != 0U)
            {
                delete((void*)_This, 256UL);
            }
            void* result = (void*)_This;
            return result;
        }

        internal static unsafe void* _CResultsForBuck_Dtr(CResultsForBuck* _This, uint A_0)
        {
            // Same deleting-destructor pattern, with the free size for a CResultsForBuck.
            CResultsForBuck_Dtr(_This);
            if ((A_0 & 1U) != 0U)
            {
                delete((void*)_This, 56UL);
            }
            void* result = (void*)_This;
            return result;
        }

        internal static unsafe void _memmove_s(void* _S1, ulong _S1max, void* _S2, ulong _N)
        {
            // Sends the status of memmove_s through AfxCrtErrorCheck; the status is not returned
            // to the caller.
            Module1.AfxCrtErrorCheck(Module1.memmove_s(_S1, _S1max, _S2, _N));
        }

        /// <summary>
        /// Move a possibly overlapping block of memory.
        /// </summary>
        internal static unsafe int memmove_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
        {
            int num;
            // Unlike memcpy_s, no failing branch here clears the destination, so a rejected move
            // leaves it untouched.
            if (_SourceSize == 0UL)
            {
                num = 0;
            }
            else
            {
                int num2;
                if (_Destination != null)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                int num3 = num2;
                if (num3 == 0)
                {
                    *_errno() = 22;
                    _invalid_parameter_noinfo();
                    num = 22;
                }
                else
                {
                    int num4;
                    if (_Source != null)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }
                    int num5 = num4;
                    // A null source is checked before the size, so a null source with a small
                    // destination reports 22, not 34.
                    if (num5 == 0)
                    {
                        *_errno() = 22;
                        _invalid_parameter_noinfo();
                        num = 22;
                    }
                    else
                    {
                        int num6;
                        if (_DestinationSize >= _SourceSize)
                        {
                            num6 = 1;
                        }
                        else
                        {
                            num6 = 0;
                        }
                        int num7 = num6;
                        if (num7 == 0)
                        {
                            *_errno() = 34;
                            _invalid_parameter_noinfo();
                            num = 34;
                        }
                        else
                        {
                            // memmove allows the two blocks to overlap and copies as if through a
                            // temporary buffer.
                            memmove(_Destination, _Source, _SourceSize);
                            num = 0;
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Memory copy that clears the destination when the source is missing or too large.
        /// </summary>
        internal static unsafe int CheckedMemcpy(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
        {
            // Same outcomes as memcpy_s, written with early returns. An empty copy succeeds, a
            // null destination fails without touching memory, and the copy runs only with a source
            // and enough room.
            if (_SourceSize == 0UL)
            {
                return 0;
            }
            if (_Destination == null)
            {
                *_errno() = 22;
                _invalid_parameter_noinfo();
                return 22;
            }
            if (_Source != null && _DestinationSize >= _SourceSize)
            {
                memcpy(_Destination, _Source, _SourceSize);
                return 0;
            }

            // Every remaining case clears the whole destination before reporting. Example: a
            // 4-byte destination and a 10-byte source clear 4 bytes and return 34.
            memset(_Destination, 0, _DestinationSize);
            if (_Source == null)
            {
                *_errno() = 22;
                _invalid_parameter_noinfo();
                return 22;
            }
            if (_DestinationSize < _SourceSize)
            {
                *_errno() = 34;
                _invalid_parameter_noinfo();
                return 34;
            }
            return 22;
        }

        /// <summary>
        /// Passes the interface through the IUnknown overload, which returns it unchanged, then
        /// hands back the typed pointer.
        /// </summary>
        internal static unsafe IEP_VelviNixData* WrapNative(IEP_VelviNixData* p)
        {
            WrapNative((IUnknown*)p);
            return p;
        }

        internal static unsafe IEP_VelviNixDataTemp* WrapNative(IEP_VelviNixDataTemp* p)
        {
            WrapNative((IUnknown*)p);
            return p;
        }

        /// <summary>
        /// Returns 0 only when creating an Input.Model throws FileNotFoundException; success and
        /// any other exception both give 1. The created model is not kept or returned, and _This is
        /// not read.
        /// </summary>
        internal static unsafe int InterpretCBP(CEP_VelviNixData* _This)
        {
            Input.Model model = null;
            try
            {
                model = new Input.Model();
            }
            catch (FileNotFoundException ex)
            {
                _ = ex.Message;
                return 0;
            }
            catch (Exception ex)
            {
                _ = ex.Message;
            }
            return 1;
        }

        /// <summary>
        /// Wraps InterpretCBP with the same mapping, so a FileNotFoundException escaping it gives 0
        /// and any other exception gives 1.
        /// </summary>
        internal static unsafe int InterpretCBPs(CEP_VelviNixData* _This)
        {
            int result;
            try
            {
                result = InterpretCBP(_This);
            }
            catch (FileNotFoundException ex)
            {
                _ = ex.Message;
                result = 0;
            }
            catch (Exception ex)
            {
                _ = ex.Message;
                result = 1;
            }
            return result;
        }

        internal static unsafe void* _ALRILIXMaterial_Dtr(ALRILIXMaterial* _This, uint A_0)
        {
            // Same deleting-destructor pattern, with the free size for an ALRILIXMaterial.
            ALRILIXMaterial_Dtr(_This);
            if ((A_0 & 1U) != 0U)
            {
                delete((void*)_This, 56UL);
            }
            void* result = (void*)_This;
            return result;
        }

        /// <summary>
        /// Placement form for the second tag type: like the first, it returns _Where and allocates
        /// nothing.
        /// </summary>
        internal static unsafe void* @new(ulong __unnamed000, void* _Where, __clr_placement_new_t_1 __unnamed002)
        {
            void* result = _Where;
            return result;
        }

        /// <summary>
        /// Identity wrapper: the pointer is returned as is, with no reference counting.
        /// </summary>
        internal static unsafe IUnknown* WrapNative(IUnknown* p)
        {
            return p;
        }

        /// <summary>
        /// Copy characters from one buffer to another.
        /// </summary>
        internal static unsafe int wmemcpy_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
        {
            // Wide-character version of memcpy_s. Sizes count chars, so byte counts are multiplied
            // by sizeof(char), which is 2 in C#. Example: _DestinationSize 10 and _SourceSize 4
            // copy 8 bytes.
            int num;
            if (_SourceSize == 0UL)
            {
                num = 0;
            }
            else
            {
                int num2;
                if (_Destination != null)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                int num3 = num2;
                if (num3 == 0)
                {
                    *_errno() = 22;
                    _invalid_parameter_noinfo();
                    num = 22;
                }
                else if (_Source == null || _DestinationSize < _SourceSize)
                {
                    // Clears all _DestinationSize chars, that is twice as many bytes, before the
                    // error is reported.
                    memset(_Destination, 0, _DestinationSize * (ulong)sizeof(char));
                    int num4;
                    if (_Source != null)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = 0;
                    }
                    int num5 = num4;
                    if (num5 == 0)
                    {
                        *_errno() = 22;
                        _invalid_parameter_noinfo();
                        num = 22;
                    }
                    else
                    {
                        int num6;
                        if (_DestinationSize >= _SourceSize)
                        {
                            num6 = 1;
                        }
                        else
                        {
                            num6 = 0;
                        }
                        int num7 = num6;
                        if (num7 == 0)
                        {
                            *_errno() = 34;
                            _invalid_parameter_noinfo();
                            num = 34;
                        }
                        else
                        {
                            num = 22;
                        }
                    }
                }
                else
                {
                    memcpy(_Destination, _Source, _SourceSize * (ulong)sizeof(char));
                    num = 0;
                }
            }
            return num;
        }

        internal static unsafe InternalForces* _InternalForces_CtrCopy(InternalForces* _This)
        {
            // Takes only the target, so its contents come entirely from the Init call, and the
            // pointer is returned. The five helpers below follow the same shape for their own
            // types.
            _InternalForces_CtrCopyInit(_This);
            InternalForces* result = _This;
            return result;
        }

        internal static unsafe RestraintData* _RestraintData_CtrCopy(RestraintData* _This)
        {
            _RestraintData_CtrCopyInit(_This);
            RestraintData* result = _This;
            return result;
        }

        internal static unsafe BucklingSegmentData* _BucklingSegmentData_CtrCopy(BucklingSegmentData* _This)
        {
            _BucklingSegmentData_CtrCopyInit(_This);
            BucklingSegmentData* result = _This;
            return result;
        }

        internal static unsafe CrossSectionDimension* _CrossSectionDimension_CtrCopy(CrossSectionDimension* _This)
        {
            _CrossSectionDimension_CtrCopyInit(_This);
            CrossSectionDimension* result = _This;
            return result;
        }

        internal static unsafe _DesignParam* __DesignParam_CtrCopy(_DesignParam* _This)
        {
            __DesignParam_CtrCopyInit(_This);
            _DesignParam* result = _This;
            return result;
        }

        internal static unsafe tTimeTemp* _tTimeTemp_CtrCopy(tTimeTemp* _This)
        {
            _tTimeTemp_CtrCopyInit(_This);
            tTimeTemp* result = _This;
            return result;
        }

        internal static unsafe void _AlrilixCombination_Dtr(AlrilixCombination* _This)
        {
            // AlrilixCombination is torn down as the CString at its start.
            CString_Dtr((ATL.CString*)_This);
        }

        /// <summary>
        /// Create the design geometry for a member; only straight members get one.
        /// </summary>
        internal static unsafe Input.Geometry CreateGeometry(CAlrilixCcdDataXchanger* _This, CMember1D* Member1d)
        {
            Input.Line cADSLine = null;
            Input.Geometry function = null;
            // Only the default line type, the enum's zero value, yields geometry: a new Input.Line
            // with the default geometry type. Any other line type returns null, so callers must
            // cope with a missing geometry.
            eLineType lineType = Member1D_GetLineType(Member1d);
            if (lineType == default(eLineType))
            {
                cADSLine = new Input.Line();
                cADSLine.GeometryType = default(GeometryType);
                function = cADSLine;
            }
            return function;
        }

        /// <summary>
        /// Create a single full-length profile segment named after the member's cross-section.
        /// </summary>
        internal static unsafe Input.ProfileSegment CreateProfileSegment(CAlrilixCcdDataXchanger* _This, CMember1D* Member1D)
        {
            Input.ProfileSegment oSeg = new Input.ProfileSegment();
            // The cross-section value is a double and becomes the section name through ToString,
            // which follows the current culture's number format.
            double crossSection = Member1D_GetCrossSection(Member1D);

            // A single segment covers the whole member, with the same section name at both ends
            // and default segment type and alignment.
            oSeg.RelativeLength = 1.0;
            oSeg.SegmentType = default(ProfileSegmentType);
            oSeg.SectionInfoEndName = crossSection.ToString();
            oSeg.SectionInfoStartName = oSeg.SectionInfoEndName;
            oSeg.Alignment = default(ProfileAlignment);
            return oSeg;
        }

        /// <summary>
        /// Get the steel grade from a given string?
        /// </summary>
        internal static unsafe GeoSte GetSteelGrade(CAlrilixCcdDataXchanger* _This, string grade)
        {
            // Anything other than the five listed grades falls back to SteelGradeNotRequired.
            GeoSte function = GeoSte.SteelGradeNotRequired;
            // The character at index 1 is dropped and the text upper-cased before matching, so
            // "s-355" becomes "S355". A string shorter than two characters makes Remove throw
            // ArgumentOutOfRangeException.
            grade = grade.Remove(1, 1);
            grade = grade.ToUpper();

            if (String.Compare(grade, "S275") == 0 ||
                String.Compare(grade, "S355") == 0 ||
                String.Compare(grade, "S460") == 0 ||
                String.Compare(grade, "S235") == 0 ||
                String.Compare(grade, "S420") == 0)
            {
                // Only a listed grade reaches Enum.Parse, which looks up the enum member of the
                // same name, so the enum must define each of these names.
                function = (GeoSte)Enum.Parse(typeof(GeoSte), grade);
            }

            return function;
        }

        /// <summary>
        /// Get the concrete grade from a given string?
        /// </summary>
        internal static unsafe GeoCon GetConcreteGrade(CAlrilixCcdDataXchanger* _This, string grade)
        {
            // Any grade outside the seven listed falls back to NoConcreteRequired.
            GeoCon function = GeoCon.NoConcreteRequired;
            // Upper-casing lets "c30/37" match. Unlike GetSteelGrade, no character is removed
            // here, so the slash must be present in the input.
            grade = grade.ToUpper();

            string sGrade;
            if (String.Compare(grade, "C20/25") == 0 ||
                String.Compare(grade, "C25/30") == 0 ||
                String.Compare(grade, "C30/37") == 0 ||
                String.Compare(grade, "C35/45") == 0 ||
                String.Compare(grade, "C40/50") == 0 ||
                String.Compare(grade, "C45/55") == 0 ||
                String.Compare(grade, "C50/60") == 0)
            {
                // The slash becomes an underscore before parsing, so "C30/37" parses as the member
                // C30_37.
                sGrade = grade.Replace("/", "_");
                function = (GeoCon)Enum.Parse(typeof(GeoCon), sGrade);
            }

            return function;
        }

        /// <summary>
        /// Get the text describing a given fire period.
        /// </summary>
        internal static unsafe string GetFirePeriodText(CAlrilixCcdDataXchanger* _This, FirePeriod firePeriod)
        {
            // Each of the four periods maps to its own language-string entry; any other period
            // leaves the result null.
            string function = null;
            function = null;
            if (firePeriod == FirePeriod.R30)
            {
                function = GetLanguageString(_This, 1457);
            }
            else if (firePeriod == FirePeriod.R60)
            {
                function = GetLanguageString(_This, 1458);
            }
            else if (firePeriod == FirePeriod.R90)
            {
                function = GetLanguageString(_This, 1459);
            }
            else if (firePeriod == FirePeriod.R120)
            {
                function = GetLanguageString(_This, 1460);
            }
            return function;
        }

        internal static unsafe void SwapSectionToCResultsForBuck(CAlrilixCcdDataXchanger* _This, Output.ModelSummaryResults modelSumRes, CBucklingSystem* BuckSys, eTypeCheck typeCheck)
        {
            Output.DesignMemberSummaryResults res = null;
            // Passes every member summary in the dictionary to the per-member overload, with the
            // same buckling system and check type. Dictionary enumeration order is not defined, so
            // members are handled in no guaranteed order.
            Dictionary<string, Output.DesignMemberSummaryResults>.ValueCollection.Enumerator enumerator = modelSumRes.DesignMemberResultsList.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                res = enumerator.Current;
                SwapSectionToCResultsForBuck(_This, res, BuckSys, typeCheck);
            }
        }

        internal static unsafe void SwapSectionToCResultsForBucks(CAlrilixCcdDataXchanger* _This, Output.ModelDetailedResults ModelDetRes, System.Text.StringBuilder sIpFile, CBucklingSystem* BuckSys, eTypeCheck typeCheck)
        {
            Output.DesignMemberDetailedResults res = null;
            // Same fan-out over detailed member results, with the same StringBuilder passed to
            // each per-member call.
            Dictionary<string, Output.DesignMemberDetailedResults>.ValueCollection.Enumerator enumerator = ModelDetRes.DesignMemberResultsList.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                res = enumerator.Current;
                SwapSectionToCResultsForBucks(_This, res, sIpFile, BuckSys, typeCheck);
            }
        }

        internal static unsafe Output.CompColFireSliceResults GetBuilupFireSlice(CAlrilixCcdDataXchanger* _This, Output.UltimateDesignResults ultDesRes, double dSlicePos)
        {
            Output.CompColFireSliceResults function;
            Output.FireSegmentResults fSegment = null;
            function = null;
            Output.CompColFireSliceResults fSlice;
            Output.SegmentSliceResults currentSlice;
            Output.RestraintSegmentResults currentSegment = null;
            currentSlice = null;
            fSegment = null;
            fSlice = null;
            // A null ultDesRes, no built-up fire segment, or no matching slice all give null.
            if (ultDesRes != null)
            {
                double current;
                List<Output.FireSegmentResults>.Enumerator res = ultDesRes.FireSegmentResultsList.GetEnumerator();
                while (res.MoveNext())
                {
                    currentSegment = res.Current;
                    // The as-casts skip entries of other types instead of throwing.
                    fSegment = currentSegment as Output.FireSegmentResults;
                    if (fSegment != null && fSegment.SegmentType == RestraintSegmentType.Builtup)
                    {

                        IEnumerator<Output.SegmentSliceResults> enumerator = fSegment.SegmentSliceResultsList.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            currentSlice = enumerator.Current;
                            fSlice = currentSlice as Output.CompColFireSliceResults;
                            if (fSlice != null)
                            {
                                current = fSlice.SlicePosition;
                                // Double.Equals needs an exact match, unlike the 1e-07 tolerance
                                // in the FindPosition helpers. A computed 0.1 + 0.2
                                // (0.30000000000000004) will not find a slice stored at 0.3. The
                                // first exact match across all built-up segments is returned.
                                if (current.Equals(dSlicePos))
                                    return fSlice;
                            }
                        }
                    }
                }
            }
            return function;
        }

        internal static unsafe Output.CompColFireSliceResults GetElementFireSlice(CAlrilixCcdDataXchanger* _This, Output.UltimateDesignResults ultDesRes, double dSlicePos)
        {
            Output.CompColFireSliceResults function;
            Output.FireSegmentResults fSegment = null;
            function = null;
            Output.CompColFireSliceResults fSlice;
            Output.SegmentSliceResults currentSlice;
            Output.RestraintSegmentResults currentSegment = null;
            currentSlice = null;
            fSegment = null;
            fSlice = null;
            if (ultDesRes != null)
            {
                double current;
                List<Output.FireSegmentResults>.Enumerator res = ultDesRes.FireSegmentResultsList.GetEnumerator();
                while (res.MoveNext())
                {
                    currentSegment = res.Current;
                    fSegment = currentSegment as Output.FireSegmentResults;
                    // Same search as GetBuilupFireSlice, but only over rolled fire segments.
                    if (fSegment != null && fSegment.SegmentType == RestraintSegmentType.Rolled)
                    {
                       
                        IEnumerator<Output.SegmentSliceResults> enumerator = fSegment.SegmentSliceResultsList.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            currentSlice = enumerator.Current;
                            fSlice = currentSlice as Output.CompColFireSliceResults;
                            if (fSlice != null)
                            {
                                current = fSlice.SlicePosition;
                                // Exact equality again, so the requested position must match the
                                // stored slice position bit for bit.
                                if (current.Equals(dSlicePos))
                                    return fSlice;
                            }
                        }
                    }
                }
            }
            return function;
        }

        internal static unsafe Output.CompColStabilitySliceResults GetElementStabilitySlice(CAlrilixCcdDataXchanger* _This, Output.UltimateDesignResults ultDesRes, double dSlicePos)
        {
            Output.CompColStabilitySliceResults function;
            Output.CompColStabilitySegmentResults compColSegment = null;
            function = null;
            Output.CompColStabilitySliceResults compColSlice;
            Output.SegmentSliceResults currentSlice;
            Output.RestraintSegmentResults currentSegment = null;
            currentSlice = null;
            compColSegment = null;
            compColSlice = null;
            if (ultDesRes != null)
            {
                double current;
                // Searches the ordinary segment list, not the fire list, for built-up stability
                // segments.
                List<Output.RestraintSegmentResults>.Enumerator res = ultDesRes.SegmentResultsList.GetEnumerator();
                while (res.MoveNext())
                {
                    currentSegment = res.Current;
                    // Segments that are not stability results become null here and are skipped.
                    compColSegment = currentSegment as Output.CompColStabilitySegmentResults;
                    if (compColSegment != null && compColSegment.SegmentType == RestraintSegmentType.Builtup)
                    {
                        IEnumerator<Output.SegmentSliceResults> enumerator = compColSegment.SegmentSliceResultsList.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            currentSlice = enumerator.Current;
                            compColSlice = currentSlice as Output.CompColStabilitySliceResults;
                            if (compColSlice != null)
                            {
                                current = compColSlice.SlicePosition;
                                // The first stability slice at exactly dSlicePos is returned; if
                                // there is none, the result is null.
                                if (current.Equals(dSlicePos))
                                    return compColSlice;
                            }
                        }
                    }
                }
            }
            return function;
        }

    }
}
