/*
 * Builds unit-label tables for beam, slab and node result diagrams: each method returns a list of
 * anonymous objects, and each object pairs a display name, a short symbol and a unit string. Seven
 * shared unit strings are held as constants, so every entry for the same quantity carries
 * identical text. Each call builds and returns a new list, so a caller can add to or reorder it
 * without affecting later calls. Only the beam internal-forces method takes an argument, and it
 * uses it to append torsion entries after the fixed ones. The lists are typed as object, so
 * consumers reach DisplayName, SymbolName and NumericalUnit through serialization, reflection or
 * dynamic access rather than a declared type.
 */
namespace EvleNor.Results;

/// <summary>
/// Static unit-label tables used when rendering Results64 result diagrams.
/// Each method returns a list of entries, each carrying a display name, a symbol name
/// and a numerical unit (e.g. <c>"beam length", "beamLength", "meters (m)"</c>).
/// </summary>
public static class ResultsUnits
{
    /// <summary>
    /// Length-like quantities use this constant: beam length, positions and displacements in the
    /// beam, slab and position tables.
    /// </summary>
    private const string s_meters = "meters (m)";
    private const string s_newtons = "Newtons (N)";
    /// <summary>
    /// Every rotation entry (fi_x, fi_y, fi_z) in the beam and slab deformation tables uses this
    /// constant.
    /// </summary>
    private const string s_radians = "radians (rad)";
    /// <summary>
    /// Used for beam and node moments; the slab tables use the per-meter variants below instead.
    /// </summary>
    private const string s_newtonMeters = "Newton meters (Nm)";
    /// <summary>
    /// The slab shear and axial forces (v_x, v_y, n_x, n_y) use this constant, because slab forces
    /// are given per unit width.
    /// </summary>
    private const string s_newtonPerMeter = "Newtons per meter (N/m)";
    /// <summary>
    /// Only the warping bimoment entry uses this constant.
    /// </summary>
    private const string s_newtonMetersSquared = "Newton meters squared (Nm²)";
    /// <summary>
    /// Used for the three slab bending and torsional moments (m_x, m_y, m_xy).
    /// </summary>
    private const string s_newtonMetersPerMeter = "Newton meters per meter (Nm/m)";

    /// <summary>Unit labels for <c>CXEP_DiagramResultsAPI.GetBeamGeometrySystem</c>.</summary>
    public static List<object> GetBeamGeometryUnits() =>
    [
        new { DisplayName = "beam length", SymbolName = "beamLength", NumericalUnit = s_meters }
    ];

    /// <summary>Unit labels for <c>CXEP_DiagramResultsAPI.GetBeamPositionsAlongBeam</c>.</summary>
    public static List<object> GetBeamPositionUnits() =>
    [
        new { DisplayName = "positions along beam", SymbolName = "positions", NumericalUnit = s_meters }
    ];

    /// <summary>
    /// Unit labels for <c>CXEP_DiagramResultsAPI.GetBeamInternalForces</c>.
    /// Set <paramref name="isTorsionalMoment"/> = <c>true</c> to add the primary/secondary torsional
    /// moments and the warping bimoment (7th DOF).
    /// </summary>
    public static List<object> GetBeamInternalForcesUnits(bool isTorsionalMoment)
    {
        // The base list holds the position followed by six force and moment components, giving
        // seven entries when the flag is false.
        List<object> lstUnits =
        [
            new { DisplayName = "position along beam",     SymbolName = "position", NumericalUnit = s_meters },
            new { DisplayName = "normal force",             SymbolName = "N",        NumericalUnit = s_newtons },
            new { DisplayName = "shear force y",            SymbolName = "V_y",      NumericalUnit = s_newtons },
            new { DisplayName = "shear force z",            SymbolName = "V_z",      NumericalUnit = s_newtons },
            new { DisplayName = "torsional moment",         SymbolName = "M_x",      NumericalUnit = s_newtonMeters },
            new { DisplayName = "bending moment y",         SymbolName = "M_y",      NumericalUnit = s_newtonMeters },
            new { DisplayName = "bending moment z",         SymbolName = "M_z",      NumericalUnit = s_newtonMeters },
        ];
        // When true, the list grows from seven to ten entries.
        if (isTorsionalMoment)
        {
            // Extra entries are appended after M_z, so the first seven keep the same positions
            // whether or not the flag is set.
            lstUnits.Add(new { DisplayName = "primary torsional moment",   SymbolName = "M_xp", NumericalUnit = s_newtonMeters });
            lstUnits.Add(new { DisplayName = "secondary torsional moment", SymbolName = "M_xs", NumericalUnit = s_newtonMeters });
            // The bimoment is the one entry here measured in Newton meters squared rather than
            // Newton meters.
            lstUnits.Add(new { DisplayName = "warping bimoment (7th DOF)", SymbolName = "M_w",  NumericalUnit = s_newtonMetersSquared });
        }
        // Returns the list built for this call; callers never share it with other callers.
        return lstUnits;
    }

