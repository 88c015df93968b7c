/*
 * Holds the per-element transformation matrices and eccentricities for 1D, 2D and 3D elements, and
 * builds them either from binary result files or from the model data. The readers load BTRI and
 * ETRI content as raw bytes, parse VTRI into 9-double records, and delegate bar eccentricities and
 * integrated nodes to BTRI.ECC and INTN. CreateBTRI walks every 1D macro. For members it resolves
 * rotation and part eccentricities per element end, optionally smooths curved local
 * eccentricities, then adds entries for the 0D start and end elements. Macros without a member get
 * identity or release-based matrices. CreateBTRC adds relative eccentricities for section changes,
 * and CreateETRI fills one dictionary from every 2D macro.
 */
using Serilog;
using SolverMc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using static SolverM.VelkaData;
using static FortranFunctions;
using Functions = SolverMc.Functions;

namespace SolverM
{
    /// <summary>
    /// Objekt obsahující transformační matice a excentricity pro pruty, plochy a objemové prvky.
    /// </summary>
    public partial class FileTR
    {
        /// <summary>
        /// List tranformačních matic a vektorů excentrities (VTRI) pro prvky 3D
        /// </summary>
        public List<VTRI> solid_tr = new();

        /// <summary>
        /// List tranformačních matic a vektorů excentrities (BTRI), indexovaný dle elementu 1D
        /// </summary>
        public Dictionary<int, BTRI> beam_trn = new();

        /// <summary>
        /// List tranformačních matic a vektorů excentrities (ETRI), indexovaný dle elementu 2D
        /// </summary>
        public Dictionary<int, ETRI> elem_trn = new();

        /// <summary>
        /// Dictionary tranformačních matic a vektorů excentrities (VTRI), indexovaný dle 3D elementu
        /// </summary>
        public Dictionary<int, VTRI> solid_trn = new();

        /// <summary>
        /// ECC excentricity pro prvky prutu
        /// </summary>
        BTRI.ECC ecc;

        /// <summary>
        /// Binární obsah pro tr1d (BTRI)
        /// </summary>
        private byte[] tr_1d_b;

        /// <summary>
        /// Binární obsah pro tr2d (ETRI)
        /// </summary>
        private byte[] tr_2d_b;

        #region IM

        /// <summary>
        /// Filled by ReadFileIntn from whatever INTN.ReadFileIntn returns for the given folder and
        /// file.
        /// </summary>
        public INTN integrated_nodes;

        #endregion

        /// <summary>
        /// Typ modelu, který je používán pro výpočet.
        /// </summary>
        int model_type;

        /// <summary>
        /// Příznak modifikovaných 1d prvků
        /// </summary>
        public bool modified_1d = false;

        /// <summary>
        /// Returns the start and end eccentricity vectors of a 1D element from the data loaded by
        /// ReadFileBec; before that call, or if none was loaded, both vectors are null.
        /// </summary>
        public (double[] Start, double[] End) GetEccOf1dElement(int elem)
        {
            if (ecc is not null)
            {
                return ecc.GetEccOf1dElement(elem);
            }
            else
            {
                return (null, null);
            }
        }

        /// <summary>
        /// Vrací transformační matici 3D elementu (prázdné pole, pokud není nalezena)
        /// </summary>
        public double[] GetTrMatrixOf3dElement(int elem_id)
        {
            // An empty array rather than null signals that no matrix was found, so callers must
            // check Length.
            double[] matrix = new double[0];
            // The file-based positional list takes precedence: once solid_tr has any entry,
            // solid_trn is never consulted, even if the element is missing from the list.
            if (solid_tr.Count > 0)
            {
                if (elem_id <= solid_tr.Count)
                {
                    // solid_tr is addressed by 1-based element id, so element 1 maps to index 0
                    // and id Count is the last valid one.
                    matrix = solid_tr[elem_id - 1].matrix_tr;
                }
            }
            else if (solid_trn.Count > 0 && solid_trn.TryGetValue(elem_id, out var vtri))
            {
                matrix = vtri.matrix_tr;
            }
            return matrix;
        }

        /// <summary>
        /// Načte binární obsah BTRI
        /// </summary>
        private void ReadFileBtri(string working_folder, string file, int number_elem1d)
        {
            string path = Path.Combine(working_folder, file);
            // A zero-length file is rejected only when Mlink.IsSymbolic reports the path as not
            // symbolic; a missing path always throws.
            if (!File.Exists(path) || (!Mlink.IsSymbolic(path) && new FileInfo(path).Length == 0))
            {
                throw new Exception("Wrong or missing BTRI: looking for " + file);
            }
            // Kept as raw bytes; nothing here parses the records, and number_elem1d plays no part
            // in the read.
            tr_1d_b = Functions.ReadBinaryFile(path, FileShare.ReadWrite);
        }

