/*
 * Builds one BeamExtremes record per beam for a single load case. Search reads each beam's
 * internal forces in local coordinates through the manager, and ExtractExtremes takes the minimum
 * and maximum of each component over all sections. The three extra torsion components are read
 * only when the selected project reports shell torsion.
 */
using ExternalResultsAPI;
using Results64Enums;
using EvleNor;

namespace EvleNor.Results;

public static class BeamInternalForcesExtremesSearch
{
    // CXEP value indexes:
    // 0=N, 1=Vy, 2=Vz, 3=Mx, 4=My, 5=Mz; shell-torsion adds 8=Mw, 9=Mxp, 10=Mxs.
    private const uint IdxN = 0;
    private const uint IdxVy = 1;
    private const uint IdxVz = 2;
    private const uint IdxMx = 3;
    private const uint IdxMy = 4;
    private const uint IdxMz = 5;
    private const uint IdxMw = 8;
    private const uint IdxMxp = 9;
    private const uint IdxMxs = 10;

    public static List<BeamExtremes> Search(RapiManager manager, uint loadCaseNumber)
    {
        // Without a selected project the torsion components are skipped, as if the project were
        // not shell-torsion.
        var isShellTorsion = manager.SelectedProject?.IsShellTorsion ?? false;
        var beamNames = manager.GetBeamNames();

        var beams = new List<BeamExtremes>(beamNames.Count);
        foreach (var (beamNumber, beamName) in beamNames)
        {
            // Internal forces are read in the local coordinate system, so the extremes are along
            // the beam's own axes.
            var resultGroup = manager.LoadBeamResult(beamNumber, eResultType.belveNixBeamInnerForces, loadCaseNumber, eCoordSystem.eCoordSys_Local);
            if (resultGroup is null)
            {
                // A beam whose result group is null is dropped, so the list can hold fewer entries
                // than the number of beam names.
                continue;
            }

            var beamExtremes = ExtractExtremes(resultGroup, beamName, isShellTorsion);
            beams.Add(beamExtremes);
        }

        return beams;
    }

    private static BeamExtremes ExtractExtremes(CXEP_Result result, string beamName, bool isShellTorsion)
    {
        var sectionCount = result.GetSectionCount();

        var n = FindExtremes(result, IdxN, sectionCount);
        var vy = FindExtremes(result, IdxVy, sectionCount);
        var vz = FindExtremes(result, IdxVz, sectionCount);
        var mx = FindExtremes(result, IdxMx, sectionCount);
        var my = FindExtremes(result, IdxMy, sectionCount);
        var mz = FindExtremes(result, IdxMz, sectionCount);

        var beamExtremes = new BeamExtremes
        {
            Beam = beamName,
            N = n,
            Vy = vy,
            Vz = vz,
            Mx = mx,
            My = my,
            Mz = mz
        };

        // The record is immutable, so the torsion components are added by copying it with a
        // with-expression.
        if (isShellTorsion)
        {
            // These literals equal IdxMxp, IdxMxs and IdxMw.
            var mxp = FindExtremes(result, 9, sectionCount);
            var mxs = FindExtremes(result, 10, sectionCount);
            var mw = FindExtremes(result, 8, sectionCount);

            beamExtremes = beamExtremes with
            {
                Mxp = mxp,
                Mxs = mxs,
                Mw = mw
            };
        }

        return beamExtremes;
    }

    private static BeamComponentExtremes FindExtremes(CXEP_Result result, uint valueIndex, long sectionCount)
    {
        // With no sections the component reports 0 for both bounds, which looks the same as a real
        // zero result.
        if (sectionCount == 0)
        {
            return new BeamComponentExtremes(0, 0);
        }

        // Section 0 seeds both bounds, so the loop starts at 1. For section values 3, -2 and 5 it
        // gives min -2 and max 5.
        var min = result.GetValue(valueIndex, 0);
        var max = min;

        for (uint i = 1; i < sectionCount; i++)
        {
            var value = result.GetValue(valueIndex, i);
            min = Math.Min(min, value);
            max = Math.Max(max, value);
        }

        // Arguments are passed as minimum first, then maximum.
        return new BeamComponentExtremes(min, max);
    }
}
