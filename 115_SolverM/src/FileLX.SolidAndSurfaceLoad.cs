/*
 * Builds, combines, reads and writes solid and surface element loads for a binary model file.
 * Solid loads start in dictionaries keyed by solid: uniform values are folded into the variable
 * lists, neighbouring entries with equal values are merged, and the rest is written as 32-byte
 * records whose offset and count go into header_array. The Fill methods turn a load definition
 * into per-element SurfaceLoadBase entries through SurfaceLoadBase.AddLoad. The surface writers
 * group consecutive element ids with equal values into ranged records, and ReadSurfaceLoad
 * together with the byte-array constructor reads that record layout back. The geometry helpers
 * compute element centroids and volumes from mesh node coordinates.
 */
using Newtonsoft.Json;
using SolverM;
using SolverMc;
using SolverMi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FileLX
    {

        /// <summary>
        /// Zatizeni na solidy, POZOR MENIT I V SolverMc.GlobalResults.Solid_Load.Read !!!
        /// </summary>
        public partial class SolidLoad
        {
            public partial class SolidLoadBase
            {
                /// <summary>
                /// Writes all solid load records to br and then records where they start and how
                /// many there are. The steps run in a fixed order: combine uniform with variable
                /// loads, merge equal neighbours, write non-zero variable records sorted by start
                /// element, then append gas records. Because sld_load can be the caller's
                /// solid_load_var, that dictionary and its SolidLoadBase objects are modified in
                /// place. When a key has only a uniform load, the uniform object itself is stored
                /// in the list, with no copy made.
                /// </summary>
                public static void WriteSolidLoad(BinaryWriter br, ref int[] header_array,
                    Dictionary<int, SolidLoadBase> solid_load_uni, Dictionary<int, List<SolidLoadBase>> solid_load_var, Dictionary<int, SolidGas> solid_loads_gas)
                {
                    // This empty dictionary is used only when there are no variable loads;
                    // otherwise it is replaced by solid_load_var itself.
                    Dictionary<int, List<SolidLoadBase>> sld_load = new Dictionary<int, List<SolidLoadBase>>();
                    if (solid_load_var.Count > 0)
                    {
                        // This assigns a reference, not a copy, so the additions and merges below
                        // also change the dictionary the caller passed in.
                        sld_load = solid_load_var;
                    }
                    if (solid_load_uni.Count > 0)
                    {
                        foreach (int key in solid_load_uni.Keys)
                        {
                            // The key comes from Keys of the same dictionary, so this lookup
                            // always finds a value.
                            solid_load_uni.TryGetValue(key, out SolidLoadBase data);
                            if (sld_load.ContainsKey(key))
                            {
                                // The uniform load is combined into every variable entry of the
                                // same key, so each element range carries both contributions. The
                                // combined arrays returned by LXFunction.AddValues replace the old
                                // ones.
                                for (int i = 0; i < sld_load[key].Count; i++)
                                {
                                    sld_load[key][i].values_force = LXFunction.AddValues(sld_load[key][i].values_force, data.values_force);
                                    sld_load[key][i].values_deformation = LXFunction.AddValues(sld_load[key][i].values_deformation, data.values_deformation);
                                }
                            }
                            else
                            {
                                // A solid that has only a uniform load gets a one-entry list, so
                                // the code that follows can treat every key the same way.
                                sld_load.Add(key, new List<SolidLoadBase>());
                                sld_load[key].Add(data);
                            }
                        }
                    }

                    #region zjednoduseni
                    // The merge compares each entry with the one before it, in list order. If all
                    // force components match and then all deformation components match, the
                    // earlier entry's range is extended and the later entry is removed. Example:
                    // [1..3 f=5], [4..6 f=5], [7..9 f=2] becomes [1..6 f=5], [7..9 f=2]. The
                    // decision rests on equal values alone; whether the element ranges touch is
                    // not checked.
                    if (sld_load != null && sld_load.Count > 0)
                    {
                        bool equalvalues = true;//nastaveno pro kontolu i prvniho prvku
                        foreach (List<SolidLoadBase> ld_var in sld_load.Values)
                        {
                            for (int i = 1; i < ld_var.Count; i++)
                            {
                                // The loop length comes from the current entry, so the previous
                                // entry needs at least as many components.
                                int delka = ld_var[i].values_force.Length;
                                for (int j = 0; j < delka; j++)
                                {
                                    if (ld_var[i].values_force[j] == ld_var[i - 1].values_force[j])
                                    {
                                        equalvalues = true;
                                    }
                                    else
                                    {
                                        equalvalues = false;
                                        // Setting j to delka ends the comparison at the first
                                        // difference, and equalvalues stays false.
                                        j = delka;//vynuceni ukonceni cyklu
                                    }
                                }
                                // Deformation values are compared only when every force component
                                // matched.
                                if (equalvalues)
                                {
                                    delka = ld_var[i].values_deformation.Length;
                                    for (int j = 0; j < delka; j++)
                                    {
                                        if (ld_var[i].values_deformation[j] == ld_var[i - 1].values_deformation[j])
                                        {
                                            equalvalues = true;
                                        }
                                        else
                                        {
                                            equalvalues = false;
                                            j = delka;//vynuceni ukonceni cyklu
                                        }
                                    }
                                }
                                //pokud se nasly stejne zatiezni na vetsim poctu elementu
                                if (equalvalues)
                                {
                                    // The merged entry takes over the later end id. i is
                                    // decremented so that the entry which slides into position i
                                    // is compared with the grown entry on the next pass.
                                    ld_var[i - 1].elem_end_id = ld_var[i].elem_end_id;
                                    ld_var.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                    }
                    #endregion
                    // The stream position is taken before anything is written; it becomes the
                    // table offset stored in the header.
                    long start = br.BaseStream.Position;
                    int number_load = 0;
                    if (sld_load != null && sld_load.Count > 0)
                    {
                        foreach (List<SolidLoadBase> gds_load_var in sld_load.Values)
                        {
                            // A sorted copy is written so records come out in ascending
                            // start-element order. The merged list itself is left unsorted.
                            List<SolidLoadBase> ld_var_S = gds_load_var.OrderBy(x => x.elem_start_id).ToList();
                            for (int i = 0; i < ld_var_S.Count; i++)
                            {
                                //zkontrolovat jestli nejsou oblasti 0
                                if (!ld_var_S[i].values_force.Any(x => x != 0) && !ld_var_S[i].values_deformation.Any(x => x != 0))
                                {
                                    continue;
                                }
                                // Record layout is start id, end id, then three force floats and
                                // three deformation floats, which is 8 + 24 = 32 bytes. Only the
                                // first three components of each array are written, so each array
                                // needs at least three.
                                br.Write(ld_var_S[i].elem_start_id);
                                br.Write(ld_var_S[i].elem_end_id);
                                br.Write((float)ld_var_S[i].values_force[0]);
                                br.Write((float)ld_var_S[i].values_force[1]);
                                br.Write((float)ld_var_S[i].values_force[2]);
                                br.Write((float)ld_var_S[i].values_deformation[0]);
                                br.Write((float)ld_var_S[i].values_deformation[1]);
                                br.Write((float)ld_var_S[i].values_deformation[2]);
                                number_load++;
                            }
                        }
                    }
                    // Gas loads are appended after the variable records, ordered by start element.
                    // They use the same 32-byte layout, so one count covers both kinds.
                    if (solid_loads_gas != null && solid_loads_gas.Count > 0)
                    {
                        foreach (var sld_gas in solid_loads_gas.OrderBy(x => x.Value.elem_start_id).ToDictionary(x => x.Key, x => x.Value).Values)
                        {
                            br.Write(sld_gas.elem_start_id);
                            br.Write(sld_gas.elem_end_id);
                            //zatizeni nuly
                            br.Write((float)0);
                            br.Write((float)0);
                            br.Write((float)0);
                            // The gas effect is pressure * deltaT / gasT, written to all three
                            // deformation slots, while the force slots stay zero. Example:
                            // pressure 100, deltaT 30, gasT 300 gives 10. A gasT of zero gives
                            // infinity or NaN in double arithmetic.
                            double force = sld_gas.pressure * sld_gas.deltaT / sld_gas.gasT;
                            br.Write((float)force);
                            br.Write((float)force);
                            br.Write((float)force);
                            number_load++;
                        }
                    }
                    // The header is changed only when at least one record was written; otherwise
                    // header_array keeps its earlier values.
                    if (number_load > 0)
                    {
                        // The enum member's GetHashCode value is used as the index into
                        // header_array. Convert.ToInt32 throws OverflowException if the stream
                        // position does not fit in an int.
                        header_array[Header.e_ix.ZX_3_TAB.GetHashCode()] = Convert.ToInt32(start);
                        header_array[Header.e_ix.ZX_3_POC.GetHashCode()] = number_load;
                    }
                }

                /// <summary>
                /// Builds a load vector of length size with value placed by direction. For x, y or
                /// z only one component is set; for all, the first three are set, which needs size
                /// of at least 3. A null direction or any other enum value returns all zeros.
                /// Example: value 5, direction y, size 3 gives [0, 5, 0].
                /// </summary>
                public static double[] SolidLoadForceValue(double value, direction? dir, int size)
                {
                    double[] force = new double[size];
                    if (dir.HasValue)
                    {
                        direction dr = dir.GetValueOrDefault();
                        switch (dr)
                        {
                            case direction.x:
                                force[0] = value;
                                break;
                            case direction.y:
                                force[1] = value;
                                break;
                            case direction.z:
                                force[2] = value;
                                break;
                            case direction.all:
                                for (int i = 0; i < 3; i++)
                                {
                                    force[i] = value;
                                }
                                break;
                        }
                    }
                    return force;
                }

                /// <summary>
                /// Like SolidLoadForceValue, but each axis is scaled by its own massConversion
                /// factor and the result always has three components. Example: value 2, direction
                /// all, massConversion [0, 0, -9.81] gives [0, 0, -19.62]. A null direction returns
                /// zeros; massConversion needs three entries for z or all.
                /// </summary>
                public static double[] SolidLoadMassToLoadValue(double value, direction? dir, double[] massConversion)
                {
                    double[] force = new double[3];
                    if (dir.HasValue)
                    {
                        switch (dir.GetValueOrDefault())
                        {
                            case direction.x:
                                force[0] = value * massConversion[0];
                                break;
                            case direction.y:
                                force[1] = value * massConversion[1];
                                break;
                            case direction.z:
                                force[2] = value * massConversion[2];
                                break;
                            case direction.all:
                                force[0] = value * massConversion[0];
                                force[1] = value * massConversion[1];
                                force[2] = value * massConversion[2];
                                break;
                        }
                    }
                    return force;
                }

                /// <summary>
                /// Returns the plain average of the element's node coordinates, not a
                /// volume-weighted centroid. elem_id and the node ids stored in mesh.elem3d.solid
                /// are 1-based, and a stored 0 ends the node list. Example: a 4-node element with x
                /// values 0, 1, 0, 0 gives centroid x 0.25. If the first stored node is 0, the
                /// lists are empty and each coordinate becomes 0/0, which is NaN.
                /// </summary>
                public static double[] GetCenterOfGravityOnSolid(int elem_id, VelkaData.Mesh mesh)
                {
                    List<double> x_vals = new List<double>(8);
                    List<double> y_vals = new List<double>(8);
                    List<double> z_vals = new List<double>(8);
                    for (int j = 0; j < 8; j++)
                    {
                        // Subtracting 1 turns the 1-based node id into an array row; a stored 0
                        // therefore shows up as -1.
                        int node_id = mesh.elem3d.solid[elem_id - 1, j] - 1;
                        if (node_id == -1)
                        {
                            // Setting j to 8 ends the loop at the first empty node slot.
                            j = 8;
                        }
                        else
                        {
                            x_vals.Add(mesh.xyz.node[node_id, 0]);
                            y_vals.Add(mesh.xyz.node[node_id, 1]);
                            z_vals.Add(mesh.xyz.node[node_id, 2]);
                        }
                    }
                    return new double[] { x_vals.Sum() / x_vals.Count, y_vals.Sum() / y_vals.Count, z_vals.Sum() / z_vals.Count };
                }

                /// <summary>
                /// Computes the element volume and a volume-weighted centroid by splitting the
                /// element into tetrahedra chosen by node count. Node coordinates come from
                /// mesh.GetNodeCoordinate, so useOrigMesh picks which coordinate set is used.
                /// hasTezistePrut is set to true and returned unchanged. For node counts other than
                /// 4, 5, 6 or 8 no tetrahedra are listed: Objem stays 0 and each Tez component is
                /// 0/0, which is NaN.
                /// </summary>
                public static bool TryGetObjematezisteTelesa(int elem_id, VelkaData.Mesh mesh, out double[] Tez, out double Objem, bool useOrigMesh = true)
                {
                    bool hasTezistePrut = true;
                    Objem = 0;
                    Tez = new double[3];
                    double[,] Pomoc = new double[4, 3];
                    double[,] VypoctyTezist = new double[6, 3];
                    double[] VysledekTezisteObecne = new double[3];
                    double[] VypoctyObjem = new double[6];
                    List<double> s1 = new List<double>();
                    List<double> s2 = new List<double>();
                    List<double> s3 = new List<double>();
                    var tt = mesh.GetElement3dNodes(elem_id, false);
                    double[] nodecoord;
                    for (int j = 0, jj = tt.Count; j < jj; j++)
                    {
                        // A node id of 0 marks the end of the element's nodes, and assigning 8 to
                        // j stops the collection there.
                        if (tt[j] == 0)
                        {
                            j = 8;
                        }
                        else
                        {
                            nodecoord = mesh.GetNodeCoordinate(tt[j], useOrigMesh);
                            s1.Add(nodecoord[0]);
                            s2.Add(nodecoord[1]);
                            s3.Add(nodecoord[2]);
                        }
                    }
                    List<int[]> sett = new List<int[]>();
                    // The local node indices of each tetrahedron depend on the node count. A
                    // 4-node element is one tetrahedron, while 5-, 6- and 8-node elements are
                    // split into two, three and six tetrahedra.
                    switch (s1.Count)//pocet uzlu
                    {
                        case 4:
                            sett.Add(new int[] { 0, 1, 2, 3 });
                            break;
                        case 5:
                            sett.Add(new int[] { 0, 1, 2, 4 });//1.nastroj
                            sett.Add(new int[] { 0, 2, 3, 4 });//2.nastroj
                            break;
                        case 6:
                            sett.Add(new int[] { 0, 1, 2, 3 });//1.nastroj
                            sett.Add(new int[] { 1, 2, 3, 4 });//2.nastroj
                            sett.Add(new int[] { 2, 3, 4, 5 });//3.nastroj
                            break;
                        case 8:
                            sett.Add(new int[] { 0, 1, 2, 5 });//1.nastroj
                            sett.Add(new int[] { 0, 2, 5, 6 });//2.nastroj
                            sett.Add(new int[] { 0, 4, 5, 6 });//3.nastroj
                            sett.Add(new int[] { 0, 2, 3, 4 });//4.nastroj
                            sett.Add(new int[] { 2, 3, 4, 6 });//5.nastroj
                            sett.Add(new int[] { 3, 4, 6, 7 });//6.nastroj
                            break;
                    }
                    for (int i = 0; i < sett.Count; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            Pomoc[j, 0] = s1[(sett[i][j])];
                            Pomoc[j, 1] = s2[(sett[i][j])];
                            Pomoc[j, 2] = s3[(sett[i][j])];
                        }
                        // VypoctyObjem has six slots. Slots not used by the current split stay
                        // zero, so the Sum below and the weighting loop are not affected by them.
                        VypoctyObjem[i] = ObjemCtyrStenu(Pomoc);
                        for (int j = 0; j < 3; j++)
                        {
                            VypoctyTezist[i, j] = TezisteCtyrStenu(Pomoc)[j];
                        }
                    }
                    Objem = VypoctyObjem.Sum();
                    for (int j = 0; j < 3; j++)
                    {
                        for (int i = 0; i < sett.Count; i++)
                        {
                            // Each tetrahedron centroid is weighted by its volume and then divided
                            // by the total. Example: volumes 1 and 3 with centroid x 0 and 4 give
                            // x = (0*1 + 4*3) / 4 = 3.
                            VysledekTezisteObecne[j] += VypoctyTezist[i, j] * VypoctyObjem[i];
                        }
                        Tez[j] = VysledekTezisteObecne[j] / Objem;
                    }

                    return hasTezistePrut;
                }

                /// <summary>
                /// The volume is |det| / 6 of the three edge vectors from vertex 0, so vertex order
                /// does not change the sign. Example: (0,0,0), (1,0,0), (0,1,0), (0,0,1) gives det
                /// 1 and volume 1/6. Sour must be 4 x 3, with one vertex per row.
                /// </summary>
                public static double ObjemCtyrStenu(double[,] Sour)
                {
                    double[,] Matic = new double[3, 3];
                    for (int i = 1; i < 4; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            Matic[i - 1, j] = Sour[i, j] - Sour[0, j];
                        }
                    }
                    return Math.Abs(Deter3x3(Matic) / 6);
                }

                /// <summary>
                /// The tetrahedron centroid is the arithmetic mean of its four vertices, taken per
                /// axis.
                /// </summary>
                public static double[] TezisteCtyrStenu(double[,] Sour)
                {
                    double[] Teziste = new double[3];
                    for (int j = 0; j < 3; j++)
                    {
                        Teziste[j] = (Sour[0, j] + Sour[1, j] + Sour[2, j] + Sour[3, j]) / 4;
                    }
                    return Teziste;
                }

                /// <summary>
                /// Expands the 3 x 3 determinant by the rule of Sarrus: three positive diagonal
                /// products minus three negative ones.
                /// </summary>
                public static double Deter3x3(double[,] det)
                {
                    return ((det[0, 0] * det[1, 1] * det[2, 2]) +
                            (det[0, 1] * det[1, 2] * det[2, 0]) +
                            (det[0, 2] * det[1, 0] * det[2, 1]) -
                            (det[0, 0] * det[1, 2] * det[2, 1]) -
                            (det[0, 1] * det[1, 0] * det[2, 2]) -
                            (det[0, 2] * det[1, 1] * det[2, 0]));
                }

                /// <summary>
                /// Spreads a load that varies linearly along one axis over every element of the
                /// given solids. The gradient is (value at node 2 - value at node 1) / coordinate
                /// difference of the nodes, and each element gets value1 + gradient * (centroid -
                /// node 1 coordinate). Example: node x 0 and 10, values_x [2, 12] gives gradient 1;
                /// a centroid at x 4 gets 6. With no direction, the gradient is zero and every
                /// element gets values[0]. Each element's result is passed to
                /// SurfaceLoadBase.AddLoad in load_s.
                /// </summary>
                public static void FillSolidLoadVar(
                    VelkaData.Materials materials,
                    double[] values_x, double[] values_y, double[] values_z, double lc_factor,
                    int[] nodes,//pole uzlu p5nod musi mit delku 2!!!
                    direction? lin_dir,
                    LoadType loadType,
                    SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> load_s,
                    VelkaData.Mesh mesh, List<Solid> solid, ElementsSpecialChar ESC)
                {
                    // The default of 1 keeps the divisions below defined when the direction is not
                    // x, y or z. nodes holds 1-based ids, hence the -1.
                    double delkaRozdilu = 1;
                    double[] distance = new double[3];
                    if (lin_dir.HasValue)
                    {
                        {
                            switch (lin_dir.GetValueOrDefault())
                            {
                                case direction.x:
                                    delkaRozdilu = mesh.xyz.node[nodes[1] - 1, 0] - mesh.xyz.node[nodes[0] - 1, 0];
                                    break;
                                case direction.y:
                                    delkaRozdilu = mesh.xyz.node[nodes[1] - 1, 1] - mesh.xyz.node[nodes[0] - 1, 1];
                                    break;
                                case direction.z:
                                    delkaRozdilu = mesh.xyz.node[nodes[1] - 1, 2] - mesh.xyz.node[nodes[0] - 1, 2];
                                    break;
                            }
                        }
                        // Two reference nodes with the same coordinate on the chosen axis would
                        // cause a division by zero, so the input is rejected.
                        if (delkaRozdilu == 0)
                        {
                            throw new Exception("Wrong data. Variable Solid load, distance nodes = 0!");
                        }
                        distance[0] = (values_x[1] - values_x[0]) / delkaRozdilu;
                        distance[1] = (values_y[1] - values_y[0]) / delkaRozdilu;
                        distance[2] = (values_z[1] - values_z[0]) / delkaRozdilu;
                    }
                    for (int i = 0; i < solid.Count; i++)
                    {
                        mesh.mto.macro3d.TryGetValue(solid[i].id, out VelkaData.Mesh.Mto.Macro3d solid_elem);
                        // The force and deformation arrays are created once per solid, and each
                        // element overwrites the components its load type sets. Components that a
                        // load type does not touch stay zero.
                        double[] f_value = new double[3];
                        double[] d_value = new double[3];
                        for (int j = 0; j < (solid_elem.lastElem - solid_elem.firstElem + 1); j++)// cykluje pres elementy u solidu
                        {
                            int elem_id = solid_elem.firstElem + j;
                            double disXYZ = 1;
                            // The element centroid supplies the position along the axis, so each
                            // element gets a single value at its centre.
                            double[] xyz = GetCenterOfGravityOnSolid(j + solid_elem.firstElem, mesh);
                            if (lin_dir.HasValue && lin_dir.HasValue)
                            {
                                switch (lin_dir.GetValueOrDefault())
                                {
                                    case direction.x:
                                        disXYZ = xyz[0] - mesh.xyz.node[nodes[0] - 1, 0];
                                        break;
                                    case direction.y:
                                        disXYZ = xyz[1] - mesh.xyz.node[nodes[0] - 1, 1];
                                        break;
                                    case direction.z:
                                        disXYZ = xyz[2] - mesh.xyz.node[nodes[0] - 1, 2];
                                        break;
                                }
                            }
                            // Force fills the force slots and Deformation fills the deformation
                            // slots. Temperature also fills deformation, scaled either by the gas
                            // factor or by per-axis material coefficients. Any other load type
                            // leaves both arrays zero.
                            switch (loadType)
                            {
                                case LoadType.Force:
                                    f_value[0] = values_x[0] + distance[0] * disXYZ;
                                    f_value[1] = values_y[0] + distance[1] * disXYZ;
                                    f_value[2] = values_z[0] + distance[2] * disXYZ;
                                    break;
                                case LoadType.Deformation:
                                    d_value[0] = values_x[0] + distance[0] * disXYZ;
                                    d_value[1] = values_y[0] + distance[1] * disXYZ;
                                    d_value[2] = values_z[0] + distance[2] * disXYZ;
                                    break;
                                case LoadType.Temperature:
                                    // For a gas solid, lc_factor is multiplied by the gas pressure
                                    // and divided by its temperature. Example: presurre 2,
                                    // lc_factor 30, temperature 300 gives factor 0.2.
                                    Solid_gas gas = solid[i] as Solid_gas;
                                    if (gas != null)
                                    {
                                        //pokud je to uzavrena nadoba tlakova, lc_factor je tlak
                                        double force = gas.parameters.presurre * lc_factor / gas.parameters.temperature;
                                        d_value[0] = (values_x[0] + distance[0] * disXYZ) * force;
                                        d_value[1] = (values_y[0] + distance[1] * disXYZ) * force;
                                        d_value[2] = (values_z[0] + distance[2] * disXYZ) * force;
                                    }
                                    else
                                    {
                                        double alfa, specific_h, markNumber, value4;
                                        double[] material;
                                        StructureModification.SurfaceModification modification;
                                        // Material.TryGetMaterialParametres supplies the material
                                        // array; its first three entries scale the x, y and z
                                        // values.
                                        Material.TryGetMaterialParametres(solid[i].physical_properties.GetMaterial(materials),
                                            elem_id, ref ESC, ESC.solid_temperature_water,
                                            out alfa, out specific_h, out markNumber, out material,
                                            out value4, out modification);
                                        d_value[0] = (values_x[0] + distance[0] * disXYZ) * material[0];
                                        d_value[1] = (values_y[0] + distance[1] * disXYZ) * material[1];
                                        d_value[2] = (values_z[0] + distance[2] * disXYZ) * material[2];
                                    }
                                    break;
                            }
                            // Each element is added with sizes {3, 3}, meaning three force and
                            // three deformation components.
                            SurfaceLoad.SurfaceLoadBase.AddLoad(elem_id, new int[] { 3, 3 }, f_value, d_value, load_s);
                        }
                    }
                }

                /// <summary>
                /// Applies one constant load vector to every element of each selected solid. When
                /// rotation is given, the vector is turned into another coordinate system before
                /// scaling by lc_factor. A null onlyOnSolids selects all solids. Temperature and
                /// OwnLoad leave both arrays zero but still call AddLoad for each element. values
                /// may have at most three components, because it fills three-slot arrays.
                /// </summary>
                public static void FillSolidLoadUniform(
                    double[] values,
                    double lc_factor,
                    Rotation rotation,
                    LoadType loadType,
                    SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> load_s,
                    VelkaData.Mesh mesh, List<Solid> solid,
                    HashSet<int> onlyOnSolids = null)
                {
                    if (rotation != null)
                        values = Functions.MatrixXVector(rotation.AssignRotationMatrixArray(false), values);
                    for (int ii = 0; ii < solid.Count; ii++)
                    {
                        if (onlyOnSolids == null || onlyOnSolids.Contains(solid[ii].id))
                        {
                            mesh.mto.macro3d.TryGetValue(solid[ii].id, out VelkaData.Mesh.Mto.Macro3d solid_elem1);
                            int vellist = values.Length;
                            double[] f_value = new double[3];
                            double[] d_value = new double[3];
                            switch (loadType)
                            {
                                case (LoadType.Force):
                                    for (int j = 0; j < vellist; j++)
                                    {
                                        f_value[j] = values[j] * lc_factor;
                                    }
                                    break;
                                case (LoadType.Deformation):
                                    for (int j = 0; j < vellist; j++)
                                    {
                                        d_value[j] = values[j] * lc_factor;
                                    }
                                    break;
                                case (LoadType.Temperature):
                                    break;
                                case (LoadType.OwnLoad):
                                    break;
                            }
                            // Element ids run from firstElem to lastElem inclusive, so the upper
                            // bound is lastElem + 1.
                            for (int i = solid_elem1.firstElem; i < solid_elem1.lastElem + 1; i++)
                            {
                                SurfaceLoad.SurfaceLoadBase.AddLoad(i, new int[] { 3, 3 }, f_value, d_value, load_s);
                            }
                        }
                    }
                }

            }
            /// <summary>
            /// Holds one gas load: an element range, the gas pressure and temperature, and a
            /// temperature change. Only deltaT can be set after construction. WriteSolidLoad turns
            /// these values into the deformation value pressure * deltaT / gasT.
            /// </summary>
            public class SolidGas
            {
                public int elem_start_id { get; private set; }
                public int elem_end_id { get; private set; }
                public double pressure { get; private set; }
                public double gasT { get; private set; }
                public double deltaT { get; set; }
                public SolidGas(int elem_start_id, int elem_end_id, double pressure, double gasT, double deltaT)
                {
                    this.elem_start_id = elem_start_id;
                    this.elem_end_id = elem_end_id;
                    this.pressure = pressure;
                    this.gasT = gasT;
                    this.deltaT = deltaT;
                }
            }
        }

        /// <summary>
        /// Zatizeni na stenu s danym cislem, POZOR MENIT I V SolverMc.Calculation.ResultDataGlobal.Wall.Load.Read !!!!
        /// </summary>
        [Serializable]
        //povrchova prirnost
        public partial class SurfaceLoad
        {

            /// <summary>
            /// Adds factor times each input load into result, element by element. Existing entries
            /// are accumulated in place over the input's array length, so result arrays must be at
            /// least that long. A missing key gets a new entry whose range is that single element
            /// and whose arrays are scaled copies. Example: factor 1.5 with input force [2] gives
            /// [3]; the same call again makes it [6]. A null or empty input leaves result
            /// unchanged; result itself must not be null.
            /// </summary>
            public static void CombinateLoad(double factor, SortedDictionary<int, SurfaceLoadBase> input, SortedDictionary<int, SurfaceLoadBase> result)
            {
                if (input != null && input.Count > 0)
                {
                    foreach (KeyValuePair<int, SurfaceLoadBase> load in input)
                    {
                        if (result.ContainsKey(load.Key))
                        {
                            for (int i = 0; i < load.Value.values_force.Length; i++)
                            {
                                result[load.Key].values_force[i] += factor * load.Value.values_force[i];
                            }
                            for (int i = 0; i < load.Value.values_deformation.Length; i++)
                            {
                                result[load.Key].values_deformation[i] += factor * load.Value.values_deformation[i];
                            }
                        }
                        else
                        {
                            result.Add(load.Key, new SurfaceLoadBase(load.Key, load.Key
                            , Functions.MultiplyVector(factor, load.Value.values_force), Functions.MultiplyVector(factor, load.Value.values_deformation)));
                        }
                    }
                }
            }

            //nelinearni prirustova
            public static void CombinateNonlinearLoad(double factor, SortedDictionary<int, SurfaceNonlinLoadBase> input, SortedDictionary<int, SurfaceNonlinLoadBase> result)
            {
                // Only component 0 is scaled. For an existing key it is overwritten rather than
                // added, and components 1 to 3 of that entry are kept. A new key gets component 0
                // scaled and components 1 to 3 copied unscaled, over a single-element range.
                // Example: factor 0.5 with input [10, a, b, c] gives [5, a, b, c].
                if (input != null && input.Count > 0)
                {
                    foreach (KeyValuePair<int, SurfaceNonlinLoadBase> load in input)
                    {
                        if (result.ContainsKey(load.Key))
                        {
                            result[load.Key].values_nonlin_load[0] = factor * load.Value.values_nonlin_load[0];//napeti pro integraci v case se pricte v solveru
                        }
                        else
                        {
                            double[] result_load = new double[4];
                            {
                                result_load[0] = factor * load.Value.values_nonlin_load[0];//napeti pro integraci v casena uzlech
                                result_load[1] = load.Value.values_nonlin_load[1];
                                result_load[2] = load.Value.values_nonlin_load[2];
                                result_load[3] = load.Value.values_nonlin_load[3];
                            };
                            result.Add(load.Key, new SurfaceNonlinLoadBase(load.Key, load.Key, load.Value.values_info, result_load));
                        }
                    }
                }
            }

            public static void ReadSurfaceLoad(byte[] array, int[] size_array, int adress, int n, SortedDictionary<int, SurfaceLoadBase> load)
            {
                const int int_size = 4;
                // Each record has two int ids followed by 4-byte floats, so its size is 8 + 4 *
                // size_array[0] + 4 * size_array[1]. Example: sizes {3, 4} give 36 bytes, and
                // record i starts at adress + 36 * i.
                int elem_size = 2 * int_size + int_size * size_array[0] + int_size * size_array[1];
                for (int i = 0; i < n; i++)
                {
                    SurfaceLoadBase surfaceLoad = new SurfaceLoadBase(array, adress + i * elem_size, size_array[0], size_array[1]);
                    //prirazeni zatezi do slovniku, jsou zde i rozsah elemetu
                    for (int j = surfaceLoad.elem_start_id; j < surfaceLoad.elem_end_id + 1; j++)
                    {
                        // The same object is stored under every element id in its range.
                        // SortedDictionary.Add throws ArgumentException if an element id is
                        // already present.
                        load.Add(j, surfaceLoad);
                    }
                }
            }
            public static void ReadSurfaceNonlinearLoad(byte[] array, int[] size_array, int adress, int n, SortedDictionary<int, SurfaceNonlinLoadBase> load)
            {
                const int int16_size = 2;
                const int int_size = 4;
                // The info values are 2-byte Int16 and the load values are 4-byte floats. Example:
                // sizes {2, 4} from GetSizeForceAndDeformationArrayNonlinLoad give 8 + 4 + 16 = 28
                // bytes per record.
                int elem_size = 2 * int_size + int16_size * size_array[0] + int_size * size_array[1];
                for (int i = 0; i < n; i++)
                {
                    SurfaceNonlinLoadBase surfaceLoad = new SurfaceNonlinLoadBase((adress + i * elem_size), array, size_array[0], size_array[1]);
                    //prirazeni zatezi do slovniku, jsou zde i rozsah elemetu
                    for (int j = surfaceLoad.elem_start_id; j < surfaceLoad.elem_end_id + 1; j++)
                    {
                        // Each element id in the range maps to the shared record, and a duplicate
                        // id throws ArgumentException.
                        load.Add(j, surfaceLoad);
                    }
                }
            }

            /// <summary>
            /// Write Global surface load to binary.
            /// </summary>
            /// MENIT I V SolverMc.Calculation.ResultDataGlobal.Wall.Load.Read !!!!
            public static void WriteSurfaceLoad(BinaryWriter br, int[] size, ref int[] header_array, int header_pozition_adress, int header_pozition_number, SortedDictionary<int, SurfaceLoadBase> load)
            {
                // Writes one record per run of consecutive element ids that carry equal values,
                // using the values of the run's last element. The header gets the offset and count
                // only when load is non-empty. SortedDictionary keys come out in ascending order,
                // so load.Keys.First() is the smallest id.
                long start = br.BaseStream.Position;
                int number_load = 0;
                void write(int start_elem, int end_elem, double[] values_force, double[] values_deformation)
                {
                    br.Write((int)start_elem);
                    br.Write((int)end_elem);
                    // zatizeni postupné
                    for (int j = 0; j < size[0]; j++)
                    {
                        br.Write((float)values_force[j]);
                    }
                    // deformace zatizeni
                    for (int j = 0; j < size[1]; j++)
                    {
                        br.Write((float)values_deformation[j]);
                    }
                    number_load++;
                }
                if (load != null && load.Count > 0)
                {
                    int start_elem = load.Keys.First();
                    int end_elem = 0;

                    List<int> load_sorted = load.Keys.ToList();
                    int count = load_sorted.Count;
                    for (int i = 1; i < count; i++)
                    {
                        int elem1 = load_sorted[i - 1];
                        int elem2 = load_sorted[i];

                        bool sameValue;
                        // value of compare
                        sameValue = SurfaceLoadBase.comparedouble(load[elem1].values_force, load[elem2].values_force) && SurfaceLoadBase.comparedouble(load[elem1].values_deformation, load[elem2].values_deformation);

                        // A change in values, or a gap in element ids, closes the open run at the
                        // previous key and starts a new one here. Example: keys 1, 2, 3 with equal
                        // values followed by 5 write [1..3] at i = 3.
                        if (!sameValue || elem2 - elem1 > 1)
                        {
                            end_elem = load_sorted[i - 1];
                            // write
                            write(start_elem, end_elem, load[end_elem].values_force, load[end_elem].values_deformation);

                            start_elem = load_sorted[i];
                        }
                        // simple group of values
                        else if (count - 1 == i && sameValue)
                        {
                            // At the last key with equal values and no gap, the open run is closed
                            // including this key. Example: keys 1 and 2 with equal values write
                            // [1..2].
                            end_elem = load_sorted[i];
                            // write
                            write(start_elem, end_elem, load[end_elem].values_force, load[end_elem].values_deformation);

                            start_elem = load_sorted[i];
                        }


                        // last number in list
                        if (count - 1 == i && !sameValue)
                        {
                            // The last key differs from the run just closed, so it is written
                            // alone as a one-element record.
                            end_elem = load_sorted[i];
                            // write
                            write(start_elem, end_elem, load[end_elem].values_force, load[end_elem].values_deformation);

                            start_elem = load_sorted[i];
                        }
                        // last number in list - end of group of values
                        else if (count - 1 == i && sameValue && elem2 - elem1 > 1)
                        {
                            // The last key has equal values but follows a gap; the branch above
                            // already closed the earlier run, so this key is written alone.
                            start_elem = load_sorted[i];
                            // write
                            end_elem = load_sorted[i];
                            write(start_elem, end_elem, load[end_elem].values_force, load[end_elem].values_deformation);

                        }
                    }
                    // one element
                    if (count == 1)
                    {
                        // With one key the loop never runs, so that element is written here as a
                        // one-element record.
                        end_elem = load_sorted[0];
                        write(start_elem, end_elem, load[end_elem].values_force, load[end_elem].values_deformation);
                    }

                    // Convert.ToInt32 throws OverflowException if the stream position does not fit
                    // in an int.
                    header_array[header_pozition_adress] = Convert.ToInt32(start);
                    header_array[header_pozition_number] = number_load;
                }
            }

            /// <summary>
            /// Writes nonlinear surface loads with the same run grouping as WriteSurfaceLoad. Two
            /// neighbours merge only when both their nonlinear values and their Int16 info arrays
            /// are equal. Each record holds two int ids, size[0] Int16 info values and size[1]
            /// floats, which matches ReadSurfaceNonlinearLoad.
            /// </summary>
            public static void WriteSurfaceNonlinearLoad(BinaryWriter br, int[] size, ref int[] header_array, int header_pozition_adress, int header_pozition_number, SortedDictionary<int, SurfaceNonlinLoadBase> load)
            {
                long start = br.BaseStream.Position;
                int number_load = 0;
                void write(int start_elem, int end_elem, Int16[] values_info, Double[] values_force)
                {
                    br.Write((int)start_elem);
                    br.Write((int)end_elem);
                    // zatizeni postupné
                    for (int j = 0; j < size[0]; j++)
                    {
                        br.Write(values_info[j]);
                    }
                    // deformace zatizeni
                    for (int j = 0; j < size[1]; j++)
                    {
                        br.Write((float)values_force[j]);
                    }
                    number_load++;
                }
                if (load != null && load.Count > 0)
                {
                    int start_elem = load.Keys.First();
                    int end_elem = 0;

                    List<int> load_sorted = load.Keys.ToList();
                    int count = load_sorted.Count;
                    for (int i = 1; i < count; i++)
                    {
                        int elem1 = load_sorted[i - 1];
                        int elem2 = load_sorted[i];

                        bool sameValue;
                        // value of compare
                        sameValue = SurfaceNonlinLoadBase.comparedouble(load[elem1].values_nonlin_load, load[elem2].values_nonlin_load) && SurfaceNonlinLoadBase.compareShort(load[elem1].values_info, load[elem2].values_info);

                        // A change in values or info, or a gap in element ids, closes the run at
                        // the previous key and starts a new one here.
                        if (!sameValue || elem2 - elem1 > 1)
                        {
                            end_elem = load_sorted[i - 1];
                            // write
                            write(start_elem, end_elem, load[end_elem].values_info, load[end_elem].values_nonlin_load);

                            start_elem = load_sorted[i];
                        }
                        // simple group of values
                        else if (count - 1 == i && sameValue)
                        {
                            end_elem = load_sorted[i];
                            // write
                            write(start_elem, end_elem, load[end_elem].values_info, load[end_elem].values_nonlin_load);

                            start_elem = load_sorted[i];
                        }


                        // last number in list
                        if (count - 1 == i && !sameValue)
                        {
                            // The last key differs from its neighbour, so it becomes its own
                            // one-element record.
                            end_elem = load_sorted[i];
                            // write
                            write(start_elem, end_elem, load[end_elem].values_info, load[end_elem].values_nonlin_load);

                            start_elem = load_sorted[i];
                        }
                        // last number in list - end of group of values
                        else if (count - 1 == i && sameValue && elem2 - elem1 > 1)
                        {
                            start_elem = load_sorted[i];
                            // write
                            end_elem = load_sorted[i];
                            // The last key has equal values but follows a gap, so it is written
                            // alone after the earlier run was closed.
                            write(start_elem, end_elem, load[end_elem].values_info, load[end_elem].values_nonlin_load);

                        }
                    }
                    // one element
                    if (count == 1)
                    {
                        // A single key never enters the loop, so it is written here on its own.
                        end_elem = load_sorted[0];
                        write(start_elem, end_elem, load[end_elem].values_info, load[end_elem].values_nonlin_load);
                    }
                    header_array[header_pozition_adress] = Convert.ToInt32(start);
                    header_array[header_pozition_number] = number_load;
                }
            }

            /// <summary>
            /// Returns the number of force and deformation components stored per surface record for
            /// the given model type. Passing a projection switches to global components: three
            /// forces and no deformation for SHELL, WARPING, WALL_XY and MEMBRANE. PLATE with a
            /// projection, and any model type not listed, return {0, 0}. Example: SHELL in local
            /// axes gives {3, 4}, so a written record takes 8 + 12 + 16 = 36 bytes.
            /// </summary>
            public static int[] GetSizeForceAndDeformationArray(model_type model_type, projection? projection = null)
            {
                var size = new int[2];
                coordinete_system system = coordinete_system.Local;
                if (projection.HasValue)
                {
                    system = coordinete_system.Global;
                }
                switch (system)
                {
                    case coordinete_system.Local:
                        switch (model_type)
                        {
                            case model_type.PLATE:
                                size[0] = 1;
                                size[1] = 2;
                                break;
                            case model_type.WALL_XY:
                                size[0] = 2;
                                size[1] = 2;
                                break;
                            case model_type.SHELL:
                            case model_type.WARPING:
                                size[0] = 3;
                                size[1] = 4;
                                break;
                            case model_type.MEMBRANE:
                                size[0] = 3;
                                size[1] = 2;
                                break;
                        }
                        break;
                    case coordinete_system.Global:
                        switch (model_type)
                        {
                            case model_type.SHELL:
                            case model_type.WARPING:
                            case model_type.WALL_XY:
                            case model_type.MEMBRANE:
                                size[0] = 3;
                                break;
                        }
                        break;
                }
                return size;
            }

            /// <summary>
            /// Nonlinear records always use two Int16 info values and four float load values.
            /// </summary>
            public static int[] GetSizeForceAndDeformationArrayNonlinLoad()
            {
                var size = new int[2];
                size[0] = 2;
                size[1] = 4;
                return size;
            }

            public partial class SurfaceLoadBase
            {
                public int elem_start_id { get; private set; }
                public int elem_end_id { get; private set; }
                /// <summary>
                /// The default lengths of 3 and 4 are used by the parameterless and single-element
                /// constructors and by the byte-array constructor. The byte-array constructor
                /// therefore needs size_force of at most 3 and size_deformation of at most 4.
                /// </summary>
                public double[] values_force { get; private set; } = new double[3];
                public double[] values_deformation { get; private set; } = new double[4];

                public SurfaceLoadBase()
                {
                }

                //Clone
                public SurfaceLoadBase(int elem_start_id, int elem_end_id, double[] values_force, double[] values_deformation)
                {
                    this.elem_start_id = elem_start_id;
                    this.elem_end_id = elem_end_id;
                    this.values_force = values_force.CopyArray();
                    this.values_deformation = values_deformation.CopyArray();
                }

                public SurfaceLoadBase(int elem_id)
                {
                    this.elem_start_id = elem_id;
                    this.elem_end_id = elem_id;
                }

                /// <summary>
                /// Array lengths follow the same local table as GetSizeForceAndDeformationArray. A
                /// model type not listed gets zero-length arrays.
                /// </summary>
                public SurfaceLoadBase(int elem_start_id, int elem_end_id, model_type model_type)
                {
                    this.elem_start_id = elem_start_id;
                    this.elem_end_id = elem_end_id;
                    int num_f = 0;
                    int num_def = 0;
                    switch (model_type)
                    {
                        case model_type.PLATE:
                            num_f = 1;
                            num_def = 2;
                            break;
                        case model_type.WALL_XY:
                            num_f = 2;
                            num_def = 2;
                            break;
                        case model_type.SHELL:
                        case model_type.WARPING:
                            num_f = 3;
                            num_def = 4;
                            break;
                        case model_type.MEMBRANE:
                            num_f = 3;
                            num_def = 2;
                            break;
                    }
                    this.values_force = new double[num_f];
                    this.values_deformation = new double[num_def];
                }

                /// <summary>
                /// Reads one record starting at start_index: two Int32 ids, then size_force and
                /// size_deformation 4-byte floats, each widened to double. The writers store
                /// doubles as floats, so values come back at float precision. Array slots beyond
                /// the given sizes keep their default zero.
                /// </summary>
                public SurfaceLoadBase(byte[] array, int start_index, int size_force, int size_deformation)
                {
                    this.elem_start_id = BitConverter.ToInt32(array, start_index);
                    start_index += 4;
                    this.elem_end_id = BitConverter.ToInt32(array, start_index);
                    start_index += 4;
                    // zatizeni postupné
                    for (int j = 0; j < size_force; j++)
                    {
                        this.values_force[j] = BitConverter.ToSingle(array, start_index);
                        start_index += 4;
                    }
                    // deformace zatizeni
                    for (int j = 0; j < size_deformation; j++)
                    {
                        this.values_deformation[j] = BitConverter.ToSingle(array, start_index);
                        start_index += 4;
                    }
                }
            }
        }
    }
}
