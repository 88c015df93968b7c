/*
 * Formats design notes, tests slice load effects and member checks, keeps designer and model
 * objects reachable from unmanaged memory through GCHandles, and finds per-slice and per-segment
 * results inside an ultimate design result set. Each note method appends one fixed-shape line for
 * each of its keys found in msgDict. The handle helpers share a lifecycle over an 8-byte slot
 * holding the handle value: Alloc first, then Set, then any number of Gets, and Free last. The
 * result getters walk SegmentResultsList, OpeningSliceResultsList or WebPostResultsList and return
 * the first entry that matches a slice position, or null when ultDesRes is null or nothing
 * matches. Several of them leave the range test to IsPositionInRange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using MI = CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Input;
using MO = CADS.StructuralDesigners.SteelMemberDesigner.StructuralModel.Output;
using DesInt = CADS.StructuralDesigners.SteelMemberDesigner.DesignInterface;

unsafe partial class Module1
{

    /// <summary>
    /// Appends up to four notes in the fixed order W0011, W0007, W0008, W0009. Each note is a
    /// newline, "Note: ", the dictionary text and another newline. Missing keys are skipped, and a
    /// null msgDict appends nothing. For example, a dictionary that holds only W0008 and W0011
    /// yields the W0011 note first and then W0008, whatever order the dictionary was filled in.
    /// </summary>
    internal static unsafe void akk(CAlrilixSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
        if (msgDict != null)
        {
            if (msgDict.ContainsKey("W0011"))
            {
                // ContainsKey followed by the indexer looks the key up twice. A null value still
                // produces a "Note: " line with empty text, because AppendFormat formats a null
                // argument as an empty string.
                string msg_W0011 = msgDict["W0011"];
                message.AppendFormat("\nNote: {0}\n", msg_W0011);
            }

            if (msgDict.ContainsKey("W0007"))
            {
                string msg_W0007 = msgDict["W0007"];
                message.AppendFormat("\nNote: {0}\n", msg_W0007);
            }

            if (msgDict.ContainsKey("W0008"))
            {
                string msg_W0008 = msgDict["W0008"];
                message.AppendFormat("\nNote: {0}\n", msg_W0008);
            }

            if (msgDict.ContainsKey("W0009"))
            {
                string msg_W0009 = msgDict["W0009"];
                message.AppendFormat("\nNote: {0}\n", msg_W0009);
            }
        }
    }

    /// <summary>
    /// Adds the single W0014 note to the builder passed in, in the same "\nNote: {0}\n" shape as
    /// akk. Nothing is appended when msgDict is null or lacks the key.
    /// </summary>
    internal static unsafe void akl(CAlrilixSwccDataXchanger* s, StringBuilder sIPFileLateralTorsional, Dictionary<string, string> msgDict)
    {
        if (msgDict != null)
        {
            if (msgDict.ContainsKey("W0014"))
            {
                string msg_W0014 = msgDict["W0014"];
                sIPFileLateralTorsional.AppendFormat("\nNote: {0}\n", msg_W0014);
            }
        }
    }

    /// <summary>
    /// Adds only the W0010 note, in the same shape as akk. A null msgDict or a missing key leaves
    /// message unchanged.
    /// </summary>
    internal static unsafe void akm(CAlrilixSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
        if (msgDict != null)
        {

            if (msgDict.ContainsKey("W0010"))
            {
                string msg_W0010 = msgDict["W0010"];
                message.AppendFormat("\nNote: {0}\n", msg_W0010);
            }
        }
    }

    /// <summary>
    /// Adds only the G0002 note, the one G-prefixed key among these note methods. The shape and the
    /// null handling match the other note methods.
    /// </summary>
    internal static unsafe void akn(CAlrilixSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
        if (msgDict != null)
        {

            if (msgDict.ContainsKey("G0002"))
            {
                string msg_G0002 = msgDict["G0002"];
                message.AppendFormat("\nNote: {0}\n", msg_G0002);
            }
        }
    }

    /// <summary>
    /// Adds only the W0003 note. Calling several of these note methods on the same builder stacks
    /// their notes in call order.
    /// </summary>
    internal static unsafe void ako(CAlrilixSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
        if (msgDict != null)
        {

            if (msgDict.ContainsKey("W0003"))
            {
                string msg_W0003 = msgDict["W0003"];
                message.AppendFormat("\nNote: {0}\n", msg_W0003);
            }
        }
    }

    /// <summary>
    /// Adds only the W0013 note. A null msgDict appends nothing.
    /// </summary>
    internal static unsafe void akp(CAlrilixSwccDataXchanger* s, StringBuilder message, Dictionary<string, string> msgDict)
    {
        if (msgDict != null)
        {

            if (msgDict.ContainsKey("W0013"))
            {
                string msg_W0013 = msgDict["W0013"];
                message.AppendFormat("\nNote: {0}\n", msg_W0013);
            }
        }
    }

    /// <summary>
    /// Returns 1 only when AxialForce is below zero and the lateral moment, lateral shear, normal
    /// moment, normal shear and torsional moment are each exactly 0.0. Otherwise it returns 0, and
    /// it also returns 0 for a null desSliceRes. Example: AxialForce -120 with all other components
    /// 0.0 gives 1. AxialForce -120 with NormalMoment 1e-12 gives 0, because the tests use exact
    /// equality with no tolerance.
    /// </summary>
    internal static unsafe int akq(CAlrilixSwccDataXchanger* s, MO.DesignSliceResults desSliceRes)
    {
        if (desSliceRes != null)
        {
            // A zero axial force fails the "< 0.0" test, so an effect whose components are all
            // zero returns 0.
            if (desSliceRes.Effect.AxialForce < 0.0
                && desSliceRes.Effect.LateralMoment == 0.0
                && desSliceRes.Effect.LateralShear == 0.0
                && desSliceRes.Effect.NormalMoment == 0.0
                && desSliceRes.Effect.NormalShear == 0.0
                && desSliceRes.Effect.TorsionalMoment == 0.0)
                return 1;
        }

        return 0;
    }

    /// <summary>
    /// Reinterprets message as ATL.ar*, passes it to aqm, and builds a .NET string from the pointer
    /// aqm returns. The string constructor copies characters up to the first zero terminator, so
    /// the result does not follow later changes to the native buffer.
    /// </summary>
    internal static unsafe string ToManagedString(CAlrilixSwccDataXchanger* t, ATL.ak* message)
    {
        string msgStr = new string(aqm((ATL.ar*)message));
        return msgStr;
    }

    /// <summary>
    /// Returns 0 or 1 from checks on Member1D. If atc returns 0, the result is 1 at once. Otherwise
    /// a count of exactly 1 from avp gives 1. Any index from 0 up to the count for which avo is
    /// nonzero gives 0. If there is no such index, the result is 0 when atd returns 0 and 1
    /// otherwise. Example: atc nonzero, count 3, avo zero at every index and atd nonzero gives 1.
    /// The same case with avo nonzero at index 2 gives 0.
    /// </summary>
    internal static unsafe int akx(CAlrilixSwccDataXchanger* s, CMember1D* Member1D)
    {
        if (atc(Member1D) != 0)
        {
            short matchProjectTypesCount = avp(Member1D);
            // A count of 1 returns before avo and atd are called, so a single entry yields 1
            // whatever avo would report for it.
            if (matchProjectTypesCount == 1)
                return 1;
            // A count of zero or less skips the loop and leaves the decision to atd.
            for (short matchProjectIndex = 0; matchProjectIndex < matchProjectTypesCount; matchProjectIndex++)
            {
                if (avo(Member1D, matchProjectIndex) != 0)
                {
                    return 0;
                }
            }

            if (atd(Member1D) == 0)
            {
                return 0;
            }
        }

        return 1;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe DesInt.ICadsDesigner GetDesignerFromHandle(dn* s)
    {
        // Reads the GCHandle stored as a 64-bit value in the first 8 bytes of s and returns its
        // target. The slot must have been set up by AllocDesignerHandle and not yet released by
        // FreeDesignerHandle.
        System.IntPtr ptr = new IntPtr(*(long*)s);
        // The explicit IntPtr-to-GCHandle conversion goes through GCHandle.FromIntPtr, which
        // throws InvalidOperationException when the slot holds zero, as it does after
        // FreeDesignerHandle.
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        // The target stays null until SetDesignerInHandle assigns a designer, and casting null
        // returns null rather than throwing.
        return (DesInt.ICadsDesigner)gchTemp.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe DesInt.ICadsDesigner GetDesignerFromHandleCopy(dn* s)
    {
        // Same lookup as GetDesignerFromHandle. Both cast the target to ICadsDesigner, so a handle
        // holding any other object type throws InvalidCastException.
        System.IntPtr ptr = new IntPtr(*(long*)s);
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        return (DesInt.ICadsDesigner)gchTemp.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place. The handle value stored at s stays the
    /// same, so later GetDesignerFromHandle calls through s see the new designer. Passing null lets
    /// the previous designer be collected while the handle stays allocated. The slot must hold a
    /// live handle from AllocDesignerHandle. Returns s unchanged.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe dn* SetDesignerInHandle(dn* s, DesInt.ICadsDesigner t)
    {
        System.IntPtr ptr = new IntPtr(*(long*)s);
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        // Setting Target on this local copy of the GCHandle struct is enough, because the copy
        // refers to the same runtime handle as the stored value.
        gchTemp.Target = (object)t;
        return s;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeDesignerHandle(dn* s)
    {
        // Frees the handle and then zeroes the slot. Calling GetDesignerFromHandle,
        // GetDesignerFromHandleCopy or SetDesignerInHandle on this slot afterwards is invalid until
        // AllocDesignerHandle runs again, and freeing twice is not allowed by GCHandle.
        System.IntPtr ptr = new IntPtr(*(long*)s);
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        // Once freed, the handle no longer keeps its designer target alive. Because the slot is
        // zeroed next, a later Get on it fails in FromIntPtr rather than using the freed handle
        // value.
        gchTemp.Free();
        *(long*)s = 0;
    }

    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe dn* AllocDesignerHandle(dn* s)
    {
        // Allocates a normal (non-pinned) handle with a null target, so the designer is kept alive
        // only once SetDesignerInHandle assigns it. The handle value is stored as 64 bits whatever
        // the process bitness.
        System.IntPtr ptr = (System.IntPtr)GCHandle.Alloc(null);
        *(long*)s = ptr.ToInt64();
        return s;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe MI.Model GetModelFromHandle(dp* s)
    {
        // Same pattern as GetDesignerFromHandle, but for the model slot dp. It requires a live
        // handle created by AllocModelHandle.
        System.IntPtr ptr = new IntPtr(*(long*)s);
        // A slot zeroed by FreeModelHandle makes this conversion throw InvalidOperationException.
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        // Returns null until SetModelInHandle has assigned a model.
        return (MI.Model)gchTemp.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe MI.Model GetModelFromHandleCopy(dp* s)
    {
        // Same lookup as GetModelFromHandle. The cast requires the target to be an MI.Model or null.
        System.IntPtr ptr = new IntPtr(*(long*)s);
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        return (MI.Model)gchTemp.Target;
    }

    /// <summary>
    /// Swaps the model held by the handle at s without changing the stored handle value. Null
    /// detaches the model and keeps the handle allocated. Requires a slot set up by
    /// AllocModelHandle that has not been freed. Returns s.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe dp* SetModelInHandle(dp* s, MI.Model t)
    {
        System.IntPtr ptr = new IntPtr(*(long*)s);
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        gchTemp.Target = (object)t;
        return s;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeModelHandle(dp* s)
    {
        // Frees the model handle and zeroes the slot, so the slot must be re-created by
        // AllocModelHandle before reuse.
        System.IntPtr ptr = new IntPtr(*(long*)s);
        System.Runtime.InteropServices.GCHandle gchTemp = (System.Runtime.InteropServices.GCHandle)ptr;
        // After Free, the model is no longer kept alive by this slot. Zeroing the slot makes later
        // Gets throw instead of reading a released handle.
        gchTemp.Free();
        *(long*)s = 0;
    }

    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe dp* AllocModelHandle(dp* s)
    {
        // Allocates an empty handle for the model slot. A model is attached later through SetModelInHandle.
        System.IntPtr ptr = (System.IntPtr)GCHandle.Alloc(null);
        *(long*)s = ptr.ToInt64();
        return s;
    }

    /// <summary>
    /// Searches the strength segments of ultDesRes for the slice at dSlicePos and returns that
    /// slice's LocalCapacityResults. Segments that are not StrengthSegmentResults are skipped.
    /// Inside a strength segment each slice is cast with "as" and its SlicePosition is read
    /// directly, so the code expects every slice there to be a SteelStrengthSliceResults. Returns
    /// null when ultDesRes is null or no position matches.
    /// </summary>
    internal static unsafe MO.SteelLocalCapacityResults GetLocalCapacityResults(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelStrengthSliceResults tSteelStrengthSliceResults = null;
        MO.StrengthSegmentResults tStrengthSegmentResults = null;
        MO.SegmentSliceResults tSegmentSliceResults;
        MO.RestraintSegmentResults tSegmentResults;
        MO.SteelLocalCapacityResults steelLocalCapacityResults = null;
        tStrengthSegmentResults = null;
        tSteelStrengthSliceResults = null;
        tSegmentResults = null;
        tSegmentSliceResults = null;
        steelLocalCapacityResults = null;
        tStrengthSegmentResults = null; tSteelStrengthSliceResults = null;
        if (ultDesRes != null)
        {
            foreach (var tSegmentResultsItem in ultDesRes.SegmentResultsList)
            {
                tSegmentResults = tSegmentResultsItem;
                tStrengthSegmentResults = tSegmentResultsItem as MO.StrengthSegmentResults;

                if (tStrengthSegmentResults != null)
                {
                    foreach (var tSegmentSliceResultsItem in tStrengthSegmentResults.SegmentSliceResultsList)
                    {
                        tSegmentSliceResults = tSegmentSliceResultsItem;
                        tSteelStrengthSliceResults = tSegmentSliceResultsItem as MO.SteelStrengthSliceResults;

                        // double.Equals compares exactly, with no tolerance, unlike the 0.01 used
                        // by the opening lookups. For example, 1.5 matches 1.5 but not 1.5000001.
                        // The first match is returned, so a position shared by two segments
                        // resolves to the earlier one in SegmentResultsList.
                        if (tSteelStrengthSliceResults.SlicePosition.Equals(dSlicePos))
                        {
                            // The value returned is whatever the slice holds, and it may be null,
                            // so a null result does not prove that no slice matched.
                            return tSteelStrengthSliceResults.LocalCapacityResults;
                        }
                    }
                }
            }

        }

        return steelLocalCapacityResults;
    }

    /// <summary>
    /// Uses the same traversal and exact position match as GetLocalCapacityResults, but returns the
    /// matched slice's ShearBuckResults. Returns null when ultDesRes is null or nothing matches.
    /// </summary>
    internal static unsafe MO.SteelShearBuckResults GetShearBucklingResults(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelStrengthSliceResults tSteelStrengthSliceResults = null;
        MO.StrengthSegmentResults tStrengthSegmentResults = null;
        MO.SegmentSliceResults tSegmentSliceResults;
        MO.RestraintSegmentResults tSegmentResults;
        MO.SteelShearBuckResults steelShearBuckResults = null;
        tStrengthSegmentResults = null;
        tSteelStrengthSliceResults = null;
        tSegmentResults = null;
        tSegmentSliceResults = null;
        steelShearBuckResults = null;
        if (ultDesRes != null)
        {
            tStrengthSegmentResults = null; tSteelStrengthSliceResults = null;
            foreach (var tSegmentResultsItem in ultDesRes.SegmentResultsList)
            {
                tSegmentResults = tSegmentResultsItem;
                tStrengthSegmentResults = tSegmentResultsItem as MO.StrengthSegmentResults;

                if (tStrengthSegmentResults != null)
                {
                    foreach (var tSegmentSliceResultsItem in tStrengthSegmentResults.SegmentSliceResultsList)
                    {
                        tSegmentSliceResults = tSegmentSliceResultsItem;
                        tSteelStrengthSliceResults = tSegmentSliceResultsItem as MO.SteelStrengthSliceResults;

                        // Exact position match, the same as in GetLocalCapacityResults. The first
                        // hit across all strength segments is returned.
                        if (tSteelStrengthSliceResults.SlicePosition.Equals(dSlicePos))
                        {
                            // A matched slice without shear buckling results also yields null, so
                            // callers cannot tell that case from a missing slice.
                            return tSteelStrengthSliceResults.ShearBuckResults;
                        }
                    }
                }
            }
        }
        return steelShearBuckResults;

    }

    /// <summary>
    /// Uses the same traversal as GetLocalCapacityResults, but returns CombinedLocalResults of the
    /// first strength slice whose position equals dSlicePos exactly. Returns null when nothing
    /// matches.
    /// </summary>
    internal static unsafe MO.SteelCombinedLocalResults GetCombinedLocalResults(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelStrengthSliceResults tSteelStrengthSliceResults = null;
        MO.StrengthSegmentResults tStrengthSegmentResults = null;
        MO.SegmentSliceResults tSegmentSliceResults;
        MO.RestraintSegmentResults tSegmentResults;
        MO.SteelCombinedLocalResults steelCombinedLocalResults = null;
        tStrengthSegmentResults = null;
        tSteelStrengthSliceResults = null;
        tSegmentResults = null;
        tSegmentSliceResults = null;
        steelCombinedLocalResults = null;
        if (ultDesRes != null)
        {
            tStrengthSegmentResults = null; tSteelStrengthSliceResults = null;
            foreach (var tSegmentResultsItem in ultDesRes.SegmentResultsList)
            {
                tSegmentResults = tSegmentResultsItem;
                tStrengthSegmentResults = tSegmentResultsItem as MO.StrengthSegmentResults;

                if (tStrengthSegmentResults != null)
                {
                    foreach (var tSegmentSliceResultsItem in tStrengthSegmentResults.SegmentSliceResultsList)
                    {
                        tSegmentSliceResults = tSegmentSliceResultsItem;
                        tSteelStrengthSliceResults = tSegmentSliceResultsItem as MO.SteelStrengthSliceResults;

                        // Exact position match, the same as in GetLocalCapacityResults and
                        // GetShearBucklingResults.
                        if (tSteelStrengthSliceResults.SlicePosition.Equals(dSlicePos))
                        {
                            return tSteelStrengthSliceResults.CombinedLocalResults;
                        }
                    }
                }
            }

        }

        return steelCombinedLocalResults;
    }

    /// <summary>
    /// Scans the values of OpeningSliceResultsList in enumeration order and casts each to
    /// SteelUltimateOpeningSliceResults. It returns the DesignSliceResults of the first opening
    /// within 0.01 of dSlicePos, cast to SteelUltimateDesignSliceResults. Both casts are direct, so
    /// an entry of another type throws InvalidCastException instead of being skipped.
    /// </summary>
    internal static unsafe MO.SteelUltimateDesignSliceResults GetOpeningDesignSliceResults(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelUltimateOpeningSliceResults tSteelUltimateOpeningSliceResults = null;
        MO.SteelUltimateDesignSliceResults steelUltimateDesignSliceResults = null;
        tSteelUltimateOpeningSliceResults = null;
        steelUltimateDesignSliceResults = null;
        if (ultDesRes != null)
        {
            foreach (var tSteelUltimateOpeningSliceResultsItem in ultDesRes.OpeningSliceResultsList.Values)
            {
                tSteelUltimateOpeningSliceResults = (MO.SteelUltimateOpeningSliceResults)tSteelUltimateOpeningSliceResultsItem;
                // This method compares against the position of DesignSliceResults.
                // GetOpeningStrengthSliceResults and GetWebOpeningResults compare against the
                // position of SteelStrengthSliceResults instead.
                if (Math.Abs(dSlicePos - tSteelUltimateOpeningSliceResults.DesignSliceResults.SlicePosition) <= 0.01)
                { steelUltimateDesignSliceResults = (MO.SteelUltimateDesignSliceResults)tSteelUltimateOpeningSliceResults.DesignSliceResults; break; }
            }
        }
        return steelUltimateDesignSliceResults;

    }

    /// <summary>
    /// Scans the same way as GetOpeningDesignSliceResults, but matches on and returns the opening's
    /// SteelStrengthSliceResults. For the same dSlicePos the two methods can therefore pick
    /// different openings if an opening's design and strength slice positions differ.
    /// </summary>
    internal static unsafe MO.SteelStrengthSliceResults GetOpeningStrengthSliceResults(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelUltimateOpeningSliceResults tSteelUltimateOpeningSliceResults = null;
        MO.SteelStrengthSliceResults steelStrengthSliceResults = null;
        tSteelUltimateOpeningSliceResults = null;
        steelStrengthSliceResults = null;
        if (ultDesRes != null)
        {
            foreach (var tSteelUltimateOpeningSliceResultsItem in ultDesRes.OpeningSliceResultsList.Values)
            {
                tSteelUltimateOpeningSliceResults = (MO.SteelUltimateOpeningSliceResults)tSteelUltimateOpeningSliceResultsItem;
                // This accepts positions up to 0.01 apart, unlike the exact match in
                // GetLocalCapacityResults. For example, dSlicePos 4.995 finds an opening whose
                // strength slice is at 5.0.
                if (Math.Abs(dSlicePos - tSteelUltimateOpeningSliceResults.SteelStrengthSliceResults.SlicePosition) <= 0.01)
                { steelStrengthSliceResults = tSteelUltimateOpeningSliceResults.SteelStrengthSliceResults; break; }
            }
        }
        return steelStrengthSliceResults;

    }

    /// <summary>
    /// Returns WebOpeningResults of the first opening matched by strength slice position, or null
    /// when ultDesRes is null or no opening lies within 0.01.
    /// </summary>
    internal static unsafe MO.SteelWebOpeningResults GetWebOpeningResults(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelUltimateOpeningSliceResults tSteelUltimateOpeningSliceResults = null;
        MO.SteelWebOpeningResults steelWebOpeningResults = null;
        tSteelUltimateOpeningSliceResults = null;
        steelWebOpeningResults = null;
        if (ultDesRes != null)
        {
            foreach (var tSteelUltimateOpeningSliceResultsItem in ultDesRes.OpeningSliceResultsList.Values)
            {
                tSteelUltimateOpeningSliceResults = (MO.SteelUltimateOpeningSliceResults)tSteelUltimateOpeningSliceResultsItem;
                // The opening is found by its strength slice position, the same as in
                // GetOpeningStrengthSliceResults, so both methods pick the same opening for the
                // same dSlicePos.
                if (Math.Abs(dSlicePos - tSteelUltimateOpeningSliceResults.SteelStrengthSliceResults.SlicePosition) <= 0.01)
                { steelWebOpeningResults = tSteelUltimateOpeningSliceResults.WebOpeningResults; break; }
            }
        }
        return steelWebOpeningResults;

    }

    /// <summary>
    /// Walks WebPostResultsList in order and uses each post's SlicePositionPrev and
    /// SlicePositionNext as the bounds of the range. It returns the first post for which
    /// IsPositionInRange reports nonzero, or null when none does or ultDesRes is null.
    /// </summary>
    internal static unsafe MO.SteelWebPostResults GetWebPostResults(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelWebPostResults tStrengthResults = null;
        MO.SteelWebPostResults steelWebPostResults = null;
        double dPrev = 0.0;
        double dNext = 0.0;
        MO.SteelUltimateDesignResults tMemberDesignResults = null;
        tStrengthResults = null;
        steelWebPostResults = null;
        if (ultDesRes != null)
        {
            dPrev = 0.0; dNext = 0.0;
            // A direct cast, so an UltimateDesignResults that is not a SteelUltimateDesignResults
            // throws InvalidCastException here.
            tMemberDesignResults = (MO.SteelUltimateDesignResults)ultDesRes;
            foreach (var tMemberDesignResultItem in tMemberDesignResults.WebPostResultsList)
            {
                tStrengthResults = tMemberDesignResultItem;
                // Prev is passed as the lower argument and Next as the upper one. Whether the
                // bounds are inclusive is decided by IsPositionInRange.
                dPrev = tStrengthResults.SlicePositionPrev;
                dNext = tStrengthResults.SlicePositionNext;

                // A web post is chosen by the range between its previous and next slice positions,
                // tested by IsPositionInRange, and not by a single position. The first post that
                // IsPositionInRange accepts is returned.
                if (IsPositionInRange(s, dSlicePos, dPrev, dNext) != 0)
                {
                    steelWebPostResults = tStrengthResults; break;
                }
            }
        }
        return steelWebPostResults;

    }

    /// <summary>
    /// Walks SegmentResultsList and keeps only SteelStabilitySegmentResults whose Name contains
    /// "Nor". It returns the first of these whose PositionStart-to-PositionEnd range
    /// IsPositionInRange accepts for dSlicePos, or null. Segments of other types are skipped
    /// silently. A name that holds both "Nor" and "Tor" is also found by
    /// GetTensionFlangeStabilitySegment.
    /// </summary>
    internal static unsafe MO.SteelStabilitySegmentResults GetCompressionFlangeStabilitySegment(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelStabilitySegmentResults tSegResults = null;
        MO.SteelStabilitySegmentResults steelCompressionFlangeLatTorSegmentResults = null;
        MO.RestraintSegmentResults tSegmentResults = null;
        tSegResults = null;
        steelCompressionFlangeLatTorSegmentResults = null;
        tSegmentResults = null;
        if (ultDesRes != null)
        {
            foreach (var tSegmentResultsItem in ultDesRes.SegmentResultsList)
            {
                tSegmentResults = tSegmentResultsItem;
                tSegResults = tSegmentResultsItem as MO.SteelStabilitySegmentResults;
                if (tSegResults != null)
                {
                    // Segments are picked by a case-sensitive substring of Name, and the first
                    // segment that contains "Nor" and whose start–end range IsPositionInRange accepts wins. A
                    // null Name throws NullReferenceException.
                    if (tSegResults.Name.Contains("Nor"))
                    {
                        double dPositionEnd = tSegResults.PositionEnd;
                        double dPositionStart = tSegResults.PositionStart;
                        // The range is passed to IsPositionInRange as start then end.
                        if (IsPositionInRange(s, dSlicePos, dPositionStart, dPositionEnd) != 0)
                        {
                            steelCompressionFlangeLatTorSegmentResults = tSegResults; break;
                        }
                    }
                }
            }
        }
        return steelCompressionFlangeLatTorSegmentResults;

    }

    /// <summary>
    /// Returns the first stability segment whose Name contains "Tor" and whose range
    /// IsPositionInRange accepts for dSlicePos. Returns null when ultDesRes is null or no segment
    /// qualifies.
    /// </summary>
    internal static unsafe MO.SteelStabilitySegmentResults GetTensionFlangeStabilitySegment(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelStabilitySegmentResults tSegResults = null;
        MO.SteelStabilitySegmentResults steelTensionFlangeLatTorSegmentResults = null;
        MO.RestraintSegmentResults tSegmentResults = null;
        tSegResults = null;
        steelTensionFlangeLatTorSegmentResults = null;
        tSegmentResults = null;
        if (ultDesRes != null)
        {
            foreach (var tSegmentResultsItem in ultDesRes.SegmentResultsList)
            {
                tSegmentResults = tSegmentResultsItem;
                tSegResults = tSegmentResultsItem as MO.SteelStabilitySegmentResults;
                if (tSegResults != null)
                {
                    // Same selection as GetCompressionFlangeStabilitySegment, but on names
                    // containing "Tor". Any name holding that substring qualifies, whatever else it
                    // contains.
                    if (tSegResults.Name.Contains("Tor"))
                    {
                        double dPositionEnd = tSegResults.PositionEnd;
                        double dPositionStart = tSegResults.PositionStart;
                        // Start is passed before end, in the same argument order as in
                        // GetCompressionFlangeStabilitySegment.
                        if (IsPositionInRange(s, dSlicePos, dPositionStart, dPositionEnd) != 0)
                        {
                            steelTensionFlangeLatTorSegmentResults = tSegResults; break;
                        }
                    }
                }
            }
        }
        return steelTensionFlangeLatTorSegmentResults;

    }

    /// <summary>
    /// Returns the first stability segment whose Name contains "Lat" and whose start-to-end range
    /// accepts dSlicePos. The substring test is case-sensitive, so a name holding only "lat" in
    /// lower case is not selected.
    /// </summary>
    internal static unsafe MO.SteelStabilitySegmentResults GetLateralStabilitySegment(CAlrilixSwccDataXchanger* s, MO.UltimateDesignResults ultDesRes, double dSlicePos)
    {
        MO.SteelStabilitySegmentResults tSegResults = null;
        MO.SteelStabilitySegmentResults steelLateralSegmentResults = null;
        MO.RestraintSegmentResults tSegmentResults = null;
        tSegResults = null;
        steelLateralSegmentResults = null;
        tSegmentResults = null;
        if (ultDesRes != null)
        {
            foreach (var tSegmentResultsItem in ultDesRes.SegmentResultsList)
            {
                tSegmentResults = tSegmentResultsItem;
                tSegResults = tSegmentResultsItem as MO.SteelStabilitySegmentResults;
                if (tSegResults != null)
                {
                    // Same selection as GetCompressionFlangeStabilitySegment, but on names containing "Lat".
                    if (tSegResults.Name.Contains("Lat"))
                    {
                        double dPositionEnd = tSegResults.PositionEnd;
                        double dPositionStart = tSegResults.PositionStart;
                        if (IsPositionInRange(s, dSlicePos, dPositionStart, dPositionEnd) != 0)
                        {
                            steelLateralSegmentResults = tSegResults; break;
                        }
                    }
                }
            }
        }
        return steelLateralSegmentResults;

    }

    /// <summary>
    /// Looks inside one stability segment, such as one returned by the three segment getters above,
    /// for the SteelStabilitySliceResults at exactly dSlicePos. Slices of other types are checked
    /// for null and skipped, unlike in the strength-slice getters. Returns null for a null segment
    /// or when no slice matches.
    /// </summary>
    internal static unsafe MO.SteelStabilitySliceResults GetStabilitySlice(CAlrilixSwccDataXchanger* s, MO.SteelStabilitySegmentResults normalStabilitySegRes, double dSlicePos)
    {
        MO.SteelStabilitySliceResults tSlice = null;
        MO.SteelStabilitySliceResults normalStabilitySliceRes;
        MO.SegmentSliceResults tSegmentSliceResult = null;
        tSlice = null;
        if (normalStabilitySegRes != null)
        {
            foreach (var tSegmentSliceResultItem in ((MO.RestraintSegmentResults)normalStabilitySegRes).SegmentSliceResultsList)
            {
                tSegmentSliceResult = tSegmentSliceResultItem;
                tSlice = tSegmentSliceResultItem as MO.SteelStabilitySliceResults;
                if (tSlice != null)
                {
                    double dPosition = tSlice.SlicePosition;
                    // The comparison is exact. A position produced by rounding, such as 0.1 + 0.2
                    // (0.30000000000000004), does not match 0.3.
                    if (dPosition.Equals(dSlicePos))
                    {
                        return tSlice;
                    }
                }
            }
        }
        normalStabilitySliceRes = null;
        return normalStabilitySliceRes;
    }
}
