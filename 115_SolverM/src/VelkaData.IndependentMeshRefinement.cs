/*
 * Turns deserialized XML refinement settings for independent meshing into in-memory lists of
 * refinement regions (boxes, cylinders, zones around nodes and around lines) and an optional set
 * of automatic refinement parameters. The IndependentMeshRefinement constructor reads each
 * optional XML section in turn and fills the matching list only when that section has entries, so
 * a missing or empty section leaves its property null. Every region stores a level and an optional
 * entity selection. Callers can use IsEmpty to check whether anything was loaded.
 */
using static SolverMi.XML;

namespace SolverM;

/// <summary>
/// Struktura uchovávající nějaká data
/// </summary>
public partial class VelkaData
{
    /// <summary>
    /// nezávislé síťování
    /// </summary>
    public partial class IndependentMeshSettings
    {
        public partial class IndependentMeshRefinement
        {
            /// <summary>
            /// Each box is given by its two corner points op1 and op2 from the first two XML nodes,
            /// a refinement level, and an optional selection of members, surfaces and solids; a
            /// null entsel means the XML had no entity_selection.
            /// </summary>
            public List<(double[] op1, double[] op2, int level, (List<int> members, List<int> surfaces, List<int> solids)? entsel)>? block { get; private set; }
            /// <summary>
            /// Same as block, but op1 and op2 are the two axis points from the XML nodes and radius
            /// is copied unchanged.
            /// </summary>
            public List<(double[] op1, double[] op2, double radius, int level, (List<int> members, List<int> surfaces, List<int> solids)? entsel)>? cylinder { get; private set; }
            /// <summary>
            /// refs holds the referenced node numbers, and distance is copied unchanged from the
            /// XML.
            /// </summary>
            public List<(List<int> refs, double distance, int level, (List<int> members, List<int> surfaces, List<int> solids)? entsel)>? around_nodes { get; private set; }
            public List<(List<int> refs, double distance, int level, (List<int> members, List<int> surfaces, List<int> solids)? entsel)>? around_lines { get; private set; }
            /// <summary>
            /// Null unless the XML has an automatic element.
            /// </summary>
            public AutomaticGenexSet? automaticGenexSet { get; private set; }
            public IndependentMeshRefinement(mesh_independent_connection_settingsRefinement m)
            {
                if (m.automatic != null)
                {
                    automaticGenexSet = new(m.automatic);
                }
                if (m.block?.Length > 0)
                {
                    block = new(m.block.Length);
                    foreach (var mm in m.block)
                    {
                        // Level mapping used by every region type: if no level is specified the
                        // level is 1; a specified 0 becomes -1; any other value goes through
                        // ConvertUint, so level 3 becomes ConvertUint(3).
                        block.Add((
                        ConvertPoint(mm.node[0]),
                        ConvertPoint(mm.node[1]),
                        mm.levelSpecified ? mm.level == 0 ? -1 : ConvertUint(mm.level) : 1,
                        mm.entity_selection != null ? (ConvertUintArrayToList(mm.entity_selection.members, true), ConvertUintArrayToList(mm.entity_selection.surfaces, true), ConvertUintArrayToList(mm.entity_selection.solids, true)) : null
                        ));
                    }
                }
                // Cylinders are filled in the same way as blocks, with the radius added as the
                // third item.
                if (m.cylinder?.Length > 0)
                {
                    cylinder = new(m.cylinder.Length);
                    foreach (var mm in m.cylinder)
                    {
                        cylinder.Add((
                        ConvertPoint(mm.node[0]),
                        ConvertPoint(mm.node[1]),
                        mm.radius,
                        mm.levelSpecified ? mm.level == 0 ? -1 : ConvertUint(mm.level) : 1,
                        mm.entity_selection != null ? (ConvertUintArrayToList(mm.entity_selection.members, true), ConvertUintArrayToList(mm.entity_selection.surfaces, true), ConvertUintArrayToList(mm.entity_selection.solids, true)) : null
                        ));
                    }
                }
                // The node and line zones sit under the shared around element, so both stay null
                // when around is absent.
                if (m.around != null)
                {
                    if (m.around.node?.Length > 0)
                    {
                        around_nodes = new(m.around.node.Length);
                        foreach (var mm in m.around.node)
                        {
                            around_nodes.Add((
                            ConvertUintArrayToList(mm.refs, false),
                            mm.distance,
                            mm.levelSpecified ? mm.level == 0 ? -1 : ConvertUint(mm.level) : 1,
                            mm.entity_selection != null ? (ConvertUintArrayToList(mm.entity_selection.members, true), ConvertUintArrayToList(mm.entity_selection.surfaces, true), ConvertUintArrayToList(mm.entity_selection.solids, true)) : null
                            ));
                        }
                    }
                    if (m.around.line?.Length > 0)
                    {
                        around_lines = new(m.around.line.Length);
                        foreach (var mm in m.around.line)
                        {
                            around_lines.Add((
                            ConvertUintArrayToList(mm.refs, false),
                            mm.distance,
                            mm.levelSpecified ? mm.level == 0 ? -1 : ConvertUint(mm.level) : 1,
                            mm.entity_selection != null ? (ConvertUintArrayToList(mm.entity_selection.members, true), ConvertUintArrayToList(mm.entity_selection.surfaces, true), ConvertUintArrayToList(mm.entity_selection.solids, true)) : null
                            ));
                        }
                    }
                }
            }
            /// <summary>
            /// A list counts as empty when it is null or has no items. Any AutomaticGenexSet, even
            /// one that keeps all its defaults, makes the settings non-empty.
            /// </summary>
            public bool IsEmpty() => automaticGenexSet == null && !(block?.Count > 0) && !(cylinder?.Count > 0) && !(around_lines?.Count > 0) && !(around_nodes?.Count > 0);
            [Serializable]
            public class AutomaticGenexSet
            {
                public enum e_refinement_layers_style
                {
                    over_each_layer = 1,
                    final_at_each_layer = 2,
                }
                /// <summary>
                /// The property initializers are the values used for the default refinement variant
                /// and for any value the user variant leaves unspecified.
                /// </summary>
                public e_refinement_layers_style refinement_layers_style { get; private set; } = e_refinement_layers_style.over_each_layer;
                public bool refine_master { get; private set; } = true;
                public bool refine_slave { get; private set; } = true;
                public int layers { get; private set; } = 5;
                public int max_tree_levels { get; private set; } = 10;
                public AutomaticGenexSet(automatic_mesh_refinement_base r)
                {
                    // With the default variant the constructor changes nothing, so the result is
                    // the over_each_layer style, master and slave refinement both on, 5 layers and
                    // 10 tree levels.
                    if (r is not automatic_mesh_refinement_default)
                    {
                        if (r is automatic_mesh_refinement_user_values rr)
                        {
                            // The refine flags are always copied, while the layer count, division
                            // level and style are copied only when their Specified flag is set.
                            refine_master = rr.refine_master;
                            refine_slave = rr.refine_slave;
                            if (rr.layers_numberSpecified)
                            {
                                layers = ConvertUint(rr.layers_number);
                            }
                            if (rr.max_division_levelSpecified)
                            {
                                max_tree_levels = ConvertUint(rr.max_division_level);
                            }
                            // This check runs after the optional override, so a user division
                            // level of 0 becomes -1. When no division level is given, the default
                            // of 10 passes through unchanged.
                            if (max_tree_levels < 1)
                            {
                                max_tree_levels = -1;
                            }
                            if (rr.refinement_styleSpecified)
                            {
                                switch (rr.refinement_style)
                                {
                                    case refinement_style_type.EACH_LAYER:
                                        refinement_layers_style = e_refinement_layers_style.over_each_layer;
                                        break;
                                    case refinement_style_type.FINAL_LAYER:
                                        refinement_layers_style = e_refinement_layers_style.final_at_each_layer;
                                        break;
                                    default:
                                        // Style values other than EACH_LAYER and FINAL_LAYER stop
                                        // loading with an exception.
                                        throw new Exception($"Unknown type of independent_mesh_settings/auto_refinement/refinement_style: {rr.refinement_style}!");
                                }
                            }
                        }
                        else
                        {
                            // Any refinement type other than the default and user-values variants,
                            // including a null r, throws here.
                            throw new Exception($"Unknown automatic_mesh_refinement type: {r}!");
                        }
                    }
                }
            }
        }
    }
}
