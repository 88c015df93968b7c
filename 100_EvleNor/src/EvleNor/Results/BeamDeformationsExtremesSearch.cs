using System.Text.Json.Serialization;
using Results64Enums;

namespace EvleNor.Results;

/// <summary>
/// Minimum and maximum of each beam displacement and rotation over all sections for one load case.
/// </summary>
public sealed record BeamDeformationExtremes
{
    [JsonPropertyName("beam")]
    public string Beam { get; init; } = "";

    [JsonPropertyName("u_x")]
    public BeamComponentExtremes Ux { get; init; } = null!;

    [JsonPropertyName("u_y")]
    public BeamComponentExtremes Uy { get; init; } = null!;

    [JsonPropertyName("u_z")]
    public BeamComponentExtremes Uz { get; init; } = null!;

    [JsonPropertyName("fi_x")]
    public BeamComponentExtremes FiX { get; init; } = null!;

    [JsonPropertyName("fi_y")]
    public BeamComponentExtremes FiY { get; init; } = null!;

    [JsonPropertyName("fi_z")]
    public BeamComponentExtremes FiZ { get; init; } = null!;
}

/// <summary>
/// Computes per-beam min/max deformations in the global coordinate system for one load case.
/// Value indexes 0 to 5 are u_x, u_y, u_z, fi_x, fi_y, fi_z, as in BeamResultsReader.ReadDeformations.
/// </summary>
public static class BeamDeformationsExtremesSearch
{
    public static List<BeamDeformationExtremes> Search(RapiManager manager, uint loadCaseNumber)
    {
        var beams = new List<BeamDeformationExtremes>();
        foreach (var (beamNumber, beamName) in manager.GetBeamNames())
        {
            var result = manager.LoadBeamResult(beamNumber, eResultType.belveNixBeamDeformation, loadCaseNumber, eCoordSystem.eCoordSys_Global);
            // Beams without a result for this case are left out, as in the internal-forces search.
            if (result is null)
                continue;

            long sectionCount = result.GetSectionCount();
            BeamComponentExtremes Find(uint valueIndex)
            {
                if (sectionCount == 0)
                    return new BeamComponentExtremes(0, 0);
                var values = Enumerable.Range(0, (int)sectionCount).Select(i => result.GetValue(valueIndex, (uint)i)).ToList();
                return new BeamComponentExtremes(values.Min(), values.Max());
            }

            beams.Add(new BeamDeformationExtremes
            {
                Beam = beamName,
                Ux = Find(0),
                Uy = Find(1),
                Uz = Find(2),
                FiX = Find(3),
                FiY = Find(4),
                FiZ = Find(5),
            });
        }
        return beams;
    }
}