        /// <summary>
        /// Načte excentricity prutů
        /// </summary>
        private void ReadFileBec(string working_folder, string file)
        {
            // A fresh ECC object replaces any earlier one, so a second call discards previously
            // read eccentricities.
            ecc = new BTRI.ECC();
            ecc.ReadFileBec(working_folder, file);
        }

        /// <summary>
        /// Načte integrované uzly
        /// </summary>
        private void ReadFileIntn(string working_folder, string file)
        {
            // Overwrites any previously assigned integrated nodes.
            integrated_nodes = INTN.ReadFileIntn(working_folder, file);
        }

        /// <summary>
        /// Načte binární obsah ETRI
        /// </summary>
        private void ReadFileEtri(string working_folder, string file, int number_elem2d)
        {
            // Only existence is checked here; an empty ETRI file is accepted and yields an empty
            // byte array.
            if (!File.Exists(Path.Combine(working_folder, file)))
            {
                throw new Exception("Missing ETRI");
            }
            // Stored as raw bytes like the BTRI content.
            tr_2d_b = Functions.ReadBinaryFile(Path.Combine(working_folder, file), FileShare.ReadWrite);
        }

        /// <summary>
        /// Načte transformační matice 3D prvků (VTRI), 9 hodnot double na prvek
        /// </summary>
        private unsafe void ReadFileVtri(string working_folder, string file)
        {
            if (!File.Exists(Path.Combine(working_folder, file)))
            {
                throw new Exception("Missing VTRI");
            }
            byte[] content = Functions.ReadBinaryFile(Path.Combine(working_folder, file), FileShare.ReadWrite);
            // 72 bytes is one record of 9 doubles at 8 bytes each, a 3x3 matrix.
            int record_size = 72;
            // Integer division drops a trailing partial record, e.g. 150 bytes gives 2 records and
            // the last 6 bytes are ignored.
            int count = content.Length / record_size;
            // Records are appended after any existing entries, so reading twice accumulates and
            // shifts the 1-based indexing used by GetTrMatrixOf3dElement.
            solid_tr.Capacity = solid_tr.Capacity + count;
            for (int i = 0; i < count; i++)
            {
                // Pinning the array keeps the pointer valid while the 9 doubles of this record are
                // converted.
                fixed (byte* ptr = &content[i * record_size])
                {
                    solid_tr.Add(new VTRI(Functions.ConvertByteToArrayDouble(ptr, 9, 0)));
                }
            }
        }