    /// <summary>Unit labels for <c>CXEP_DiagramResultsAPI.GetBeamDeformations</c>.</summary>
    public static List<object> GetBeamDeformationsUnits() =>
    [
        new { DisplayName = "position along beam",   SymbolName = "position", NumericalUnit = s_meters },
        new { DisplayName = "displacement x",        SymbolName = "u_x",      NumericalUnit = s_meters },
        new { DisplayName = "displacement y",        SymbolName = "u_y",      NumericalUnit = s_meters },
        new { DisplayName = "displacement z",        SymbolName = "u_z",      NumericalUnit = s_meters },
        new { DisplayName = "rotation around x",     SymbolName = "fi_x",     NumericalUnit = s_radians },
        new { DisplayName = "rotation around y",     SymbolName = "fi_y",     NumericalUnit = s_radians },
        new { DisplayName = "rotation around z",     SymbolName = "fi_z",     NumericalUnit = s_radians },
    ];

    /// <summary>Unit labels for <c>CXEP_DiagramResultsAPI.GetSlabDiagramPosition</c>.</summary>
    public static List<object> GetSlabPositionUnits() =>
    [
        new { DisplayName = "x position", SymbolName = "x", NumericalUnit = s_meters },
        new { DisplayName = "y position", SymbolName = "y", NumericalUnit = s_meters },
        new { DisplayName = "z position", SymbolName = "z", NumericalUnit = s_meters },
    ];

    /// <summary>Unit labels for <c>CXEP_DiagramResultsAPI.GetSlabDiagramResults</c>.</summary>
    public static List<object> GetSlabInternalForcesUnits() =>
    [
        new { DisplayName = "bending moment x",  SymbolName = "m_x",  NumericalUnit = s_newtonMetersPerMeter },
        new { DisplayName = "bending moment y",  SymbolName = "m_y",  NumericalUnit = s_newtonMetersPerMeter },
        new { DisplayName = "torsional moment",  SymbolName = "m_xy", NumericalUnit = s_newtonMetersPerMeter },
        new { DisplayName = "shear force x",     SymbolName = "v_x",  NumericalUnit = s_newtonPerMeter },
        new { DisplayName = "shear force y",     SymbolName = "v_y",  NumericalUnit = s_newtonPerMeter },
        new { DisplayName = "axial force x",     SymbolName = "n_x",  NumericalUnit = s_newtonPerMeter },
        new { DisplayName = "axial force y",     SymbolName = "n_y",  NumericalUnit = s_newtonPerMeter },
    ];

    /// <summary>Unit labels for <c>CXEP_DiagramResultsAPI.GetSlabDiagramDeformations</c>.</summary>
    public static List<object> GetSlabDeformationsUnits() =>
    [
        new { DisplayName = "displacement x",    SymbolName = "u_x",  NumericalUnit = s_meters },
        new { DisplayName = "displacement y",    SymbolName = "u_y",  NumericalUnit = s_meters },
        new { DisplayName = "displacement z",    SymbolName = "u_z",  NumericalUnit = s_meters },
        new { DisplayName = "rotation around x", SymbolName = "fi_x", NumericalUnit = s_radians },
        new { DisplayName = "rotation around y", SymbolName = "fi_y", NumericalUnit = s_radians },
        new { DisplayName = "rotation around z", SymbolName = "fi_z", NumericalUnit = s_radians },
    ];

    /// <summary>Unit labels for <c>CXEP_DiagramResultsAPI.GetNodeReactions</c>.</summary>
    public static List<object> GetNodeReactionsUnits() =>
    [
        new { DisplayName = "reaction force X", SymbolName = "R_x",  NumericalUnit = s_newtons },
        new { DisplayName = "reaction force Y", SymbolName = "R_y",  NumericalUnit = s_newtons },
        new { DisplayName = "reaction force Z", SymbolName = "R_z",  NumericalUnit = s_newtons },
        new { DisplayName = "reaction moment X", SymbolName = "M_x", NumericalUnit = s_newtonMeters },
        new { DisplayName = "reaction moment Y", SymbolName = "M_y", NumericalUnit = s_newtonMeters },
        new { DisplayName = "reaction moment Z", SymbolName = "M_z", NumericalUnit = s_newtonMeters },
    ];
}
