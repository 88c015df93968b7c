/*
 * Adapts native storage and handles for the wrapper layer. Most methods treat their d argument as
 * a slot whose first 8 bytes hold either a raw native pointer or a GCHandle value, and they read,
 * replace, free or forward that slot. Move-assign helpers take ownership from a source slot and
 * tear down whatever the target held. Destroy and Release helpers pass teardown to per-type
 * routines, some only after a null check, and Allocate helpers turn an element count into a byte
 * size and choose an allocator by that size. GCHandle helpers get, set, free or replace the
 * managed view model a slot refers to; the remaining methods compare model items, rank results,
 * map result kinds and report fixed check statuses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using MelnoVex;
using MelnoVex.Results;

internal partial class Module1
{
	/// <summary>
	/// Returns NoError without reading d or index and without writing through resultName, checkType
	/// or partGlobalId, so those outputs keep whatever values they held before the call.
	/// </summary>
	internal static unsafe DesignCheckBase.EError GetCheckResultInfo(DesignCheckDocument.DesignCheckDocument* d, ulong index, char** resultName, DesignCheckBase.ECheckType* checkType, ulong* partGlobalId)
	{
		return DesignCheckBase.EError.NoError;
	}

	/// <summary>
	/// Move-assigns an owning pointer. The source pointer is read first and the source slot is
	/// zeroed; then d takes the pointer, and the object d held before is torn down through gew and
	/// freed as a 16-byte block. The old value of d is read only after _Right is zeroed, so a
	/// self-move (d == _Right) reads 0 as the old value, stores the original pointer again and
	/// frees nothing. Returns d.
	/// </summary>
	internal static unsafe NativeLayouts.LoggerWriterPointer* MoveAssignLoggerWriter(NativeLayouts.LoggerWriterPointer* d, NativeLayouts.LoggerWriterPointer* _Right)
	{
		DCEWrapper.LoggerWriter* ptr = *(DCEWrapper.LoggerWriter**)_Right;
		*(long*)_Right = 0L;
		DCEWrapper.LoggerWriter* ptr2 = *(DCEWrapper.LoggerWriter**)d;
		*(long*)d = (long)ptr;
		if (ptr2 != null)
		{
			DCEWrapper.LoggerWriter* ptr3 = ptr2;
			// Teardown runs before delete so the block is still allocated while gew works on it.
			gew(ptr2);
			delete((void*)ptr3, 16uL);
		}
		return d;
	}

	/// <summary>
	/// Compares the outline with the item whose pointer sits in d's first 8 bytes. Items whose gay
	/// and gaz values are equal give false at once. Otherwise the result is true only when the
	/// outline's gke, gyq and gyp values each equal the negation of the other item's value within
	/// 1e-6. Example: outline gke 2.5 against other gke -2.5 gives |2.5 - 2.5| = 0, which passes;
	/// 2.5 against 2.5 gives 5, which fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreOutlinesEquivalent(DCEWrapper.Internal.Tokens.Token* d, numericalModel.OutlineItem* outline)
	{
		long num = *(long*)d;
		if (gay((numericalModel.NumericalModelItem*)outline) != gaz(num))
		{
			global::@base.Characteristics* ptr = gys((numericalModel.NumericalModelItem*)outline);
			global::@base.Characteristics* ptr2 = gys(*(long*)d);
			// Negating the other item's value first lets one absolute-difference test check that
			// the two values match in size and have opposite signs.
			double num2 = -gke(ptr2);
			if (Math.Abs(gke(ptr) - num2) <= 1E-06)
			{
				double num4 = -gyq(ptr2, native: false);
				if (Math.Abs(gyq(ptr, native: false) - num4) <= 1E-06)
				{
					double num5 = -gyp(ptr2, native: false);
					if (Math.Abs(gyp(ptr, native: false) - num5) <= 1E-06)
					{
						return true;
					}
				}
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// The Ys, Yt and Yu disposers all view their storage as yq and hand it to erm, so these three
	/// layouts share one teardown path with DestroyYqStorage and ReleaseZqStorage.
	/// </summary>
	internal static unsafe void DisposeYsStorage(NativeLayouts.ys* d)
	{
		erm((NativeLayouts.yq*)d);
	}

	internal static unsafe void DisposeYtStorage(NativeLayouts.yt* d)
	{
		erm((NativeLayouts.yq*)d);
	}

	internal static unsafe void DisposeYuStorage(NativeLayouts.yu* d)
	{
		erm((NativeLayouts.yq*)d);
	}

	/// <summary>
	/// Follows the same move-assign order as MoveAssignLoggerWriter. The replaced creator is torn
	/// down through duq, viewed as CrossSectionVmHandle, and freed as an 8-byte block; a self-move
	/// likewise frees nothing.
	/// </summary>
	internal static unsafe NativeLayouts.za* MoveAssignCrossSectionCreator(NativeLayouts.za* d, NativeLayouts.za* _Right)
	{
		DCEWrapper.CrossSectionVMCreatorPrivate* ptr = *(DCEWrapper.CrossSectionVMCreatorPrivate**)_Right;
		*(long*)_Right = 0L;
		DCEWrapper.CrossSectionVMCreatorPrivate* ptr2 = *(DCEWrapper.CrossSectionVMCreatorPrivate**)d;
		*(long*)d = (long)ptr;
		if (ptr2 != null)
		{
			DCEWrapper.CrossSectionVMCreatorPrivate* ptr3 = ptr2;
			duq((CrossSectionVmHandle*)ptr2);
			delete((void*)ptr3, 8uL);
		}
		return d;
	}

	/// <summary>
	/// These four Destroy methods pass d unchanged to a single teardown routine each, and none of
	/// them checks d for null first.
	/// </summary>
	internal static unsafe void DestroyYzStorage(NativeLayouts.yz* d)
	{
		erh(d);
	}

	internal static unsafe void DestroyYpStorage(NativeLayouts.yp* d)
	{
		erk(d);
	}

	internal static unsafe void DestroyYoStorage(NativeLayouts.yo* d)
	{
		erl(d);
	}

	internal static unsafe void DestroyYqStorage(NativeLayouts.yq* d)
	{
		erm(d);
	}

	/// <summary>
	/// Tears down the creator held in d the same way MoveAssignCrossSectionCreator tears down a
	/// replaced one. The slot is left holding the old address, so d must not be read as a live
	/// creator afterwards.
	/// </summary>
	internal static unsafe void ReleaseCrossSectionCreator(NativeLayouts.za* d)
	{
		DCEWrapper.CrossSectionVMCreatorPrivate* ptr = *(DCEWrapper.CrossSectionVMCreatorPrivate**)d;
		if ((ulong)ptr != 0uL)
		{
			DCEWrapper.CrossSectionVMCreatorPrivate* ptr2 = ptr;
			duq((CrossSectionVmHandle*)ptr);
			delete((void*)ptr2, 8uL);
		}
	}

	/// <summary>
	/// Copies only d's first 8 bytes into t and returns t. No teardown or ownership transfer
	/// happens, so d and t hold the same value afterwards.
	/// </summary>
	internal static unsafe NativeLayouts.NativeHandle8Slot68* CopyYkValue(NativeLayouts.yk* d, NativeLayouts.NativeHandle8Slot68* t)
	{
		*(long*)t = *(long*)d;
		return t;
	}

	internal static unsafe void DestroyYkStorage(NativeLayouts.yk* d)
	{
		erp(d);
	}

	internal static unsafe void DestroyElStorage(NativeLayouts.el* d)
	{
		erq(d);
	}

	internal static unsafe void DestroyYnStorage(NativeLayouts.yn* d)
	{
		err(d);
	}

	internal static unsafe void DestroyFbStorage(NativeLayouts.fb* d)
	{
		ers(d);
	}

	/// <summary>
	/// Stores _Parg as d's 8-byte value and returns d; _Pvector is not read.
	/// </summary>
	internal static unsafe NativeLayouts.NativeHandle8Slot59* AssignYrPointer(NativeLayouts.NativeHandle8Slot59* d, NativeLayouts.yr* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	internal static unsafe NativeLayouts.NativeHandle8Slot38* AssignShearLagPointer(NativeLayouts.NativeHandle8Slot38* d, numericalModel.OpeningItemShearLag* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	/// <summary>
	/// Reads the pointer held in d and calls erm only when it is nonzero, so an empty slot is a
	/// no-op; the slot itself is not cleared. ReleaseZtStorage and ReleaseZuStorage use the same
	/// guard with erp and erq.
	/// </summary>
	internal static unsafe void ReleaseZqStorage(NativeLayouts.zq* d)
	{
		ulong num = (ulong)(*(long*)d);
		if (num != 0L)
		{
			erm((NativeLayouts.yq*)num);
		}
	}

	/// <summary>
	/// Converts d's 8-byte value to a GCHandle and retargets it to t, then returns d. GCHandle
	/// rejects a zero value, so the handle must already be allocated when this is called.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ProviderHandle* SetBaseMaterialVmTarget(ProviderHandle* d, MelnoVex.BaseMaterialVm t)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)d);
		target.Target = t;
		return d;
	}

	/// <summary>
	/// Swaps the view model behind d's GCHandle. An identical reference leaves everything
	/// untouched. Otherwise the current target is disposed when it implements IDisposable, and only
	/// then is the handle retargeted to _new_ptr, which may be null.
	/// </summary>
	internal static unsafe void ReplaceCrossSectionVm(CrossSectionVmHandle* d, MelnoVex.ReinforcedCrossSectionVM _new_ptr)
	{
		if (GetReinforcedCrossSectionVmFromHandle((ResultHandle*)d) != _new_ptr)
		{
			if (GetReinforcedCrossSectionVmFromHandle((ResultHandle*)d) != null && GetReinforcedCrossSectionVmFromHandle((ResultHandle*)d) is IDisposable disposable)
			{
				disposable.Dispose();
			}
			SetCrossSectionVmTarget((ResultHandle*)d, _new_ptr);
		}
	}

	internal static unsafe void ReleaseZtStorage(NativeLayouts.zt* d)
	{
		ulong num = (ulong)(*(long*)d);
		if (num != 0L)
		{
			erp((NativeLayouts.yk*)num);
		}
	}

	internal static unsafe void ReleaseZuStorage(NativeLayouts.zu* d)
	{
		ulong num = (ulong)(*(long*)d);
		if (num != 0L)
		{
			erq((NativeLayouts.el*)num);
		}
	}

	/// <summary>
	/// Has no body, so destroying this layout releases nothing.
	/// </summary>
	internal static unsafe void EmptyZvDestructor(NativeLayouts.NativeBlock24Slot12* d)
	{
	}

	internal static unsafe NativeLayouts.yw* AllocateYwArray(NativeLayouts.zj* d, ulong _Count)
	{
		if (_Count > 329406144173384850L)
		{
			cxv();
		}
		ulong num = _Count * 56;
		return (NativeLayouts.yw*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	/// <summary>
	/// Uses the same scheme with 32-byte elements. The limit 2^59 - 1 keeps _Count * 32 below 2^64,
	/// and 128 elements, exactly 4096 bytes, already take the cxo path.
	/// </summary>
	internal static unsafe NativeLayouts.yy* AllocateYyArray(NativeLayouts.zk* d, ulong _Count)
	{
		if (_Count > 576460752303423487L)
		{
			cxv();
		}
		ulong num = _Count * 32;
		return (NativeLayouts.yy*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	/// <summary>
	/// Uses the same scheme with 40-byte elements and a limit of floor(2^64 / 40); AllocateYrArray
	/// below uses the same size and limit.
	/// </summary>
	internal static unsafe NativeLayouts.ys* AllocateYsArray(NativeLayouts.zl* d, ulong _Count)
	{
		if (_Count > 461168601842738790L)
		{
			cxv();
		}
		ulong num = _Count * 40;
		return (NativeLayouts.ys*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	internal static unsafe NativeLayouts.yr* AllocateYrArray(NativeLayouts.zg* d, ulong _Count)
	{
		if (_Count > 461168601842738790L)
		{
			cxv();
		}
		ulong num = _Count * 40;
		return (NativeLayouts.yr*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	internal static unsafe NativeLayouts.yi* AllocateYiArray(NativeLayouts.zn* d, ulong _Count)
	{
		if (_Count > 768614336404564650L)
		{
			cxv();
		}
		ulong num = _Count * 24;
		return (NativeLayouts.yi*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	/// <summary>
	/// Does the same retargeting as SetBaseMaterialVmTarget, here for the reinforced cross-section
	/// view model; ReplaceCrossSectionVm calls it after disposing the previous target.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ResultHandle* SetCrossSectionVmTarget(ResultHandle* d, MelnoVex.ReinforcedCrossSectionVM t)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)d);
		target.Target = t;
		return d;
	}

	internal static unsafe numericalModel.OpeningItemShearLag* AllocateShearLagArray(NativeLayouts.zh* d, ulong _Count)
	{
		if (_Count > 164703072086692425L)
		{
			cxv();
		}
		ulong num = _Count * 112;
		return (numericalModel.OpeningItemShearLag*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	/// <summary>
	/// Uses 96-byte elements with a limit of floor(2^64 / 96); 43 elements, at 4128 bytes, are the
	/// first count that uses cxo.
	/// </summary>
	internal static unsafe numericalModel.OpeningItem* AllocateOpeningItemArray(NativeLayouts.zi* d, ulong _Count)
	{
		if (_Count > 192153584101141162L)
		{
			cxv();
		}
		ulong num = _Count * 96;
		return (numericalModel.OpeningItem*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	/// <summary>
	/// Copies A_0 into d through kag, viewing both as yq, and returns d.
	/// </summary>
	internal static unsafe NativeLayouts.yu* CopyYuStorage(NativeLayouts.yu* d, NativeLayouts.yu* A_0)
	{
		kag((NativeLayouts.yq*)d, (NativeLayouts.yq*)A_0);
		return d;
	}

	/// <summary>
	/// Builds the element at _Location by passing d and t to evo with a default _Exact_args_t tag,
	/// then returns _Location. Here d is the int pointer argument, not a storage slot.
	/// </summary>
	internal static unsafe NativeLayouts.yy* ConstructYyAt(NativeLayouts.yy* _Location, int* d, NativeLayouts.ea* t)
	{
		evo(_Location, default(NativeLayouts._Exact_args_t), d, t);
		return _Location;
	}

	internal static unsafe void EmptyZzDestructor(NativeLayouts.NativeBlock24Slot15* d)
	{
	}

	/// <summary>
	/// Uses 8-byte pointer slots with a limit of 2^61 - 1; 512 pointers fill exactly 4096 bytes and
	/// take the cxo path.
	/// </summary>
	internal static unsafe NativeLayouts.zb* AllocateZbPointers(NativeLayouts.zf* d, ulong _Count)
	{
		if (_Count > 2305843009213693951L)
		{
			cxv();
		}
		ulong num = _Count * 8;
		return (NativeLayouts.zb*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	/// <summary>
	/// This overload of delete, which takes the placement tag, has no body, so calling it releases
	/// nothing.
	/// </summary>
	internal static unsafe void delete(void* A_0, void* A_1, g.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Returns NoError without reading d; GetAashtoSecondOrderResult does the same and also ignores
	/// output.
	/// </summary>
	internal static unsafe DesignCheckBase.EError GetAashtoCheckStatus(DocumentProviderAASHTO* d)
	{
		return DesignCheckBase.EError.NoError;
	}

	internal static unsafe DesignCheckBase.EError GetAashtoSecondOrderResult(DocumentProviderAASHTO* d, DCE.ESecondOrderEffectOutput output)
	{
		return DesignCheckBase.EError.NoError;
	}

	/// <summary>
	/// The AASHTO and EC creators are both torn down through the shared enz routine after being
	/// viewed as the base CrossSectionVMCreator.
	/// </summary>
	internal static unsafe void DestroyAashtoCreator(DCEWrapper.CrossSectionVMCreatorAASHTO* d)
	{
		enz((DCEWrapper.CrossSectionVMCreator*)d);
	}

	internal static unsafe global::@base.EModulusItem* AllocateModulusItemArray(NativeLayouts.fp* d, ulong _Count)
	{
		if (_Count > 1152921504606846975L)
		{
			cxv();
		}
		ulong num = _Count * 16;
		return (global::@base.EModulusItem*)((num != 0L) ? ((num >= 4096) ? cxo(num) : @new(num)) : null);
	}

	internal static unsafe void DestroyExStorage(NativeLayouts.ex* d)
	{
		ewy(d);
	}

	/// <summary>
	/// The EC provider reports NoError here and for the second-order query, as the AASHTO provider
	/// does, without reading d or output.
	/// </summary>
	internal static unsafe DesignCheckBase.EError GetEcCheckStatus(DocumentProviderEC* d)
	{
		return DesignCheckBase.EError.NoError;
	}

	internal static unsafe DesignCheckBase.EError GetEcSecondOrderResult(DocumentProviderEC* d, DCE.ESecondOrderEffectOutput output)
	{
		return DesignCheckBase.EError.NoError;
	}

	internal static unsafe void DestroyEcCreator(DCEWrapper.CrossSectionVMCreatorEC* d)
	{
		enz((DCEWrapper.CrossSectionVMCreator*)d);
	}

	/// <summary>
	/// Every NoCode query in this group returns NotSupported except GetNoCodePassStatus, which
	/// returns NoError; none of them reads d.
	/// </summary>
	internal static unsafe DesignCheckBase.EError GetNoCodeFlexureStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeShearStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeNormalPrincipalStatus(DocumentProviderNoCode* d, [MarshalAs(UnmanagedType.U1)] bool normal, [MarshalAs(UnmanagedType.U1)] bool principal)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeDeflectionStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeCrackStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeFatigueStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeStressStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeStrainStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeTorsionStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeAnchorageStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeDuctilityStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	/// <summary>
	/// This is the only NoCode query that reports NoError.
	/// </summary>
	internal static unsafe DesignCheckBase.EError GetNoCodePassStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NoError;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeDurabilityStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeSeismicStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	/// <summary>
	/// Both flags are ignored, so any combination of shortTerm and longTerm yields NotSupported.
	/// </summary>
	internal static unsafe DesignCheckBase.EError GetNoCodeShortLongTermStatus(DocumentProviderNoCode* d, [MarshalAs(UnmanagedType.U1)] bool shortTerm, [MarshalAs(UnmanagedType.U1)] bool longTerm)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeSpacingStatus(DocumentProviderNoCode* d)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe DesignCheckBase.EError GetNoCodeSecondOrderStatus(DocumentProviderNoCode* d, DCE.ESecondOrderEffectOutput output)
	{
		return DesignCheckBase.EError.NotSupported;
	}

	internal static unsafe void DestroyAavStorage(NativeLayouts.aav* d)
	{
		ezd(d);
	}

	/// <summary>
	/// Returns true only when the layer's gay value equals the nonconformity's gpx value and the
	/// layer's gcu value equals its hik value; &amp;&amp; skips the second pair when the first pair
	/// differs. The post-tendon and unbonded post-tendon variants use the same two comparisons.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsReinforcementLayerMatch(DCEWrapper.bb.__l5.acn* d, numericalModel.ReinforcementLayerItem* layer)
	{
		return gay((numericalModel.NumericalModelItem*)layer) == gpx((nonconformity.NonconformityItem*)d) && gcu((numericalModel.ReinforcingItem*)layer) == hik((nonconformity.NonconformityItem*)d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPostTendonMatch(DCEWrapper.bb.__l26.acp* d, numericalModel.PostTendonItem* layer)
	{
		return gay((numericalModel.NumericalModelItem*)layer) == gpx((nonconformity.NonconformityItem*)d) && gcu((numericalModel.ReinforcingItem*)layer) == hik((nonconformity.NonconformityItem*)d);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUnbondedPostTendonMatch(DCEWrapper.bb.__l26.acq* d, numericalModel.UnbondedPostTendonItem* layer)
	{
		return gay((numericalModel.NumericalModelItem*)layer) == gpx((nonconformity.NonconformityItem*)d) && gcu((numericalModel.ReinforcingItem*)layer) == hik((nonconformity.NonconformityItem*)d);
	}

	/// <summary>
	/// The five ReleaseNonconformity methods all view their argument as NonconformityItem and hand
	/// it to gcp, so they share one teardown.
	/// </summary>
	internal static unsafe void ReleaseNonconformityLayerItem(DCEWrapper.bb.__l5.acn* d)
	{
		gcp((nonconformity.NonconformityItem*)d);
	}

	internal static unsafe void ReleaseNonconformityAcoItem(DCEWrapper.bb.__l5.aco* d)
	{
		gcp((nonconformity.NonconformityItem*)d);
	}

	internal static unsafe void ReleaseNonconformityPostItem(DCEWrapper.bb.__l26.acp* d)
	{
		gcp((nonconformity.NonconformityItem*)d);
	}

	internal static unsafe void ReleaseNonconformityUnbondedItem(DCEWrapper.bb.__l26.acq* d)
	{
		gcp((nonconformity.NonconformityItem*)d);
	}

	internal static unsafe void ReleaseNonconformityAcrItem(DCEWrapper.bb.__l26.acr* d)
	{
		gcp((nonconformity.NonconformityItem*)d);
	}

	/// <summary>
	/// ReleaseAcyAel, ReleaseAdaAel and ReleaseAczAel all view their argument as ael and pass it to
	/// fif.
	/// </summary>
	internal static unsafe void ReleaseAcyAel(DCEWrapper.af.__l28.acy* d)
	{
		fif((NativeLayouts.ael*)d);
	}

	internal static unsafe void ReleaseAdaAel(DCEWrapper.af.__l38.ada* d)
	{
		fif((NativeLayouts.ael*)d);
	}

	/// <summary>
	/// Both outline releases go through gat; the tendon releases below use hfq, hay and haz, one
	/// per tendon kind.
	/// </summary>
	internal static unsafe void ReleaseOutlineAdi(DCEWrapper.q.__l29.adi* d)
	{
		gat((numericalModel.OutlineItem*)d);
	}

	internal static unsafe void ReleaseOutlineAdj(DCEWrapper.q.__l36.adj* d)
	{
		gat((numericalModel.OutlineItem*)d);
	}

	internal static unsafe void ReleasePostTendonAdk(DCEWrapper.q.__l43.adk* d)
	{
		hfq((numericalModel.PostTendonItem*)d);
	}

	internal static unsafe void ReleaseUnbondedPostTendonAdl(DCEWrapper.q.__l50.adl* d)
	{
		hay((numericalModel.UnbondedPostTendonItem*)d);
	}

	internal static unsafe void ReleasePreTendonAdm(DCEWrapper.q.__l57.adm* d)
	{
		haz((numericalModel.PreTendonItem*)d);
	}

	/// <summary>
	/// Reads a tolerance from the first 8 bytes of d as a double. Returns true when either gzv or
	/// gzw of the plane lies within that tolerance of zero; gzw is checked only when gzv fails.
	/// Example: with tolerance 1e-9, gzv 0.5 and gzw 0.0 give true, while gzv 0.5 and gzw 1e-3 give
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPlaneOfStrainZero(DCEWrapper.Internal.Values.SlotValue* d, NativeLayouts.nk* initialPlane)
	{
		double num = *(double*)d;
		int num2;
		if (Math.Abs(gzv((numericalModel.PlaneOfStrain*)initialPlane) - 0.0) <= num)
		{
			num2 = 1;
		}
		else
		{
			num = *(double*)d;
			// The tolerance is read again from d before the second test, so both tests use the
			// stored value.
			num2 = ((Math.Abs(gzw((numericalModel.PlaneOfStrain*)initialPlane) - 0.0) <= num) ? 1 : 0);
		}
		return num2 != 0;
	}

	/// <summary>
	/// Orders two interaction results, and the first key is the has value. If the two values differ
	/// by more than 1e-6, res1 comes first only when its value is at least 1e-6 smaller: 1.0
	/// against 1.5 gives true, and 1.5 against 1.0 gives false. Values within 1e-6 of each other
	/// count as equal and fall through to the next keys.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFirstResultLess(DCEWrapper.ab.__l2.abv* d, results.PrivateInteractionReinforcementResult* res1, results.PrivateInteractionReinforcementResult* res2)
	{
		if (!(Math.Abs(has(res1) - has(res2)) <= 1E-06))
		{
			return has(res2) - has(res1) >= 1E-06;
		}
		// The second key treats a result as flagged when hat or hau is true; an unflagged res1
		// ranks ahead of a flagged res2.
		bool first = hat(res1) || hau(res1);
		bool second = hat(res2) || hau(res2);
		if (first != second)
		{
			return !first && second;
		}
		// The final key favours the smaller absolute haq value. Equal magnitudes give false in
		// both directions, so neither result ranks ahead.
		return Math.Abs(haq(res1)) < Math.Abs(haq(res2));
	}

	internal static unsafe void ReleaseTendonDiagramAds(DCEWrapper.n.__l6.ads* d)
	{
		gab((results.TendonStressDiagramExtremeDiagram*)d);
	}

	/// <summary>
	/// Looks up the item by itemId and ownerId in the numerical model: layer items through fhk and
	/// gct, bar items through fhl and gcs. A missing item and any other item type both return 0.0,
	/// so callers cannot tell a real zero from a failed lookup.
	/// </summary>
	internal static unsafe double GetReinforcementItemValue(DCEWrapper.ResultVMCreator* d, numericalModel.NumericalModel* numericalModel, int itemId, int ownerId, results.EReinfItemType reinfItemType)
	{
		if (reinfItemType == results.EReinfItemType.LayerItem)
		{
			global::numericalModel.ReinforcementLayerItem* ptr = fhk(numericalModel, itemId, ownerId);
			return (ptr != null) ? gct(ptr) : 0.0;
		}
		if (reinfItemType == results.EReinfItemType.BarItem)
		{
			global::numericalModel.ReinforcementBarItem* ptr2 = fhl(numericalModel, itemId, ownerId);
			return (ptr2 != null) ? gcs(ptr2) : 0.0;
		}
		return 0.0;
	}

	/// <summary>
	/// Only the four fatigue result types map to a presentation; every other type gives None, and d
	/// is not read.
	/// </summary>
	internal static unsafe MelnoVex.Results.EFatiguePresentations MapFatiguePresentation(DCEWrapper.ResultVMCreator* d, results.EResultType type)
	{
		return type switch
		{
			results.EResultType.FatigueSteel => MelnoVex.Results.EFatiguePresentations.SteelRelocated, 
			results.EResultType.FatigueSteelRelative => MelnoVex.Results.EFatiguePresentations.SteelCenterOfGravity, 
			results.EResultType.FatigueConcrete => MelnoVex.Results.EFatiguePresentations.ConcreteCenterOfGravity, 
			results.EResultType.FatigueConcreteRelative => MelnoVex.Results.EFatiguePresentations.ConcreteRelocated, 
			_ => MelnoVex.Results.EFatiguePresentations.None, 
		};
	}

	/// <summary>
	/// These Destroy methods pass d directly to their teardown routine, whereas DestroyAfaStorage
	/// and DestroyAfdStorage reach fiw and fiy through a stored pointer.
	/// </summary>
	internal static unsafe void DestroyAeaStorage(NativeLayouts.aea* d)
	{
		fit(d);
	}

	internal static unsafe void DestroyAdcStorage(NativeLayouts.adc* d)
	{
		fiv(d);
	}

	internal static unsafe void DestroyAcsStorage(NativeLayouts.acs* d)
	{
		fiw(d);
	}

	internal static unsafe void DestroyMxStorage(NativeLayouts.mx* d)
	{
		fiy(d);
	}

	internal static unsafe void DestroyMyStorage(NativeLayouts.my* d)
	{
		fja(d);
	}

	internal static unsafe void DestroyErStorage(NativeLayouts.er* d)
	{
		cuf(d);
	}

	internal static unsafe void DestroyEsStorage(NativeLayouts.es* d)
	{
		fjd(d);
	}

	internal static unsafe void DestroyEuStorage(NativeLayouts.eu* d)
	{
		fje(d);
	}

	internal static unsafe void DestroyNbStorage(NativeLayouts.nb* d)
	{
		fjf(d);
	}

	/// <summary>
	/// Like CopyYkValue, copies only d's first 8 bytes into t and returns t, with no change of
	/// ownership.
	/// </summary>
	internal static unsafe NativeLayouts.NativeHandle8Slot76* CopyKnValue(NativeLayouts.kn* d, NativeLayouts.NativeHandle8Slot76* t)
	{
		*(long*)t = *(long*)d;
		return t;
	}

	internal static unsafe void DestroyKnStorage(NativeLayouts.kn* d)
	{
		fji(d);
	}

	internal static unsafe void DestroyAdeStorage(NativeLayouts.ade* d)
	{
		fjk(d);
	}

	internal static unsafe void ReleaseAczAel(NativeLayouts.acz* d)
	{
		fif((NativeLayouts.ael*)d);
	}

	/// <summary>
	/// Passes the character range to hcm with the buffer viewed as ml and returns its count
	/// unchanged; WriteAejBufferRaw does the same through hck.
	/// </summary>
	internal static unsafe long WriteAejBuffer(NativeLayouts.aej* d, char* _Ptr, long _Count)
	{
		return hcm((NativeLayouts.ml*)d, _Ptr, _Count);
	}

	internal static unsafe long WriteAejBufferRaw(NativeLayouts.aej* d, char* _Ptr, long _Count)
	{
		return hck((NativeLayouts.ml*)d, _Ptr, _Count);
	}

	/// <summary>
	/// Converts d's 8-byte value back into a GCHandle and casts its target. A null target returns
	/// null, and a target of another type throws InvalidCastException; each Get accessor below
	/// reads its slot the same way.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe CrackWidthResultBaseVM GetCrackWidthResultVm(SectionKey* d)
	{
		return (CrackWidthResultBaseVM)((GCHandle)new IntPtr(*(long*)d)).Target;
	}

	/// <summary>
	/// Frees the GCHandle and then zeroes the slot, so the freed handle value is not reused. A
	/// later Get or Set on this slot converts 0, which GCHandle rejects with an exception; each
	/// Free method below follows the same order.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeCrackWidthResultHandle(SectionKey* d)
	{
		((GCHandle)new IntPtr(*(long*)d)).Free();
		*(long*)d = 0L;
	}

	/// <summary>
	/// Stores _Parg as d's value and ignores _Pvector, like AssignYrPointer; the other Assign
	/// pointer methods below repeat this.
	/// </summary>
	internal static unsafe NativeLayouts.NativeHandle8Slot49* AssignInteractionResultPointer(NativeLayouts.NativeHandle8Slot49* d, results.PrivateInteractionReinforcementResult* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	[SecuritySafeCritical]
	internal static unsafe PrincipalStressResultsVM GetPrincipalStressResultsVm(SectionHandle* d)
	{
		return (PrincipalStressResultsVM)((GCHandle)new IntPtr(*(long*)d)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreePrincipalStressResultsHandle(SectionHandle* d)
	{
		((GCHandle)new IntPtr(*(long*)d)).Free();
		*(long*)d = 0L;
	}

	/// <summary>
	/// Returns the stored list object itself, so changes made through the returned list are seen by
	/// every later read of the same handle.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe List<Points2dArrayVM> GetPoints2dArrayVmList(SaveHandle* d)
	{
		return (List<Points2dArrayVM>)((GCHandle)new IntPtr(*(long*)d)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreePoints2dArrayVmHandle(SaveHandle* d)
	{
		((GCHandle)new IntPtr(*(long*)d)).Free();
		*(long*)d = 0L;
	}

	/// <summary>
	/// Each tuple pairs a double with a strain-stress view model, and the list is returned as
	/// stored, not copied.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe List<Tuple<double, StrainStressResultVM>> GetStrainStressTupleList(SessionKey* d)
	{
		return (List<Tuple<double, StrainStressResultVM>>)((GCHandle)new IntPtr(*(long*)d)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeStrainStressTupleHandle(SessionKey* d)
	{
		((GCHandle)new IntPtr(*(long*)d)).Free();
		*(long*)d = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe List<StrainStressResultVM> GetStrainStressResultVmList(SessionHandle* d)
	{
		return (List<StrainStressResultVM>)((GCHandle)new IntPtr(*(long*)d)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeStrainStressResultVmHandle(SessionHandle* d)
	{
		((GCHandle)new IntPtr(*(long*)d)).Free();
		*(long*)d = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe ResponseResultVM GetResponseResultVm(LoadHandle* d)
	{
		return (ResponseResultVM)((GCHandle)new IntPtr(*(long*)d)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeResponseResultHandle(LoadHandle* d)
	{
		((GCHandle)new IntPtr(*(long*)d)).Free();
		*(long*)d = 0L;
	}

	internal static unsafe NativeLayouts.NativeHandle8Slot51* AssignStressPointResultPointer(NativeLayouts.NativeHandle8Slot51* d, results.StressPointResult* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	internal static unsafe NativeLayouts.NativeHandle8Slot55* AssignGrPointer(NativeLayouts.NativeHandle8Slot55* d, NativeLayouts.gr* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	internal static unsafe NativeLayouts.NativeHandle8Slot50* AssignStrainStressResultPointer(NativeLayouts.NativeHandle8Slot50* d, results.StrainStressResult* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	internal static unsafe NativeLayouts.NativeHandle8Slot40* AssignPostTendonPointer(NativeLayouts.NativeHandle8Slot40* d, numericalModel.PostTendonItem* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	internal static unsafe NativeLayouts.NativeHandle8Slot43* AssignReinforcementLayerPointer(NativeLayouts.NativeHandle8Slot43* d, numericalModel.ReinforcementLayerItem* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)d = (long)_Parg;
		return d;
	}

	/// <summary>
	/// Retargets the existing GCHandle in d to t, so the handle must already be allocated. The
	/// previous target is replaced without being disposed, unlike in the Replace helpers.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe SectionHandle* SetPrincipalStressResultsVmTarget(SectionHandle* d, MelnoVex.Results.PrincipalStressResultsVM t)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)d);
		target.Target = t;
		return d;
	}

	/// <summary>
	/// Does the same retargeting for the Points2dArrayVM list; the old list is dropped from the
	/// handle without any cleanup.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe SaveHandle* SetPoints2dArrayVmListTarget(SaveHandle* d, List<Points2dArrayVM> t)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)d);
		target.Target = t;
		return d;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe SessionKey* SetStrainStressTupleListTarget(SessionKey* d, List<Tuple<double, StrainStressResultVM>> t)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)d);
		target.Target = t;
		return d;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe SessionHandle* SetStrainStressResultVmListTarget(SessionHandle* d, List<StrainStressResultVM> t)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)d);
		target.Target = t;
		return d;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe LoadHandle* SetResponseResultVmTarget(LoadHandle* d, MelnoVex.Results.ResponseResultVM t)
	{
		GCHandle target = (GCHandle)new IntPtr(*(long*)d);
		target.Target = t;
		return d;
	}

	/// <summary>
	/// Follows the stored pointer only when it is nonzero and passes it to fiw, the routine
	/// DestroyAcsStorage uses; the slot is left unchanged.
	/// </summary>
	internal static unsafe void DestroyAfaStorage(NativeLayouts.afa* d)
	{
		ulong num = (ulong)(*(long*)d);
		if (num != 0L)
		{
			fiw((NativeLayouts.acs*)num);
		}
	}

	/// <summary>
	/// Uses the same replace pattern as ReplaceCrossSectionVm, for the base result view model.
	/// Nothing changes when _new_ptr is already the target; otherwise the old target is disposed
	/// first if it implements IDisposable, and then the handle is retargeted through
	/// SetBaseResultVm.
	/// </summary>
	internal static unsafe void ReplaceBaseResultVm(msclr.qh* d, MelnoVex.Results.BaseResultVM _new_ptr)
	{
		if (GetBaseResultVm((ModelHandle*)d) != _new_ptr)
		{
			if (GetBaseResultVm((ModelHandle*)d) != null && GetBaseResultVm((ModelHandle*)d) is IDisposable disposable)
			{
				disposable.Dispose();
			}
			SetBaseResultVm((ModelHandle*)d, _new_ptr);
		}
	}

	/// <summary>
	/// Works like DestroyMxStorage but behind a null guard: fiy runs only when the stored pointer
	/// is nonzero.
	/// </summary>
	internal static unsafe void DestroyAfdStorage(NativeLayouts.afd* d)
	{
		ulong num = (ulong)(*(long*)d);
		if (num != 0L)
		{
			fiy((NativeLayouts.mx*)num);
		}
	}
}