        /// <summary>
        /// Creates the BTRI matrices of 1D elements
        /// </summary>
        public static Dictionary<int, BTRI> CreateBTRI(Members members, VelkaData.Mesh mesh, VelkaData VD)
        {
            // Result is keyed by global 1D element number; Dictionary.Add throws if two macros
            // produce the same element number.
            var ven = new Dictionary<int, BTRI>();

            // Each 1D macro is matched to a member through memberIds by its macro id; unmatched
            // macros fall to the branch at the end of the loop.
            foreach (var macro in mesh.mto.macro1d.Values)
            {
                //hledani odpovidajiciho membera pro dany macro1d
                if (members.memberIds.TryGetValue(macro.macro, out int memberId))
                {
                    //member nalezen
                    var member = members.member[memberId];

                    #region rotation

                    // Without a member rotation the defaults mean rotation by angle with a zero
                    // angle.
                    double angle = 0;
                    RotationByNode rot_node = null;
                    (double[] st_ax, double[] end_ax)? rot_vector = null;
                    // axis selects how AddBtriOfMacro interprets angle, rot_node and rot_vector.
                    FortranFunctions.e_rotation_def axis = FortranFunctions.e_rotation_def.Angle;
                    if (member.rotation is not null)
                    {
                        switch (member.rotation)
                        {
                            case VelkaData.RotationByNode rn:

                                // Rotation defined by a node: only the axis and the node
                                // definition are used, angle stays zero.
                                axis = FortranFunctions.axis_rotation(rn.axis);
                                rot_node = (RotationByNode)VelkaData.DeepClone(rn);
                                break;

                            case RotationByAngle ra:

                                axis = FortranFunctions.e_rotation_def.Angle;
                                // Pure angle rotation keeps the Angle axis mode and carries no
                                // node or vectors.
                                angle = ra.angle;

                                break;

                            case RotationByVectors rv:

                                // Vector-defined rotation supplies axis, angle and both vectors at
                                // once.
                                axis = FortranFunctions.axis_rotation(rv.axis);
                                angle = rv.angle;
                                rot_vector = (rv.start_vector, rv.end_vector);

                                break;

                            default:
                                // Any other rotation type stops the whole build with an exception.
                                throw new Exception("Unknow member rotation  \"" + member.rotation.GetType() + "\".");
                        }
                    }

                    #endregion rotation

                    var el1d = new BTRI.El1d();
                    el1d.member = member;
                    el1d.mesh = mesh;
                    // Segment lengths along the macro; their sum L is used to turn the relative
                    // part distances into metres.
                    el1d.lenghts = mesh.GetMacro1dLenghtsXYZ(macro.macro, true, true, true, true, false, false, null).ToList();
                    el1d.meshNodes = mesh.GetMacro1dNodes(macro.macro, false).ToList();
                    // first and last are 0 or 1 and act as offsets that skip the 0D start or end
                    // element, so the loops below cover only the real inner elements.
                    el1d.first = 0;
                    el1d.last = 0;
                    if (macro.first0dElem != 0)
                    {
                        el1d.first = 1;
                    }
                    if (macro.last0dElem != 0)
                    {
                        el1d.last = 1;
                    }
                    // eccentricities
                    var L = el1d.lenghts.Sum();
                    // Two entries per inner element, start end then finish end, in element order;
                    // this pairing is what the smoothing code indexes as 2*ii and 2*ii+1.
                    var ec = new List<(double[] ecc, coordinete_system coord)>();
                    // Parallel to ec: true only for an interpolated entry whose part is in local
                    // coordinates, false for an exact part node.
                    var same_nodes = new List<bool>();
                    //where to put eccentricities
                    var macroNodes = new List<int>(el1d.lenghts.Count + 1);
                    // Each part adds two positions, start and end, e.g. a part from 0 to 0.5 on L
                    // = 4 gives 0 and 2 m.
                    var partNodesPos = new List<double>();         //pozice, ve ktere leży uzel definován memberPartem [m]
                    // Same order as partNodesPos; consecutive pairs are the start and end of one
                    // part.
                    var partNodes = new List<(double[] ecc, coordinete_system coord)>(); //list uzlu, ktery je definován memberPartem
                    // Builds the part node lists; every part adds exactly two entries to
                    // partNodes, partNodesPos and macroNodes.
                    for (int x4 = 0; x4 < el1d.member.parts.Count; x4++)
                    {
                        VelkaData.MemberEccentricity eec_start = null;
                        VelkaData.MemberEccentricity eec_end = null;

                        // nacteni zadanych eccentricities
                        if (el1d.member.parts[x4].start_ecc is not null)
                        {
                            eec_start = el1d.member.parts[x4].start_ecc;
                        }
                        if (el1d.member.parts[x4].end_ecc is not null)
                        {
                            eec_end = el1d.member.parts[x4].end_ecc;
                        }

                        //list excentricit
                        if (eec_start is not null)
                        {
                            partNodes.Add(new(eec_start.ecc, eec_start.coordinateSystem == VelkaData.MemberEccentricity.CoordinateSystem.Local ? coordinete_system.Local : coordinete_system.Global));
                        }
                        else
                        {
                            // A missing eccentricity is represented as a zero vector in local
                            // coordinates, so interpolation still has two endpoints.
                            partNodes.Add(new(new double[3], coordinete_system.Local));
                        }
                        // start_distance is relative to the member length, converted to metres
                        // here.
                        partNodesPos.Add(el1d.member.parts[x4].start_distance * L);
                        macroNodes.Add(el1d.member.parts[x4].start_node);

                        if (eec_end is not null)
                        {
                            partNodes.Add(new(eec_end.ecc, eec_end.coordinateSystem == VelkaData.MemberEccentricity.CoordinateSystem.Local ? coordinete_system.Local : coordinete_system.Global));
                        }
                        else
                        {
                            partNodes.Add(new(new double[3], coordinete_system.Local));
                        }

                        partNodesPos.Add(el1d.member.parts[x4].end_distance * L);
                        macroNodes.Add(el1d.member.parts[x4].end_node);
                    }

                    // jsou eccentricity v lokálním souřadném systému
                    bool is_inLocal = partNodes.Any(x => x.coord == coordinete_system.Local);
                    // With no parts, ec stays empty and the later smoothing condition cannot hold.
                    if (partNodes.Count > 0)
                    {
                        // InLocDist is the running distance from the start of the first inner
                        // element to the node being examined.
                        double InLocDist = 0;
                        int partNodeId = 0;
                        // Position tolerance in metres used to decide that a mesh node coincides
                        // with a part node.
                        double distance = 1e-7;
                        // At a part boundary, an element end that reaches a part end takes that
                        // end value and advances to the next part's start, so the following
                        // element start takes the next part's start value; e.g. parts [0,2] and
                        // [2,4] give element ending at 2 the first part's end ecc and the next
                        // element the second part's start ecc.
                        for (int i5 = 0; i5 < el1d.lenghts.Count - el1d.first - el1d.last; i5++)
                        {
                            var partEcc = new double[3];

                            //start node
                            if (el1d.meshNodes[i5 + el1d.first] == macroNodes[partNodeId] || InLocDist == partNodesPos[partNodeId] || Math.Abs(partNodesPos[partNodeId] - InLocDist) < distance)
                            {
                                // Start node matches the current part node by mesh node id or by
                                // position, so the exact part eccentricity is used and the cursor
                                // moves to the next part node.
                                ec.Add(partNodes[partNodeId]);
                                same_nodes.Add(false);
                                partNodeId++;
                            }
                            else if (InLocDist < partNodesPos[partNodeId] + distance)
                            {
                                // Linear weight between the previous and current part node, e.g.
                                // positions 0 and 2 with InLocDist 0.5 give weight 0.25.
                                var weight = (InLocDist - partNodesPos[partNodeId - 1]) /
                                            (partNodesPos[partNodeId] - partNodesPos[partNodeId - 1]);
                                partEcc = Functions.CalcLinearInterpolation(partNodes[partNodeId - 1].ecc, partNodes[partNodeId].ecc, weight);
                                ec.Add(new(partEcc, partNodes[partNodeId - 1].coord));
                                // Interpolated values keep the coordinate system of the earlier
                                // part node.
                                same_nodes.Add(partNodes[partNodeId - 1].coord == coordinete_system.Local);
                            }


                            //end node
                            InLocDist += el1d.lenghts[i5 + el1d.first];
                            // The end node is tested only after adding this element's length, so
                            // InLocDist now points to the element's far end.
                            if (el1d.meshNodes[i5 + el1d.first + 1] == macroNodes[partNodeId] || (InLocDist == partNodesPos[partNodeId] || Math.Abs(partNodesPos[partNodeId] - InLocDist) < distance))
                            {
                                // Exact part node at the element end; advancing here makes the
                                // next element's start compare against the next part node.
                                ec.Add(partNodes[partNodeId]);
                                same_nodes.Add(false);
                                partNodeId++;
                            }
                            else if (InLocDist < partNodesPos[partNodeId])
                            {
                                //interpolation of eccentricity
                                var weight = (InLocDist - partNodesPos[partNodeId - 1]) /
                                            (partNodesPos[partNodeId] - partNodesPos[partNodeId - 1]);
                                // Same linear interpolation as for the start node, evaluated at
                                // the far end of the element.
                                partEcc = Functions.CalcLinearInterpolation(partNodes[partNodeId - 1].ecc, partNodes[partNodeId].ecc, weight);
                                ec.Add(new(partEcc, partNodes[partNodeId - 1].coord));
                                same_nodes.Add(partNodes[partNodeId - 1].coord == coordinete_system.Local);
                            }
                        }
                    }


                    // A curved macro is one whose line appears in the mesh curve collection; only
                    // these are eligible for frame smoothing.
                    bool is_curve = mesh.lin.curves.Contains(macro.line);

                    // Create BTRI stepwise to be able to compute darboux frame of curved beams
                    {

                        // Per-node explicit rotation frames [numNodes][] = 9-double array (or null).
                        // Present for curved members with eccentricities in local coordinates.
                        double[][] nodeFrames = null;

                        // Local local helper: interpolated rotation offset between two adjacent node frames
                        double[] NodeFrameOffset(int elemA, int elemB, double t, double[] eLocal)
                        {
                            // Without frames on both sides no offset can be formed, and the caller
                            // treats null as no smoothing at that joint.
                            if (nodeFrames[elemA] is null || nodeFrames[elemB] is null) return null;
                            // Both node frames are turned into quaternions so the rotation can be
                            // blended instead of averaging matrices.
                            var qA = Functions.Quaternion.RotationMatrix3DToQuaternion(Functions.MatrixTransformation(nodeFrames[elemA]));
                            var qB = Functions.Quaternion.RotationMatrix3DToQuaternion(Functions.MatrixTransformation(nodeFrames[elemB]));
                            // Spherical interpolation at t; t outside 0..1 is used by the caller
                            // to extrapolate past the end elements.
                            var qI = Functions.Quaternion.Slerp(qA, qB, t, 0.9995);
                            // Normalising keeps the blended quaternion a pure rotation before it
                            // is turned back into a matrix.
                            qI.Normalize();
                            // The local eccentricity is rotated by the blended frame, giving a
                            // vector the caller marks as global.
                            return Functions.MatrixXVector(
                                Functions.MatrixTransformation(qI.GetRotMatrix()), eLocal);
                        }

                        // Smoothing needs a curved macro, some local eccentricity, exactly two ec
                        // entries per inner element and at least two inner elements.
                        if (is_curve && is_inLocal && ec is not null && same_nodes is not null
                            && same_nodes.Count == ec.Count && ec.Count == 2 * (el1d.lenghts.Count - el1d.first - el1d.last)
                            && ec.Count >= 4)
                        {
                            // One slot per inner element. AddBtriOfMacro fills each slot with that element's
                            // frame; a slot it leaves null disables smoothing at both joints that
                            // touch it.
                            nodeFrames = new double[ec.Count / 2][];
                        }
                        // First pass builds the BTRI entries from ec and, when nodeFrames is
                        // allocated, records each element's frame for the smoothing step.
                        el1d.AddBtriOfMacro(ec, angle, rot_node, rot_vector, axis, nodeFrames, ref ven, macro);
                        if (nodeFrames is not null)
                        {
                            // Number of inner elements, i.e. number of frame slots.
                            int nodeCount = ec.Count / 2;
                            // offsets[ii] belongs to the joint between inner element ii and ii+1,
                            // hence one fewer slot than elements.
                            var offsets = new double[nodeCount - 1][];
                            bool anyOffset = false;
                            for (int ii = 0; ii < nodeCount - 1; ii++)
                            {
                                // A joint is smoothed only when both sides are interpolated local
                                // values, entries 2ii+1 and 2ii+2.
                                if (same_nodes[2 * ii + 1] && same_nodes[2 * ii + 2])
                                {
                                    // Maps the inner slot to the global element number, skipping
                                    // the 0D start element when present.
                                    int eId = macro.firstElem + el1d.first + ii;
                                    // Only joints where the first pass left the end of element A
                                    // and start of element B different by more than 1e-12 get an
                                    // offset.
                                    if (ven.TryGetValue(eId, out var eA) && ven.TryGetValue(eId + 1, out var eB)
                                        && !Functions.CompareTwoArrays(eA.ec_2, eB.ec_1, 1e-12))
                                    {
                                        // Blend weight from the element lengths, e.g. lengths 1
                                        // and 3 give t = 0.25, closer to the shorter element's
                                        // frame.
                                        double t = el1d.lenghts[el1d.first + ii] / (el1d.lenghts[el1d.first + ii] + el1d.lenghts[el1d.first + ii + 1]);
                                        // The offset is built from the local eccentricity at
                                        // element A's end.
                                        offsets[ii] = NodeFrameOffset(ii, ii + 1, t, ec[2 * ii + 1].ecc);
                                        if (offsets[ii] is not null) { anyOffset = true; }
                                    }
                                }
                            }
                            if (anyOffset)
                            {
                                double[] offStart = null, offEnd = null;
                                // The macro start gets an extrapolated offset only when the first
                                // joint was smoothed and its eccentricity is local.
                                if (offsets[0] is not null && ec[0].coord == coordinete_system.Local)
                                {
                                    // Negative t extrapolates backwards, e.g. lengths 1 and 3 give
                                    // t = -0.25.
                                    double t = -el1d.lenghts[el1d.first] / (el1d.lenghts[el1d.first] + el1d.lenghts[el1d.first + 1]);
                                    offStart = NodeFrameOffset(0, 1, t, ec[0].ecc);
                                }
                                if (offsets[nodeCount - 2] is not null && ec[2 * nodeCount - 1].coord == coordinete_system.Local)
                                {
                                    // t above 1 extrapolates forward, e.g. last two lengths 1 and
                                    // 3 give t = 1.75.
                                    double t = 1.0 + el1d.lenghts[el1d.first + nodeCount - 1] / (el1d.lenghts[el1d.first + nodeCount - 2] + el1d.lenghts[el1d.first + nodeCount - 1]);
                                    offEnd = NodeFrameOffset(nodeCount - 2, nodeCount - 1, t, ec[2 * nodeCount - 1].ecc);
                                }
                                var ec2 = new List<(double[], coordinete_system)>(ec.Count);
                                for (int ii = 0; ii < nodeCount; ii++)
                                {
                                    // An element touching a smoothed joint gets both ends
                                    // rewritten as global vectors; others keep their original ec
                                    // pair.
                                    if ((ii > 0 && offsets[ii - 1] is not null || ii < nodeCount - 1 && offsets[ii] is not null)
                                        && ven.TryGetValue(macro.firstElem + el1d.first + ii, out var vis))
                                    {
                                        // A side without an offset falls back to the vector stored
                                        // by the first pass, so each element still gets a full
                                        // pair.
                                        var vStart = (ii == 0 ? offStart : offsets[ii - 1]) ?? vis.ec_1;
                                        var vEnd   = (ii == nodeCount - 1 ? offEnd : offsets[ii]) ?? vis.ec_2;
                                        // Offsets are already rotated into global space, so the
                                        // coordinate flag is switched to Global.
                                        ec2.Add((vStart, coordinete_system.Global));
                                        ec2.Add((vEnd,   coordinete_system.Global));
                                    }
                                    else
                                    {
                                        ec2.Add(ec[2 * ii]);
                                        ec2.Add(ec[2 * ii + 1]);
                                    }
                                }
                                // Second pass with the corrected list and no frame slots, so no
                                // further frames are collected.
                                el1d.AddBtriOfMacro(ec2, angle, rot_node, rot_vector, axis, null, ref ven, macro);
                            }
                        }
                    }

                    // Hinge matrices are set only for beam members whose hinge is a
                    // General_MemberHinge with a rotation; otherwise they stay null.
                    double[] hinge_st = null;
                    double[] hinge_end = null;

                    if (member is VelkaData.Member_beam beam)
                    {
                        //    hinges
                        if (beam.start_hinge is not null)
                        {
                            if (beam.start_hinge is VelkaData.General_MemberHinge ghs)
                            {
                                if (ghs.rotation is not null)
                                {
                                    hinge_st = ghs.rotation.AssignRotationMatrixArray(false);
                                }
                            }
                        }

                        if (beam.end_hinge is not null)
                        {
                            if (beam.end_hinge is VelkaData.General_MemberHinge ghe)
                            {
                                if (ghe.rotation is not null)
                                {
                                    hinge_end = ghe.rotation.AssignRotationMatrixArray(false);
                                }
                            }
                        }
                    }

                    #region ostale mac1d_elem

                    // Zero 3x3 matrix shared by every entry below that carries no eccentricity.
                    double[] exc_vec = new double[9];             //matrix with zeroes in 3x3
                    if (macro.first0dElem != 0)
                    {
                        // The 0D start element copies data from the first real element, firstElem
                        // + 1, which must already be in ven from AddBtriOfMacro.
                        if (ven.TryGetValue(macro.firstElem + 1, out var eec_firstPrut))
                        {
                            // With a start hinge the 0D element takes the hinge rotation instead
                            // of the first element's transformation.
                            if (hinge_st is not null)
                            {
                                // Hinge on the eccentricity: the eccentricity matrices are
                                // re-expressed through the hinge rotation as T(T(h)·E) for each
                                // end of the first element.
                                if (member.parts.First().start_ecc is not null && member.parts.First().start_ecc.hingeLocation == MemberEccentricity.HingeLocation.OnEccentricity)
                                {
                                    //zrcadlovy kloub - prevod
                                    hinge_st = Functions.MatrixTransformation(hinge_st);

                                    Functions.TryMatrixTransformation(hinge_st, out var tmp1);

                                    Functions.TryMatrixMultiplication(tmp1, BTRI.ConvertEccVectorToMatrix3D(eec_firstPrut.ec_1, false), out var tmp2);

                                    Functions.TryMatrixTransformation(tmp2, out var matrix_ec_1);

                                    Functions.TryMatrixTransformation(hinge_st, out var tmp3);

                                    Functions.TryMatrixMultiplication(tmp3, BTRI.ConvertEccVectorToMatrix3D(eec_firstPrut.ec_2, false), out var tmp4);

                                    Functions.TryMatrixTransformation(tmp4, out var matrix_ec_2);
                                    // Dictionary.Add throws if firstElem already has an entry.
                                    ven.Add(macro.firstElem, new BTRI(hinge_st, matrix_ec_1, matrix_ec_2, eec_firstPrut.ec_1, eec_firstPrut.ec_2));
                                }
                                else
                                {
                                    // Hinge not on the eccentricity: rotation only, zero
                                    // eccentricity matrices and no vectors.
                                    ven.Add(macro.firstElem, new BTRI(hinge_st, exc_vec, exc_vec, null, null));
                                }
                            }
                            else
                            {
                                if (member.parts.First().start_ecc is not null && member.parts.First().start_ecc.hingeLocation == MemberEccentricity.HingeLocation.OnEccentricity)
                                {
                                    // No hinge but hinge located on the eccentricity: the first
                                    // element's transformation is copied and its start
                                    // eccentricity matrix is used for both ends.
                                    ven.Add(macro.firstElem, new BTRI(eec_firstPrut.matrix_tr, eec_firstPrut.matrix_ec_1, eec_firstPrut.matrix_ec_1, eec_firstPrut.ec_1, eec_firstPrut.ec_2));
                                }
                                else
                                {
                                    // Default start case: the first element's rotation with zero
                                    // eccentricity.
                                    ven.Add(macro.firstElem, new BTRI(eec_firstPrut.matrix_tr, exc_vec, exc_vec, null, null));
                                }
                            }
                        }
                    }

                    if (macro.last0dElem != 0)
                    {
                        // The 0D end element reads the last real element, lastElem - 1, which must
                        // already be in ven.
                        if (ven.TryGetValue(macro.lastElem - 1, out var eec_lastPrut))
                        {
                            // Mirrors the start case using the end hinge and the last member part.
                            if (hinge_end is not null)
                            {
                                if (member.parts.Last().end_ecc is not null && member.parts.Last().end_ecc.hingeLocation == MemberEccentricity.HingeLocation.OnEccentricity)
                                {
                                    //zrcadlovy kloub - prevod
                                    hinge_end = Functions.MatrixTransformation(hinge_end);

                                    Functions.TryMatrixTransformation(hinge_end, out var tmp1);

                                    double[] tmp2;
                                    Functions.TryMatrixMultiplication(tmp1, BTRI.ConvertEccVectorToMatrix3D(eec_lastPrut.ec_1, false), out tmp2);

                                    double[] matrix_ec_1;
                                    Functions.TryMatrixTransformation(tmp2, out matrix_ec_1);

                                    Functions.TryMatrixTransformation(hinge_end, out var tmp3);

                                    Functions.TryMatrixMultiplication(tmp3, BTRI.ConvertEccVectorToMatrix3D(eec_lastPrut.ec_2, false), out var tmp4);

                                    Functions.TryMatrixTransformation(tmp4, out var matrix_ec_2);

                                    // Both eccentricity matrices are transformed through the end
                                    // hinge rotation in the same way as at the start.
                                    ven.Add(macro.lastElem, new BTRI(hinge_end, matrix_ec_1, matrix_ec_2, eec_lastPrut.ec_1, eec_lastPrut.ec_2));
                                }
                                else
                                {
                                    ven.Add(macro.lastElem, new BTRI(hinge_end, exc_vec, exc_vec, null, null));
                                }
                            }
                            else
                            {
                                if (member.parts.Last().end_ecc is not null && member.parts.Last().end_ecc.hingeLocation == MemberEccentricity.HingeLocation.OnEccentricity)
                                {
                                    // Uses the last element's end eccentricity matrix for both
                                    // ends, the counterpart of using matrix_ec_1 at the start.
                                    ven.Add(macro.lastElem, new BTRI(eec_lastPrut.matrix_tr, eec_lastPrut.matrix_ec_2, eec_lastPrut.matrix_ec_2, eec_lastPrut.ec_1, eec_lastPrut.ec_2));
                                }
                                else
                                {
                                    // Default end case: the last element's rotation with zero
                                    // eccentricity.
                                    ven.Add(macro.lastElem, new BTRI(eec_lastPrut.matrix_tr, exc_vec, exc_vec, null, null));
                                }
                            }
                        }
                    }

                    #endregion ostale mac1d_elem
                } //nalezen "macro"
                else
                {
                    #region OLD prut, ktery nebyl nalezen v listu members

                    // Identity rotation and zero eccentricity used for macros that have no
                    // matching member.
                    double[] st_matrix_01 = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
                    double[] st_matrix_02 = new double[9];

                    // Covers firstElem through lastElem inclusive, e.g. 5..8 gives 4 elements.
                    for (int m = 0; m < (macro.lastElem - macro.firstElem) + 1; m++)
                    {
                        int macroElemIndex = macro.firstElem + m;
                        // Add BTRI at the 0D release
                        if (m == 0 && macro.first0dElem != 0)
                        {
                            // Add BTRI at the start of the curve (first element)
                            if (mesh.relmacr.release_0d_macro.TryGetValue(macro.macro, out int releaseId))
                            {
                                // check if release is in the release list
                                int LISTindx = VD.contacts.node_releases.FindIndex(x => x.id == releaseId);
                                // FindIndex returns -1 when the release id from the mesh has no
                                // contact entry, which is treated as an error.
                                if (LISTindx < 0)
                                {
                                    throw new Exception($"Missing contact element that is specified in the mesh. (nodal_release {releaseId}, 1d element {macroElemIndex})");
                                }
                                // The release rotation is combined with its additional rotation,
                                // then passed through MatrixTransformation.
                                double[] rotMatrix3d = VD.contacts.node_releases[LISTindx].rotation.AddAdditionalRotation(VD.contacts.node_releases[LISTindx].rotation.AssignRotationMatrixArray(false));
                                rotMatrix3d = Functions.MatrixTransformation(rotMatrix3d);
                                var macro_ecc = VD.contacts.node_releases[LISTindx].ecc;
                                // Eccentricity matrices stay zero unless the release defines an
                                // eccentricity vector.
                                var exc_vec = new double[9];
                                var ecc1 = exc_vec;
                                var ecc2 = exc_vec;
                                var ecc_vec1 = macro_ecc;
                                var ecc_vec2 = macro_ecc;
                                if (macro_ecc is not null)
                                {
                                    // The release eccentricity is converted to a matrix as
                                    // T(T(R)·E), the same pattern as for hinges.
                                    Functions.TryMatrixTransformation(rotMatrix3d, out var tmp1);
                                    Functions.TryMatrixMultiplication(tmp1, BTRI.ConvertEccVectorToMatrix3D(macro_ecc, false), out var tmp2);
                                    Functions.TryMatrixTransformation(tmp2, out exc_vec);

                                    ecc1 = exc_vec;
                                    ecc2 = exc_vec;
                                }
                                // The same eccentricity is used at both ends of the 0D start
                                // element.
                                ven.Add(macroElemIndex, new BTRI(rotMatrix3d, ecc1, ecc2, ecc_vec1, ecc_vec2));
                            }
                            else
                            {
                                // Without a release mapped to this macro, the 0D element gets
                                // identity and zero eccentricity.
                                ven.Add(macroElemIndex, new BTRI(st_matrix_01, st_matrix_02, st_matrix_02, null, null));
                            }
                        }
                        else if (macro.last0dElem != 0 && macro.lastElem == macroElemIndex)
                        {
                            // end ec
                            if (mesh.relmacr.release_0d_macro.TryGetValue(macro.macro, out int releaseId))
                            {
                                // check if release is in the release list
                                int LISTindx = VD.contacts.node_releases.FindIndex(x => x.id == releaseId);
                                if (LISTindx < 0)
                                {
                                    throw new Exception($"Missing contact element that is specified in the mesh. (nodal_release {releaseId}, 1d element {macroElemIndex})");
                                }
                                double[] rotMatrix3d = VD.contacts.node_releases[LISTindx].rotation.AddAdditionalRotation(VD.contacts.node_releases[LISTindx].rotation.AssignRotationMatrixArray(false));
                                rotMatrix3d = Functions.MatrixTransformation(rotMatrix3d);
                                // Add BTRI at the end of the curve (last element)
                                var macro_ecc = VD.contacts.node_releases[LISTindx].ecc;
                                var exc_vec = new double[9];
                                if (macro_ecc is not null)
                                {
                                    Functions.TryMatrixTransformation(rotMatrix3d, out var tmp0);
                                    Functions.TryMatrixMultiplication(tmp0, BTRI.ConvertEccVectorToMatrix3D(macro_ecc, false), out var tmp1);

                                    Functions.TryMatrixTransformation(tmp1, out exc_vec);
                                }
                                // End release case mirrors the start case; macro_ecc may be null
                                // and then both vectors are null.
                                ven.Add(macroElemIndex, new BTRI(rotMatrix3d, exc_vec, exc_vec, macro_ecc, macro_ecc));
                            }
                            else
                            {
                                ven.Add(macroElemIndex, new BTRI(st_matrix_01, st_matrix_02, st_matrix_02, null, null));
                            }
                        }
                        //across mac1d_elem
                        else
                        {
                            // Inner elements of macros without a member get identity rotation and
                            // no eccentricity.
                            ven.Add(macroElemIndex, new BTRI(st_matrix_01, st_matrix_02, st_matrix_02, null, null));
                        } //else
                    } //for
                    #endregion OLD prut
                } //not found "macro"
            }
            return ven;
        }

