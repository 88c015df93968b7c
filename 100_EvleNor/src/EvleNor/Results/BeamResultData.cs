/*
 * Reads a beam's per-section results for one load case into plain dictionaries. Each section
 * becomes one dictionary keyed by a component name, beside its index and its x position.
 * BeamResultData also carries the beam length and section count. Both readers load the result
 * group through the manager and return null when no group comes back.
 */
namespace EvleNor.Results;

/// <summary>
/// Beam member result reads. Group loading is centralized in
/// <see cref="RapiManager.LoadBeamResult"/>.
/// </summary>
public sealed record BeamResultData(double BeamLength, long SectionCount, List<Dictionary<string, object>> Sections);

public static class BeamResultsReader
{
    /// <summary>
    /// Read internal forces for a beam. Returns raw section data —
    /// callers handle their own transport shape and formatting.
    /// </summary>
    public static BeamResultData? ReadInternalForces(
        RapiManager manager,
        uint beamId,
        uint loadCaseNumber,
        bool isTorsionalMoment)
    {
        // Internal forces use the local coordinate system, the same as the extremes search.
        var resultGroup = manager.LoadBeamResult(beamId, Results64Enums.eResultType.belveNixBeamInnerForces, loadCaseNumber, Results64Enums.eCoordSystem.eCoordSys_Local);
        if (resultGroup is null)
        {
            // Null means no result group was loaded. A loaded beam with zero sections gives an
            // empty section list instead.
            return null;
        }

        var sections = new List<Dictionary<string, object>>();
        var sectionCount = resultGroup.GetSectionCount();

        // Sections are read in index order, so a list's position matches its "section" value.
        for (uint i = 0; i < sectionCount; i++)
        {
            // The section index is stored as an int rather than uint. Values 0 to 5 are read into
            // keys that match the JSON names used by BeamExtremes.
            var section = new Dictionary<string, object>
            {
                ["section"] = (int)i,
                ["position"] = resultGroup.GetSectionPosX(i),
                ["N"]   = resultGroup.GetValue(0, i),
                ["V_y"] = resultGroup.GetValue(1, i),
                ["V_z"] = resultGroup.GetValue(2, i),
                ["M_x"] = resultGroup.GetValue(3, i),
                ["M_y"] = resultGroup.GetValue(4, i),
                ["M_z"] = resultGroup.GetValue(5, i),
            };
            // The caller decides whether the torsion parts are read. Nothing here checks the
            // project type.
            if (isTorsionalMoment)
            {
                // On shell-torsion databases M_x decomposes into:
                // 8 = M_w, 9 = primary moment M_xp, 10 = secondary moment M_xs.
                section["M_xp"] = resultGroup.GetValue(9, i);
                section["M_xs"] = resultGroup.GetValue(10, i);
                section["M_w"]  = resultGroup.GetValue(8, i);
            }
            sections.Add(section);
        }

        // SectionCount repeats the group's count, which equals the number of dictionaries built.
        return new BeamResultData(resultGroup.GetBeamLength(), sectionCount, sections);
    }

    /// <summary>
    /// Read deformations for a beam. Returns raw section data — callers handle formatting.
    /// </summary>
    public static BeamResultData? ReadDeformations(
        RapiManager manager,
        uint beamId,
        uint loadCaseNumber)
    {
        // Unlike internal forces, deformations are read in the global coordinate system.
        var resultGroup = manager.LoadBeamResult(beamId, Results64Enums.eResultType.belveNixBeamDeformation, loadCaseNumber, Results64Enums.eCoordSystem.eCoordSys_Global);
        if (resultGroup is null)
        {
            return null;
        }

        var sections = new List<Dictionary<string, object>>();
        var sectionCount = resultGroup.GetSectionCount();

        for (uint i = 0; i < sectionCount; i++)
        {
            // Value indexes 0 to 5 give three displacements and then three rotations, under u_ and
            // fi_ keys.
            sections.Add(new Dictionary<string, object>
            {
                ["section"] = (int)i,
                ["position"] = resultGroup.GetSectionPosX(i),
                ["u_x"]  = resultGroup.GetValue(0, i),
                ["u_y"]  = resultGroup.GetValue(1, i),
                ["u_z"]  = resultGroup.GetValue(2, i),
                ["fi_x"] = resultGroup.GetValue(3, i),
                ["fi_y"] = resultGroup.GetValue(4, i),
                ["fi_z"] = resultGroup.GetValue(5, i),
            });
        }

        // The beam length comes from the same result group as the sections.
        return new BeamResultData(resultGroup.GetBeamLength(), sectionCount, sections);
    }
}
