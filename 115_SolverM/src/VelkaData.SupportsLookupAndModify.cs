using System;
using System.Collections.Generic;
using System.Linq;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Supports
        {
            /// <summary>
            /// returns # constrained DOF without DOFs suggested by rotations (for rotated supports with rigit property only)
            /// </summary>
            /// <param name="mesh"></param>
            /// <returns></returns>
            public long GetSupportedRigidNeq(VelkaData.Mesh mesh)
            {
                // The count is the sum, over nodes, of distinct global directions restrained by a
                // rigid linear spring, so a node restrained in x by both a nodal and a line
                // support counts once. Example: a node with x,y from a nodal support and y,z from
                // a line support adds 3, not 4.
                long neq = 0;
                // stored for each node Dirichlet boundary conditions
                // processedDirichletDoFs maps the index of the node which has some DOFs restrained to the set of its restrained global directions
                Dictionary<int, HashSet<direction>> processedDirichletDoFs = new Dictionary<int, HashSet<direction>>();
                // iterates through nodal supports
                foreach (NodalSupport ns in nodal_support.Values)
                {
                    // Only Spring_linear components with rigid == true contribute; a null rigid
                    // flag or a false flag leaves the direction free for this count.
                    HashSet<direction> dirs = new HashSet<direction>();
                    // iterates through all support components
                    foreach (Spring_base sb in ns.components)
                    {
                        if (sb is Spring_linear)
                        {
                            Spring_linear spl = (Spring_linear)sb;
                            // is rigid?
                            if (spl.rigid != null)
                            {
                                if ((bool)spl.rigid)
                                    dirs.Add(spl.direction);
                            }
                        }
                    }
                    // if at least one degree of freedom is restrained, stores the number and the indexes
                    if (dirs.Count > 0)
                    {
                        // aligns the directions to global system, if the support is rotated
                        if (ns.rotation != null)
                            dirs = ConvertToGlobalDir(ns.rotation, dirs);
                        // iterates through attached nodes
                        foreach ((int Item1, int Item2) item in ns.node)
                        {
                            HashSet<direction> hashSet;
                            // if the current node already has some supports stored -> updates values
                            if (processedDirichletDoFs.TryGetValue(item.Item1, out hashSet))
                                hashSet.UnionWith(dirs);
                            // if the current node had no support -> stores
                            else
                                processedDirichletDoFs.Add(item.Item1, new HashSet<direction>(dirs));
                        }
                    }
                }
                // iterates through line supports
                foreach (LineSupport ls in line_support.Values)
                {
                    // determines index of restraint axis
                    HashSet<direction> dirs = new HashSet<direction>();
                    // iterates through all support components
                    foreach (Spring_base sb in ls.components)
                    {
                        if (sb is Spring_linear)
                        {
                            Spring_linear spl = (Spring_linear)sb;
                            // is rigid?
                            if (spl.rigid != null)
                            {
                                if ((bool)spl.rigid)
                                    dirs.Add(spl.direction);
                            }
                        }
                    }
                    // aligns the directions to global system, if the support is rotated
                    if (dirs.Count > 0)
                    {
                        // Line supports are counted whether or not they carry a rotation, like the
                        // nodal supports above.
                        dirs = ConvertToGlobalDir(ls.rotation, dirs);
                        // iterates through attached lines
                        foreach ((int Item1, int Item2) item in ls.line)
                        {
                            // gets all lines nodes
                            List<int> lin_nod = mesh.lin.GetNodesOnLine(item.Item1);
                            // iterates through nodes of the line
                            if (dirs.Count > 0)
                                foreach (int id_nod in lin_nod)
                                {
                                    HashSet<direction> hashSet;
                                    // if the current node already has some supports stored -> updates values
                                    if (processedDirichletDoFs.TryGetValue(id_nod, out hashSet))
                                        hashSet.UnionWith(dirs);
                                    // if the current node had no support -> stores
                                    else
                                        processedDirichletDoFs.Add(id_nod, new HashSet<direction>(dirs));
                                }
                        }
                    }
                }
                // iterates through surface supports
                foreach (SurfaceSupport ss in surface_support.Values)
                {
                    // determines index of restraint axis
                    var dirs = new HashSet<direction>();
                    // iterates through all support components
                    foreach (Spring_base sb in ss.components)
                    {
                        if (sb is Spring_linear)
                        {
                            Spring_linear spl = (Spring_linear)sb;
                            // is rigid?
                            if (spl.rigid != null)
                            {
                                if ((bool)spl.rigid)
                                    dirs.Add(spl.direction);
                            }
                        }
                    }
                    // aligns the directions to global system, if the support is rotated
                    if (dirs.Count > 0)
                    {
                        // As with line supports, surface supports add their nodes whether or not
                        // rotation is set.
                        dirs = ConvertToGlobalDir(ss.rotation, dirs);
                        // iterates through attached surfaces
                        foreach (int item in ss.surfaces.Select(x => x.Item1))
                        {
                            // gets all surface nodes
                            HashSet<int> sur_nod = mesh.GetMacro2dNodes(item);
                            // iterates through nodes of the surface
                            if (dirs.Count > 0)
                                foreach (int id_nod in sur_nod)
                                {
                                    HashSet<direction> hashSet;
                                    // if the current node already has some supports stored -> updates values
                                    if (processedDirichletDoFs.TryGetValue(id_nod, out hashSet))
                                        hashSet.UnionWith(dirs);
                                    // if the current node had no support -> stores
                                    else
                                        processedDirichletDoFs.Add(id_nod, new HashSet<direction>(dirs));
                                }
                        }
                    }
                }
                // Each node contributes the size of its merged direction set, so overlapping
                // supports on shared line or surface end nodes are not double counted.
                foreach (KeyValuePair<int, HashSet<direction>> item in processedDirichletDoFs)
                    neq += item.Value.Count;
                return neq;
            }

            #region Rotation methods
            /// <summary>
            /// Maps local directions of a rotated support to the global axes they line up with; a
            /// local axis that ends up oblique to every global axis adds nothing, so an inclined
            /// rigid spring does not count as a global restraint.
            /// </summary>
            static HashSet<direction> ConvertToGlobalDir(Rotation bx, HashSet<direction> dir)
            {
                // A null rotation returns the same set instance, not a copy.
                if (bx == null)
                    return dir;
                // converts intype into list
                HashSet<direction> axes = new HashSet<direction>();
                // generates unit vectors of each dimension
                double[] rotMat = bx.AssignRotationMatrixArray(false);
                double[] origvec = new double[3];
                double[] convvec = new double[3];
                // The rotated unit vector must have a component within 1e-6 of ±1 to count, which
                // in practice admits only rotations that map the axis onto a global axis (e.g. 90°
                // turns). A 45° rotation gives components of about 0.707 and adds none.
                double tol = 1.0e-6;
                // iterates through each direction in intype
                foreach (direction item in dir)
                {
                    switch (item)
                    {
                        case direction.x:
                            origvec = new double[] { 1, 0, 0 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.z);
                            break;
                        case direction.y:
                            origvec = new double[] { 0, 1, 0 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.z);
                            break;
                        case direction.z:
                            origvec = new double[] { 0, 0, 1 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.z);
                            break;
                        // Rotational directions reuse the translational unit vectors but add the
                        // matching phi axis, since a rotation about an axis turns with it.
                        case direction.phi_x:
                            origvec = new double[] { 1, 0, 0 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.phi_x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.phi_y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.phi_z);
                            break;
                        case direction.phi_y:
                            origvec = new double[] { 0, 1, 0 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.phi_x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.phi_y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.phi_z);
                            break;
                        case direction.phi_z:
                            origvec = new double[] { 0, 0, 1 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.phi_x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.phi_y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.phi_z);
                            break;
                        // Grouped directions expand to their members without the rotation check,
                        // because the full set of three axes is rotation-invariant.
                        case direction.all:
                            axes.Add(direction.x);
                            axes.Add(direction.y);
                            axes.Add(direction.z);
                            axes.Add(direction.phi_x);
                            axes.Add(direction.phi_y);
                            axes.Add(direction.phi_z);
                            break;
                        // The warping degree of freedom has no spatial axis and passes through
                        // unchanged.
                        case direction.dof_7:
                            axes.Add(direction.dof_7);
                            break;
                        case direction.translation:
                            axes.Add(direction.x);
                            axes.Add(direction.y);
                            axes.Add(direction.z);
                            break;
                        case direction.rotation:
                            axes.Add(direction.phi_x);
                            axes.Add(direction.phi_y);
                            axes.Add(direction.phi_z);
                            break;
                        // Shear directions are mapped to translational global axes, so they merge
                        // with x, y and z in the count.
                        case direction.shear_x:
                            origvec = new double[] { 1, 0, 0 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.z);
                            break;
                        case direction.shear_y:
                            origvec = new double[] { 0, 1, 0 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.z);
                            break;
                        case direction.shear_z:
                            origvec = new double[] { 0, 0, 1 };
                            convvec = Functions.MatrixXVector(rotMat, origvec);
                            if (Math.Abs(convvec[0]) > 1.0 - tol)
                                axes.Add(direction.x);
                            if (Math.Abs(convvec[1]) > 1.0 - tol)
                                axes.Add(direction.y);
                            if (Math.Abs(convvec[2]) > 1.0 - tol)
                                axes.Add(direction.z);
                            break;
                        default:
                            // Any direction not listed above aborts the conversion rather than
                            // being silently dropped.
                            throw new Exception("Unexpected direction: " + item.ToString() + "!");
                    }
                }
                return axes;
            }
            #endregion

            #region Get methods
            /// <summary>
            /// returns list of all node ids on which the nodal support was assigned
            /// </summary>
            /// <returns></returns>
            public List<int> GetListOfSupportedNodes(VelkaData.Mesh mesh)
            {
                // Line and surface supports contribute every node lying on their lines or
                // surfaces, so shared corner nodes appear several times until the final Distinct.
                List<int> list = new List<int>();
                // iterates over all nodal supports
                foreach (NodalSupport item in nodal_support.Values)
                    foreach ((int Item1, int _) in item.node)
                        list.Add(Item1);
                // iterates over all line supports
                foreach (LineSupport item in line_support.Values)
                    foreach ((int Item1, int _) in item.line)
                        list.AddRange(mesh.lin.GetNodesOnLine(Item1));
                // iterates over all surface supports
                foreach (SurfaceSupport item in surface_support.Values)
                {
                    // we use hashSet as support can be assigned on more surfaces simultaneously
                    HashSet<int> li_nod = new HashSet<int>();
                    foreach (int id in item.surfaces.Select(x => x.Item1))
                        li_nod.UnionWith(mesh.GetMacro2dNodes(id));
                    // add all nodes of the current surface to the list
                    list.AddRange(li_nod.ToList());
                }
                // deletes duplicites
                return list.Distinct().ToList();
            }
            /// <summary>
            /// returns list of all line ids on which the line support was assigned
            /// </summary>
            /// <returns></returns>
            public List<int> GetListOfSupportedLines()
            {
                List<int> list = new List<int>();
                // iterates over all line supports
                foreach (LineSupport item in line_support.Values)
                    list.AddRange(item.line.Select(x => x.Item1));
                // deletes duplicites
                return list.Distinct().ToList();
            }
            /// <summary>
            /// returns list of all surface ids on which the surface support was assigned
            /// </summary>
            /// <returns></returns>
            public List<int> GetListOfSupportedSurfaces()
            {
                List<int> list = new List<int>();
                // iterates over all surface supports
                foreach (SurfaceSupport item in surface_support.Values)
                    list.AddRange(item.surfaces.Select(x => x.Item1));
                // deletes duplicites
                return list.Distinct().ToList();
            }
            /// <summary>
            /// returns the nodal_support whose id is id
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public NodalSupport GetNodalSupportById(int id)
            {
                NodalSupport ns = null;
                if (!nodal_support.TryGetValue(id, out ns))
                {
                    throw new Exception($"Unable to find NodalSupport ID: \"{id}\".");
                }
                return ns;
            }
            /// <summary>
            /// returns the member_subsoil whose id is id
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public MemberSubsoil GetMemberSubsoilById(int id)
            {
                MemberSubsoil ms = null;
                if (!member_subsoil.TryGetValue(id, out ms))
                {
                    throw new Exception($"Unable to find MemberSubsoil ID: \"{id}\".");
                }
                return ms;
            }
            /// <summary>
            /// returns the line_support whose id is id
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public LineSupport GetLineSupportById(int id)
            {
                LineSupport ls = null;
                if (!line_support.TryGetValue(id, out ls))
                {
                    throw new Exception($"Unable to find LineSupport ID: \"{id}\".");
                }
                return ls;
            }
            /// <summary>
            /// returns the surface_subsoil whose id is id
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public SurfaceSubsoil GetSurfaceSubsoilById(int id)
            {
                SurfaceSubsoil ss = null;
                if (!surface_subsoil.TryGetValue(id, out ss))
                {
                    throw new Exception($"Unable to find SurfaceSubsoil ID: \"{id}\".");
                }
                return ss;
            }
            /// <summary>
            /// returns the surface_support whose id is id
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public SurfaceSupport GetSurfaceSupportById(int id)
            {
                SurfaceSupport ss = null;
                if (!surface_support.TryGetValue(id, out ss))
                {
                    throw new Exception($"Unable to find SurfaceSupport ID: \"{id}\".");
                }
                return ss;
            }

            #region OLD code - goes through all supports
            /// <summary>
            /// returns list containing ids of all nodes that are assigned to support components in a specific direction (direction.all -> all directions)
            /// </summary>
            /// <param name="mesh"></param>
            /// <returns></returns>
            public List<int> GetSupportedNodes(VelkaData.Mesh mesh, direction direction = direction.all)
            {
                // Unlike the other getters, this result is not de-duplicated, so a node can appear
                // once per support that reaches it.
                List<int> list = new List<int>();
                // iterates over all nodal supports
                foreach (KeyValuePair<int, NodalSupport> kvp in nodal_support)
                {
                    // With a specific direction, a support is kept if any component matches that
                    // direction exactly; the components are not converted by rotation first.
                    if (direction != direction.all)
                        if (!kvp.Value.components.Any(x => x.direction == direction))
                            continue;
                    list.AddRange(kvp.Value.node.Select(x => x.Item1));
                }
                // iterates over all line supports
                foreach (KeyValuePair<int, LineSupport> kvp in line_support)
                {
                    if (direction != direction.all)
                        if (!kvp.Value.components.Any(x => x.direction == direction))
                            continue;
                    // we use foreach as support can be assigned on more lines simultaneously
                    foreach ((int Item1, int Item2) item in kvp.Value.line)
                        list.AddRange(mesh.lin.GetNodesOnLine(item.Item1));
                }
                // iterates over all surface supports
                foreach (KeyValuePair<int, SurfaceSupport> kvp in surface_support)
                {
                    if (direction != direction.all)
                        if (!kvp.Value.components.Any(x => x.direction == direction))
                            continue;
                    // we use foreach as support can be assigned on more surfaces simultaneously
                    HashSet<int> li_nod = new HashSet<int>();
                    foreach (int id in kvp.Value.surfaces.Select(x => x.Item1))
                        li_nod.UnionWith(mesh.GetMacro2dNodes(id));
                    // add all nodes of the current surface to the list
                    list.AddRange(li_nod.ToList());
                }
                // iterates over all member warping supports
                if (direction == direction.all || direction == direction.dof_7)
                    foreach (KeyValuePair<int, List<MemberWarpingSupport>> kvp in member_warping_sup)
                        foreach (MemberWarpingSupport item in kvp.Value)
                        {
                            // Warping supports with no node assigned are skipped.
                            if (item.node != null)
                                list.Add((int)item.node);
                        }
                return list;
            }

            public static List<int> GetWarpingSupportsForSingulatityTreatment(VelkaData vd)
            {
                HashSet<int> singularMember = new HashSet<int>();
                return singularMember.ToList();
            }

            #endregion

            #endregion

            #region Methods for supports shaping
            /// <summary>
            /// Reduces the model to rigid nodal supports in x, y and z only: every other support
            /// and subsoil type is cleared, and each node ends up restrained in all three
            /// translations. The sections are modified first, so the order of these steps matters.
            /// </summary>
            public void ShapeTheWholeStructure(VelkaData vd)
            {
                // sets 0D contacts to free state
                vd.contacts.SetSelected0dContactsFree();
                // stores MB and releases, modifies MB to preserve bending stiffness only and releases, as the released member end supports are added in the second step
                vd.sections.ModifySections(true);
                // The clearing happens after the contact and section changes above, so those calls
                // still see the original supports.
                member_subsoil.Clear();
                member_warping_sup.Clear();
                line_support.Clear();
                surface_subsoil.Clear();
                surface_support.Clear();

                #region Shape nodal supports
                // helping linear springs rigid in combination with possible constraints of each direction
                List<Spring_base> sup = new List<Spring_base>
                {
                    new Spring_linear(direction.x, null, true, null, null, null),    // index = 0
                    new Spring_linear(direction.y, null, true, null, null, null),    // index = 1
                    new Spring_linear(direction.z, null, true, null, null, null)     // index = 2
                };
                // the nodal supports are shaped all together as only this condition is needed:
                /*                      3 x 3 stiffness matrix containing bending stiffness                         */
                /*    k_1 k_2 k_4                                                                                   */
                /*    k_2 k_3 k_5                                                                                   */
                /*    k_4 k_5 k_6                                                                                   */

                // ids of all nodes
                List<int> all_nodes = new List<int>(vd.mesh.xyz.count);
                // Node ids are assumed to run from 1 to the node count without gaps.
                for (int j = 0; j < vd.mesh.xyz.count; j++)
                    all_nodes.Add(j + 1);
                // id of all supported nodes
                List<int> sup_nodes = new List<int>();
                int nc = nodal_support.Count;
                // The keys are copied so that supports can be removed from the dictionary while
                // iterating backwards over this list.
                List<int> id_list = nodal_support.Keys.ToList();
                // iterates through all nodes that have assigned nodal support
                for (int i = nc - 1; i >= 0; i--)
                {
                    // stores id of currently processed node
                    sup_nodes.AddRange(nodal_support[id_list[i]].GetNodesIds());
                    // restraint directions
                    List<int> rest = new List<int> { 0, 1, 2 };
                    // iterates through support components (to anihilate all possible unnecessary restraints, e.g. warping at the column base ..."not a joint")
                    for (int j = nodal_support[id_list[i]].components.Count - 1; j >= 0; j--)
                    {
                        // Components are walked backwards so that RemoveAt(j) does not shift the
                        // indices of components still to be visited.
                        Spring_linear spl = nodal_support[id_list[i]].components[j] as Spring_linear;
                        if (spl != null)
                        {
                            // Both branches do the same thing: the rotation is not applied here,
                            // and each direction is treated in the unrotated frame.
                            if (nodal_support[id_list[i]].rotation != null)
                                // the new approach assumes some different intepretation of orientation for each support which is a bit too much for this little piece of code
                                // we just convert everything to unrotated directions and change it back later
                                switch (spl.direction)
                                {
                                    // An existing x, y or z spring is made rigid and its index is
                                    // removed from rest, so that no extra helper spring is added
                                    // for that axis.
                                    case direction.x:
                                        spl.SetRigid(true);
                                        rest.Remove(0);
                                        break;
                                    case direction.y:
                                        spl.SetRigid(true);
                                        rest.Remove(1);
                                        break;
                                    case direction.z:
                                        spl.SetRigid(true);
                                        rest.Remove(2);
                                        break;
                                    case direction.dof_7:
                                        // deletes any support defined for warping, as this code is used for standard mode only
                                        nodal_support[id_list[i]].components.RemoveAt(j);    // don't use break so the loop can finish, as j is reducing by one
                                        // continue skips the write-back below, which would
                                        // otherwise assign to index j after the component there
                                        // has been removed.
                                        continue;
                                }
                            else
                                switch (spl.direction)
                                {
                                    case direction.x:
                                        spl.SetRigid(true);
                                        rest.Remove(0);
                                        break;
                                    case direction.y:
                                        spl.SetRigid(true);
                                        rest.Remove(1);
                                        break;
                                    case direction.z:
                                        spl.SetRigid(true);
                                        rest.Remove(2);
                                        break;
                                    case direction.dof_7:
                                        // deletes any support defined for warping (~standard mode)
                                        nodal_support[id_list[i]].components.RemoveAt(j);    // don't use break so the loop can finish, as j is reducing by one
                                        continue;
                                }
                            // Components that are not linear springs, and rotational springs, are
                            // kept as they are and are not made rigid.
                            nodal_support[id_list[i]].components[j] = spl;
                        }
                    }
                    // Every translation the support did not already cover gets the shared rigid
                    // helper spring, so after this loop each support restrains x, y and z.
                    for (int j = 0; j < rest.Count; j++)
                        nodal_support[id_list[i]].components.Add(sup[rest[j]]);
                    // if the current nodal support has no components -> delete
                    if (nodal_support[id_list[i]].components.Count == 0)
                    {
                        // Removes this support's nodes from the tail of sup_nodes, where they were
                        // appended at the start of this iteration. A support with an empty
                        // component list gains three helpers just above, so this branch is not
                        // reached by that path.
                        sup_nodes.RemoveRange(Math.Max(0, sup_nodes.Count - 1 - nodal_support[id_list[i]].node.Count), nodal_support[id_list[i]].node.Count);
                        nodal_support.Remove(id_list[i]);
                    }
                }
                // gets all nodes which have no supports assigned
                all_nodes = all_nodes.Except(sup_nodes).ToList();
                // stores the default nodal support on all other nodes
                // the id = 0 is used for default values which can be later effortlessly computed from the MB properties, so it is never printed to the VD
                nodal_support.Add(0, new NodalSupport(0, 0, all_nodes.Select(x => (x, int.MaxValue)).ToList(), null, sup, null));
                #endregion
            }
            #endregion

            #region Remove supports
            /// <summary>
            /// Each deactivation modifies the listed nodal supports. Without the new deactivation
            /// indication, a support left with no components is removed at once; with it, the
            /// emptied support stays in the dictionary.
            /// </summary>
            public void DeleteSupports(List<StructureModification.DeactivationNodalSupportModification> m, Surfaces surfaces)
            {
                // removes deactivated final nodal supports - if list is null, returns
                if (m != null)
                {
                    // finds all surface supports stored in surfaces
                    List<Surface_support_column> s_s_c = surfaces.surface.Where(x => x is Surface_support_column).Select(x => (Surface_support_column)x).ToList();
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        for (int j = 0, nc = m[i].nodal_supports.Count; j < nc; j++)
                        {
                            // if the nodal support is present in supports
                            if (nodal_support.TryGetValue(m[i].nodal_supports[j], out NodalSupport ns))
                            {
                                // Modify receives this collection so it can reach the other
                                // supports.
                                ns.Modify(m[i], this);
                                // if the new indication is not used - remove the support immediately
                                if(!useNewDeactivationIndication && ns.components.Count == 0)
                                    nodal_support.Remove(m[i].nodal_supports[j]);
                            }
                            // if the nodal support is not present in supports, but the current structure is BarIn with MRF -> finds fictive sufcace subsoil support of the given node (converts nodal support id 1:1 to the subsoil support)
                            else if (s_s_c.Count > 0)
                            {
                                // there is the fictive subsoil surface support and if we are in the modification mode we want to delete it
                                List<Surface_support_column> ss = s_s_c.Where(x => m[i].nodal_supports.Contains(x.subsoil.column.id)).ToList();
                                // if there is a fiticve surface support for deletion
                                if(ss.Count > 0)
                                {
                                    // specific directions deletion mode is not allowed
                                    if(m[i].deactivateList != null)
                                        throw new Exception("It is not allowed to modify only specific direction for column support!");
                                    surfaces.DeleteSurfaces(ss.Select(x => x.id).ToList());
                                }
                            }
                        }
                    }
                }
            }

            public void DeleteSupports(List<StructureModification.DeactivationLineSupportModification> m)
            {
                // removes deactivated final line supports - if list is null, returns
                if (m != null)
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        for (int j = 0, nc = m[i].line_supports.Count; j < nc; j++)
                        {
                            // if the line support is present in supports
                            if (line_support.TryGetValue(m[i].line_supports[j], out LineSupport ls))
                            {
                                ls.Modify(m[i], this);
                                // Same removal rule as for nodal supports. Ids that are not found
                                // are ignored here, unlike in ModifySupports.
                                if(!useNewDeactivationIndication && ls.components.Count == 0)
                                    line_support.Remove(m[i].line_supports[j]);
                            }
                        }
                    }
            }

            public void DeleteSupports(List<StructureModification.DeactivationSurfaceSupportModification> m)
            {
                // removes deactivated final surface supports - if list is null, returns
                if (m != null)
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        for (int j = 0, nc = m[i].surface_supports.Count; j < nc; j++)
                        {
                            // if the surface support is present in supports
                            if (surface_support.TryGetValue(m[i].surface_supports[j], out SurfaceSupport ss))
                            {
                                ss.Modify(m[i], this);
                                // Same removal rule as for nodal supports. Ids that are not found
                                // are ignored.
                                if(!useNewDeactivationIndication && ss.components.Count == 0)
                                        surface_support.Remove(m[i].surface_supports[j]);
                            }
                        }
                    }
            }

            public void AddNodalSupport(NodalSupport ns)
            {
                // Dictionary.Add throws on a duplicate id, so each support id must be unique
                // within its collection.
                nodal_support.Add(ns.id, ns);
            }

            public void AddLineSupport(LineSupport ls)
            {
                line_support.Add(ls.id, ls);
            }

            public void AddSurfaceSupport(SurfaceSupport ls)
            {
                surface_support.Add(ls.id, ls);
            }

            public void AddMemberSubsoil(MemberSubsoil ms)
            {
                member_subsoil.Add(ms.id, ms);
            }

            public void AddSurfaceSubsoil(SurfaceSubsoil ss)
            {
                surface_subsoil.Add(ss.id, ss);
            }

