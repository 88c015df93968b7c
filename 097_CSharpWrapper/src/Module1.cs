/*
 * Static helpers that connect managed view-model code with native structures reached through raw
 * pointers. Many members are array allocators that share one pattern: pass a count whose byte size
 * would not fit in 64 bits to cxv, return null for a zero size, and send requests of 4096 bytes or
 * more to cxo and smaller ones to @new. Release and destroy helpers read the first 8 bytes of a
 * native slot as a pointer or handle and hand it on, several of them skipping a zero value.
 * GCHandle helpers turn that slot into managed view models, and the Free variants zero it
 * afterwards. The rest map model flags, parse digits, search memory, count wide characters and
 * return fixed error codes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using MelnoVex;
using MelnoVex.Results;
using IxveTix;
using DCEWrapper;
using msclr;
using NativeLayouts;
using NativeLayouts.filesystem;
using nonconformity;
using numericalModel;
using results;
using setup;
using stressStrainDiagram;

internal partial class Module1
{
	/// <summary>
	/// Chooses the concrete model type from flags tested in a fixed order. The creep flag is
	/// checked first, so a value that gae accepts for both flags maps to SLSConstantCreepParameter.
	/// Only when neither flag is accepted does the result fall through to TimeDependentCreep.
	/// </summary>
	internal static EConcreteModelType ToConcreteModelType(eModelType modelType)
	{
		EConcreteModelType eConcreteModelType;
		// Evaluated before the quasi-permanent check, so this flag takes precedence when both
		// apply.
		if (gae(modelType, eModelType.TimePeriodBehaviourIsConsiderCreep))
		{
			eConcreteModelType = EConcreteModelType.SLSConstantCreepParameter;
		}
		else
		{
			EConcreteModelType eConcreteModelType2;
			if (gae(modelType, eModelType.TimePeriodBehaviourIsQuasiPermanentLoadsOnly))
			{
				eConcreteModelType2 = EConcreteModelType.ULSConstantCreepParameter;
			}
			else
			{
				eConcreteModelType2 = EConcreteModelType.TimeDependentCreep;
			}
			eConcreteModelType = eConcreteModelType2;
		}
		return eConcreteModelType;
	}

	internal unsafe static void ReleaseEoStorage(eo* _Left)
	{
		cuj((ulong*)_Left);
	}

	internal unsafe static void ReleaseFvStorage(fv* _Left)
	{
		// The first 8 bytes of the slot are read as an address; zero means there is nothing to
		// hand to cuf.
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0)
		{
			cuf(num);
		}
	}

	internal unsafe static void ReleaseGdStorage(gd* _Left)
	{
		// Same zero guard as ReleaseFvStorage, but a non-zero value goes to cuj instead of cuf.
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0)
		{
			cuj(num);
		}
	}

	internal unsafe static void CopyInternalForces(InternalForces* _Obj, InternalForces* _Right)
	{
		fzx(_Obj, _Right);
	}

	/// <summary>
	/// Has no body, so calling it leaves the slot and anything it points to untouched.
	/// </summary>
	internal unsafe static void ReleaseGlSlot(NativeBlock24Slot2* _Left)
	{
	}

	internal unsafe static void ReleaseGkSlot(NativeBlock24Slot10* _Left)
	{
	}

	internal unsafe static ulong* AllocateUlongArray(fo* _Al, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			cxv();
		}
		ulong num = _Count * 8;
		void* result;
		// A zero count yields a null pointer, so callers must not dereference the result for empty
		// arrays.
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (ulong*)result;
	}

	internal unsafe static double* AllocateDoubleArray(fq* _Al, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			cxv();
		}
		ulong num = _Count * 8;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (double*)result;
	}

	internal unsafe static results.TendonStressDiagramExtremeDiagram* AllocateTendonStressExtremeArray(fg* _Al, ulong _Count)
	{
		if (_Count > 576460752303423487uL)
		{
			cxv();
		}
		ulong num = _Count * 32;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (results.TendonStressDiagramExtremeDiagram*)result;
	}

	/// <summary>
	/// Same pattern with 56-byte records; 329406144173384850 is the 64-bit byte limit divided by
	/// 56, rounded down. Example: 74 records need 4144 bytes, which reaches the 4096 threshold and
	/// goes to cxo.
	/// </summary>
	internal unsafe static fi* AllocateRecordArray56(fh* _Al, ulong _Count)
	{
		if (_Count > 329406144173384850uL)
		{
			cxv();
		}
		ulong num = _Count * 56;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (fi*)result;
	}

	/// <summary>
	/// Same pattern with 48-byte elements; the limit is the 64-bit byte range divided by 48,
	/// rounded down.
	/// </summary>
	internal unsafe static results.StrainStressResult* AllocateStrainStressResults(fk* _Al, ulong _Count)
	{
		if (_Count > 384307168202282325uL)
		{
			cxv();
		}
		ulong num = _Count * 48;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (results.StrainStressResult*)result;
	}

	internal unsafe static results.UnbondedTendonStressData* AllocateUnbondedTendonStressData(fl* _Al, ulong _Count)
	{
		if (_Count > 576460752303423487uL)
		{
			cxv();
		}
		ulong num = _Count * 32;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (results.UnbondedTendonStressData*)result;
	}

	internal unsafe static numericalModel.LoadCaseData* AllocateLoadCaseDataArray(fm* _Al, ulong _Count)
	{
		if (_Count > 384307168202282325uL)
		{
			cxv();
		}
		ulong num = _Count * 48;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (numericalModel.LoadCaseData*)result;
	}

	/// <summary>
	/// Same pattern with 16-byte points; 1152921504606846975 is the largest count whose size times
	/// 16 fits in a ulong. Example: 256 points need exactly 4096 bytes and go to cxo.
	/// </summary>
	internal unsafe static results.TendonStressDiagramPoint* AllocateTendonStressPoints(gt* _Al, ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			cxv();
		}
		ulong num = _Count * 16;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (results.TendonStressDiagramPoint*)result;
	}

	internal unsafe static sbyte* AllocateTemporaryBytes(fs* _Al, ulong* _Capacity)
	{
		*(long*)_Capacity += 1L;
		ulong num = (ulong)(*(long*)_Capacity);
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		*(long*)_Capacity += -1L;
		return (sbyte*)result;
	}

	internal unsafe static void ReleaseIkBxty(ik._Bxty* _Left)
	{
	}

	internal unsafe static void ReleaseIjSlot(ij* _Left)
	{
	}

	internal unsafe static void ReleaseImBxty(im._Bxty* _Left)
	{
	}

	internal unsafe static void ReleaseIlSlot(il* _Left)
	{
	}

	/// <summary>
	/// Allocates 2-byte chars. Any count up to long.MaxValue keeps count times 2 within a ulong, so
	/// only larger counts go to cxv. Example: 2048 chars need 4096 bytes and go to cxo.
	/// </summary>
	internal unsafe static char* AllocateCharBuffer(fr* _Al, ulong _Count)
	{
		if (_Count > long.MaxValue)
		{
			cxv();
		}
		ulong num = _Count * 2;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (char*)result;
	}

	/// <summary>
	/// Like AllocateTemporaryBytes but in chars: the capacity is raised by one for the call to
	/// AllocateCharBuffer and then restored. Example: capacity 10 requests 11 chars, that is 22
	/// bytes.
	/// </summary>
	internal unsafe static char* AllocateCharBufferProbe(fr* _Al, ulong* _Capacity)
	{
		*(long*)_Capacity += 1L;
		ulong num = (ulong)(*(long*)_Capacity);
		char* result = (char*)AllocateCharBuffer(_Al, num);
		*(long*)_Capacity += -1L;
		return result;
	}

	internal unsafe static void DestroyOutlineItemWrapper(DCEWrapper.j.__l2.OutlineItemHolder* _Left)
	{
		gat((OutlineItem*)_Left);
	}

	/// <summary>
	/// Only materialVM is passed on to czc; _This, diagramPoints and diagram are not read.
	/// </summary>
	internal unsafe static void ReleaseAashtoVmCreator(CrossSectionVMCreatorAASHTO* _This, jo* materialVM, List<Point2D> diagramPoints, StressStrainDiagram* diagram)
	{
		czc(materialVM);
	}

	internal unsafe static void ReleaseJkBuffer(jk* _Left)
	{
		czs((LoggerWriter*)_Left);
	}

	internal unsafe static void ReleaseJcBuffer(jc* _Left)
	{
		czv((_Ref_count_obj*)_Left);
	}

	/// <summary>
	/// Copies only the first 8 bytes of the source into the first 8 bytes of _This and returns
	/// _This for chaining.
	/// </summary>
	internal unsafe static NativeHandle8Slot67* CopyIpFromEl(el* _Source, NativeHandle8Slot67* _This)
	{
		*(long*)_This = *(long*)_Source;
		return _This;
	}

	[SecuritySafeCritical]
	internal unsafe static BaseMaterialVm GetMaterialVmFromHandle(ProviderHandle* _Left)
	{
		// The slot's first 8 bytes hold a GCHandle stored as a pointer-sized integer; converting
		// it back and reading Target yields the managed object, and the cast throws if the target
		// is not a BaseMaterialVm.
		IntPtr intPtr = new IntPtr(*(long*)_Left);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (BaseMaterialVm)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeMaterialVmHandle(ProviderHandle* _This)
	{
		IntPtr intPtr = new IntPtr(*(long*)_This);
		GCHandle gCHandle = (GCHandle)intPtr;
		// The handle must have been allocated and not yet freed; afterwards the slot is zeroed so
		// later code finds no handle in it.
		gCHandle.Free();
		*(long*)_This = 0L;
	}

	/// <summary>
	/// Stores _Parg in the first 8 bytes of _This; the container pointer is accepted but not used.
	/// </summary>
	internal unsafe static NativeHandle8Slot56* SetIzPointer(NativeHandle8Slot56* _This, jh* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	internal unsafe static NativeHandle8Slot58* SetJyPointer(NativeHandle8Slot58* _This, jg* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	[SecuritySafeCritical]
	internal unsafe static ReinforcedCrossSectionVM GetReinforcedCrossSectionVmFromHandle(ResultHandle* _Left)
	{
		IntPtr intPtr = new IntPtr(*(long*)_Left);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (ReinforcedCrossSectionVM)gCHandle.Target;
	}

	internal unsafe static NativeHandle8Slot37* SetKaOpeningPointer(NativeHandle8Slot37* _This, OpeningItem* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	internal unsafe static NativeHandle8Slot39* SetDsOutlinePointer(NativeHandle8Slot39* _This, OutlineItem* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	internal unsafe static void DeallocateJhRange(jh* _First, jh* _Last, jp* _Al)
	{
	}

	/// <summary>
	/// Same allocation pattern with 24-byte elements; 768614336404564650 is the 64-bit byte limit
	/// divided by 24, rounded down.
	/// </summary>
	internal unsafe static jh* AllocateJhArray(jp* _Al, ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			cxv();
		}
		ulong num = _Count * 24;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (jh*)result;
	}

	internal unsafe static void ReleaseKhSlot(NativeBlock24Slot24* _Left)
	{
	}

	internal unsafe static void ReleaseKgSlot(NativeBlock24Slot18* _Left)
	{
	}

	internal unsafe static jf* AllocateJfArray(jt* _Al, ulong _Count)
	{
		if (_Count > 576460752303423487uL)
		{
			cxv();
		}
		ulong num = _Count * 32;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (jf*)result;
	}

	/// <summary>
	/// Same pattern with 40-byte elements; the count limit is the 64-bit byte range divided by 40,
	/// rounded down.
	/// </summary>
	internal unsafe static je* AllocateJeArray(jv* _Al, ulong _Count)
	{
		if (_Count > 461168601842738790uL)
		{
			cxv();
		}
		ulong num = _Count * 40;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (je*)result;
	}

	internal unsafe static jg* AllocateJgArray(jq* _Al, ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			cxv();
		}
		ulong num = _Count * 16;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (jg*)result;
	}

	/// <summary>
	/// Delegates the copy to jzx, viewing both objects as jd, and returns the destination.
	/// </summary>
	internal unsafe static jj* CopyConstructJj(jj* _This, jj* _Other)
	{
		jzx((jd*)_This, (jd*)_Other);
		return _This;
	}

	/// <summary>
	/// Writes 0.0 into the first 8 bytes only; any other fields of the kk value are left as they
	/// were.
	/// </summary>
	internal unsafe static kk* ZeroKkValue(kk* _This)
	{
		*(double*)_This = 0.0;
		return _This;
	}

	internal unsafe static void @delete(void* _Ptr, void* _Ptr2, i.__clr_placement_new_t _Placement)
	{
	}

	/// <summary>
	/// Like ReleaseAashtoVmCreator, only materialVM reaches czc.
	/// </summary>
	internal unsafe static void ReleaseEcVmCreator(CrossSectionVMCreatorEC* _This, jo* materialVM, List<Point2D> diagramPoints, StressStrainDiagram* diagram)
	{
		czc(materialVM);
	}

	internal unsafe static void ReleaseEc23VmCreator(CrossSectionVMCreatorEC23* _This, jo* materialVM, List<Point2D> diagramPoints, StressStrainDiagram* diagram)
	{
		czc(materialVM);
	}

	/// <summary>
	/// Returns NOT_COMPUTED for any wrapper; no check is run.
	/// </summary>
	internal unsafe static DesignCheckBase.EError GetAashtoDesignCheckError(DesignCheckWrapperAASHTO* _This)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	/// <summary>
	/// Both term flags are ignored; the result is NOT_COMPUTED whatever they hold.
	/// </summary>
	internal unsafe static DesignCheckBase.EError RunAashtoTermCheck(DesignCheckWrapperAASHTO* _This, [MarshalAs(UnmanagedType.U1)] bool shortTerm, [MarshalAs(UnmanagedType.U1)] bool longTerm)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	internal unsafe static DesignCheckBase.EError RunAashtoCheck(DesignCheckWrapperAASHTO* _This)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	internal unsafe static DesignCheckBase.EError RunAashtoMomentCheck(DesignCheckWrapperAASHTO* _This, [MarshalAs(UnmanagedType.U1)] bool momentResultant)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	/// <summary>
	/// Returns NOT_COMPUTED for every combination of the term flags.
	/// </summary>
	internal unsafe static DesignCheckBase.EError RunEcTermCheck(DesignCheckWrapperEC* _This, [MarshalAs(UnmanagedType.U1)] bool shortTerm, [MarshalAs(UnmanagedType.U1)] bool longTerm)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	internal unsafe static DesignCheckBase.EError RunEcCheck(DesignCheckWrapperEC* _This)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	internal unsafe static DesignCheckBase.EError RunEcMomentCheck(DesignCheckWrapperEC* _This, [MarshalAs(UnmanagedType.U1)] bool momentResultant)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	internal unsafe static DesignCheckBase.EError RunEc23Check(DesignCheckWrapperEC23* _This)
	{
		return DesignCheckBase.EError.NOT_COMPUTED;
	}

	internal unsafe static void ReleaseSimpleEc23Check(DesignCheckSimpleWrapperEC23* _This)
	{
	}

	internal unsafe static DesignCheckBase.IResults* GetSimpleResults(SimpleHosterCalculator* _This)
	{
		// Reads the wrapped pointer from the first 8 bytes and hands it to dfy, whose result is
		// returned unchanged.
		return dfy(*(long*)_This);
	}

	/// <summary>
	/// Transfers ownership of the wrapped pointer from _Right to _This. _Right is cleared before
	/// _This is overwritten, which makes self-move work: with both the same, the slot is zeroed,
	/// ptr2 reads zero, the original pointer is written back and nothing is deleted. A previous
	/// object held by _This is released and then deleted as a 32-byte block.
	/// </summary>
	internal unsafe static mb* MoveAssignSimpleWrapper(mb* _This, mb* _Right)
	{
		DesignCheckSimpleWrapperEC23* ptr2;
		DesignCheckSimpleWrapperEC23* ptr3 = (DesignCheckSimpleWrapperEC23*)(*(long*)_Right);
		*(long*)_Right = 0L;
		ptr2 = (DesignCheckSimpleWrapperEC23*)(*(long*)_This);
		*(long*)_This = (long)ptr3;
		if (ptr2 != null)
		{
			ptr3 = ptr2;
			// Release runs before delete so the object's own cleanup happens while its memory is
			// still allocated.
			ReleaseSimpleEc23Check(ptr3);
			@delete(ptr3, 32uL);
		}
		return _This;
	}

	/// <summary>
	/// Releases and deletes the held object but does not zero the slot, so the wrapper must not be
	/// used again afterwards.
	/// </summary>
	internal unsafe static void DestroySimpleWrapper(mb* _This)
	{
		DesignCheckSimpleWrapperEC23* ptr;
		ulong num = (ulong)(*(long*)_This);
		if (num != 0)
		{
			ptr = (DesignCheckSimpleWrapperEC23*)num;
			ReleaseSimpleEc23Check(ptr);
			@delete(ptr, 32uL);
		}
	}

	internal unsafe static void ReleaseMkHandle(mk* _Left)
	{
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0)
		{
			cxi(num);
		}
	}

	/// <summary>
	/// Allocates an array of 8-byte interface pointers with the usual size limit and 4096-byte
	/// split.
	/// </summary>
	internal unsafe static DesignCheckBase.IResults** AllocateResultInterfacePointers(mf* _Al, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			cxv();
		}
		ulong num = _Count * 8;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (DesignCheckBase.IResults**)result;
	}

	internal unsafe static cf* SetCfStringPointer(cf* _This, sbyte* _Parg, _Container_base0* _Pstring)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	/// <summary>
	/// memmove is used rather than a plain copy, so the source and destination ranges may overlap.
	/// </summary>
	internal unsafe static sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		memmove(_First1, _First2, _Count);
		return _First1;
	}

	internal unsafe static void ReleaseSystemErrorCategory(_System_error_category* _Left)
	{
	}

	internal unsafe static void FreeSystemErrorMessage(_System_error_message* _Left)
	{
		// The first 8 bytes hold the message buffer handed back to the standard library for
		// deallocation.
		__std_system_error_deallocate_message(*(long*)_Left);
	}

	internal unsafe static void ReleaseGenericErrorCategory(_Generic_error_category* _Left)
	{
	}

	internal unsafe static void CloseFindFileHandle(NativeLayouts.filesystem._Find_file_handle* _Left)
	{
		// Reads the first 8 bytes as a directory handle and closes it through the standard
		// filesystem call.
		__std_fs_directory_iterator_close((__std_fs_dir_handle)(*(long*)_Left));
	}

	internal unsafe static void DestroyDirectoryIterator(directory_iterator* _Left)
	{
		// Both directory-iterator types are destroyed through the same dlk routine, viewed as lx.
		dlk((lx*)_Left);
	}

	internal unsafe static void DestroyLwDirectoryIterator(lw* _Left)
	{
		dlk((lx*)_Left);
	}

	internal unsafe static void InitDirEnumImpl(_Dir_enum_impl* _This, _Dir_enum_impl._Creator* _Creator, directory_options* _Options)
	{
		// Passes the options by value, so dks receives a copy of the caller's directory_options.
		dks(_This, _Creator, *_Options);
	}

	internal unsafe static void* GetRefCountTypeInfo(_Ref_count_base* _This, type_info* _Type)
	{
		// Returns null for any requested type, so no deleter or stored object is exposed through
		// this lookup.
		return null;
	}

	internal unsafe static void ReleaseRefCountBase(_Ref_count_base* _This)
	{
	}

	/// <summary>
	/// _Count is in chars, so the byte count is doubled: 5 chars move 10 bytes, overlap allowed.
	/// </summary>
	internal unsafe static char* MoveChars(char* _First1, char* _First2, ulong _Count)
	{
		memmove(_First1, _First2, _Count * 2);
		return _First1;
	}

	/// <summary>
	/// Assigns _Right into _This by running cxi on the target and then diz from the source.
	/// </summary>
	internal unsafe static dy* AssignDy(dy* _This, dy* _Right)
	{
		// Without this identity check, cxi would run on the source before diz reads it during a
		// self-assignment.
		if ((long)_This == (long)_Right)
		{
			return _This;
		}
		cxi(_This);
		diz(_This, _Right);
		return _This;
	}

	internal unsafe static void ReleaseDetailingRulesHelper(DetailingRulesResultVMCreatorHelper* _This)
	{
	}

	internal unsafe static void ReleaseMvBuffer(mv* _Left)
	{
		dmp((ulong*)_Left);
	}

	internal unsafe static void ReleaseAnnexParams822(AnnexParams_8_2_2* _This)
	{
	}

	internal unsafe static void ReleaseAnnexParamsBase(AnnexParamsBase* _This)
	{
	}

	internal unsafe static void ReleaseAnnexParamsOnorm(AnnexParams_8_2_2_ONORM* _This)
	{
	}

	internal unsafe static void ReleaseDetailingRulesEcHelper(DetailingRulesResultVMCreatorHelperEC* _This)
	{
	}

	internal unsafe static void ReleaseDetailingRulesEc23Helper(DetailingRulesResultVMCreatorHelperEC23* _This)
	{
	}

	internal unsafe static void ReleaseDocumentProviderEc23(DocumentProviderEC23* _This)
	{
		eyi((DocumentProviderNoCode*)_This);
	}

	/// <summary>
	/// Always reports NO_ERROR for this provider.
	/// </summary>
	internal unsafe static DesignCheckBase.EError GetDocumentProviderEc23Error(DocumentProviderEC23* _This)
	{
		return DesignCheckBase.EError.NO_ERROR;
	}

	internal unsafe static void ReleaseCrossSectionCreatorEc23(CrossSectionVMCreatorEC23* _This)
	{
		enz((CrossSectionVMCreator*)_This);
	}

	/// <summary>
	/// Skips the call when the first 8 bytes are zero; otherwise that value goes to dmp.
	/// </summary>
	internal unsafe static void ReleaseOhBuffer(oh* _Left)
	{
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0)
		{
			dmp(num);
		}
	}

	/// <summary>
	/// Same allocation pattern with 96-byte items; the limit is the 64-bit byte range divided by
	/// 96, rounded down. Example: 43 items need 4128 bytes and go to cxo.
	/// </summary>
	internal unsafe static nonconformity.NonconformityItem* AllocateNonconformityItems(nm* _Al, ulong _Count)
	{
		if (_Count > 192153584101141162uL)
		{
			cxv();
		}
		ulong num = _Count * 96;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (nonconformity.NonconformityItem*)result;
	}

	/// <summary>
	/// Destroys the owned writer with gew, then frees it as a 16-byte block; a zero slot is left
	/// alone and the slot is not reset.
	/// </summary>
	internal unsafe static void DestroyLoggerWriter(LoggerWriterPointer* _Left)
	{
		LoggerWriter* ptr;
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0)
		{
			ptr = (LoggerWriter*)num;
			gew(ptr);
			@delete(ptr, 16uL);
		}
	}

	/// <summary>
	/// Searches the 4-byte range [_First, _Last) for *_Val using the standard trivial-find routine.
	/// </summary>
	internal unsafe static int* FindInt32(int* _First, int* _Last, int* _Val)
	{
		int num = *_Val;
		// Every int lies within int.MinValue..int.MaxValue, so this test always passes and the
		// search always runs.
		int num2 = ((int.MinValue <= num && num <= int.MaxValue) ? 1 : 0);
		if (num2 == 0)
		{
			return _Last;
		}
		int num3 = num;
		return (int*)__std_find_trivial_4(_First, _Last, (uint)num3);
	}

	internal unsafe static NativeHandle8Slot34* SetOwErrorPointer(NativeHandle8Slot34* _This, DesignCheckBase.EError* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	internal unsafe static NativeHandle8Slot35* SetOoIntPointer(NativeHandle8Slot35* _This, int* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	/// <summary>
	/// Allocates 4-byte error codes; 4611686018427387903 times 4 is the largest multiple of 4
	/// fitting in a ulong.
	/// </summary>
	internal unsafe static DesignCheckBase.EError* AllocateEErrorArray(oy* _Al, ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			cxv();
		}
		ulong num = _Count * 4;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (DesignCheckBase.EError*)result;
	}

	internal unsafe static int* AllocateIntArray(oz* _Al, ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			cxv();
		}
		ulong num = _Count * 4;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (int*)result;
	}

	/// <summary>
	/// Returns the number of wide chars needed for _count bytes of _str, plus one. Passing a null
	/// output buffer with size 0 makes MultiByteToWideChar report the required length without
	/// converting. Example: the 3 bytes of "abc" yield 3 wide chars, so the method returns 4.
	/// </summary>
	internal unsafe static ulong GetWideCharCount(sbyte* _str, ulong _count)
	{
		// The Win32 call takes an int length, so counts above int.MaxValue are rejected before the
		// cast.
		if (_count > 2147483647L)
		{
			throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
		}
		ulong num = (ulong)MultiByteToWideChar(3u, 0u, _str, (int)_count, null, 0);
		// A zero result is only an error when there was input; an empty string returns 1.
		if (num == 0 && _count != 0)
		{
			throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
		}
		return num + 1;
	}

	internal unsafe static void ReleaseResultVmCreatorEc23(ResultVMCreatorEC23* _This)
	{
		ezr((ResultVMCreator*)_This);
	}

	internal unsafe static void ReleaseNkPlaneOfStrain(nk* _Left)
	{
		// Both plane-of-strain slot types are released by the same gva routine.
		gva((PlaneOfStrain*)_Left);
	}

	internal unsafe static void ReleaseNqPlaneOfStrain(nq* _Left)
	{
		gva((PlaneOfStrain*)_Left);
	}

	internal unsafe static void ReleaseQgBuffer(qg* _Left)
	{
		dvz((qi*)_Left);
	}

	internal unsafe static void ReleaseEeHandle(msclr.interop.details.ElementEntry* _Left)
	{
		gaf(*(long*)_Left);
	}

	internal unsafe static void ReleaseReBuffer(re* _Left)
	{
		dwc((ulong*)_Left);
	}

	internal unsafe static void ReleaseQnBuffer(qn* _Left)
	{
		dwd((ulong*)_Left);
	}

	internal unsafe static void ReleaseQmBuffer(qm* _Left)
	{
		dwe((qr*)_Left);
	}

	internal unsafe static void ReleaseQsBuffer(qs* _Left)
	{
		dwg((qc*)_Left);
	}

	internal unsafe static void ReleaseEqBuffer(eq* _Left)
	{
		dwm((qa*)_Left);
	}

	internal unsafe static void ReleaseMzBuffer(mz* _Left)
	{
		dwn((ulong*)_Left);
	}

	internal unsafe static void ReleaseQfBuffer(qf* _Left)
	{
		dwp((ulong*)_Left);
	}

	internal unsafe static void ReleaseQeBuffer(qe* _Left)
	{
		dwq(_Left);
	}

	internal unsafe static void ReleaseQoBuffer(qo* _Left)
	{
		dwr((ri*)_Left);
	}

	internal unsafe static void ReleaseDzBuffer(dz* _Left)
	{
		dwt((void*)_Left);
	}

	[SecuritySafeCritical]
	internal unsafe static BrittleFailureResultEC23VM GetBrittleFailureResultVm(ReaderHandle* _Left)
	{
		// Resolves the GCHandle in the slot's first 8 bytes to its target; the cast fails if the
		// target is of another type.
		IntPtr intPtr = new IntPtr(*(long*)_Left);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (BrittleFailureResultEC23VM)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeBrittleFailureResultHandle(ReaderHandle* _This)
	{
		IntPtr intPtr = new IntPtr(*(long*)_This);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Frees the handle and zeroes the slot, so a second call would try to convert a zero
		// handle.
		gCHandle.Free();
		*(long*)_This = 0L;
	}

	[SecuritySafeCritical]
	internal unsafe static BaseResultVM GetBaseResultVm(ModelHandle* _Left)
	{
		IntPtr intPtr = new IntPtr(*(long*)_Left);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (BaseResultVM)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeBaseResultHandle(ModelHandle* _This)
	{
		IntPtr intPtr = new IntPtr(*(long*)_This);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)_This = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeReinforcedCrossSectionVmHandle(ResultHandle* _This)
	{
		IntPtr intPtr = new IntPtr(*(long*)_This);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)_This = 0L;
	}

	internal unsafe static NativeHandle8Slot57* SetRoPointer(NativeHandle8Slot57* _This, nk* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	internal unsafe static NativeHandle8Slot36* SetNcPointer(NativeHandle8Slot36* _This, NonconformityItem* _Parg, _Container_base0* _Pvector)
	{
		*(long*)_This = (long)_Parg;
		return _This;
	}

	/// <summary>
	/// Replaces the target of the existing handle in place; the slot must already hold an allocated
	/// handle, since none is created here.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ReaderHandle* SetBrittleFailureResultVm(ReaderHandle* _This, BrittleFailureResultEC23VM _V)
	{
		IntPtr intPtr = new IntPtr(*(long*)_This);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = _V;
		return _This;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ModelHandle* SetBaseResultVm(ModelHandle* _This, BaseResultVM _V)
	{
		IntPtr intPtr = new IntPtr(*(long*)_This);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = _V;
		return _This;
	}

	internal unsafe static void ReleaseRtBuffer(rt* _Left)
	{
		// Zero is skipped; a non-zero value is passed on to dwc as a pointer.
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0)
		{
			dwc((ulong*)num);
		}
	}

	internal unsafe static void ReleaseRuBuffer(ru* _Left)
	{
		ulong num = (ulong)(*(long*)_Left);
		if (num != 0)
		{
			dwn(num);
		}
	}

	internal unsafe static void CopyCombinationRuleData(CombinationRuleData* _Obj, CombinationRuleData* _Right)
	{
		dyd(_Obj, _Right);
	}

	/// <summary>
	/// Uses the same fzx routine as CopyInternalForces, so copy and assignment behave alike.
	/// </summary>
	internal unsafe static void AssignInternalForces(InternalForces* _Obj, InternalForces* _Right)
	{
		fzx(_Obj, _Right);
	}

	internal unsafe static void AssignInternalForcesCopy(InternalForces* _Obj, InternalForces* _Right)
	{
		fzx(_Obj, _Right);
	}

	internal unsafe static eh* AllocateEhArray(rj* _Al, ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			cxv();
		}
		ulong num = _Count * 16;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (eh*)result;
	}

	/// <summary>
	/// Allocates 408-byte results; 45212608023797920 is the 64-bit byte limit divided by 408. Any
	/// count of 11 or more reaches 4096 bytes and goes to cxo, since 10 elements need only 4080.
	/// </summary>
	internal unsafe static results.SCrackWidthOneResultEC23* AllocateSCrackWidthResults(rk* _Al, ulong _Count)
	{
		if (_Count > 45212608023797920uL)
		{
			cxv();
		}
		ulong num = _Count * 408;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (results.SCrackWidthOneResultEC23*)result;
	}

	internal unsafe static nk* AllocateNkArray(nf* _Al, ulong _Count)
	{
		if (_Count > 576460752303423487uL)
		{
			cxv();
		}
		ulong num = _Count * 32;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (nk*)result;
	}

	internal unsafe static void @delete(void* _ThrowCtorArg, void* _Ptr, h.__clr_placement_new_t _Placement)
	{
	}

	/// <summary>
	/// Converts one character to its digit value for base 8, 16 or any other base, returning -1
	/// when it is not accepted. Bases other than 8 accept '0'-'9' whatever their size, so '9' gives
	/// 9 even for base 2; only base 16 adds letters.
	/// </summary>
	internal unsafe static int ParseDigit(tb* _This, sbyte _Ch, int _Base)
	{
		if (_Base != 8)
		{
			if (48 <= _Ch && _Ch <= 57)
			{
				return _Ch - 48;
			}
			if (_Base == 16)
			{
				// The byte cast makes characters below 'a' wrap to large values, so one comparison
				// covers 'a' to 'f'. Example: 'c' is 99, 99 - 97 = 2 is within range and 99 - 87
				// gives 12.
				if ((byte)(_Ch - 97) <= 5)
				{
					return _Ch - 87;
				}
				// Same check for 'A' to 'F': 'F' is 70, giving 70 - 55 = 15.
				if ((byte)(_Ch - 65) <= 5)
				{
					return _Ch - 55;
				}
			}
			return -1;
		}
		// In base 8 only '0' to '7' pass; '8' gives 8 after subtracting 48, fails the range test
		// and returns -1.
		if ((byte)(_Ch - 48) <= 7)
		{
			return _Ch - 48;
		}
		return -1;
	}

	internal unsafe static tn* SetTnNodePointer(tn* _This, tw* _Pnode, tx* _Plist)
	{
		*(long*)_This = (long)_Pnode;
		return _This;
	}

	internal unsafe static tp* SetTpNodePointer(tp* _This, ty* _Pnode, tz* _Plist)
	{
		*(long*)_This = (long)_Pnode;
		return _This;
	}

	/// <summary>
	/// ecf receives the same object viewed as uh, and its result is then written over the object's
	/// first 8 bytes.
	/// </summary>
	internal unsafe static void InitTuFromEcf(tu* _This)
	{
		*(long*)_This = ecf((uh*)_This);
	}

	internal unsafe static void ReleaseVyState(vy* _Left)
	{
		een((void*)_Left);
	}

	internal unsafe static void ThrowRegexError(ur* _This, NativeLayouts.regex_constants.error_type _Errcode)
	{
		// Passes the error code on to gvk; this method adds nothing else.
		gvk(_Errcode);
	}

	internal unsafe static void ReleaseWtSlot(NativeBlock24Slot5* _Left)
	{
	}

	internal unsafe static void ReleaseWsSlot(NativeBlock24Slot7* _Left)
	{
	}

	/// <summary>
	/// Allocates 16-byte group entries with the usual limit and 4096-byte split.
	/// </summary>
	internal unsafe static vv._Grp_t* AllocateGroupArray(wj* _Al, ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			cxv();
		}
		ulong num = _Count * 16;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (vv._Grp_t*)result;
	}

	internal unsafe static _Loop_vals_v2_t* AllocateLoopValsArray(wk* _Al, ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			cxv();
		}
		ulong num = _Count * 16;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (_Loop_vals_v2_t*)result;
	}

	internal unsafe static void ReleaseWwSlot(NativeBlock24Slot9* _Left)
	{
	}

	internal unsafe static ut* AllocateUtArray(vx* _Al, ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			cxv();
		}
		ulong num = _Count * 24;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (ut*)result;
	}

	internal unsafe static void ReleaseWxSlot(NativeBlock24Slot27* _Left)
	{
	}

	/// <summary>
	/// Same pattern with 64-byte elements; 288230376151711743 times 64 is the largest multiple of
	/// 64 fitting in a ulong. Example: exactly 64 elements need 4096 bytes and go to cxo.
	/// </summary>
	internal unsafe static vv* AllocateVvArray(wi* _Al, ulong _Count)
	{
		if (_Count > 288230376151711743uL)
		{
			cxv();
		}
		ulong num = _Count * 64;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (vv*)result;
	}

	internal unsafe static uint* AllocateUintArray(wf* _Al, ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			cxv();
		}
		ulong num = _Count * 4;
		void* result;
		if (num == 0)
		{
			result = null;
		}
		else if (num >= 4096)
		{
			result = cxo(num);
		}
		else
		{
			result = @new(num);
		}
		return (uint*)result;
	}

	/// <summary>
	/// Searches single bytes in [_First, _Last) for *_Val through the standard trivial-find
	/// routine.
	/// </summary>
	internal unsafe static sbyte* FindSbyte(sbyte* _First, sbyte* _Last, sbyte* _Val)
	{
		sbyte b = *_Val;
		// For an sbyte the first test is never true and the second always is, so num ends as 1 and
		// the search always runs.
		int num = ((-128 > b) ? 1 : 0);
		if (num == 0)
		{
			num = ((b <= 127) ? 1 : 0);
		}
		if (num == 0)
		{
			return _Last;
		}
		sbyte b2 = b;
		return (sbyte*)__std_find_trivial_1(_First, _Last, (byte)b2);
	}

	/// <summary>
	/// The document accessors return fixed values: NO_ERROR for every status query and zero checks
	/// from GetDocumentCheckCount.
	/// </summary>
	internal unsafe static DesignCheckBase.EError GetDocumentCheckError(DesignCheckDocument.DesignCheckDocument* _This)
	{
		return DesignCheckBase.EError.NO_ERROR;
	}

	internal unsafe static DesignCheckBase.EError GetDocumentCheckStatus(DesignCheckDocument.DesignCheckDocument* _This)
	{
		return DesignCheckBase.EError.NO_ERROR;
	}

	/// <summary>
	/// indexKey is not used; every index reports NO_ERROR.
	/// </summary>
	internal unsafe static DesignCheckBase.EError GetDocumentIndexedError(DesignCheckDocument.DesignCheckDocument* _This, ulong indexKey)
	{
		return DesignCheckBase.EError.NO_ERROR;
	}

	internal unsafe static ulong GetDocumentCheckCount(DesignCheckDocument.DesignCheckDocument* _This)
	{
		return 0uL;
	}
}
