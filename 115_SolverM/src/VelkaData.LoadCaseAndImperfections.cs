/*
 * Prepares load cases and imperfection cases for the solver. LoadCase methods detect thermal
 * content and strip a case down to its temperature loads. They also turn a per-node deformation
 * table into nodal deformation loads, optionally rotated by the rotation of nodal supports.
 * ImperfectionCases.LoadImperfectionCases reads the XML imperfection cases in two passes:
 * ImperfectionCase.TryCreateImperfection1 wraps each single imperfection into a case, then
 * TryCreateImperfection2Sum builds sum cases from cases already created, scaling their factors.
 * The ImperfectionCase query methods then classify a case by the concrete Imperfection_base
 * subclasses it holds.
 */
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class VelkaData
    {

        public partial class LoadCase
        {

            /// <summary>
            /// Sets isThermalLoad to true when any member, surface or solid load entry holds a
            /// temperature load, checking the three lists in that order and returning at the first
            /// hit; otherwise the flag ends false. DeleteAllButTemperatureLoad branches on this
            /// flag, so its result depends on this having run on the current lists.
            /// </summary>
            public void InternalInicialization()
            {
                // Resetting first means a repeated call reflects the current lists rather than
                // keeping an earlier true.
                isThermalLoad = false;
                if (!isThermalLoad)
                {
                    if (member_load.Any(x => x.load is MemberLoad_Temperature))
                    {
                        isThermalLoad = true;
                        return;
                    }
                }
                if (!isThermalLoad)
                {
                    if (surface_load.Any(x => x.load is SurfaceLoad_Temperature))
                    {
                        isThermalLoad = true;
                        return;
                    }
                }
                if (!isThermalLoad)
                {
                    if (solid_load.Any(x => x.load is SolidLoad_Temperature))
                    {
                        isThermalLoad = true;
                        return;
                    }
                }
            }

            /// <summary>
            /// When isThermalLoad is set, member, surface and solid lists keep only their
            /// temperature entries, while own, nodal, line and free loads are dropped. When it is
            /// not set, every list is cleared and own_load becomes null, leaving an empty case.
            /// </summary>
            public void DeleteAllButTemperatureLoad()
            {
                if (isThermalLoad)
                {
                    own_load = null;

                    nodal_load.Clear();

                    // Walks backwards so RemoveAt only shifts entries already visited; a forward
                    // loop would skip the element after each removal. Example: [temp, force,
                    // force] removes index 2, then 1, leaving [temp].
                    for (int i = member_load.Count - 1; i > -1; i--)
                    {
                        if (!(member_load[i].load is MemberLoad_Temperature))
                            member_load.RemoveAt(i);
                    }

                    line_load.Clear();

                    for (int i = surface_load.Count - 1; i > -1; i--)
                    {
                        if (!(surface_load[i].load is SurfaceLoad_Temperature))
                            surface_load.RemoveAt(i);
                    }

                    free_load.Clear();

                    for (int i = solid_load.Count - 1; i > -1; i--)
                    {
                        if (!(solid_load[i].load is SolidLoad_Temperature))
                            solid_load.RemoveAt(i);
                    }


                }
                else
                {
                    own_load = null;

                    nodal_load.Clear();

                    member_load.Clear();

                    line_load.Clear();

                    surface_load.Clear();

                    free_load.Clear();

                    solid_load.Clear();
                }

            }

            /// <summary>
            /// Appends one NodalLoad_deformation per row of deformations, on node i + 1 for row i,
            /// with columns 0, 1 and 2 read as x, y and z. With supp_rot set, loads on nodes of
            /// supports that have a rotation and a nonzero id are then replaced by their components
            /// rotated with that support's rotation matrix.
            /// </summary>
            public void AddDeformationsToLoadCase(direction dir, ref VelkaData VD, double[,] deformations, bool supp_rot = false)
            {
                // GetUpperBound(0) is the last row index, so a 4x3 array gives n = 4 and loads on
                // nodes 1 to 4.
                int n = deformations.GetUpperBound(0) + 1;
                for (int i = 0; i < n; i++)
                {
                    List<NodalLoad_component_base> loadComps;

                    //loadcomponents
                    if (dir == direction.all)
                    {
                        // direction.all takes all three columns; each other accepted direction
                        // takes a single column.
                        loadComps = new List<NodalLoad_component_base>(3);
                        loadComps.Add(new NodalLoad_component_base(direction.x, deformations[i, 0]));
                        loadComps.Add(new NodalLoad_component_base(direction.y, deformations[i, 1]));
                        loadComps.Add(new NodalLoad_component_base(direction.z, deformations[i, 2]));
                    }
                    else
                    {
                        // Example: dir = y and row [1, 2, 3] yields one y component of 2. Any
                        // direction other than all, x, y or z throws.
                        int ix;
                        switch (dir)
                        {
                            case direction.x:
                                ix = 0;
                                break;
                            case direction.y:
                                ix = 1;
                                break;
                            case direction.z:
                                ix = 2;
                                break;
                            default:
                                throw new Exception("Wrong direction in ImperfectionDeformationStatic.");
                        }
                        loadComps = new List<NodalLoad_component_base>(1);
                        loadComps.Add(new NodalLoad_component_base(dir, deformations[i, ix]));
                    }

                    // In the warping model every load also gets a dof_7 component with value 0.
                    if (VD.globalStructureSettings.model == VelkaData.model_type.WARPING)
                    {
                        //warping
                        loadComps.Add(new NodalLoad_component_base(direction.dof_7, 0));
                    }

                    // The node number is the row index plus one; the support pass below matches
                    // supports against node[0] of these loads.
                    nodal_load.Add(new NodalLoad(0, i + 1, new NodalLoad_deformation(loadComps)));
                }

                // The rotation pass scans only the first n entries of nodal_load, so it expects
                // the loads appended above to sit at indices 0 to n - 1, that is, nodal_load empty
                // on entry.
                if (supp_rot == true)
                {
                    //Add nonzero support rotation to nodal deformation load.

                    foreach (var supp in VD.supports.nodal_support)
                    {
                        // Supports with no rotation, or with id 0, leave their nodes' loads as
                        // appended.
                        if (supp.Value.rotation != null && supp.Value.id != 0)
                        {
                            //rotation matirx
                            double[,] rotMat = new double[3, 3];
                            // The nine returned values are copied row by row: entries 0 to 2 form
                            // row 0, 3 to 5 row 1, and 6 to 8 row 2.
                            double[] dd_m = supp.Value.rotation.AssignRotationMatrixArray(false);
                            for (int i = 0; i < 3; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    if (i == 0)
                                        rotMat[i, j] = dd_m[j];
                                    else if (i == 1)
                                        rotMat[i, j] = dd_m[j + 3];
                                    else if (i == 2)
                                        rotMat[i, j] = dd_m[j + 6];
                                }
                            }

                            //rotating imperfection in supports
                            int n_supp = supp.Value.node.Count;
                            for (int i = 0; i < n_supp; i++)
                            {
                                for (int j = 0; j < n; j++)
                                {
                                    // Compares each node of the support with the node of each of
                                    // the n deformation loads.
                                    if (supp.Value.node[i].Item1 == nodal_load[j].node[0])
                                    {
                                        // old_de gathers the existing x, y and z values; a
                                        // direction the load lacks stays 0, so a single y load of
                                        // 2 becomes the vector [0, 2, 0].
                                        double[] old_de = new double[3];
                                        List<NodalLoad_component_base> loadComps = new List<NodalLoad_component_base>(3);
                                        if (nodal_load[j].load is NodalLoad_deformation)
                                        {
                                            NodalLoad_deformation nldef = (nodal_load[j].load as NodalLoad_deformation);
                                            //afind imperfection in directions
                                            foreach (var item in nldef.components)
                                            {
                                                int ix;
                                                if (item.direction != null)
                                                {
                                                    switch (item.direction)
                                                    {
                                                        case direction.x:
                                                            ix = 0;
                                                            break;
                                                        case direction.y:
                                                            ix = 1;
                                                            break;
                                                        case direction.z:
                                                            ix = 2;
                                                            break;
                                                        case direction.dof_7:
                                                            // dof_7 maps to -1 and is skipped here; it is added
                                                            // again with value 0 below when the model is
                                                            // warping.
                                                            ix = -1;
                                                            break;
                                                        default:
                                                            throw new Exception("Wrong direction in ImperfectionDeformationStatic.");
                                                    }
                                                    if (ix >= 0)
                                                        old_de[ix] = item.value;
                                                }
                                                else
                                                {
                                                    // A component without a direction cannot be placed
                                                    // in old_de and throws.
                                                    throw new Exception("Wrong direction in ImperfectionDeformationStatic.");
                                                }
                                            }

                                            //rotate imperfection
                                            for (int ii = 0; ii < 3; ii++)
                                            {
                                                // Rotated component ii is row ii of rotMat times
                                                // old_de. Example: rows [0, -1, 0], [1, 0, 0], [0,
                                                // 0, 1] turn [1, 0, 0] into [0, 1, 0].
                                                double de = 0;

                                                for (int ij = 0; ij < 3; ij++)
                                                {
                                                    de += rotMat[ii, ij] * old_de[ij];
                                                }

                                                if (ii == 0)
                                                    loadComps.Add(new NodalLoad_component_base(direction.x, de));
                                                else if (ii == 1)
                                                    loadComps.Add(new NodalLoad_component_base(direction.y, de));
                                                else if (ii == 2)
                                                    loadComps.Add(new NodalLoad_component_base(direction.z, de));
                                            }

                                            if (VD.globalStructureSettings.model == VelkaData.model_type.WARPING)
                                            {
                                                //warping
                                                loadComps.Add(new NodalLoad_component_base(direction.dof_7, 0));
                                            }

                                            //replace for new imperfection
                                            nodal_load.RemoveAt(j);
                                            // Removing and inserting at j keeps the replacement at
                                            // the same index, so later j values still refer to the
                                            // appended loads; the new load always carries x, y and
                                            // z components.
                                            nodal_load.Insert(j, new NodalLoad(0, supp.Value.node[i].Item1, new NodalLoad_deformation(loadComps)));

                                        }
                                        else
                                        {
                                            throw new Exception("Unsupported nodal load.");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Forwards lineLenght and move unchanged to each member load's own
            /// RotateAndMoveMemberLoads, in list order.
            /// </summary>
            public void RotateAndMoveMemberLoads(double? lineLenght, double? move)
            {
                for (int i = 0; i < member_load.Count; i++)
                {
                    member_load[i].load.RotateAndMoveMemberLoads(lineLenght, move);
                }
            }


            /// <summary>
            /// Adds two values, treating NaN as "no value". AddIgnoringNaN(NaN, 2) = 2, AddIgnoringNaN(1, 2) = 3,
            /// AddIgnoringNaN(NaN, NaN) = NaN.
            /// </summary>
            internal static double AddIgnoringNaN(double d1, double d2)
            {
                double res = double.NaN;
                if (!(double.IsNaN(d1) && double.IsNaN(d2)))
                {
                    if (double.IsNaN(d1))
                    {
                        res = d2;
                    }
                    else if (double.IsNaN(d2))
                    {
                        res = d1;
                    }
                    else
                    {
                        res = d1 + d2;
                    }
                }
                return res;
            }

            /// <summary>
            /// Two dictionaries from int keys to lists of tuples: member entries carry mem_ix,
            /// sectionIndex and shrinkageId, surface entries carry surf_ix and shrinkageId. Both
            /// start empty, so a fresh instance never holds null dictionaries.
            /// </summary>
            [Serializable]
            public class SectionLoad
            {
                public Dictionary<int, List<(int mem_ix, int sectionIndex, int shrinkageId)>> memberSectionShrinkage = new();
                public Dictionary<int, List<(int surf_ix, int shrinkageId)>> surfaceSectionShrinkage = new();
            }

        }

        /// <summary>
        /// Common base of every imperfection kind: id is the imperfection's id and ix the position
        /// index passed in, which TryCreateImperfection1 sets to the case's position in the XML
        /// imperfection_case array.
        /// </summary>
        [Serializable]
        public class Imperfection_base
        {
            public int id { get; private set; }
            public int ix { get; private set; }

            public Imperfection_base(int id, int index)
            {
                this.id = id;
                this.ix = index;
            }

            /// <summary>
            /// Chosen per table or static deformation through SetImpMethod;
            /// TryCreateImperfection2Sum rejects a sum in which both values occur.
            /// </summary>
            public enum imperfection_method
            {
                geometric,
                imposed_def
            }
        }

        /// <summary>
        /// The static loader below returns a new list of cases and does not fill the imperfection
        /// property.
        /// </summary>
        [Serializable]
        public class ImperfectionCases
        {
            public List<ImperfectionCase> imperfection { get; private set; } = new List<ImperfectionCase>();


            /// <param name="VD">VelkaData, ktera obsahuje natizeni zatizeni pro imperfekci (member_load), konstrukci(members), materialy, ...</param>
            public static List<VelkaData.ImperfectionCase> LoadImperfectionCases(SolverMi.XML.solver_input si, ref VelkaData VD)
            {
                List<VelkaData.ImperfectionCase> imperfections = new List<VelkaData.ImperfectionCase>();
                // Without a loading section or an imperfection_case array, an empty list is
                // returned.
                if (si.loading != null && si.loading.imperfection_case != null)
                {
                    // First pass creates every non-sum case; TryCreateImperfection1 returns false
                    // for sums, so they are not added here.
                    for (int i = 0; i < si.loading.imperfection_case.Length; i++)
                    {
                        VelkaData.ImperfectionCase ic;
                        if (ImperfectionCase.TryCreateImperfection1(si.loading.imperfection_case[i], ref VD, i, out ic))
                        {
                            imperfections.Add(ic);
                        }
                    }
                    // Second pass, run once all plain cases exist. Sums are appended in array
                    // order, so a sum can reference plain cases and sums placed earlier in the
                    // array; a reference to a later sum is not yet in the list and
                    // TryCreateImperfection2Sum throws.
                    for (int i = 0; i < si.loading.imperfection_case.Length; i++)
                    {
                        //If the imp.case is sum, we will evaluate it as last.
                        SolverMi.XML.imperfection_case_sum sum_ic = (si.loading.imperfection_case[i] as SolverMi.XML.imperfection_case_sum);
                        if (sum_ic != null)
                        {
                            List<int> ids = new List<int>();
                            List<double> factors = new List<double>();
                            //get list of cases and factors
                            for (int j = 0; j < sum_ic.imperfection_case_assignement.Length; j++)
                            {
                                // ids and factors are filled side by side so entry j of each
                                // belongs to the same assignment, the pairing
                                // TryCreateImperfection2Sum reads by index.
                                ids.Add(VelkaData.ConvertUint(sum_ic.imperfection_case_assignement[j].@ref));
                                factors.Add(sum_ic.imperfection_case_assignement[j].factor);

                            }

                            VelkaData.ImperfectionCase ic;
                            if (ImperfectionCase.TryCreateImperfection2Sum(VelkaData.ConvertUint(sum_ic.id), i, ref VD, ref imperfections, ids, factors, out ic))
                            {
                                imperfections.Add(ic);
                            }
                        }
                    }
                }

                return imperfections;
            }
        }

        /// <summary>
        /// One imperfection case: a list of imperfections with a parallel list of factors, where
        /// imp[k] is scaled by factors[k]. The constructor is private, so cases come only from
        /// TryCreateImperfection1 and TryCreateImperfection2Sum.
        /// </summary>
        [Serializable]
        public class ImperfectionCase
        {
            public int id { get; private set; }
            public int ix { get; private set; }
            public List<Imperfection_base> imp { get; private set; } = new List<Imperfection_base>();
            public List<double> factors { get; private set; } = new List<double>();

            private ImperfectionCase(int id, int ix)
            {
                this.id = id;
                this.ix = ix;
            }
            /// <summary>
            /// Appends to both lists together so they keep the same length.
            /// </summary>
            public void AddImperfection(Imperfection_base imp, double factor)
            {
                this.imp.Add(imp);
                factors.Add(factor);
            }
            /// <summary>
            /// Appends both ranges as given; the lists must be of equal length for the imp and
            /// factors pairing to hold.
            /// </summary>
            public void AddImperfections(List<Imperfection_base> imp, List<double> factor)
            {
                this.imp.AddRange(imp);
                this.factors.AddRange(factor);
            }

            /// <summary>
            /// Returns true if the case contains a deformation imperfection.
            /// </summary>
            public bool IsLoadDeformation()
            {

                bool isDeformation = false;

                // Returns true at the first table, eigenmode or static deformation entry. An
                // unknown type throws only if reached before such an entry, and an empty case
                // gives false.
                foreach (var i in imp)
                {
                    switch (i)
                    {
                        case ImperfectionLoads c:
                        case ImperfectionLocal d:
                        case ImperfectionSurface e:
                            //nothing
                            break;

                        case ImperfectionDeformationTable f:
                        case ImperfectionDeformationEigen g:
                        case ImperfectionDeformationStatic h:
                            isDeformation = true;
                            return isDeformation;
                        default:
                            throw new Exception("Unknown imperfection type, id=" + i.id + ".");
                    }
                }
                return isDeformation;
            }

            /// <summary>
            /// True when any table or static deformation entry uses the geometric method; eigenmode
            /// entries are not considered by this test.
            /// </summary>
            public bool IsGeometricDeformation()
            {
                return imp.Any(i =>
                i is ImperfectionDeformationTable tbl && tbl.method == VelkaData.Imperfection_base.imperfection_method.geometric
                ||
                i is ImperfectionDeformationStatic st && st.method == VelkaData.Imperfection_base.imperfection_method.geometric);
            }

            /// <summary>
            /// True when any entry is an ImperfectionLoads, ImperfectionSurface or
            /// ImperfectionLocal, whatever else the case holds.
            /// </summary>
            public bool IsNonDeformationImperfection()
            {
                return imp.Any(i => i is ImperfectionLoads || i is ImperfectionSurface || i is ImperfectionLocal);
            }

            /// <summary>
            /// True only when the case is non-empty and every entry is ImperfectionLoads or
            /// ImperfectionLocal. The first surface or deformation entry returns false at once, and
            /// an empty case stays false. Example: [Local, Loads] gives true, [Local, Static] gives
            /// false.
            /// </summary>
            public bool IsOnlyLoad()
            {
                bool containsOnlyLoad = false;
                foreach (var i in imp)
                {
                    switch (i)
                    {
                        case ImperfectionLoads c:
                        case ImperfectionLocal d:
                            containsOnlyLoad = true;
                            break;
                        case ImperfectionSurface e:
                        case ImperfectionDeformationTable f:
                        case ImperfectionDeformationEigen g:
                        case ImperfectionDeformationStatic h:
                            containsOnlyLoad = false;
                            return containsOnlyLoad;
                        default:
                            throw new Exception("Unknown imperfection type, id=" + i.id + ".");
                    }
                }
                return containsOnlyLoad;
            }

            /// <summary>
            /// Collects the analysis ids the case depends on: limit_force_analysis of each
            /// MemberLoad_Imperfection in local imperfections that sets one, plus the analysis of
            /// each eigenmode and static deformation. Returns true when any were found; list is
            /// never null.
            /// </summary>
            public bool IsLocalImpDepOnAnalysis(out List<int> list)
            {
                list = new List<int>();
                foreach (var i in imp)
                {
                    switch (i)
                    {
                        case ImperfectionLocal c:
                            for (int j = 0; j < c.member_load.Count; j++)
                            {
                                // Member loads of other types, and member imperfections without
                                // limit_force_analysis, add nothing.
                                if ((c.member_load[j].load is MemberLoad_Imperfection mi) == true)
                                {
                                    if (mi.limit_force_analysis != null)
                                        list.Add((int)mi.limit_force_analysis);
                                }
                            }
                            break;
                        case ImperfectionSurface d:
                        case ImperfectionLoads e:
                        case ImperfectionDeformationTable f:
                            break;
                        case ImperfectionDeformationEigen g:
                            list.Add(g.analysis);
                            break;
                        case ImperfectionDeformationStatic h:
                            list.Add(h.analysis);
                            break;
                        default:
                            throw new Exception("Unknown imperfection type, id=" + i.id + ".");
                    }
                }
                // Duplicates are removed only after collecting, so [3, 3, 5] becomes [3, 5].
                bool containsLocalImp = (list.Count > 0);
                if (containsLocalImp)
                    list = list.Distinct().ToList();


                return containsLocalImp;
            }

            /// <param name="VD">VelkaData, ktera obsahuje natizeni zatizeni pro imperfekci (member_load), konstrukci(members), materialy, ...</param>
            public static bool TryCreateImperfection1(SolverMi.XML.imperfection_case_base ic,
                ref VelkaData VD,
                int index,
                out VelkaData.ImperfectionCase imp)
            {
                // Turns one XML case into an ImperfectionCase holding exactly one imperfection.
                // Returns false with imp null for imperfection_case_sum, which
                // LoadImperfectionCases handles in its second pass; any unsupported type throws.
                bool ok = false;
                imp = null;
                switch (ic)
                {
                    // Every branch uses the imperfection's id as the case id and factor 1, except
                    // the notional_loads_from_load_case branch.
                    case SolverMi.XML.local_imperfections_only xmlImp:
                        {
                            ImperfectionLocal x = new ImperfectionLocal(ref xmlImp, ref VD, index);
                            imp = new ImperfectionCase(x.id, index);
                            imp.AddImperfection(x, 1);
                            ok = true;
                        }
                        break;

                    case SolverMi.XML.surface_imperfections xmlImp:
                        {
                            ImperfectionSurface x = new ImperfectionSurface(ref xmlImp, index);
                            imp = new ImperfectionCase(x.id, index);
                            imp.AddImperfection(x, 1);
                            ok = true;
                        }
                        break;

                    case SolverMi.XML.notional_loads_from_load_case xmlImp:
                        {
                            // The referenced load case is looked up by id in VD.loads; the factor
                            // is the XML multiplier when specified, otherwise 1.
                            ImperfectionLoads x = new ImperfectionLoads(ConvertUint(xmlImp.id), index, VD.loads.GetLoadCaseById(ConvertUint(xmlImp.load_case)));
                            imp = new ImperfectionCase(x.id, index);
                            imp.AddImperfection(x, xmlImp.multiplierSpecified ? xmlImp.multiplier : 1);
                            ok = true;
                        }
                        break;

                    case SolverMi.XML.initial_sway_via_table xmlImp:
                        {
                            VelkaData.Rotation rRot = null;
                            if (xmlImp.rotation != null)
                                rRot = VelkaData.Rotation.AssignRotation(xmlImp.rotation, VD);

                            List<ImperfectionDeformationTable.LevelShift> shifts = new List<ImperfectionDeformationTable.LevelShift>();
                            // Level coordinates must strictly rise: for levels 0, 3, 3 the check
                            // at j = 2 finds 3 >= 3 and throws. Each level's e_x, e_y and e_z
                            // become that LevelShift's shifts.
                            for (int j = 0; j < xmlImp.level_imperfection.Length; j++)
                            {
                                shifts.Add(new ImperfectionDeformationTable.LevelShift(xmlImp.level_imperfection[j].level,
                                    xmlImp.level_imperfection[j].e_x,
                                    xmlImp.level_imperfection[j].e_y,
                                    xmlImp.level_imperfection[j].e_z
                                    ));

                                if (j > 0 && shifts[j - 1].coordinate >= shifts[j].coordinate)
                                    throw new Exception("Imperfection Levels are not ordered in rising order!");
                            }

                            VelkaData.direction dir = ConvertDirection(xmlImp.level_direction);
                            ImperfectionDeformationTable x = new ImperfectionDeformationTable(ConvertUint(xmlImp.id), index, dir, shifts, rRot);
                            x.SetImpMethod(xmlImp.method);
                            imp = new ImperfectionCase(x.id, index);
                            imp.AddImperfection(x, 1);
                            ok = true;
                        }
                        break;

                    case SolverMi.XML.imperfection_eigenmode xmlImp:
                        {
                            VelkaData.Rotation rRot = null;
                            if (xmlImp.rotation != null)
                                rRot = VelkaData.Rotation.AssignRotation(xmlImp.rotation, VD);

                            (VelkaData.ImperfectionDeformationStatic.e_reference reference, int? node) = Convert(xmlImp.reference_location);
                            // The magnitude direction falls back to direction when
                            // imperfection_magnitude_direction is not specified; reference and
                            // node come from Convert.
                            ImperfectionDeformationEigen x = new ImperfectionDeformationEigen(ConvertUint(xmlImp.id),
                                index,
                                ConvertUint(xmlImp.analysis),
                                ConvertUint(xmlImp.mode),
                                ConvertDirection(xmlImp.direction),
                                reference,
                                node,
                                xmlImp.imperfection_magnitude,
                                xmlImp.imperfection_magnitude_directionSpecified ? ConvertDirection(xmlImp.imperfection_magnitude_direction) : ConvertDirection(xmlImp.direction),
                                rRot);
                            x.SetImpMethod(xmlImp.method);
                            imp = new ImperfectionCase(x.id, index);
                            imp.AddImperfection(x, 1);
                            ok = true;
                        }
                        break;

                    case SolverMi.XML.static_deformation xmlImp:
                        {
                            VelkaData.Rotation rRot = null;
                            if (xmlImp.rotation != null)
                                rRot = VelkaData.Rotation.AssignRotation(xmlImp.rotation, VD);

                            (VelkaData.ImperfectionDeformationStatic.e_reference reference, int? node) = Convert(xmlImp.reference_location);
                            // Built like the eigenmode case, with the same direction fallback, but
                            // without a mode number.
                            ImperfectionDeformationStatic x = new ImperfectionDeformationStatic(
                                ConvertUint(xmlImp.id),
                                index,
                                ConvertUint(xmlImp.analysis),
                                ConvertDirection(xmlImp.direction),
                                reference,
                                node,
                                xmlImp.imperfection_magnitude,
                                xmlImp.imperfection_magnitude_directionSpecified ? ConvertDirection(xmlImp.imperfection_magnitude_direction) : ConvertDirection(xmlImp.direction),
                                rRot
                                );
                            x.SetImpMethod(xmlImp.method);
                            imp = new ImperfectionCase(x.id, index);
                            imp.AddImperfection(x, 1);
                            ok = true;
                        }
                        break;

                    // Sums leave ok false and imp null.
                    case SolverMi.XML.imperfection_case_sum:
                        break;

                    default:
                        throw new Exception("Unknown imperfection case.");
                };

                return ok;
            }

            /// <summary>
            /// Builds a sum case from cases already in imperfection: each referenced case's
            /// imperfections are appended with their factors multiplied by the sum's factor for it.
            /// Returns false with imp null when ids and factors differ in length or imperfection is
            /// null; an unknown id throws.
            /// </summary>
            public static bool TryCreateImperfection2Sum(int id,
                int index,
                ref VelkaData VD,
                ref List<ImperfectionCase> imperfection,
                List<int> ids,
                List<double> factors,
                out VelkaData.ImperfectionCase imp)
            {
                bool ok = false;
                imp = null;
                if (ids.Count == factors.Count && imperfection != null)
                {
                    imp = new ImperfectionCase(id, index);
                    for (int j = 0; j < ids.Count; j++)
                    {
                        // Only the first case with a matching id is used.
                        int ix = imperfection.FindIndex(x => x.id == ids[j]);
                        if (ix > -1)
                        {
                            // Factors are copied before scaling so the referenced case keeps its
                            // own. Example: a case with factors [1, 0.5] referenced with factor 2
                            // contributes [2, 1].
                            List<double> dd = new List<double>(imperfection[ix].factors);
                            for (int k = 0; k < dd.Count; k++)
                                dd[k] *= factors[j];
                            imp.AddImperfections(imperfection[ix].imp, dd);
                        }
                        else
                        {
                            throw new Exception("Unknown imperfection case id " + ids[j]);
                        }
                    }

                    // Validace: nelze kombinovat geometric i imposed_def v jednom ICS
                    HashSet<Imperfection_base.imperfection_method> methods = new HashSet<Imperfection_base.imperfection_method>();
                    // Only table and static deformation entries add a method; other kinds do not
                    // take part, so a set of two values means both geometric and imposed_def
                    // occur.
                    foreach (var i in imp.imp)
                    {
                        switch (i)
                        {
                            case ImperfectionDeformationTable tbl:
                                methods.Add(tbl.method);
                                break;
                            case ImperfectionDeformationStatic st:
                                methods.Add(st.method);
                                break;
                        }
                    }
                    if (methods.Count > 1)
                        throw new Exception("Cannot combine deformation imperfections with different methods " +
                            "(geometric and imposed_def) in a single imperfection_case_sum (id=" + id + ").");

                    ok = true;
                }

                if (!ok)
                    imp = null;

                return ok;
            }

            /// <summary>
            /// Maps the XML reference location to the enum and a node:
            /// location_with_largest_displacement gives LargestDisplacement with a null node, a
            /// node reference gives Node with the converted id, and any other type throws.
            /// </summary>
            private static (VelkaData.ImperfectionDeformationStatic.e_reference reference, int? node) Convert(SolverMi.XML.reference_location_type r)
            {
                switch (r)
                {
                    case SolverMi.XML.location_with_largest_displacement:
                        return (reference: VelkaData.ImperfectionDeformationStatic.e_reference.LargestDisplacement, node: default);

                    case SolverMi.XML.node xmlNode:
                        return (reference: VelkaData.ImperfectionDeformationStatic.e_reference.Node, node: ConvertUint(xmlNode.@ref));

                    default:
                        throw new Exception("Unsupported reference_loacation_type.");
                }
            }
        }

        [Serializable]
        public class ImperfectionLocal : Imperfection_base
        {
            public List<MemberLoad> member_load { get; private set; } = new List<MemberLoad>();

            /// <summary>
            /// Collects member loads from three XML sources, appended in this order: plain
            /// member_imperfection entries, those under each criterion with its mean_compression,
            /// and those under each member_imperfection_general with optional mean compression and
            /// source analysis. A missing outer array adds nothing.
            /// </summary>
            public ImperfectionLocal(ref SolverMi.XML.local_imperfections_only ic, ref VelkaData VD, int index) : base(ConvertUint(ic.id), index)
            {
                if (ic.member_imperfection != null)
                {
                    for (int i = 0; i < ic.member_imperfection.Length; i++)
                    {
                        member_load.Add(new MemberLoad(ref ic.member_imperfection[i], ref VD));
                    }
                }

                if (ic.criterion != null)
                {
                    for (int i = 0; i < ic.criterion.Length; i++)
                    {
                        // The criterion's mean_compression is passed unchanged to every member
                        // load under it.
                        double? mean = ic.criterion[i].mean_compression;
                        for (int j = 0; j < ic.criterion[i].member_imperfection.Length; j++)
                        {
                            member_load.Add(new MemberLoad(ref ic.criterion[i].member_imperfection[j], ref VD,
                                mean));
                        }
                    }
                }

                if (ic.member_imperfection_general != null)
                {
                    for (int i = 0; i < ic.member_imperfection_general.Length; i++)
                    {
                        // Values whose Specified flag is false are passed as null instead of their
                        // default value.
                        double? mean = ic.member_imperfection_general[i].mean_compressionSpecified ? ic.member_imperfection_general[i].mean_compression : (double?)null;
                        int? meanAnalysis = ic.member_imperfection_general[i].mean_compression_from_analysisSpecified ? ConvertUint(ic.member_imperfection_general[i].mean_compression_from_analysis) : (int?)null;
                        for (int j = 0; j < ic.member_imperfection_general[i].member_imperfection.Length; j++)
                        {
                            member_load.Add(new MemberLoad(ref ic.member_imperfection_general[i].member_imperfection[j], ref VD,
                                mean, meanAnalysis));
                        }
                    }
                }
            }
        }

        [Serializable]
        public class ImperfectionSurface : Imperfection_base
        {
            public List<SurfaceLoad> surface_load { get; private set; } = new List<SurfaceLoad>();

            /// <summary>
            /// Wraps each XML surface imperfection in a SurfaceLoad; a missing array leaves
            /// surface_load empty.
            /// </summary>
            public ImperfectionSurface(ref SolverMi.XML.surface_imperfections ic, int index) : base(ConvertUint(ic.id), index)
            {
                if (ic.surface_imperfection != null)
                {
                    for (int i = 0; i < ic.surface_imperfection.Length; i++)
                    {
                        surface_load.Add(new SurfaceLoad(ref ic.surface_imperfection[i]));
                    }
                }
            }
        }

        [Serializable]
        public class ImperfectionLoads : Imperfection_base
        {
            public LoadCase lc { get; private set; }

            /// <summary>
            /// Keeps the LoadCase reference it is given; TryCreateImperfection1 passes the case
            /// found by id in VD.loads.
            /// </summary>
            public ImperfectionLoads(int id, int index, LoadCase lc) : base(id, index)
            {
                this.lc = lc;
            }
        }

        /// <summary>
        /// Sway imperfection given as level coordinates with x, y and z shifts, a direction, an
        /// optional rotation, and a method that stays imposed_def until SetImpMethod changes it.
        /// </summary>
        [Serializable]
        public class ImperfectionDeformationTable : Imperfection_base
        {
            public direction direction { get; private set; }
            public imperfection_method method { get; private set; } = imperfection_method.imposed_def;
            public Rotation rotation { get; private set; }
            /// <summary>
            /// Levels and the displacements that correspond to them.
            /// </summary>
            public List<LevelShift> shifts { get; private set; }

            public ImperfectionDeformationTable(int id,
                int index,
                direction direction,
                List<LevelShift> shifts,
                Rotation rotation) : base(id, index)
            {
                this.direction = direction;
                this.rotation = rotation;
                this.shifts = shifts;
            }

            /// <summary>
            /// XML values other than the two handled leave method unchanged.
            /// </summary>
            public void SetImpMethod(SolverMi.XML.imperfection_method xmlMethod)
            {
                switch (xmlMethod)
                {
                    case SolverMi.XML.imperfection_method.IMPOSED_DEFORMATION:
                        this.method = imperfection_method.imposed_def;
                        break;
                    case SolverMi.XML.imperfection_method.GEOMETRIC:
                        this.method = imperfection_method.geometric;
                        break;
                }
            }

            /// <summary>
            /// One table row; GetShift returns a new array [shift_x, shift_y, shift_z] on each
            /// call.
            /// </summary>
            [Serializable]
            public class LevelShift
            {
                public double coordinate { get; private set; }
                public double shift_x { get; private set; }
                public double shift_y { get; private set; }
                public double shift_z { get; private set; }
                public LevelShift(double coordinate, double shift_x, double shift_y, double shift_z)
                {
                    this.coordinate = coordinate;
                    this.shift_x = shift_x;
                    this.shift_y = shift_y;
                    this.shift_z = shift_z;
                }
                public double[] GetShift()
                {
                    return new double[] { shift_x, shift_y, shift_z };
                }
            }
        }

        [Serializable]
        public partial class ImperfectionDeformationStatic : Imperfection_base
        {
            public VelkaData.direction direction { get; private set; }
            public VelkaData.direction value_direction { get; private set; }
            public int analysis { get; private set; }
            /// <summary>
            /// Convert yields either LargestDisplacement with no node or Node with a node id.
            /// </summary>
            public ImperfectionDeformationStatic.e_reference reference { get; private set; }
            public int node { get; private set; }
            public double value { get; private set; }
            public VelkaData.Rotation rotation { get; private set; }
        }
    }
}