#endregion

#region Modify support properties
            public void ModifySupports(List<StructureModification.NodalSupportModification> m)
            {
                if (m != null)
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        for (int j = 0, nc = m[i].supports.Count; j < nc; j++)
                            // if the nodal support is present in supports
                            if (GetNodalSupportById(m[i].supports[j]) is NodalSupport ns)
                                ns.Modify(m[i], this);
                    }
            }

            public void ModifySupports(List<StructureModification.LineSupportModification> m)
            {
                if (m != null)
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        for (int j = 0, nc = m[i].supports.Count; j < nc; j++)
                            // searches for support
                            if (GetLineSupportById(m[i].supports[j]) is LineSupport ls)
                                ls.Modify(m[i], this);
                    }
            }

            public void ModifySupports(List<StructureModification.SurfaceSupportModification> m)
            {
                if (m != null)
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        for (int j = 0, nc = m[i].supports.Count; j < nc; j++)
                            // searches for support
                            if (GetSurfaceSupportById(m[i].supports[j]) is SurfaceSupport ss)
                                ss.Modify(m[i], this);
                    }
            }

            public void ModifySupports(List<StructureModification.MemberSubsoilModification> m, Members members)
            {
                if (m != null)
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        // This aliases the list inside the modification, so it is emptied as
                        // members are processed. Running the same modification a second time finds
                        // nothing left to do.
                        List<int> members_for_modification = m[i].members;
                        // The loop ends only if every pass removes at least one id; Modify is
                        // passed the list by ref and must remove the ids it handles, or this loops
                        // forever.
                        while (members_for_modification.Count > 0)
                        {
                            MemberSubsoil ms = members.GetMemberById(members_for_modification[0]).GetSubsoil();
                            if (ms != null)
                                ms.Modify(m[i], this, members, ref members_for_modification);
                            // member without subsoil -> skipped
                            else
                                members_for_modification.RemoveAt(0);
                        }
                    }
            }

            public void ModifySupports(List<StructureModification.SurfaceSubsoilModification> m, Surfaces surfaces)
            {
                if (m != null)
                    for (int i = 0, mc = m.Count; i < mc; i++)
                    {
                        // Aliases the modification's own list, which is consumed in place just as
                        // for member subsoils.
                        List<int> surfaces_for_modification = m[i].surfaces;
                        // Progress depends on Modify or RemoveAt shrinking the list on every pass.
                        while (surfaces_for_modification.Count > 0)
                            // if the subsoil is present in subsoils
                            if (surfaces.GetSurfaceById(surfaces_for_modification[0]).GetSubsoil() is SurfaceSubsoil ss)
                                ss.Modify(m[i], this, surfaces, ref surfaces_for_modification);
                            // surface without subsoil -> skipped
                            else
                                surfaces_for_modification.RemoveAt(0);
                    }
            }
#endregion
        }
    }
}
