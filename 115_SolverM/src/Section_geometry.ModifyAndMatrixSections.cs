/*
 * Applies structural modifications to member sections and keeps their material data consistent
 * afterwards. Section_geometry reassigns or creep-adjusts the materials of its physical surfaces,
 * nodes and lines, then rebuilds its material table through SetMaterials. GetMainMaterial reads
 * that table, so it relies on SetMaterials having run after the last material change.
 * Section_matrix and its subclass Section_spring store a six-entry stiffness diagonal and scale
 * it, and their areas, in place by modification factors. MemberSection.Modify dispatches a section
 * modification by runtime type, and MatcsxKey gives whitespace-token string keys that compare
 * numeric tokens with a tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;
using static SolverM.VelkaData.StructureModification;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Section_geometry : MemberSection
        {
            /// <summary>
            /// Two ways a section can be specified: geometrical or parametric.
            /// </summary>
            public enum e_spec { geometrical, parametric }

            /// <summary>
            /// Each entry of m is a target list of (type, id) pairs plus a material id and optional
            /// floor and stabilisation-location ids. A null target list applies the entry to every
            /// part. Surfaces match type 2 and nodes match type 0. Example: with entries (null, 5,
            /// …) and ([(2,7)], 9, …), surface 7 receives both projected tuples in that order, and
            /// every other surface receives only the first. The creep member of each entry is not
            /// passed on here.
            /// </summary>
            public void Modify(List<(List<(int type, int id)> ids, int matId, int? floorId, int? stabLocId, long? creep)> m, Materials materials)
            {
                // A null list makes the comparison false, as does an empty one, so neither case
                // touches any part and neither rebuilds the material table.
                if (m?.Count > 0)
                {
                    {
                        for (int i = 0; i < physical_surfaces.Count; i++)
                        {
                            // The filter is evaluated per part, so an unmatched surface still gets
                            // a call below, with an empty list.
                            var mt = m.Where(x => { return x.ids == null || x.ids.Contains((2, physical_surfaces[i].id)); })
                                                         ?.Select(x =>
                                                         {
                                                             return (x.matId, x.floorId, x.stabLocId);
                                                         })
                                                         ?.ToList();
                            // Only (matId, floorId, stabLocId) reach PhysicalProperties.Modify, in
                            // the order the entries appear in m.
                            physical_surfaces[i].physical_properties.Modify(mt);
                        }
                    }

                    {
                        for (int i = 0; i < physical_nodes.Count; i++)
                        {
                            var mt = m.Where(x => { return x.ids == null || x.ids.Contains((0, physical_nodes[i].id)); })
                                                         ?.Select(x =>
                                                         {
                                                             return (x.matId, x.floorId, x.stabLocId);
                                                         })
                                                         ?.ToList();
                            physical_nodes[i].physical_properties.Modify(mt);
                        }
                    }

                    // Material ids may have changed above, so the material lookup table is rebuilt
                    // from the parts' current ids.
                    SetMaterials(materials);
                }

            }

            /// <summary>
            /// Does nothing when m is null. Otherwise it may replace every part's material with a
            /// creep- or aging-adjusted one, and then always rebuilds the material table, even when
            /// no material changed.
            /// </summary>
            public void Modify(MemberModification m, Materials materials)
            {
                if (m != null)
                {
                    // Resolves the aging age for one part, identified by its dimension code (0
                    // node, 1 line, 2 surface, as used by the call sites) and its id. A per-part
                    // entry wins; otherwise the global aging_dll is used. It is called only inside
                    // the aging_dll.HasValue branches, so the fallback always has a value there.
                    long AgingAge(int dim, int id)
                    {
                        // A null per-part list yields -1, which selects the global age.
                        int ix = m.aging_parts_dll?.FindIndex(bi => { return bi.dim == dim && bi.id == id; }) ?? -1;
                        if (ix <= -1)
                        {
                            return m.aging_dll.Value;
                        }
                        else
                        {
                            return m.aging_parts_dll[ix].age;
                        }
                    }

                    // Materials are replaced only when creep differs from 1.0 or an aging age is
                    // given. Example: creep 1.0 with no aging skips the replacement. Creep 1.0
                    // with an aging age still enters, because each concrete part then needs its
                    // own stiffness ratio.
                    if ((m.creep.HasValue && m.creep.Value != 1.0) || m.aging_dll.HasValue)
                    {

                        double? Creep_ratio = null;

                        for (int i = 0; i < physical_surfaces.Count; i++)
                        {
                            // Reset for each part so a ratio computed for an earlier concrete part
                            // is not applied to a later non-concrete one.
                            Creep_ratio = null;

                            if (m.aging_dll.HasValue)
                            {
                                // The ratio is computed only for materials with concrete data;
                                // other materials pass a null ratio to ModifyMaterialCreep.
                                var mat = materials.GetMaterialById(physical_surfaces[i].physical_properties.GetMaterialId());
                                if (mat.concrete.HasValue)
                                {
                                    ElementsSpecialChar ESC = new ElementsSpecialChar();
                                    // Only the elastic modulus E is used from this call; the other
                                    // outputs are discarded.
                                    SolverM.VelkaData.Material.TryGetMaterialParametres(mat, 0, ref ESC, null, out double E, out double fc, out double fco, out double[] cpar, out double enl, out StructureModification.SurfaceModification materialSurface);
                                    // Ecm_t is the modulus returned by the rheology routine for
                                    // this surface's aging age together with the concrete
                                    // parameters of the material.
                                    double Ecm_t = FortranFunctions.DCERheology_CalculateEcm_t(E, (int)mat.concrete.Value.cic, mat.concrete.Value.fcm28, AgingAge(2, physical_surfaces[i].id), mat.concrete.Value.age, mat.concrete.Value.beton);

                                    // Stiffness ratio at the aging age. Example: E = 30000 and
                                    // Ecm_t = 27000 give 0.9.
                                    Creep_ratio = Ecm_t / E;
                                }
                            }
                            // ModifyMaterialCreep returns a material id built from the creep
                            // factor, the part's current material and the ratio, and the part is
                            // switched to that id.
                            physical_surfaces[i].physical_properties.SetMaterial(materials.ModifyMaterialCreep(m.creep, physical_surfaces[i].physical_properties.GetMaterialId(), Creep_ratio));
                        }
                        // Same procedure for physical nodes, with aging looked up under dimension
                        // code 0.
                        for (int i = 0; i < physical_nodes.Count; i++)
                        {
                            Creep_ratio = null;

                            if (m.aging_dll.HasValue)
                            {
                                var mat = materials.GetMaterialById(physical_nodes[i].physical_properties.GetMaterialId());
                                if (mat.concrete.HasValue)
                                {
                                    ElementsSpecialChar ESC = new ElementsSpecialChar();
                                    SolverM.VelkaData.Material.TryGetMaterialParametres(mat, 0, ref ESC, null, out double E, out double fc, out double fco, out double[] cpar, out double enl, out StructureModification.SurfaceModification materialSurface);
                                    // Same procedure for physical nodes, with aging looked up
                                    // under dimension code 0.
                                    double Ecm_t = FortranFunctions.DCERheology_CalculateEcm_t(E, (int)mat.concrete.Value.cic, mat.concrete.Value.fcm28, AgingAge(0, physical_nodes[i].id), mat.concrete.Value.age, mat.concrete.Value.beton);

                                    Creep_ratio = Ecm_t / E;
                                }
                            }

                            physical_nodes[i].physical_properties.SetMaterial(materials.ModifyMaterialCreep(m.creep, 
                                                          physical_nodes[i].physical_properties.GetMaterialId(),
                                                          Creep_ratio));
                        }
                        // Same procedure for physical lines, with aging looked up under dimension
                        // code 1.
                        for (int i = 0; i < physical_lines.Count; i++)
                        {
                            Creep_ratio = null;

                            if (m.aging_dll.HasValue)
                            {
                                var mat = materials.GetMaterialById(physical_lines[i].physical_properties.GetMaterialId());
                                if (mat.concrete.HasValue)
                                {
                                    ElementsSpecialChar ESC = new ElementsSpecialChar();
                                    SolverM.VelkaData.Material.TryGetMaterialParametres(mat, 0, ref ESC, null, out double E, out double fc, out double fco, out double[] cpar, out double enl, out StructureModification.SurfaceModification materialSurface);
                                    // Same procedure for physical lines, with aging looked up
                                    // under dimension code 1.
                                    double Ecm_t = FortranFunctions.DCERheology_CalculateEcm_t(E, (int)mat.concrete.Value.cic, mat.concrete.Value.fcm28, AgingAge(1, physical_lines[i].id), mat.concrete.Value.age, mat.concrete.Value.beton);

                                    Creep_ratio = Ecm_t / E;
                                }
                            }

                            physical_lines[i].physical_properties.SetMaterial(materials.ModifyMaterialCreep(m.creep,
                                                          physical_lines[i].physical_properties.GetMaterialId(),
                                                          Creep_ratio)); 
                        }
                    }

                    // Runs whenever m is non-null, so the table matches the parts even when the
                    // creep branch was skipped.
                    SetMaterials(materials);
                }

            }

            /// <summary>
            /// Rebuilds table.materials as a map from material id to material, covering every id
            /// currently used by surfaces, nodes and lines in that order. Each id is added once,
            /// however many parts share it. GetMainMaterial depends on this map, so call this after
            /// any material reassignment.
            /// </summary>
            public void SetMaterials(Materials materials)
            {
                // Clearing first drops materials that no part uses any more.
                table.materials.Clear();

                for (int i = 0; i < physical_surfaces.Count; i++)
                {
                    int id = physical_surfaces[i].physical_properties.GetMaterialId();
                    if (!table.materials.ContainsKey(id))
                    {
                        table.materials.Add(id, materials.GetMaterialById(id));
                    }
                }

                for (int i = 0; i < physical_nodes.Count; i++)
                {
                    int id = physical_nodes[i].physical_properties.GetMaterialId();
                    if (!table.materials.ContainsKey(id))
                    {
                        table.materials.Add(id, materials.GetMaterialById(id));
                    }
                }

                for (int i = 0; i < physical_lines.Count; i++)
                {
                    int id = physical_lines[i].physical_properties.GetMaterialId();
                    if (!table.materials.ContainsKey(id))
                    {
                        table.materials.Add(id, materials.GetMaterialById(id));
                    }
                }
                
            }

            /// <summary>
            /// Picks the section's main material id from one part category only: surfaces if any
            /// exist, else lines, else nodes. The winning part is the one whose smallest active
            /// element id is lowest and whose material is an isotropic one in table.materials.
            /// Returns false, with mat_id 0, only when all three part lists are empty.
            /// </summary>
            public bool GetMainMaterial(out int mat_id)
            {
                mat_id = 0;
                // Sentinel order: any element id below int.MaxValue beats it on the first
                // candidate.
                const int EmptyOrder = int.MaxValue;

                // Stays null only when all three part lists are empty, which is what the return
                // value reports.
                int? selected_id = null;

                (int id, int order) main_m_id = (0, EmptyOrder);
                // Example: surface part A has element ids {3,5} and part B has {1,4}, with 1
                // deactivated. A's order is 3 and B's is 4, so A's material wins if it is
                // isotropic and present in the table.
                if (physical_surfaces.Count > 0)
                {
                    physical_surfaces.ForEach(x => 
                    {
                        var idx = x.surfaces.Select(xx => { return xx.id; });
                        if(deactivation != null)
                        {
                            // Deactivated surface ids are removed before the minimum is taken, so
                            // a fully deactivated part is skipped.
                            idx = idx.Except(deactivation.surfaces);
                        }
                        if (idx != null && idx.Count() > 0)
                        {
                            int mn_order = idx.Min();
                            // The comparison is strict, so on equal orders the earlier part in the
                            // list keeps the win.
                            if (main_m_id.order > mn_order)
                            {
                                // Requires table.materials to be filled by SetMaterials. Without
                                // it no candidate is found and the fallback below is used.
                                if (table.materials.TryGetValue(x.physical_properties.GetMaterialId(), out var mat))
                                {
                                    if (mat is Material_isotropic_base isotr)
                                    {
                                        main_m_id = (isotr.id, mn_order);
                                    }
                                }
                            }
                        }
                    });
                    // If no isotropic candidate won, or the winner's id is 0 or less, the first
                    // surface's material is taken regardless of its type or deactivation.
                    selected_id = main_m_id.id > 0 ? main_m_id.id : physical_surfaces.First().physical_properties.GetMaterialId();
                }
                else if (physical_lines.Count > 0)
                {
                    // Same selection over line parts, used only when there are no surface parts.
                    physical_lines.ForEach(x => 
                    {
                        var idx = x.lines.Select(xx => { return xx.id; });
                        if (deactivation != null)
                        {
                            idx = idx.Except(deactivation.lines);
                        }
                        if (idx != null && idx.Count() > 0)
                        {
                            int mn_order = idx.Min();
                            if (main_m_id.order > mn_order)
                            {
                                if (table.materials.TryGetValue(x.physical_properties.GetMaterialId(), out var mat))
                                {
                                    if (mat is Material_isotropic_base isotr)
                                    {
                                        main_m_id = (isotr.id, mn_order);
                                    }
                                }
                            }
                        }
                    });
                    // Same fallback: the first line's material.
                    selected_id = main_m_id.id > 0 ? main_m_id.id : physical_lines.First().physical_properties.GetMaterialId();
                }
                else if (physical_nodes.Count > 0)
                {
                    // Same selection over node parts, used only when there are neither surfaces
                    // nor lines.
                    physical_nodes.ForEach(x => 
                    {
                        var idx = x.nodes.Select(xx => { return xx.id; });
                        if (deactivation != null)
                        {
                            idx = idx.Except(deactivation.nodes);
                        }
                        if (idx != null && idx.Count() > 0)
                        {
                            int mn_order = idx.Min();
                            if (main_m_id.order > mn_order)
                            {
                                if (table.materials.TryGetValue(x.physical_properties.GetMaterialId(), out var mat))
                                {
                                    if (mat is Material_isotropic_base isotr)
                                    {
                                        main_m_id = (isotr.id, mn_order);
                                    }
                                }
                            }
                        }
                    });
                    // Same fallback: the first node's material.
                    selected_id = main_m_id.id > 0 ? main_m_id.id : physical_nodes.First().physical_properties.GetMaterialId();
                }

                if(selected_id.HasValue)
                {
                    mat_id = selected_id.Value;
                }

                return selected_id.HasValue;
            }

            /// <summary>
            /// Maps element ids to their array positions in the section geometry, per entity kind,
            /// and holds the section's materials keyed by material id.
            /// </summary>
            [Serializable]
            private class Tables
            {
                public Dictionary<int, int> node { get; set; } = new Dictionary<int, int>();
                public Dictionary<int, int> line { get; set; } = new Dictionary<int, int>();
                public Dictionary<int, int> openings { get; set; } = new Dictionary<int, int>();
                public Dictionary<int, int> surface { get; set; } = new Dictionary<int, int>();
                public Dictionary<int, int> initial_strain { get; set; } = new Dictionary<int, int>();
                public Dictionary<int, Material> materials { get; set; } = new Dictionary<int, Material>();
                public Tables() { }

                /// <summary>
                /// Each position is the index in the source array, so an id resolves to its array
                /// slot. The checked casts throw OverflowException for ids outside the int range. A
                /// repeated id throws from Dictionary.Add. Null arrays are skipped, but
                /// RSG.physical_properties itself is dereferenced for the initial strains.
                /// </summary>
                public Tables(ref SolverMi.XML.member_section_geometry RSG)
                {
                    if (RSG.nodes != null)
                        for (int i = 0; i < RSG.nodes.Length; i++)
                        {
                            node.Add(checked((int)RSG.nodes[i].id), i);
                        }
                    if (RSG.lines != null)
                        for (int i = 0; i < RSG.lines.Length; i++)
                        {
                            line.Add(checked((int)RSG.lines[i].id), i);
                        }
                    if (RSG.openings != null)
                        for (int i = 0; i < RSG.openings.Length; i++)
                        {
                            openings.Add(checked((int)RSG.openings[i].id), i);
                        }
                    if (RSG.surfaces != null)
                        for (int i = 0; i < RSG.surfaces.Length; i++)
                        {
                            surface.Add(checked((int)RSG.surfaces[i].id), i);
                        }
                    if (RSG.physical_properties.initial_strains != null)
                        for (int i = 0; i < RSG.physical_properties.initial_strains.Length; i++)
                        {
                            initial_strain.Add(checked((int)RSG.physical_properties.initial_strains[i].id), i);
                        }
                }
                /// <summary>
                /// The IdToIx methods return the stored array index, or throw with the kind and id
                /// when the id is unknown, so callers get no default index.
                /// </summary>
                public int IdToIxNode(int i)
                {
                    if (node.TryGetValue(i, out var ix))
                    {
                        return ix;
                    }
                    throw new Exception("Section_geometry" + " Node id: " + i.ToString() + "\" was not found!");
                }
                public int IdToIxLine(int i)
                {
                    if (line.TryGetValue(i, out var ix))
                    {
                        return ix;
                    }
                    throw new Exception("Section_geometry" + " Line id: " + i.ToString() + "\" was not found!");
                }
                public int IdToIxSurface(int i)
                {
                    if (surface.TryGetValue(i, out var ix))
                    {
                        return ix;
                    }
                    throw new Exception("Section_geometry" + " Surface id: " + i.ToString() + "\" was not found!");
                }
                public int IdToIxInitialStrain(int i)
                {
                    if (initial_strain.TryGetValue(i, out var ix))
                    {
                        return ix;
                    }
                    throw new Exception("Section_geometry" + " Initial strain id: " + i.ToString() + "\" was not found!");
                }
                public int IdToIxOpening(int i)
                {
                    if (openings.TryGetValue(i, out var ix))
                    {
                        return ix;
                    }
                    throw new Exception("Section_geometry" + " opening id: " + i.ToString() + "\" was not found!");
                }
            }

            
            /// <summary>
            /// Key for optional matcsx strings used in dictionary-key comparison.
            /// Tokenizes on whitespace; tokens that parse as double are compared with a
            /// relative tolerance, so numeric formatting variants ("32 20 20 2" vs "32 20 20 2.0")
            /// match. Case-sensitive on non-numeric tokens.
            /// </summary>
            [Serializable]
            public sealed class MatcsxKey : IEquatable<MatcsxKey>
            {
                /// <summary>
                /// Relative tolerance used when comparing tokens that parse as doubles.
                /// </summary>
                public const double RelativeTolerance = 1e-12;

                /// <summary>
                /// Separators used to split the key string; runs of them count as one separator.
                /// </summary>
                private static readonly char[] whitespace = new[] { ' ', '\t', '\r', '\n' };
                /// <summary>
                /// Whitespace-split tokens, compared ordinally when either side is non-numeric.
                /// </summary>
                private readonly string[] tokens;
                /// <summary>
                /// The parsed value of each token, or NaN when the token is not a usable number,
                /// which marks it as text.
                /// </summary>
                private readonly double[] numbers;
                /// <summary>
                /// Computed once in the constructor, since the key is immutable.
                /// </summary>
                private readonly int hash;

                /// <summary>
                /// A null string is treated as empty, giving zero tokens and hash 17, so null and
                /// "" produce equal keys.
                /// </summary>
                public MatcsxKey(string matcsx)
                {
                    tokens = (matcsx ?? string.Empty)
                        .Split(whitespace, StringSplitOptions.RemoveEmptyEntries);
                    numbers = new double[tokens.Length];
                    int h = 17;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        // A token that parses to NaN, for example "NaN", is treated as text and
                        // compared by its string.
                        if (TryParseToken(tokens[i], out var d) && !double.IsNaN(d))
                        {
                            numbers[i] = d;
                            // Numeric tokens all hash to the same constant so values that Equals
                            // treats as equal, such as 2 and 2.0 or 0 and -0, land in the same
                            // bucket; they are told apart by Equals.
                            h = h * 31 + 1;
                        }
                        else
                        {
                            numbers[i] = double.NaN;
                            h = h * 31 + tokens[i].GetHashCode();
                        }
                    }
                    hash = h;
                }

                /// <summary>
                /// Keys are equal only with the same token count and every position matching.
                /// Example: "32 20 20 2" and "32 20 20 2.0" have four tokens each; the last pair
                /// parses to 2 and 2.0 with difference 0, so the keys are equal. A numeric token
                /// against a text token falls to string comparison, so "2" never equals "abc".
                /// </summary>
                public bool Equals(MatcsxKey other)
                {
                    if (other == null) return false;
                    if (ReferenceEquals(this, other)) return true;
                    if (tokens.Length != other.tokens.Length) return false;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        double a = numbers[i];
                        double b = other.numbers[i];
                        // either non-numeric → exact token compare
                        if (double.IsNaN(a) || double.IsNaN(b))
                        {
                            if (!string.Equals(tokens[i], other.tokens[i], StringComparison.Ordinal))
                                return false;
                            continue;
                        }
                        // an infinite value only matches the same infinity
                        if (double.IsInfinity(a) || double.IsInfinity(b))
                        {
                            // +Infinity matches only +Infinity; it fails against -Infinity or any
                            // finite value.
                            if (!a.Equals(b)) return false;
                            continue;
                        }
                        // relative tolerance, absolute fallback when one is near zero
                        double scale = Math.Max(Math.Abs(a), Math.Abs(b));
                        double diff = Math.Abs(a - b);
                        // The allowed difference is 1e-12 times the larger magnitude, but never
                        // less than 1e-12. Example: 1000 and 1000.0000000001 differ by 1e-10
                        // against a limit of 1e-9, so they match. 0.5 and 0.5000000000005 differ
                        // by 5e-13 against the absolute floor of 1e-12, so they also match.
                        if (diff > RelativeTolerance * Math.Max(scale, 1.0))
                            return false;
                    }
                    return true;
                }

                public override bool Equals(object obj) => Equals(obj as MatcsxKey);

                /// <summary>
                /// Consistent with Equals because every numeric token adds the same constant,
                /// whatever its value.
                /// </summary>
                public override int GetHashCode() => hash;

                /// <summary>
                /// Compares two strings with the same tolerance as the key comparison.
                /// </summary>
                public static bool ToleranceEquals(string x, string y)
                {
                    // exact shortcut first
                    if (string.Equals(x, y, StringComparison.Ordinal)) return true;
                    // cheap null guard
                    if (x == null || y == null) return false;
                    // Unlike the constructor, a single null here gives false, so
                    // ToleranceEquals(null, "") is false while keys built from null and "" are
                    // equal; two nulls return true through the ordinal check.
                    return new MatcsxKey(x).Equals(new MatcsxKey(y));
                }

                /// <summary>
                /// Invariant culture is tried first, then the current culture. Example: "2,5" fails
                /// the invariant parse, because Float does not allow a thousands separator, but
                /// parses as 2.5 under a culture that uses a decimal comma.
                /// </summary>
                private static bool TryParseToken(string s, out double d)
                {
                    return double.TryParse(s, System.Globalization.NumberStyles.Float,
                               System.Globalization.CultureInfo.InvariantCulture, out d)
                        || double.TryParse(s, System.Globalization.NumberStyles.Float,
                               System.Globalization.CultureInfo.CurrentCulture, out d);
                }
            }
        }


        /// <summary>
        /// A section given directly by a stiffness diagonal, areas and a main-axis angle, with a
        /// material reference kept in physical_properties.
        /// </summary>
        [Serializable]
        public class Section_matrix : MemberSection
        {
            public Sections.PhysicalProperties physical_properties { get; private set; }

            public double A { get; protected set; }                 // plocha prierezu          [m^2]  !axial stiffness resulted
            public double Ax { get; protected set; }                // axialna plocha prierezu  [m^2]  !axial stiffness 
            public double A_weight { get; protected set; }          // plocha prierezu [m^2]  je braná jako hmotnosť na jednotku dĺžky
            public double A_mass { get; protected set; }            // plocha prierezu [m^2]  je braná jako hmotnosť na jednotku dĺžky
            public double beta { get; private set; }                      // uhol natocenia            [rad]
            /// <summary>
            /// Filled from d11…d66 in that order by the XML constructor. Both Modify methods scale
            /// the entries in place, so repeated calls compound.
            /// </summary>
            public double[] matrix { get; private set; } = new double[6]; // matica prierezovych charakteristik v miestnom systeme prierezu: Nxx,Vxx,Vyy,Txx,Mxx,Myy
            /// <summary>
            /// NaN means no value was given in the input; the constructor overwrites it only when
            /// the attribute is specified.
            /// </summary>
            public double TempLoadWidth { get; private set; } = double.NaN;                  // Width for temperature: default Width of respective part (line/surface) 
            public double TempLoadHeight { get; private set; } = double.NaN;                 // Height for temperature: default Height of respective part (line/surface)
            public Section_matrix(int Iid, int Iix) : base(Iid, Iix) { }
            /// <summary>
            /// plastic_hinges is set only when plastic code values are present, and its
            /// bending-ratio member is null unless that value is flagged as specified. A and Ax
            /// both start as the axial area, and A_weight and A_mass both start as the self-weight
            /// area; Modify then scales Ax, A_weight and A_mass but leaves A unchanged.
            /// </summary>
            public Section_matrix(SolverMi.XML.member_stiffness_matrix RFS, ref VelkaData VD, int i) : base(checked((int)RFS.id), i)
            {
                if (RFS.plastic_code_values != null)
                {
                    double plastic_normal = RFS.plastic_code_values.normal;
                    double plastic_shear_u = RFS.plastic_code_values.shear_u;
                    double plastic_shear_v = RFS.plastic_code_values.shear_v;
                    double plastic_torsion = RFS.plastic_code_values.torsion;
                    double plastic_bending_u = RFS.plastic_code_values.bending_u;
                    double plastic_bending_v = RFS.plastic_code_values.bending_v;
                    double? plastic_moments_of_bending_ratio = RFS.plastic_code_values.moments_of_bending_ratioSpecified
                                                               ? RFS.plastic_code_values.moments_of_bending_ratio
                                                               : null;
                    plastic_hinges = (plastic_normal, 
                                      plastic_shear_u, 
                                      plastic_shear_v,
                                      plastic_torsion,
                                      plastic_bending_u,
                                      plastic_bending_v,
                                      plastic_moments_of_bending_ratio);
                }

                // The material must exist in VD.materials; its id, not the raw input value, is
                // what physical_properties stores.
                var mat = VD.materials.GetMaterialById(checked((int)RFS.material));
                physical_properties = new Sections.PhysicalProperties(mat.id);
                if (RFS.material_visco_parameterSpecified)
                {
                    var visc = VD.materials.materialViscoParameters.GetMaterialViscoParameterById(ConvertUint(RFS.material_visco_parameter));
                    physical_properties.SetViscosity(visc.id);
                }

                A = RFS.axial_area;
                Ax = A;
                A_weight = RFS.area_for_self_weight;
                A_mass = A_weight;
                beta = RFS.stiffness_matrix.inclination_of_main_axes;
                matrix[0] = RFS.stiffness_matrix.d11;
                matrix[1] = RFS.stiffness_matrix.d22;
                matrix[2] = RFS.stiffness_matrix.d33;
                matrix[3] = RFS.stiffness_matrix.d44;
                matrix[4] = RFS.stiffness_matrix.d55;
                matrix[5] = RFS.stiffness_matrix.d66;
                if (RFS.depth_for_temperature_loadSpecified)
                {
                    TempLoadHeight = RFS.depth_for_temperature_load;
                }
                if (RFS.width_for_temperature_loadSpecified)
                {
                    TempLoadWidth = RFS.width_for_temperature_load;
                }
            }

            /// <summary>
            /// Scales each diagonal entry by its factor times the creep factor, which is 1 when
            /// creep is absent. Example: d11 = 100, factor_Ax = 0.5 and creep 0.8 give 40. Ax is
            /// scaled by factor_Ax alone, without creep, and the weight and mass areas by their own
            /// factors. A material id, if given, replaces the current one.
            /// </summary>
            public void Modify(MemberModification m, int? material_id)
            {
                // creep for prestress
                double cr = m.creep.HasValue ? m.creep.Value : 1.0;
                matrix[0] *= (m.factor_Ax * cr);
                matrix[1] *= (m.factor_Au * cr);
                matrix[2] *= (m.factor_Av *cr);
                matrix[3] *= (m.factor_Ix * cr);
                matrix[4] *= (m.factor_Iu * cr);
                matrix[5] *= (m.factor_Iv * cr);
                Ax *= m.factor_Ax;
                A_weight *= m.factor_weight;
                A_mass *= m.factor_mass;
                if (material_id.HasValue)
                {
                    physical_properties.SetMaterial(material_id.Value);
                }
            }

            /// <summary>
            /// Geometric-only scaling: no creep and no change to the weight or mass areas.
            /// </summary>
            public override void Modify(StructureModification.MemberSectionModification m, bool doModif = true)
            {
                matrix[0] *= m.factor_Ax;
                matrix[1] *= m.factor_Au;
                matrix[2] *= m.factor_Av;
                matrix[3] *= m.factor_Ix;
                matrix[4] *= m.factor_Iu;
                matrix[5] *= m.factor_Iv;
                Ax *= m.factor_Ax;
            }
        }

        /// <summary>
        /// A spring member modelled as a Section_matrix whose only stiffness entry, matrix[0],
        /// comes from a spring diagram, with a Function kept for the diagram.
        /// </summary>
        [Serializable]
        public class Section_spring : Section_matrix
        {
            /// <summary>
            /// This property hides the inherited one. It starts null here and is created by Modify
            /// when a material id is first supplied.
            /// </summary>
            public Sections.PhysicalProperties physical_properties { get; private set; }
            public Spring_function component { get; set; }
            public Function function { get; set; }
            public double specific_weight { get; private set; }
            /// <summary>
            /// Self-weight data must come as a pair. Both specified sets A and Ax to 1 and both
            /// weight areas; exactly one specified throws; neither leaves all areas and
            /// specific_weight at 0. The diagram is required, must carry a value and must not be
            /// rigid. Only matrix[0] is set, so the other five entries stay 0.
            /// </summary>
            public Section_spring(SolverMi.XML.member_type_spring MB, VelkaData VD, int Iid, int Iindex) : base(Iid, Iindex)
            {
                if (MB.specific_weightSpecified && MB.area_for_self_weightSpecified)
                {
                    specific_weight = MB.specific_weight;
                    A = 1;
                    Ax = A;
                    A_weight = MB.area_for_self_weight;
                    A_mass = A_weight;
                }
                else if (!MB.specific_weightSpecified && MB.area_for_self_weightSpecified)
                {
                    throw new Exception("Missing specific_weight attribute!");
                }
                else if (MB.specific_weightSpecified && !MB.area_for_self_weightSpecified)
                {
                    throw new Exception("Missing area_for_self_weight attribute!");
                }

                if (MB.diagram != null)
                {
                    if (MB.diagram.valueSpecified && !MB.diagram.rigid)
                    {
                        matrix[0] = MB.diagram.value;
                    }
                    else
                    {
                        throw new Exception("Missing value attribute or rigid attribute is not false!");
                    }

                    // The spring function number is 1-based, hence the -1 when indexing
                    // VD.functions. Because it is read with .Value, the component must carry a
                    // function number.
                    component = (Spring_function)CreateSpringComponent(MB.diagram, direction.none, VD, true, true);
                    function = VD.functions.function[(int)component.nfunction.Value - 1];
                }
                else
                {
                    throw new Exception("Missing diagram element!");
                }

            }

            /// <summary>
            /// Same scaling as the base Section_matrix method, and the diagram function receives
            /// factor_Ax times creep, the same factor applied to matrix[0], so the two stay in
            /// step.
            /// </summary>
            public void Modify(MemberModification m, int? material_id)
            {
                // creep for prestress
                double cr = m.creep.HasValue ? m.creep.Value : 1.0;

                matrix[0] *= (m.factor_Ax * cr);
                matrix[1] *= (m.factor_Au * cr);
                matrix[2] *= (m.factor_Av * cr);
                matrix[3] *= (m.factor_Ix * cr);
                matrix[4] *= (m.factor_Iu * cr);
                matrix[5] *= (m.factor_Iv * cr);

                Ax *= m.factor_Ax;
                A_weight *= m.factor_weight;
                A_mass *= m.factor_mass;

                if (material_id.HasValue)
                {
                    // Creates the spring's own physical properties on first use, since the
                    // constructor never sets them.
                    if (physical_properties == null)
                    {
                        physical_properties = new Sections.PhysicalProperties(material_id.Value);
                    }
                    else
                    {
                        physical_properties.SetMaterial(material_id.Value);
                    }
                }

                function.Modify(m.factor_Ax * cr);
            }

            /// <summary>
            /// Geometric-only scaling; the diagram function is scaled by factor_Ax without creep,
            /// matching matrix[0].
            /// </summary>
            public override void Modify(StructureModification.MemberSectionModification m, bool doModif = true)
            {
                matrix[0] *= m.factor_Ax;
                matrix[1] *= m.factor_Au;
                matrix[2] *= m.factor_Av;
                matrix[3] *= m.factor_Ix;
                matrix[4] *= m.factor_Iu;
                matrix[5] *= m.factor_Iv;
                Ax *= m.factor_Ax;
                function.Modify(m.factor_Ax);
            }
        }

        [Serializable]
        public partial class MemberSection
        {
            /// <summary>
            /// Set through SetIdIx to record whether this section was renumbered as a modified
            /// copy.
            /// </summary>
            public bool modified;
            /// <summary>
            /// Null unless plastic code values were read; the bending-moment ratio inside stays
            /// null when it was not specified.
            /// </summary>
            public (double normal, double shear_u, double shear_v, double torsion, double bending_u, double bending_v, double? moments_of_bending_ratio)? plastic_hinges { get; protected set; }
                       
            public int id { get; private set; }
            public int ix { get; private set; }
            /// <summary>
            /// Puvodni ID plosneho prvku (prutu) [v originalnim modelu (v pripade modifikovane podrizenosti modelu struktury)]
            /// </summary>
            public int? id_org { get; private set; } = null;

            public MemberSection()
            {
            }

            public MemberSection(int Iid, int Iix)
            {
                id = Iid;
                ix = Iix;
            }

            /// <summary>
            /// Renumbers the section, keeping the prior id in id_org, so a section can be traced
            /// back to its source after a structure modification.
            /// </summary>
            public void SetIdIx(int id_org, int id, int ix, bool modified = false)
            {
                this.modified = modified;
                this.id_org = id_org;
                this.id = id;
                this.ix = ix;
            }

            /// <summary>
            /// Dispatches on the runtime type. Case order matters, because the first matching
            /// pattern is taken and Section_spring would also match the Section_matrix case.
            /// Section_matrix and Section_spring override this method, so virtual calls on them
            /// reach their overrides directly. Any type without a case throws.
            /// </summary>
            public virtual void Modify(MemberSectionModification m, bool doModif = true)
            {
                switch (this)
                {
                    case Section_geometry _section_geometry:
                        _section_geometry.Modify(m, doModif);
                        break;
                    case Section_stiffness _section_stiffness:
                        _section_stiffness.Modify(m);
                        break;
                    case Section_matrix _section_matrix:
                        _section_matrix.Modify(m);
                        break;
                    default:
                        throw new Exception("Unknown MemberSection type \"" + GetType()?.ToString() + "\".");
                }
            }
        }
    }
}
