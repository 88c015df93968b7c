/*
 * Supports native-facing code with four groups of helpers. Lookups walk design results and return
 * the first segment or slice found at a given position, or null. A second group keeps a designer
 * or Model reachable from unmanaged memory through a GCHandle stored as a 64-bit integer in a
 * slot. Each slot follows one call order: Alloc creates an empty handle, Set fills its target, Get
 * reads it, and Free releases it and zeroes the slot. Placement new and delete stubs and a checked
 * byte copy sit beside builders that turn the message codes present in a dictionary into fixed,
 * ordered report lines, never reading the dictionary values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using CADS.StructuralDesigners.CompositeColumnDesigner.DesignInterface;
using CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel;
using CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel.Input;
using CADS.StructuralDesigners.CompositeColumnDesigner.StructuralModel.Output;

internal partial class Module1
{
	/// <summary>
	/// Finds the first major-axis stability segment, in SegmentResultsList order, that holds a
	/// stability slice at dSlicePos, and returns that segment rather than the slice. A null
	/// ultDesRes or an empty list gives null.
	/// </summary>
	internal static unsafe CompColStabilitySegmentResults GetMajorAxisStabilitySegment(CEsaCcdDataXchanger* xchanger, UltimateDesignResults ultDesRes, double dSlicePos)
	{
		CompColStabilitySegmentResults compColStabilitySegmentResults = null;
		CompColStabilitySliceResults compColStabilitySliceResults = null;
		if (ultDesRes != null)
		{
			foreach (RestraintSegmentResults restraintSegmentResults in ultDesRes.SegmentResultsList)
			{
				// The as-cast yields null for strength or other segment types, so they are skipped
				// without throwing before SegmentType is read.
				compColStabilitySegmentResults = (restraintSegmentResults as CompColStabilitySegmentResults);
				if (compColStabilitySegmentResults != null && ((RestraintSegmentResults)compColStabilitySegmentResults).SegmentType == RestraintSegmentType.MajorAxis)
				{
					// Slices are tried in list order, and the first matching position ends the
					// whole search.
					foreach (SegmentSliceResults segmentSliceResults in ((RestraintSegmentResults)compColStabilitySegmentResults).SegmentSliceResultsList)
					{
						compColStabilitySliceResults = (segmentSliceResults as CompColStabilitySliceResults);
						// Exact double equality: a position differing by rounding will not match,
						// unlike the tolerant check in IsPositionInRange.
						if (compColStabilitySliceResults != null && ((SegmentSliceResults)compColStabilitySliceResults).SlicePosition.Equals(dSlicePos))
						{
							// Returning from inside the inner loop means a later segment with the
							// same slice position is never reached.
							return compColStabilitySegmentResults;
						}
					}
				}
			}
		}
		// If no slice matches, null is returned.
		return null;
	}

	/// <summary>
	/// Returns the first strength slice at dSlicePos from any StrengthSegmentResults, with no axis
	/// filter. When several strength segments hold that position, the one listed first wins.
	/// </summary>
	internal static unsafe CompColStrengthSliceResults GetStrengthSlice(CEsaCcdDataXchanger* xchanger, UltimateDesignResults ultDesRes, double dSlicePos)
	{
		CompColStrengthSliceResults compColStrengthSliceResults = null;
		StrengthSegmentResults strengthSegmentResults = null;
		if (ultDesRes != null)
		{
			foreach (RestraintSegmentResults restraintSegmentResults in ultDesRes.SegmentResultsList)
			{
				strengthSegmentResults = (restraintSegmentResults as StrengthSegmentResults);
				if (strengthSegmentResults != null)
				{
					foreach (SegmentSliceResults segmentSliceResults in ((RestraintSegmentResults)strengthSegmentResults).SegmentSliceResultsList)
					{
						compColStrengthSliceResults = (segmentSliceResults as CompColStrengthSliceResults);
						// CompareTo returning 0 is the same exact test as the Equals used by the
						// stability lookups, so 2.5 and 2.5000001 do not match.
						if (compColStrengthSliceResults != null && ((SegmentSliceResults)compColStrengthSliceResults).SlicePosition.CompareTo(dSlicePos) == 0)
						{
							return compColStrengthSliceResults;
						}
					}
				}
			}
		}
		// On no match this returns null.
		return null;
	}

	/// <summary>
	/// Same search as GetMajorAxisStabilitySegment but on the minor-axis segment, returning the slice itself.
	/// </summary>
	internal static unsafe CompColStabilitySliceResults GetMinorAxisStabilitySlice(CEsaCcdDataXchanger* xchanger, UltimateDesignResults ultDesRes, double dSlicePos)
	{
		CompColStabilitySliceResults compColStabilitySliceResults = null;
		CompColStabilitySegmentResults compColStabilitySegmentResults = null;
		if (ultDesRes != null)
		{
			foreach (RestraintSegmentResults restraintSegmentResults in ultDesRes.SegmentResultsList)
			{
				compColStabilitySegmentResults = (restraintSegmentResults as CompColStabilitySegmentResults);
				// Only MinorAxis segments are searched, so a slice at the same position in a
				// major-axis segment is ignored.
				if (compColStabilitySegmentResults != null && ((RestraintSegmentResults)compColStabilitySegmentResults).SegmentType == RestraintSegmentType.MinorAxis)
				{
					foreach (SegmentSliceResults segmentSliceResults in ((RestraintSegmentResults)compColStabilitySegmentResults).SegmentSliceResultsList)
					{
						compColStabilitySliceResults = (segmentSliceResults as CompColStabilitySliceResults);
						if (compColStabilitySliceResults != null && ((SegmentSliceResults)compColStabilitySliceResults).SlicePosition.Equals(dSlicePos))
						{
							return compColStabilitySliceResults;
						}
					}
				}
			}
		}
		// On no match this is null.
		return null;
	}

	/// <summary>
	/// Minor-axis counterpart of GetMajorAxisStabilitySegment, returning the owning segment.
	/// </summary>
	internal static unsafe CompColStabilitySegmentResults GetMinorAxisStabilitySegment(CEsaCcdDataXchanger* xchanger, UltimateDesignResults ultDesRes, double dSlicePos)
	{
		CompColStabilitySegmentResults compColStabilitySegmentResults = null;
		CompColStabilitySliceResults compColStabilitySliceResults = null;
		if (ultDesRes != null)
		{
			foreach (RestraintSegmentResults restraintSegmentResults in ultDesRes.SegmentResultsList)
			{
				compColStabilitySegmentResults = (restraintSegmentResults as CompColStabilitySegmentResults);
				// Slices are checked only to pick the segment; the first MinorAxis segment holding
				// a matching slice is returned.
				if (compColStabilitySegmentResults != null && ((RestraintSegmentResults)compColStabilitySegmentResults).SegmentType == RestraintSegmentType.MinorAxis)
				{
					foreach (SegmentSliceResults segmentSliceResults in ((RestraintSegmentResults)compColStabilitySegmentResults).SegmentSliceResultsList)
					{
						compColStabilitySliceResults = (segmentSliceResults as CompColStabilitySliceResults);
						if (compColStabilitySliceResults != null && ((SegmentSliceResults)compColStabilitySliceResults).SlicePosition.Equals(dSlicePos))
						{
							return compColStabilitySegmentResults;
						}
					}
				}
			}
		}
		// As in GetMajorAxisStabilitySegment, a failed search returns null.
		return null;
	}

	/// <summary>
	/// Searches every shear-connector segment for a slice at exactly dSlicePos; like the
	/// stability lookups it returns null when nothing matches.
	/// </summary>
	internal static unsafe CompColShearConnectorSliceResults GetShearConnectorSlice(CEsaCcdDataXchanger* xchanger, CompositeUltimateDesignResults ultDesRes, double dSlicePos)
	{
		CompColShearConnectorSliceResults compColShearConnectorSliceResults = null;
		CompColShearConnectorSegmentResults compColShearConnectorSegmentResults = null;
		if (ultDesRes != null)
		{
			// Segments are visited in whatever order the Values collection enumerates them.
			foreach (CompositeShearConnectorSegmentResults current in ultDesRes.ShearConnectorSegmentResultsList.Values)
			{
				// This is a direct cast rather than as. A null entry passes and is skipped below,
				// but an entry of another type throws InvalidCastException instead of being
				// skipped.
				compColShearConnectorSegmentResults = (CompColShearConnectorSegmentResults)(object)current;
				if (compColShearConnectorSegmentResults != null)
				{
					foreach (CompositeShearConnectorSliceResults current2 in ((CompositeShearConnectorSegmentResults)compColShearConnectorSegmentResults).ShearConnectorSliceResultsList)
					{
						// Same cast rule for slices: null is skipped, while another type throws.
						compColShearConnectorSliceResults = (CompColShearConnectorSliceResults)(object)current2;
						if (compColShearConnectorSliceResults != null && ((CompositeShearConnectorSliceResults)compColShearConnectorSliceResults).SlicePosition.Equals(dSlicePos))
						{
							return compColShearConnectorSliceResults;
						}
					}
				}
			}
		}
		// Reached when ultDesRes is null, no segments exist, or no slice position equals dSlicePos
		// exactly.
		return null;
	}

	/// <summary>
	/// Returns the first non-null segment enumerated from ShearConnectorSegmentResultsList.Values,
	/// or null when ultDesRes is null or every entry is null. Which entry is first depends on that
	/// collection's enumeration order.
	/// </summary>
	internal static unsafe CompColShearConnectorSegmentResults GetFirstShearConnectorSegment(CEsaCcdDataXchanger* xchanger, CompositeUltimateDesignResults ultDesRes)
	{
		CompColShearConnectorSegmentResults compColShearConnectorSegmentResults = null;
		if (ultDesRes != null)
		{
			foreach (CompositeShearConnectorSegmentResults current in ultDesRes.ShearConnectorSegmentResultsList.Values)
			{
				compColShearConnectorSegmentResults = (CompColShearConnectorSegmentResults)(object)current;
				if (compColShearConnectorSegmentResults != null)
				{
					return compColShearConnectorSegmentResults;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns 1 when pos lies strictly inside (startPos - 0.001, endPos + 0.001), otherwise 0, as
	/// an int. Example: with startPos 0 and endPos 3, pos -0.0005 and pos 3.0009 give 1, but pos
	/// 3.001 gives 0 because 0.001 &lt; 0.001 is false.
	/// </summary>
	internal static unsafe int IsPositionInRange(CEsaCcdDataXchanger* xchanger, double pos, double startPos, double endPos)
	{
		double num = 0.001;
		// If startPos exceeds endPos by 0.002 or more, no pos can pass both tests, so the result
		// is always 0.
		int result = (pos - startPos > 0.0 - num && pos - endPos < num) ? 1 : 0;
		return result;
	}

	/// <summary>
	/// Reads the GCHandle stored as a 64-bit value at root and returns its target as the designer;
	/// root must have been set up by AllocDesignerHandle and not freed by FreeDesignerHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ICadsDesigner GetDesignerFromHandle(eh* root)
	{
		// The slot is read as 64 bits whatever the process bitness, then turned back into a
		// GCHandle. A zeroed slot, as FreeDesignerHandle leaves it, makes this conversion throw
		// InvalidOperationException.
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		// A handle still empty after AllocDesignerHandle yields null, and a target of another type
		// throws InvalidCastException.
		return (ICadsDesigner)gCHandle.Target;
	}

	/// <summary>
	/// Same as GetDesignerFromHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ICadsDesigner GetDesignerFromHandleCopy(eh* root)
	{
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (ICadsDesigner)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the handle already in root and returns root so calls can chain. The
	/// slot value itself is unchanged and must hold a live handle from AllocDesignerHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe eh* SetDesignerInHandle(eh* root, ICadsDesigner t)
	{
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Setting Target updates the handle's entry in the runtime, so later reads of the same
		// slot see t even though gCHandle is a local struct.
		gCHandle.Target = t;
		return root;
	}

	/// <summary>
	/// Releases the handle so the designer can be collected, then zeroes the slot. After that, Get,
	/// Set or Free on this slot throws instead of using a released handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDesignerHandle(eh* root)
	{
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)root = 0L;
	}

	/// <summary>
	/// Allocates an empty normal handle and stores it in the slot; it keeps the target alive until
	/// FreeDesignerHandle frees it, and each call without a matching FreeDesignerHandle leaks a handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe eh* AllocDesignerHandle(eh* root)
	{
		*(long*)root = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
		return root;
	}

	/// <summary>
	/// Model counterpart of GetDesignerFromHandle: a zeroed slot throws InvalidOperationException,
	/// and a handle with no target yet returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Model GetModelFromHandle(ei* root)
	{
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Model)gCHandle.Target;
	}

	/// <summary>
	/// Identical to GetModelFromHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Model GetModelFromHandleCopy(ei* root)
	{
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Model)gCHandle.Target;
	}

	/// <summary>
	/// Stores t as the target of the existing Model handle and returns root unchanged; the slot
	/// must not have been freed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ei* SetModelInHandle(ei* root, Model t)
	{
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return root;
	}

	/// <summary>
	/// Frees the Model handle and writes 0 to the slot, so the slot must be allocated again with
	/// AllocModelHandle before reuse.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeModelHandle(ei* root)
	{
		IntPtr intPtr = new IntPtr(*(long*)root);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)root = 0L;
	}

	/// <summary>
	/// Allocates the Model handle slot; pair every call with FreeModelHandle.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe ei* AllocModelHandle(ei* root)
	{
		*(long*)root = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
		return root;
	}

	/// <summary>
	/// Placement delete that does nothing, since the storage given to the matching placement new
	/// belongs to the caller.
	/// </summary>
	internal unsafe static void delete(void* _Block, void* _Where, e.__clr_placement_new_t placement_spec)
	{
	}

	/// <summary>
	/// Placement new ignores _Size and returns _Where, so the object is built in memory the caller
	/// provides and nothing is allocated.
	/// </summary>
	internal static unsafe void* @new(ulong _Size, void* _Where, e.__clr_placement_new_t placement_spec)
	{
		void* result = _Where;
		return result;
	}

	/// <summary>
	/// Checked byte copy returning 0 on success or an errno code. A zero _SourceSize returns 0
	/// before either pointer is checked, and a null destination sets errno to 22 (EINVAL). Example:
	/// an 8-byte destination with a 16-byte source ends with the destination zeroed, errno 34
	/// (ERANGE) and result 34.
	/// </summary>
	internal static unsafe int axl(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0L)
		{
			return 0;
		}
		// Nothing is cleared on this path because there is no buffer to write to.
		if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null || _DestinationSize < _SourceSize)
		{
			// All _DestinationSize bytes are cleared before the error is reported, so a failed
			// copy never leaves partial data behind.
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
		// Only _SourceSize bytes are written, and destination bytes past them keep their old
		// contents.
		memcpy(_Destination, _Source, _SourceSize);
		return 0;
	}

	/// <summary>
	/// Passes the string manager pointer from AfxGetStringManager back unchanged.
	/// </summary>
	internal unsafe static ATL.IAtlStringMgr* axm()
	{
		ATL.IAtlStringMgr* result = AfxGetStringManager();
		return result;
	}

	/// <summary>
	/// Appends one line for each of G0001, G0002 and G0003 found in msgDictionary, in that fixed
	/// order, then one newline. Each line is the string ayp returns for 1416 followed by the code's
	/// own string. A null dictionary appends nothing, not even the newline.
	/// </summary>
	internal static unsafe void AppendGeneralMessages(CEsaCcdDataXchanger* xchanger, StringBuilder sIpFileGeneralMsg, Dictionary<string, string> msgDictionary)
	{
		if (msgDictionary != null)
		{
			if (msgDictionary.ContainsKey("G0001"))
			{
				string text = ayp(xchanger, 1441);
				string text2 = ayp(xchanger, 1416);
				// G0001 puts a space between the two strings while G0002 and G0003 do not. Each
				// format string must stay as written to keep the output unchanged.
				sIpFileGeneralMsg.AppendFormat("\n{0} {1}\n", text2, text);
			}
			if (msgDictionary.ContainsKey("G0002"))
			{
				string text3 = ayp(xchanger, 1409);
				string text4 = ayp(xchanger, 1416);
				sIpFileGeneralMsg.AppendFormat("\n{0}{1}\n", text4, text3);
			}
			if (msgDictionary.ContainsKey("G0003"))
			{
				string text5 = ayp(xchanger, 1410);
				string text6 = ayp(xchanger, 1416);
				sIpFileGeneralMsg.AppendFormat("\n{0}{1}\n", text6, text5);
			}
			// An empty argument array makes AppendFormat add just the literal newline.
			object[] args = new object[0];
			sIpFileGeneralMsg.AppendFormat("\n", args);
		}
	}

	/// <summary>
	/// Follows the same pattern for warnings, checked in the order W1001 to W1003, W0001 to W0003,
	/// W1004 to W1006, W0014 and W0015, then one newline. Output order follows these checks, not
	/// the dictionary.
	/// </summary>
	internal static unsafe void AppendWarningMessages(CEsaCcdDataXchanger* xchanger, StringBuilder sIpFileWarningMsg, Dictionary<string, string> msgDictionary)
	{
		if (msgDictionary != null)
		{
			if (msgDictionary.ContainsKey("W1001"))
			{
				string text = ayp(xchanger, 1402);
				string text2 = ayp(xchanger, 1416);
				// The first five codes join prefix and text with no space; from W0003 on, a space
				// is inserted.
				sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", text2, text);
			}
			if (msgDictionary.ContainsKey("W1002"))
			{
				string text3 = ayp(xchanger, 1403);
				string text4 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", text4, text3);
			}
			if (msgDictionary.ContainsKey("W1003"))
			{
				string text5 = ayp(xchanger, 1404);
				string text6 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", text6, text5);
			}
			if (msgDictionary.ContainsKey("W0001"))
			{
				string text7 = ayp(xchanger, 1413);
				string text8 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", text8, text7);
			}
			if (msgDictionary.ContainsKey("W0002"))
			{
				string text9 = ayp(xchanger, 1414);
				string text10 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0}{1}\n", text10, text9);
			}
			if (msgDictionary.ContainsKey("W0003"))
			{
				string text11 = ayp(xchanger, 1447);
				string text12 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", text12, text11);
			}
			if (msgDictionary.ContainsKey("W1004"))
			{
				string text13 = ayp(xchanger, 1405);
				string text14 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", text14, text13);
			}
			if (msgDictionary.ContainsKey("W1005"))
			{
				string text15 = ayp(xchanger, 1406);
				string text16 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", text16, text15);
			}
			if (msgDictionary.ContainsKey("W1006"))
			{
				string text17 = ayp(xchanger, 1407);
				string text18 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat("\n{0} {1}\n", text18, text17);
			}
			if (msgDictionary.ContainsKey("W0014"))
			{
				string text19 = ayp(xchanger, 1425);
				string text20 = ayp(xchanger, 1416);
				// CurrentCulture has no effect on these plain string arguments, so the output
				// equals the overload without a provider.
				sIpFileWarningMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text20, text19);
			}
			if (msgDictionary.ContainsKey("W0015"))
			{
				string text21 = ayp(xchanger, 1426);
				string text22 = ayp(xchanger, 1416);
				sIpFileWarningMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text22, text21);
			}
			object[] args = new object[0];
			sIpFileWarningMsg.AppendFormat("\n", args);
		}
	}

	/// <summary>
	/// Buckling codes W0016 to W0021 use text ids 1427 to 1432 in step, checked in that order,
	/// ending with a single newline.
	/// </summary>
	internal static unsafe void AppendBucklingMessages(CEsaCcdDataXchanger* xchanger, StringBuilder sIpFileBucklingMsg, Dictionary<string, string> msgDictionary)
	{
		if (msgDictionary != null)
		{
			if (msgDictionary.ContainsKey("W0016"))
			{
				string text = ayp(xchanger, 1427);
				string text2 = ayp(xchanger, 1416);
				sIpFileBucklingMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text2, text);
			}
			if (msgDictionary.ContainsKey("W0017"))
			{
				string text3 = ayp(xchanger, 1428);
				string text4 = ayp(xchanger, 1416);
				sIpFileBucklingMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text4, text3);
			}
			if (msgDictionary.ContainsKey("W0018"))
			{
				string text5 = ayp(xchanger, 1429);
				string text6 = ayp(xchanger, 1416);
				sIpFileBucklingMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text6, text5);
			}
			if (msgDictionary.ContainsKey("W0019"))
			{
				string text7 = ayp(xchanger, 1430);
				string text8 = ayp(xchanger, 1416);
				sIpFileBucklingMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text8, text7);
			}
			if (msgDictionary.ContainsKey("W0020"))
			{
				string text9 = ayp(xchanger, 1431);
				string text10 = ayp(xchanger, 1416);
				sIpFileBucklingMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text10, text9);
			}
			if (msgDictionary.ContainsKey("W0021"))
			{
				string text11 = ayp(xchanger, 1432);
				string text12 = ayp(xchanger, 1416);
				sIpFileBucklingMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text12, text11);
			}
			object[] args = new object[0];
			sIpFileBucklingMsg.AppendFormat("\n", args);
		}
	}

	/// <summary>
	/// Checks only W0027. Unlike the general and warning builders it ends with two newlines, so
	/// even a dictionary without the code adds a blank line.
	/// </summary>
	internal static unsafe void AppendStrengthMessages(CEsaCcdDataXchanger* xchanger, StringBuilder sIpFileStrengthMsg, Dictionary<string, string> msgDictionary)
	{
		if (msgDictionary != null)
		{
			if (msgDictionary.ContainsKey("W0027"))
			{
				string text = ayp(xchanger, 1445);
				string text2 = ayp(xchanger, 1416);
				sIpFileStrengthMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text2, text);
			}
			object[] args = new object[0];
			sIpFileStrengthMsg.AppendFormat("\n\n", args);
		}
	}

	/// <summary>
	/// Same shape as AppendStrengthMessages for code W0028: at most one line, then two newlines.
	/// </summary>
	internal static unsafe void AppendImperfectionMomentMessages(CEsaCcdDataXchanger* xchanger, StringBuilder sIpFileImperfectionMomentMsg, Dictionary<string, string> msgDictionary)
	{
		if (msgDictionary != null)
		{
			if (msgDictionary.ContainsKey("W0028"))
			{
				string text = ayp(xchanger, 1448);
				string text2 = ayp(xchanger, 1416);
				sIpFileImperfectionMomentMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text2, text);
			}
			object[] args = new object[0];
			sIpFileImperfectionMomentMsg.AppendFormat("\n\n", args);
		}
	}

	/// <summary>
	/// Stability codes W0022 to W0026 are appended in that order with the shared 1416 prefix, then
	/// two newlines. The text ids jump from 1434 to 1442 after W0023.
	/// </summary>
	internal static unsafe void AppendStabilityMessages(CEsaCcdDataXchanger* xchanger, StringBuilder sIpFileStabilityMsg, Dictionary<string, string> msgDictionary)
	{
		if (msgDictionary != null)
		{
			if (msgDictionary.ContainsKey("W0022"))
			{
				string text = ayp(xchanger, 1433);
				string text2 = ayp(xchanger, 1416);
				sIpFileStabilityMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text2, text);
			}
			if (msgDictionary.ContainsKey("W0023"))
			{
				string text3 = ayp(xchanger, 1434);
				string text4 = ayp(xchanger, 1416);
				sIpFileStabilityMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text4, text3);
			}
			if (msgDictionary.ContainsKey("W0024"))
			{
				string text5 = ayp(xchanger, 1442);
				string text6 = ayp(xchanger, 1416);
				sIpFileStabilityMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text6, text5);
			}
			if (msgDictionary.ContainsKey("W0025"))
			{
				string text7 = ayp(xchanger, 1443);
				string text8 = ayp(xchanger, 1416);
				sIpFileStabilityMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text8, text7);
			}
			if (msgDictionary.ContainsKey("W0026"))
			{
				string text9 = ayp(xchanger, 1444);
				string text10 = ayp(xchanger, 1416);
				sIpFileStabilityMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text10, text9);
			}
			object[] args = new object[0];
			sIpFileStabilityMsg.AppendFormat("\n\n", args);
		}
	}

	/// <summary>
	/// General strength codes G0004, G0005 and G0006 are appended in that order, then two newlines.
	/// Their text ids are 1411, 1446 and 1412, so the ids do not follow the code order.
	/// </summary>
	internal static unsafe void AppendGeneralStrengthMessages(CEsaCcdDataXchanger* xchanger, StringBuilder sIpFileStrengthMsg, Dictionary<string, string> msgDictionary)
	{
		if (msgDictionary != null)
		{
			if (msgDictionary.ContainsKey("G0004"))
			{
				string text = ayp(xchanger, 1411);
				string text2 = ayp(xchanger, 1416);
				sIpFileStrengthMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text2, text);
			}
			if (msgDictionary.ContainsKey("G0005"))
			{
				string text3 = ayp(xchanger, 1446);
				string text4 = ayp(xchanger, 1416);
				sIpFileStrengthMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text4, text3);
			}
			if (msgDictionary.ContainsKey("G0006"))
			{
				string text5 = ayp(xchanger, 1412);
				string text6 = ayp(xchanger, 1416);
				sIpFileStrengthMsg.AppendFormat(CultureInfo.CurrentCulture, "\n{0} {1}\n", text6, text5);
			}
			object[] args = new object[0];
			sIpFileStrengthMsg.AppendFormat("\n\n", args);
		}
	}
}
