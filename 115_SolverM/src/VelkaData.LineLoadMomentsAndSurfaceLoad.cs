/*
 * Turns parsed XML line and surface load records into solver load objects. Each record is
 * dispatched on its runtime type to a specific load class, and referenced line and surface ids are
 * resolved through VelkaData; unknown record types throw. LineLoad and SurfaceLoad each hold their
 * target geometry plus one load object. SurfaceLoad_Free also lays a free surface load along a
 * chain of signed edges: SplitFreeLoad builds signed boundary positions from a start point and
 * cuts the load at them, then MoveLoad places each piece on the mesh by shifting and rotating its
 * force components. SurfaceLoad_base supplies extent, multiplier and transform helpers that act
 * only on SurfaceLoad_Force instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        //линейная нагрузка концентрированный момент
        public partial class LineLoad_concentrated_local_moment : LineLoad_Force_base
        {
            /// <summary>
            /// Copies values and distances by reference from the XML record and converts its
            /// direction and distance-type enums with the shared Convert helpers.
            /// </summary>
            public LineLoad_concentrated_local_moment
            (SolverMi.XML.member_load_concentrated_local_moment m)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                distances = m.distances;
                distance_type = ConvertDistanceType(m.type);
            }
        }
        /// <summary>
        /// Unlike the local variant below, this load also carries a projection and an optional
        /// rotation.
        /// </summary>
        [Serializable]
        //распределенная линейная нагрузка, momenty
        public class LineLoad_variable_moment : LineLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public projection on { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }
            public Rotation rotation { get; private set; }
            public LineLoad_variable_moment(SolverMi.XML.member_load_variable_moment m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                on = ConvertProjection(m.on);
                distances = m.distances;
                distance_type = ConvertDistanceType(m.type);
                // The rotation is built only when the record supplies one; otherwise the property
                // stays null, so readers must handle a missing rotation.
                if (m.rotation != null)
                {
                    rotation = Rotation.AssignRotation(m.rotation, vd);
                }
            }
        }
        /// <summary>
        /// Same mapping as the concentrated local moment, but for a variable moment; it has no
        /// projection or rotation.
        /// </summary>
        [Serializable]
        //распределенная линейная нагрузка, momenty local
        public class LineLoad_variable_local_moment : LineLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }
            public LineLoad_variable_local_moment(SolverMi.XML.member_load_variable_local_moment m)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                distances = m.distances;
                distance_type = ConvertDistanceType(m.type);
            }
        }
        /// <summary>
        /// Prescribed deformation along a line, kept as one start/end pair per axis that the record
        /// supplies.
        /// </summary>
        [Serializable]
        public class LineLoad_Deformation : LineLoad_base
        {
            [Serializable]
            public class Component
            {
                public direction? direction { get; private set; }
                /// <summary>
                /// The NaN defaults never survive, because the only constructor always assigns
                /// start and end.
                /// </summary>
                public double start { get; private set; } = double.NaN;
                public double end { get; private set; } = double.NaN;
                public Component (direction d, double istart, double iend)
                {
                    direction = d;
                    start = istart;
                    end = iend;
                }
            }
            /// <summary>
            /// Holds at most four entries, added in the order x, y, z, phi_x; absent axes are
            /// skipped, so the list can be empty.
            /// </summary>
            public List<Component> components { get; private set; } = new List<Component>();
            public LineLoad_Deformation(SolverMi.XML.line_deformation ld)
            {
                if (ld.x != null)
                {
                    components.Add(new Component(direction.x, ld.x.start, ld.x.end));
                }
                if (ld.y != null)
                {
                    components.Add(new Component(direction.y, ld.y.start, ld.y.end));
                }
                if (ld.z != null)
                {
                    components.Add(new Component(direction.z, ld.z.start, ld.z.end));
                }
                if (ld.phi_x != null)
                {
                    components.Add(new Component(direction.phi_x, ld.phi_x.start, ld.phi_x.end));
                }
            }
        }
        /// <summary>
        /// Holds at most one heat conduction component and one fluid flow component; either one may
        /// stay null.
        /// </summary>
        [Serializable]
        public class LineLoad_MultiPhysics : LineLoad_base
        {
            [Serializable]
            public class Component
            {
                public enum e_type
                {
                    Temperature, Pressure, HeatFlux, FluidFlux, HeatTransfer, FluidTransfer
                }
                public e_type type { get; private set; }
                /// <summary>
                /// The first pair always holds the primary start/end values. The second pair is
                /// filled only for the transfer types (alfa for heat, phi for fluid) and stays NaN
                /// otherwise.
                /// </summary>
                public double value_1_start { get; private set; } = double.NaN;
                public double value_1_end { get; private set; } = double.NaN;
                public double value_2_start { get; private set; } = double.NaN;
                public double value_2_end { get; private set; } = double.NaN;
                public Component(e_type type, double value_1_start, double value_1_end, double value_2_start = double.NaN, double value_2_end = double.NaN)
                {
                    this.type = type;
                    this.value_1_start = value_1_start;
                    this.value_1_end = value_1_end;
                    this.value_2_start = value_2_start;
                    this.value_2_end = value_2_end;
                }
            }
            public Component heat { get; private set; }
            public Component fluid { get; private set; }
            public LineLoad_MultiPhysics(SolverMi.XML.line_multiphysics ld)
            {
                if (ld.heat_conduction != null)
                {
                    // An unrecognised heat subtype leaves heat null without error, unlike
                    // LineLoad, which throws on unknown records.
                    switch (ld.heat_conduction)
                    {
                        case SolverMi.XML.line_heat_temperature t:
                            heat = new Component(Component.e_type.Temperature, t.temperature_start, t.temperature_end);
                            break;
                        case SolverMi.XML.line_heat_flux hf:
                            heat = new Component(Component.e_type.HeatFlux, hf.flux_start, hf.flux_end);
                            break;
                        case SolverMi.XML.line_heat_transfer ht:
                            heat = new Component(Component.e_type.HeatTransfer, ht.temperature_start, ht.temperature_end, ht.alfa_start, ht.alfa_end);
                            break;
                        default:
                            break;
                    }
                }
                // Fluid flow follows the same pattern: pressure, flux or transfer, and any other
                // subtype leaves fluid null.
                if (ld.fluid_flow != null)
                {
                    switch (ld.fluid_flow)
                    {
                        case SolverMi.XML.line_fluid_pressure f:
                            fluid = new Component(Component.e_type.Pressure, f.pressure_start, f.pressure_end);
                            break;
                        case SolverMi.XML.line_fluid_flux ff:
                            fluid = new Component(Component.e_type.FluidFlux, ff.flux_start, ff.flux_end);
                            break;
                        case SolverMi.XML.line_fluid_transfer ft:
                            fluid = new Component(Component.e_type.FluidTransfer, ft.pressure_start, ft.pressure_end, ft.phi_start, ft.phi_end);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Binds one load to the lines it acts on. The load object is chosen from the XML record's
        /// runtime type.
        /// </summary>
        [Serializable]
        public class LineLoad
        {
            public int id { get; private set; }
            public Line[] line { get; private set; }
            public LineLoad_base load { get; private set; }
            public LineLoad(ref SolverMi.XML.line_load_base RLL, ref VelkaData VD)
            {
                id = (int)RLL.id;
                // Line ids are resolved in order before the record type is checked, so a bad line
                // id fails first. The uint id is cast to int.
                line = new Line[RLL.lines.Length];
                for (int i = 0; i < RLL.lines.Length; i++)
                {
                    line[i] = VD.GetLineById((int)RLL.lines[i]);
                }
                switch (RLL)
                {
                    case SolverMi.XML.line_force_moment m:
                        load = new LineLoad_Force(m, VD);
                        break;
                    case SolverMi.XML.line_deformation d:
                        load = new LineLoad_Deformation(d);
                        break;
                    case SolverMi.XML.line_mass ml:
                        load = new LineLoad_Mass(ml);
                        break;
                    case SolverMi.XML.line_multiphysics mp:
                        load = new LineLoad_MultiPhysics(mp);
                        break;
                    default:
                        // Any line record type other than the four handled ones stops loading with
                        // an exception that names the load id.
                        throw new Exception("Unknown line load ID:\"" + id.ToString() + "\".");
                }
            }
        }
        /// <summary>
        /// The constructors fill different members: the regular one fills surface, the form-finding
        /// one fills surface_list, and the imperfection one sets only load.
        /// </summary>
        [Serializable]
        public class SurfaceLoad
        {
            public int id { get; private set; }
            public List<Surface> surface { get; private set; } = new List<Surface>();
            public List<List<Surface>> surface_list { get; private set; } = new List<List<Surface>>();
            /// <summary>
            /// Stays null unless the record lists at least one element id, so callers must check
            /// for null rather than empty.
            /// </summary>
            public List<int> elements { get; private set; }
            public SurfaceLoad_base load { get; private set; }
            public SurfaceLoad(ref SolverMi.XML.surface_load_base SL, ref VelkaData VD)
            {
                id = (int)SL.id;
                for (int i = 0; i < SL.surfaces.Length; i++)
                {
                    // Surfaces here are resolved through VD.surfaces.GetSurfaceById, while the
                    // other methods in this file call VD.GetSurfaceById.
                    surface.Add(VD.surfaces.GetSurfaceById((int)SL.surfaces[i]));
                }

                if(SL.elements != null && SL.elements.Length != 0)
                {
                    elements = new List<int>();
                    for (int i = 0; i < SL.elements.Length; i++)
                    {
                        elements.Add((int)SL.elements[i]);
                    }
                }

                // The concrete SurfaceLoad_* class is chosen by pattern matching on the record
                // type; some constructors also receive VD.
                switch (SL)
                {
                    case SolverMi.XML.surface_force m:
                        load = new SurfaceLoad_Force(m, VD);
                        break;
                    case SolverMi.XML.surface_temperature m:
                        load = new SurfaceLoad_Temperature(m);
                        break;
                    case SolverMi.XML.surface_strain m:
                        load = new SurfaceLoad_Strain(m);
                        break;
                    case SolverMi.XML.surface_rotary_motion m:
                        load = new SurfaceLoad_rotary_motion(m);
                        break;
                    case SolverMi.XML.surface_mass m:
                        load = new SurfaceLoad_Mass(m, VD);
                        break;
                    case SolverMi.XML.surface_ponding m:
                        load = new SurfaceLoad_Ponding(m);
                        break;
                    case SolverMi.XML.surface_snow m:
                        load = new SurfaceLoad_Snow(m,VD);
                        break;
                    case SolverMi.XML.surface_multiphysics m:
                        load = new SurfaceLoad_Multiphysics(m, VD);
                        break;
                    case SolverMi.XML.surface_deformation d:
                        load = new SurfaceLoad_Deformation(d);
                        break;
                    default:
                        throw new Exception("Unknown surface load ID:\"" + id.ToString() + "\".");
                }
            }
            /// <summary>
            /// Leaves id at 0 and both surface lists empty; only the imperfection load is set.
            /// </summary>
            public SurfaceLoad(ref SolverMi.XML.surface_imperfection_base m)
            {
                load = new SurfaceLoad_Imperfection(m);
            }

            /// <summary>
            /// Each surface set of a form-finding record becomes its own list in surface_list, in
            /// record order; surface stays empty.
            /// </summary>
            public SurfaceLoad(ref SolverMi.XML.surface_load_ff_base ml, ref VelkaData VD)
            {
                id = (int)ml.id;
                for (int i = 0; i < ml.surface_set.Length; i++)
                {
                    surface_list.Add(CreateSurfaceSet(ml.surface_set[i].surfaces, ref VD));
                }
                switch (ml)
                {
                    case SolverMi.XML.surface_form_finding m:
                        load = new SurfaceLoad_Formfinding(m, ref VD);
                        break;
                    default:
                        throw new Exception("Unknown surface load ID:\"" + id.ToString() + "\".");
                }
            }

            /// <summary>
            /// A null array gives an empty list. Results keep the input order. The first unknown
            /// record type throws, so no partial list is returned.
            /// </summary>
            public static List<SurfaceLoad> CreateSurfaceLoad(SolverMi.XML.surface_load_base_all[] mls, ref VelkaData vd)
            {
                List<SurfaceLoad> l = new List<SurfaceLoad>();
                if(mls != null)
                {
                    for (int i = 0; i < mls.Length; i++)
                    {
                        switch (mls[i])
                        {
                            case SolverMi.XML.surface_load_base m:
                                l.Add(new SurfaceLoad(ref m, ref vd));
                                break;
                            case SolverMi.XML.surface_load_ff_base ml:
                                l.Add(new SurfaceLoad(ref ml, ref vd));
                                break;
                            default:
                                throw new Exception("Unknown solid load ID:\"" + mls[i].id.ToString() + "\".");
                        }
                    }
                }
                return l;
            }

            /// <summary>
            /// Resolves ids in array order; an empty array gives an empty list.
            /// </summary>
            public static List<Surface> CreateSurfaceSet(uint[] surfaces, ref VelkaData VD)
            {
                List<Surface> surfaceList = new List<Surface>();
                for (int i = 0; i < surfaces.Length; i++)
                {
                    surfaceList.Add(VD.GetSurfaceById((int)surfaces[i]));
                }

                return surfaceList;
            }

            /// <summary>
            /// pouze tam kde je surafce, nemám jak pozit to s elements
            /// </summary>
            /// <param name="surfacesIds"></param>
            public void DeleteSurfaces(List<int> surfacesIds)
            {
                // Drops deleted surfaces from surface. A whole set in surface_list is removed if
                // any one of its surfaces is deleted. The backward loop keeps RemoveAt from
                // shifting sets that have not been checked yet. elements is not touched.
                surface = surface.Where(x => surfacesIds.Contains(x.id) == false).ToList();
                for (int i = surface_list.Count - 1; i > -1; i--)
                {
                    if (surface_list[i].Any(x => surfacesIds.Contains(x.id)))
                        surface_list.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// A free surface load. It can be cut along the boundary edges of a planar surface and
        /// placed on the mesh by SplitFreeLoad and MoveLoad.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_Free
        {
            public int id { get; private set; }
            public Surface[] surfaces { get; private set; } = new Surface[0];
            public SurfaceLoad_base load { get; private set; }
            public SurfaceLoad_Free(SolverMi.XML.free_load SL, ref VelkaData VD)
            {
                id = (int)SL.id;
                surfaces = new Surface[SL.surfaces.Length];
                for (int i = 0; i < SL.surfaces.Length; i++)
                {
                    surfaces[i] = VD.GetSurfaceById((int)SL.surfaces[i]);
                }
                if (SL != null)
                {
                    SolverMi.XML.free_load m = SL;
                    // The free_load record is always turned into a SurfaceLoad_Force.
                    load = new SurfaceLoad_Force(m, VD);
                }
                else
                {
                    throw new Exception("Unknown free load ID:\"" + id.ToString() + "\".");
                }
            }
            public SurfaceLoad_Free(int id, List<Surface> surface, SurfaceLoad_base load)
            {
                this.id = id;
                // The surface list is copied into a new array, but the load object is shared with
                // the caller; MoveLoad clones before transforming when asked to.
                surfaces = surface.ToArray();
                this.load = load;
            }
            public void SetSurfaces(Surface[] surfaces)
            {
                // Replaces the array reference; the caller's array is stored as is.
                this.surfaces = surfaces;
            }

            /// <summary>
            /// Splits the free load if lenght is across more lines
            /// </summary>
            /// <param name="sl"></param>
            /// <param name="Ilines">List - edges of load on planar surface (-+n, sign represents vector: _line -> surface (inside polygon), reversed respectively(this gives 4 options of entering position of load, 1-4))</param>
            /// <param name="lLenghts">Dictionary: id (unsigned), lenght</param>
            /// <param name="I_start"></param>
            /// <param name="line_tr"></param>
            /// <param name="mesh"></param>
            /// <param name="parallel">Computing parallelization coefficient</param>
            /// <returns></returns>
            public static List<SurfaceLoad_Free> SplitFreeLoad(SurfaceLoad_Free sl, List<int> Ilines,
                                         Dictionary<int, double> lLenghts,
                                         double I_start,
                                         Dictionary<(int, int), SolverMc.Functions.Quaternion> line_tr, Mesh mesh, int parallel = 1)
            {
                List<SurfaceLoad_Free> freeLoads = new List<SurfaceLoad_Free>();
                double x_start = I_start;
                (double, double) lload = sl.load.GetLenght();

                List<double> distLines = new List<double>(Ilines.Count);
                for (int i = 0; i < Ilines.Count; i++)
                {
                    // Entry i is the summed length of edges 0..i, with lengths looked up by
                    // absolute id. For example, lengths 2, 3, 4 give 2, 5, 9.
                    distLines.Add(Ilines.Take(i + 1).Sum(x => lLenghts[Math.Abs(x)]));
                }
                // n is the first edge whose running end reaches the start point, or -1 when the
                // start lies past the whole chain.
                int n = -1;
                for (int i = 0; i < distLines.Count; i++)
                {
                    if (distLines[i] >= x_start)
                    {
                        n = i;
                        break;
                    }
                }
                if (n != 0)
                {
                    // Makes x_start an offset inside edge n. With 2, 5, 9 and I_start 3.5, n is 1
                    // and x_start becomes 1.5. When n is -1, the total 9 is subtracted instead;
                    // when n is 0, x_start already is an offset.
                    x_start -= (n > 0 ? distLines[n - 1] : distLines.Last());
                }

                // rearange edges of load from starting point
                List<int> lineloadDistLines = new List<int>(Ilines.Count);
                // The start lies past every edge, so positions grow from x_start through the edges
                // in reverse order, headed by a 0 marker in the edge list.
                if (n < 0)
                {
                    distLines.Clear();
                    distLines.Add(n < 1 ? x_start : lLenghts[Math.Abs(Ilines[n])] - x_start);
                    lineloadDistLines.Add(0);
                    for (int i = Ilines.Count - 1; i > -1; i--)
                    {
                        int l = Ilines[i];
                        distLines.Add(distLines.Last() + lLenghts[Math.Abs(l)]);
                        lineloadDistLines.Add(l);
                    }
                }
                else
                {
                    distLines.Clear();
                    // Edge n contributes the part that lies beyond the start point; later edges
                    // add their lengths on top.
                    distLines.Add(lLenghts[Math.Abs(Ilines[n])] - x_start);
                    lineloadDistLines.Add(Ilines[n]);
                    for (int i = n + 1; i < Ilines.Count; i++)
                    {
                        int l = Ilines[i];
                        distLines.Add(distLines.Last() + lLenghts[Math.Abs(l)]);
                        lineloadDistLines.Add(l);
                    }
                    // Negating and reversing puts edges n onward on the negative side in ascending
                    // order. The edge list gets the 0 marker and is reversed to stay
                    // index-aligned. Example: 1.5 and 5.5 become -5.5, -1.5, paired with 0 and
                    // edge 2.
                    distLines = distLines.Select(x => -x).Reverse().ToList();
                    lineloadDistLines.Add(0);
                    lineloadDistLines.Reverse();
                    // x_start is the signed boundary for edge n itself; the edges before n then
                    // add on. The example ends with positions -5.5, -1.5, 1.5, 3.5 paired with 0
                    // and edges 2, 1, 0.
                    distLines.Add(x_start);
                    for (int i = n - 1; i > -1; i--)
                    {
                        int l = Ilines[i];
                        distLines.Add(distLines.Last() + lLenghts[Math.Abs(l)]);
                        lineloadDistLines.Add(l);
                    }
                }
                // kopie pro pouziti v createuct distance
                List<int> mll = lineloadDistLines.ToList();
                // Reversed copy of the edge chain, taken before curve nodes are inserted; it is
                // the chain MoveLoad walks.
                mll.Reverse();

                // add positions on nurbs axis
                if (lload.Item1 <= distLines.Last())
                {
                    // Runs only when the load starts no later than the last boundary; otherwise no
                    // pieces are returned. Each position is paired with the edge at the same
                    // index.
                    for (int i = 0; i < lineloadDistLines.Count; i++)
                    {
                        double d = distLines[i];
                        int l = lineloadDistLines[i];
                        // For edges listed in mesh.lin.curves, intermediate node positions are
                        // inserted, so cuts also fall at mesh nodes along the curve.
                        if (mesh.lin.curves.Contains(Math.Abs(l)))
                        {
                            List<int> nodesOnLine = new List<int>();
                            List<int> lineNodes = mesh.lin.GetNodesOnLine(Math.Abs(l));
                            if (l < 0) lineNodes.Reverse();
                            nodesOnLine.AddRange(lineNodes);

                            // Distinct keeps the first occurrence, so the node order set by the
                            // sign reversal is preserved.
                            nodesOnLine = nodesOnLine.Distinct().ToList();
                            List<double> nodesDist = new List<double>(nodesOnLine.Count);
                            nodesDist.Add(mesh.CalcDistance(nodesOnLine[0], nodesOnLine[1], true));
                            for (int j = 1; j < nodesOnLine.Count - 2; j++)
                            {
                                nodesDist.Add(nodesDist.Last() +
                                    mesh.CalcDistance(nodesOnLine[j], nodesOnLine[j + 1], true));
                            }
                            // Running node distances are turned into positions counted back from
                            // the edge's boundary d. Reversing puts them in ascending order before
                            // they are inserted ahead of that boundary, all tagged with the same
                            // edge id.
                            nodesDist = nodesDist.Select(x => d - x).ToList();
                            nodesDist.Reverse();

                            if (distLines.Count <= i)
                            {
                                distLines.AddRange(nodesDist);
                                lineloadDistLines.AddRange(nodesDist.Select(x => l));
                            }
                            else
                            {
                                distLines.InsertRange(i, nodesDist);
                                lineloadDistLines.InsertRange(i, nodesDist.Select(x => l));
                            }
                            // Skips past the inserted entries. With the loop increment, the next
                            // index is the one after the edge's original boundary, so inserted
                            // nodes are not expanded again.
                            i += nodesDist.Count;
                        }
                    }
                    SurfaceLoad_base lo = sl.load;
                    // Each piece comes back tagged with the index of the boundary at which it was
                    // cut off.
                    List<(int, SurfaceLoad_base)> lsplit = SplitFreeLoad(lo, distLines);
                    for (int i = 0; i < lsplit.Count; i++)
                    {
                        // Pieces cut at a 0-marker boundary are dropped rather than placed.
                        if (lineloadDistLines[lsplit[i].Item1] == 0)
                        {
                            continue;
                        }
                        var ll = new SurfaceLoad_Free(sl.id, sl.surfaces.ToList(), lsplit[i].Item2);
                        // make_clone is false, so MoveLoad transforms this wrapper's piece in
                        // place. It gets the reversed chain and the original I_start.
                        freeLoads.AddRange(MoveLoad(ll, mll, lLenghts, I_start, line_tr, mesh, false));
                    }
                }
                return freeLoads;
            }

            /// <summary>
            /// Places one free load on the mesh. It walks the mesh nodes of the signed edge chain,
            /// finds the segment where the load starts, then shifts and rotates the force
            /// components to that point and to the segment's orientation from line_tr.
            /// </summary>
            public static List<SurfaceLoad_Free> MoveLoad(SurfaceLoad_Free fl, List<int> Ilines,
                                         Dictionary<int, double> lLenghts,
                                         double I_start,
                                         Dictionary<(int, int), SolverMc.Functions.Quaternion> line_tr, Mesh mesh, bool make_clone = true)
            {
                List<SurfaceLoad_Free> freeLoads = new List<SurfaceLoad_Free>();
                List<int> lineLoadNodes = new List<int>();

                // Nodes are collected edge by edge, reversed for negative ids. Distinct then
                // removes shared endpoints between consecutive edges, keeping the first copy.
                for (int i = 0; i < Ilines.Count; i++)
                {
                    List<int> nodesOnLine = mesh.lin.GetNodesOnLine(Math.Abs(Ilines[i]));
                    if (Ilines[i] < 0) nodesOnLine.Reverse();
                    lineLoadNodes.AddRange(nodesOnLine);
                }
                lineLoadNodes = lineLoadNodes.Distinct().ToList();

                double x_start = I_start;
                (double, double) lload = fl.load.GetLenght();
                List<double> distLinesOall = new List<double>(lineLoadNodes.Count);
                // Entry k is the running distance from the first node to node k+1, so the chain
                // needs at least two nodes.
                distLinesOall.Add(mesh.CalcDistance(lineLoadNodes[0], lineLoadNodes[1], true));
                for (int i = 1; i < lineLoadNodes.Count - 1; i++)
                {
                    distLinesOall.Add(distLinesOall.Last() +
                        mesh.CalcDistance(lineLoadNodes[i], lineLoadNodes[i + 1], true));
                }
                // add positions on nurbs axis
                if (x_start >= lload.Item1) // both sides
                {
                    // The load is placed only if its start fits before the start point and it
                    // either lies on the chain or its end reaches past the chain's total length;
                    // otherwise nothing is returned.
                    if (x_start <= distLinesOall.Last()|| lload.Item2 >= x_start - distLinesOall.Last())
                    {
                        // x_start now measures along the chain to where the load begins.
                        x_start -= lload.Item1;
                        int nPos = -1;
                        for (int i = 0; i < distLinesOall.Count; i++)
                        {
                            if (distLinesOall[i] >= x_start)
                            {
                                nPos = i;
                                break;
                            }
                        }
                        if (nPos != 0)
                        {
                            // x_start becomes an offset inside segment nPos, which runs from node
                            // nPos to nPos+1. When nPos is -1, it becomes the overshoot past the
                            // chain's end.
                            x_start -= (nPos > 0 ? distLinesOall[nPos - 1] : distLinesOall.Last());
                        }
                        int nearestNode = lineLoadNodes[nPos > -1 ? nPos : distLinesOall.Count - 1];
                        int nearestNodeNext = lineLoadNodes[(nPos > -1 ? nPos : distLinesOall.Count - 1) + 1];
                        double[] dirVec = mesh.CalcVector(nearestNode, nearestNodeNext);
                        // The multiplier scales dirVec to the offset: a segment of length 2 and
                        // offset 0.5 give 0.25, a quarter of the way from nearestNode.
                        double multipledLenghtOfVectorDirVec = x_start / SolverMc.Functions.CalcLenghtOfVector(dirVec);
                        if(nPos < 0)
                        {
                            // Past the end, the offset is measured from the last node, and the
                            // last segment runs up to that node, so one whole segment is added to
                            // the multiplier.
                            multipledLenghtOfVectorDirVec += 1; // + lenghtn
                        }

                        double[] point = SolverMc.Functions.SumTwoArrays(mesh.GetNodeCoordinate(nearestNode), 
                            SolverMc.Functions.MultiplyVector(multipledLenghtOfVectorDirVec, dirVec)).ToArray();

                        // line_tr may hold the segment under either node order. When the forward
                        // key exists, the quaternion is also composed with FromRodrigues(0, 0, 1,
                        // 180).
                        var direction = (!line_tr.ContainsKey((nearestNode, nearestNodeNext))) ?
                            line_tr[(nearestNodeNext, nearestNode)] :
                            line_tr[(nearestNode, nearestNodeNext)];
                        
                        if (line_tr.ContainsKey((nearestNode, nearestNodeNext)))
                        {
                            direction = SolverMc.Functions.Quaternion.Multiplication(direction, SolverMc.Functions.Quaternion.FromRodrigues(0, 0, 1, 180));
                        }

                        // With make_clone true, the caller's load is deep-cloned first and left
                        // unchanged; otherwise fl itself is modified.
                        SurfaceLoad_Free ll = make_clone ? VelkaData.DeepClone(fl) : fl;
                        SolverMc.Functions.Quaternion rot = direction.Conjugate();
                        // The order matters: first shift so the load's start sits at the local
                        // origin, then rotate by the conjugate quaternion and move to point.
                        ll.load.Transform(null, new double[] { -lload.Item1, 0, 0 });
                        ll.load.Transform(rot, point);
                        freeLoads.Add(ll);
                    }
                }
                return freeLoads;
            }
            /// <summary>
            /// Cuts a force load at each boundary position in turn. Each non-empty front part is
            /// kept with the boundary index; cutting continues on the remainder and stops once the
            /// remainder is empty.
            /// </summary>
            private static List<(int, SurfaceLoad_base)> SplitFreeLoad(in SurfaceLoad_base sl, List<double> distLines)
            {
                List<(int, SurfaceLoad_base)> newLoads = new List<(int, SurfaceLoad_base)>();
                (double, double) d = sl.GetLenght();
                var dO = sl;
                if (d.Item1 <= distLines.Last())
                {
                    for (int i = 0; i < distLines.Count; i++)
                    {
                        // Cuts the current remainder at distLines[i] into the parts lst and lnd.
                        dO.CreateSplitFreeSurfaceLoads(distLines[i], out SurfaceLoad_Force lst, out SurfaceLoad_Force lnd);

                        if (lst.components.Count > 0)
                        {
                            newLoads.Add((i, lst));

                        }
                        if (lnd.components.Count > 0)
                        {
                            dO = lnd;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                return newLoads;
            }
        }
        [Serializable]
        public partial class SurfaceLoad_base
        {
            public bool parmanent_actions = false;
            /// <summary>
            /// For a force load, returns the smallest component start and the largest component
            /// end. Any other load type gives (0, 0). A force load with no components makes Min
            /// throw InvalidOperationException.
            /// </summary>
            public (double, double) GetLenght()
            {
                (double, double) ld = (0, 0);
                if (this is SurfaceLoad_Force sf)
                    ld = (sf.components.Min(x => x.GetLenght().Item1), sf.components.Max(x => x.GetLenght().Item2));
                return ld;
            }
            /// <summary>
            /// The multiplier is set only on SurfaceLoad_Force; other load types ignore the call.
            /// </summary>
            public void SetInflMultiplier((double, double)? infl_multiplier)
            {
                if (this is SurfaceLoad_Force sf)
                    sf.infl_multiplier = infl_multiplier;
            }
            /// <summary>
            /// Applies the same rotation and vector to every force component; other load types are
            /// left unchanged. MoveLoad calls it with a null rotation for a pure shift.
            /// </summary>
            public void Transform(SolverMc.Functions.Quaternion rotation, double[] vector)
            {
                if (this is SurfaceLoad_Force sf)
                {
                    for (int i = 0; i < sf.components.Count; i++)
                        sf.components[i].Transform(rotation, vector);
                }
            }
        }
    }
}