        /// <summary>
        /// Creates "BTRI" elements of relative eccentricities for 1D elements with a section change.
        /// Other 1D elements get zero eccentricity matrices.
        /// </summary>
        public static Dictionary<int, BTRI> CreateBTRC(FileTR tr, FilPXDS pxds, VelkaData.Mesh mesh)
        {
            // Returned empty when there are no section change types or every change offset is
            // below 1e-12; callers must handle a missing element then.
            var ven = new Dictionary<int, BTRI>();
            var change = pxds.element_1D.section_change_type_id;
            if (change.Count > 0)
            {
                if (pxds.element_1D.element_1D_section_change.Any(x => Math.Abs(x.Value.Item1.Item1) > 1e-12 || Math.Abs(x.Value.Item1.Item2) > 1e-12))
                {
                    // Offset vector per change id with a zero first component; only the second and
                    // third are taken from the section change.
                    var eccs = pxds.element_1D.element_1D_section_change.ToDictionary(x => x.Key,
                                x => new double[] { 0, x.Value.Item1.Item1, x.Value.Item1.Item2 });    //ecc1 is not important

                    //initialize matrix with 3x3 fields
                    var eccMatrix = new double[9];
                    // One zero BTRI instance is shared by every element without a section change.
                    var eccMatrix2 = new BTRI(eccMatrix, eccMatrix, eccMatrix, null, null);

                    // Element numbers run 1..count, so the result has an entry for every 1D
                    // element once any offset is non-zero.
                    for (int e = 1; e <= mesh.elem1d.count; e++)
                    {
                        if (pxds.element_1D.section_change_type_id.TryGetValue(e, out int changeId) && changeId > 0)
                        {
                            var eTri = tr.GetTrMatrixOf1dElementWithoutEcc(e);
                            // The offset is rotated by the element's transformation without
                            // eccentricity, then turned into a matrix; eccs lookup throws if the
                            // change id has no entry.
                            var eccMat = BTRI.ConvertEccVectorToMatrix3D(Functions.MatrixXVector(eTri, eccs[changeId]), false);
                            Functions.TryMatrixTransformation(eTri, out var eTriT);
                            Functions.TryMatrixMultiplication(eTriT, eccMat, out var exx);
                            Functions.TryMatrixTransformation(exx, out var exxy);
                            // The transformation slot is the zero matrix; only the relative
                            // eccentricity matrices carry data.
                            ven.Add(e, new BTRI(eccMatrix, exxy, exxy, null, null));
                        }
                        else
                        {
                            ven.Add(e, eccMatrix2);
                        }
                    }
                }
            }
            return ven;
        }

        /// <summary>
        /// Creates the ETRI matrices of 2D elements
        /// </summary>
        public static Dictionary<int, ETRI> CreateETRI(VelkaData.Surfaces surfaces, VelkaData.Mesh mesh, VelkaData.model_type model_type)
        {
            // One dictionary shared across macros, filled by the per-macro overload.
            var elem_trn = new Dictionary<int, ETRI>();
            foreach (var macro in mesh.mto.macro2d.Values)
            {
                // Each 2D macro is processed by the overload with the same surfaces, mesh and
                // model type.
                CreateETRI(
                    elem_trn,
                    surfaces,
                    mesh,
                    macro,
                    model_type);
            }
            return elem_trn;
        }
    }
}
