using static SolverM.Errors;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Mesh
        {
            /// <summary>
            /// Odhad počtu nenulových na diagonále a nad diagonálou symetrické matice s celkovým počtem uzlů n a délkou arrayů.
            /// </summary>
            /// <param name="dof">Počet stupňů volnosti</param>
            /// <param name="mkl">Struktura MKL, do které se uloží indexy</param>
            /// <param name="useMKL">Sestavit indexy pro MKL</param>
            public long GetTotalNodeElementConnections(int dof, ref FortranFunctions.MKL mkl, bool useMKL = false)
            {
                // Returns an estimate of the stored entries of the stiffness matrix: the diagonal
                // blocks plus the coupled node pairs. With useMKL it also builds the one-based
                // compressed row arrays and passes them to the MKL structure.
                long sum = 0;
                bool sym = true;
                if (useMKL)
                {
                    sym = FortranFunctions.MKL.GetSym(ref mkl);
                }
                int[] ia = new int[xyz.count + 1];
                List<HashSet<int>> ja = new List<HashSet<int>>(ia.Length);

                // Records each node pair once. Self-pairs are skipped and the HashSet rejects
                // duplicates, so ia[n] always equals ja[n].Count. In symmetric mode a pair is
                // stored only under its smaller node, which keeps only the upper triangle. For
                // example, pair (7,3) is kept as ja[3] = {7}.
                void AddNodes(int n1, int n2)
                {

                    if (n1 == n2)
                        return;

                    if (sym)
                    {
                        if (n1 < n2)
                        {
                            if (ja[n1].Contains(n2))
                                return;
                            ia[n1]++;
                            ja[n1].Add(n2);
                        }
                        else
                        {
                            if (ja[n2].Contains(n1))
                                return;
                            ia[n2]++;
                            ja[n2].Add(n1);
                        }
                    }
                    else
                    {
                        if (!ja[n1].Contains(n2))
                        {
                            ia[n1]++;
                            ja[n1].Add(n2);
                        }
                        if (!ja[n2].Contains(n1))
                        {
                            ia[n2]++;
                            ja[n2].Add(n1);
                        }
                    }
                }

                // There is one set per node number plus one more, because node numbers start at 1
                // and slot 0 stays unused. The sets must exist before AddNodes indexes them.
                for (int i = 0; i < ia.Length; i++)
                    ja.Add(new HashSet<int>());


                for (int i = 0; i < elem1d.count; i++)
                {
                    int nd1 = elem1d.beam[i, 0];
                    int nd2 = elem1d.beam[i, 1];
                    AddNodes(nd1, nd2);
                }

                for (int i = 0; i < elem2d.count; i++)
                {
                    // Every pair of the four corner nodes is coupled, not only the edge pairs.
                    // That gives 6 pairs per 2D element. On a triangle whose last two nodes
                    // repeat, the repeated pair is removed by the n1 == n2 check.
                    for (int j = 0; j < 4; j++)
                    {
                        for (int k = j + 1; k < 4; k++)
                        {
                            int nd1 = elem2d.plane[i, j];
                            int nd2 = elem2d.plane[i, k];
                            AddNodes(nd1, nd2);
                        }
                    }
                }

                for (int i = 0; i < elem3d.count; i++)
                {
                    // All 28 pairs of the eight nodes are coupled. A node value of 0 marks an
                    // unused position in a reduced solid and is skipped here.
                    for (int j = 0; j < 8; j++)
                    {
                        for (int k = j + 1; k < 8; k++)
                        {
                            int nd1 = elem3d.solid[i, j];
                            int nd2 = elem3d.solid[i, k];
                            if (nd1 == 0 || nd2 == 0)
                                continue;
                            AddNodes(nd1, nd2);
                        }
                    }
                }

                // Every kind of 0D connector joins its from and to nodes, so each one adds an
                // off-diagonal block just as a beam does.
                foreach (KeyValuePair<int, E1dc.E1dcData> e1 in elem0d.elements_0d_member)
                {
                    int nd1 = e1.Value.from;
                    int nd2 = e1.Value.to;
                    AddNodes(nd1, nd2);
                }
                foreach (KeyValuePair<int, E1dc.E1dcData> e1 in elem0d.elements_0d_solid)
                {
                    int nd1 = e1.Value.from;
                    int nd2 = e1.Value.to;
                    AddNodes(nd1, nd2);
                }
                foreach (KeyValuePair<int, E1dc.E1dcData> e1 in elem0d.elements_0d_solid_contactr)
                {
                    int nd1 = e1.Value.from;
                    int nd2 = e1.Value.to;
                    AddNodes(nd1, nd2);
                }
                foreach (KeyValuePair<int, E1dc.E1dcData> e1 in elem0d.elements_0d_surface)
                {
                    int nd1 = e1.Value.from;
                    int nd2 = e1.Value.to;
                    AddNodes(nd1, nd2);
                }

                if (useMKL)
                {
                    // index pointery
                    int[] ipntr = new int[dof * xyz.count + 1];
                    int[] jptr;

                    //počítám pole

                    int sympole = 0;
                    if (sym)
                        sympole = ((dof * dof + dof) / 2) * xyz.count + dof * dof * ia.Sum();
                    else
                        sympole = dof * dof * xyz.count + dof * dof * ia.Sum();

                    // This is checked against the .NET array size limit. The products are computed
                    // in int, so very large meshes can wrap around before this comparison.
                    if (sympole > Int32.MaxValue - 10)
                    {
                        const int errorCode = 10993;
                        const string message = "Array allocation failed due to the maximum array size limit. Reduce the problem size or the number of finite elements.";

                        var corr_data = new List<int>() { errorCode };
                        SolverTaskError exceedsArrayLimit = new SolverTaskError(Guid.Empty,
                            errorCode,
                            corr_data,
                            message,
                            null, null, null, null, null,
                            null, null, null, null, null,
                            true);

                        // The error is thrown instead of attempting the allocation, so the caller
                        // gets a task error with code 10993.
                        throw new BaseExceptionTask(errorCode, exceedsArrayLimit, message);
                    }

                    jptr = new int[sympole];


                    // propojuji uzly
                    int ptr = 0;
                    int akt;
                    int an = 1;
                    int ap = 1;

                    for (int nd = 1; nd < xyz.count + 1; nd++)
                    {
                        // akt is the zero-based index of the first DOF of node nd. It is
                        // incremented before use, so ipntr[akt] counts the one-based row akt.
                        akt = (nd - 1) * dof;
                        List<int> UzlySeznam = ja[nd].ToList();
                        // The neighbours are sorted so that the column indices within each row
                        // come out in ascending order.
                        UzlySeznam.Sort();
                        // Pokud je matice symetrická
                        if (sym)
                        {
                            int j = 0;
                            for (int i = 0; i < dof; i++)
                            {
                                // In symmetric mode, row i of node nd holds its own diagonal
                                // columns i..dof-1, followed by every DOF of the higher-numbered
                                // neighbours. The set holds only the larger nodes, so the order
                                // stays ascending.
                                akt++;
                                an = akt;
                                for (int k = i; k < dof; k++)
                                {
                                    ipntr[akt]++;
                                    jptr[ptr] = an;
                                    ptr++;
                                    an++;
                                }/// konec for dof
                                // The neighbour loop restarts for every DOF row of the node.
                                j = 0;
                                for (; j < UzlySeznam.Count; j++)
                                {
                                    ap = (UzlySeznam[j] - 1) * dof + 1;
                                    for (int k = 0; k < dof; k++)
                                    {
                                        ipntr[akt]++;
                                        jptr[ptr] = ap;
                                        ptr++;
                                        ap++;
                                    }/// konec for dof          
                                }
                            }/// konec for dof
                        }
                        else
                        {
                            // pokud není

                            for (int i = 0; i < dof; i++)
                            {
                                int j = 0;
                                akt++;
                                for (; j < UzlySeznam.Count; j++)
                                {
                                    // In the unsymmetric case a row is built from the lower
                                    // neighbours first, then the node's own block, then the higher
                                    // neighbours. This keeps all columns in ascending order. Row
                                    // length = dof × (neighbours + 1).
                                    if (Convert.ToInt64(UzlySeznam[j]) >= nd)
                                        break;
                                    ap = (UzlySeznam[j] - 1) * dof + 1;
                                    for (int k = 0; k < dof; k++)
                                    {
                                        ipntr[akt]++;
                                        jptr[ptr] = ap;
                                        ptr++;
                                        ap++;
                                    }/// konec for dof    
                                }

                                an = (nd - 1) * dof + 1;
                                for (int k = 0; k < dof; k++)
                                {
                                    ipntr[akt]++;
                                    jptr[ptr] = an;
                                    ptr++;
                                    an++;
                                }/// konec for dof

                                for (; j < UzlySeznam.Count; j++)
                                {
                                    ap = (UzlySeznam[j] - 1) * dof + 1;
                                    for (int k = 0; k < dof; k++)
                                    {
                                        ipntr[akt]++;
                                        jptr[ptr] = ap;
                                        ptr++;
                                        ap++;
                                    }/// konec for dof    
                                }                                
                            }/// konec for dof
                        }
                    }
                    // Converts the per-row counts into one-based row start pointers. Counts were
                    // stored at row index r (one-based), so they are first shifted down by one.
                    int ip = 1;
                    int an1 = 0;
                    for (int i = 1; i < ipntr.Length; i++)
                        ipntr[i - 1] = ipntr[i];

                    // This is an exclusive prefix sum starting at 1. For example, counts 3,2,4
                    // become pointers 1,4,6 and the final entry becomes 10 = nnz + 1.
                    for (int i = 0; i < ipntr.Length; i++)
                    {
                        an1 = ipntr[i];
                        ipntr[i] = ip;
                        ip = ip + an1;
                    }
                    FortranFunctions.MKL.SetIndexes(ref mkl, ipntr, jptr, ipntr.Length - 1, 1);
                    // The final pointer is nnz + 1, so the returned value is one more than the
                    // number of stored entries.
                    sum = ipntr.Last();
                }
                else
                    sum = dof * dof * ia.Sum() + ((dof * dof + dof) / 2) * xyz.count;
                return sum;
            }
            /// <summary>
            /// Nalezne uzly leżící na prutovém macru náležejících zadanému uzlu mezi zadanými uzly
            /// </summary>
            /// <param name="id">čislo prutového macra</param>
            /// <param name="node1">Uzel mesi kterým se hledají uzly</param>
            /// <param name="node2">Uzel mesi kterým se hledají uzly</param>
            /// <param name="nodes">Nalezené uzly</param>
            /// <returns>True pokud prut obsahuje vsechny nalezené uzly mezi node1 a node2</returns>
            public bool GetNodesOn1dMacroBetweenNodes(int id, int node1, int node2, out List<int> nodes)
            {
                // The result is true only when the walk reaches an element whose end node is
                // node2. The listed nodes are the end nodes of the elements walked before that
                // one.
                bool disconnect = false;
                Mto.Macro1d macro = mto.GetMacro1d(id);
                int firstElement = macro.firstElem;
                int number = macro.lastElem - firstElement + 1;
                // A hinge 0D element sits at the start, so its first beam is skipped. If node1 is
                // the hinge's outer node, the search starts from its inner node.
                if (macro.first0dElem != 0)
                {
                    if (elem1d.beam[macro.firstElem - 1, 0] == node1)
                    {
                        node1 = elem1d.beam[macro.firstElem - 1, 1];
                    }
                    firstElement++;
                    number--;
                }

                // A hinge at the end is excluded from the walk in the same way, and node2 is moved
                // to its inner node.
                if (macro.last0dElem != 0)
                {
                    if (elem1d.beam[macro.lastElem - 1, 1] == node2)
                    {
                        node2 = elem1d.beam[macro.lastElem - 1, 0];
                    }
                    number--;
                }
                nodes = new List<int>();
                // The element number is converted to a zero-based beam row.
                firstElement--;
                bool start = false;

                for (int i = 0; i < number; i++)
                {
                    if (!start)
                    {
                        if (elem1d.beam[firstElement + i, 0] == node1)
                        {
                            start = true;
                        }
                    }
                    if (start)
                    {
                        if (elem1d.beam[firstElement + i, 1] == node2)
                        {
                            disconnect = true;
                            break;
                        }
                        else
                        {
                            nodes.Add(elem1d.beam[firstElement + i, 1]);
                        }
                    }
                }
                return disconnect;
            }
            /// <summary>
            /// Vrací délku 1d elementu. Pozor nepřičítá excentricitu!
            /// </summary>
            /// <param name="i">Číslo prutového elementu</param>
            /// <param name="useOrigMesh">Původní netto geometrie?</param>
            public double GetElem1dLenght(int i, bool useOrigMesh = true, double[] delta = null)
            {
                int node1 = elem1d.beam[i - 1, 0];
                int node2 = elem1d.beam[i - 1, 1];
                return CalcDistance(node1, node2, useOrigMesh, delta);
            }

            /// <summary>
            /// Vrací XYZ Délku 1d elementu bez excentricit.
            /// </summary>
            /// <param name="i">Číslo prutového elementu</param>
            /// <param name="x">XYZ Délky</param>
            /// <param name="useOrigMesh">Původní netto geometrie?</param>
            public double GetElem1dLenghtXYZ(int i, bool x, bool y, bool z, bool useOrigMesh = true, double[] delta = null)
            {
                int node1 = elem1d.beam[i - 1, 0];
                int node2 = elem1d.beam[i - 1, 1];
                return CalcDistanceXYZ(node1, node2, x, y, z, useOrigMesh, delta);
            }
            /// <summary>
            /// Vrací Vzdálenost 2 uzlů v netto geometrii bez excentricit.
            /// </summary>
            /// <param name="node1">Uzel 1</param>
            /// <param name="node2">Uzel 2</param>
            /// <param name="useOrigMesh">Původní netto geometrie?</param>
            public double CalcDistance(int node1, int node2, bool useOrigMesh = true, double[] delta = null)
            {
                // With no offset the delta is a zero vector, so the plain node distance is
                // returned.
                if (delta is null) delta = new double[3];
                if (useOrigMesh)
                {
                    return CalcDistance(xyz0.node[node2 - 1, 0] - xyz0.node[node1 - 1, 0] + delta[0], xyz0.node[node2 - 1, 1] - xyz0.node[node1 - 1, 1] + delta[1], xyz0.node[node2 - 1, 2] - xyz0.node[node1 - 1, 2] + delta[2]);
                }
                else
                {
                    return CalcDistance(xyz.node[node2 - 1, 0] - xyz.node[node1 - 1, 0] + delta[0], xyz.node[node2 - 1, 1] - xyz.node[node1 - 1, 1] + delta[1], xyz.node[node2 - 1, 2] - xyz.node[node1 - 1, 2] + delta[2]);
                }
            }

            /// <summary>
            /// Zkusí spočítat vzdálenost mezi dvěmi body a cancelne výpočet, pokud by délka přesáhla limit. 
            /// </summary>
            public bool TryCalcDistance(int node1, int node2, double maxDistLimit, out double distance, bool useOrigMesh = true)
            {
                // false is returned as soon as any single axis difference exceeds the limit, which
                // avoids the square root. distance stays 0 in that case.
                bool returned = false;
                distance = 0;

                double dx, dy, dz;

                if (useOrigMesh)
                {
                    dx = xyz0.node[node2 - 1, 0] - xyz0.node[node1 - 1, 0];
                    if (System.Math.Abs(dx) > maxDistLimit)
                        return returned;
                    dy = xyz0.node[node2 - 1, 1] - xyz0.node[node1 - 1, 1];
                    if (System.Math.Abs(dy) > maxDistLimit)
                        return returned;
                    dz = xyz0.node[node2 - 1, 2] - xyz0.node[node1 - 1, 2];

                }
                else
                {
                    dx = xyz.node[node2 - 1, 0] - xyz.node[node1 - 1, 0];
                    if (System.Math.Abs(dx) > maxDistLimit)
                        return returned;
                    dy = xyz.node[node2 - 1, 1] - xyz.node[node1 - 1, 1];
                    if (System.Math.Abs(dy) > maxDistLimit)
                        return returned;
                    dz = xyz.node[node2 - 1, 2] - xyz.node[node1 - 1, 2];
                }

                if (System.Math.Abs(dz) > maxDistLimit)
                    return returned;

                //OK
                distance = CalcDistance(dx, dy, dz);
                // The negated comparison also returns false for a NaN distance.
                if (!(distance > maxDistLimit))
                {
                    returned = true;
                }

                return returned;
            }


            /// <summary>
            /// Vrací Vzdálenost dvou uzlů v netto geometrii bez excentricit.
            /// </summary>
            /// <param name="dx">Rozdíl talosní souřadnice x</param>
            /// <param name="dy">Rozdíl talosní souřadnice y</param>
            /// <param name="dz">Rozdíl talosní souřadnice z</param>
            public double CalcDistance(double dx, double dy, double dz)
            {
                return Math.Sqrt((dx * dx) + (dy * dy) + (dz * dz));
            }

            /// <summary>
            /// Vrací jednotlivé souřadnice zadaného uzlu
            /// </summary>
            /// <param name="node">Číslo uzlu</param>
            /// <param name="useOrigMesh">Původní netto geometrie?</param>
            public double[] GetNodeCoordinate(int node, bool useOrigMesh = true)
            {
                if (useOrigMesh)
                    return (new double[] { xyz0.node[node - 1, 0], xyz0.node[node - 1, 1], xyz0.node[node - 1, 2] });
                else
                    return (new double[] { xyz.node[node - 1, 0], xyz.node[node - 1, 1], xyz.node[node - 1, 2] });


            }
            /// <summary>
            /// Vrací jednotlivé souřadnice zadaného uzlu
            /// </summary>
            /// <param name="node">Číslo uzlu</param>
            /// <param name="node_xyz">Out hodnota</param>
            public void GetNodeCoordinate(int node, ref double[] node_xyz, bool useOrigMesh = true)
            {
                if (useOrigMesh)
                {
                    node_xyz[0] = xyz0.node[node - 1, 0];
                    node_xyz[1] = xyz0.node[node - 1, 1];
                    node_xyz[2] = xyz0.node[node - 1, 2];
                }
                else
                {
                    node_xyz[0] = xyz.node[node - 1, 0];
                    node_xyz[1] = xyz.node[node - 1, 1];
                    node_xyz[2] = xyz.node[node - 1, 2];
                }
            }
            public List<double[]> GetNodesCoordinate(List<int> nodes, bool useOrigMesh = true)
            {
                List<double[]> xyz_list = new List<double[]>();
                foreach (int item in nodes)
                {
                    xyz_list.Add(GetNodeCoordinate(item, useOrigMesh));
                }

                return xyz_list;
            }

            /// <summary>
            /// Vrací vektor mezi zadanými uzly
            /// </summary>
            /// <param name="node1_Id">Číslo uzlu 1</param>
            /// <param name="node2_Id">Číslo uzlu 2</param>
            /// <param name="useOrigMesh">Původní netto geometrie?</param>
            public double[] CalcVector(int node1_Id, int node2_Id, bool useOrigMesh = true)
            {
                // Only the first `dimension` coordinates are used, so in a 2D model the vector has
                // two entries.
                int dimension = (int)this.dimension;
                double[] vector = new double[dimension];
                if (useOrigMesh)
                {
                    for (int i = 0; i < dimension; i++)
                    {
                        vector[i] = xyz0.node[node2_Id - 1, i] - xyz0.node[node1_Id - 1, i];
                    }
                }
                else
                {
                    for (int i = 0; i < dimension; i++)
                    {
                        vector[i] = xyz.node[node2_Id - 1, i] - xyz.node[node1_Id - 1, i];
                    }
                }
                return vector;
            }

            /// <summary>
            /// Zjistí délku ve směru X Y Z
            /// </summary>
            /// <param name="node1_Id">Číslo Uzlu 1</param>
            /// <param name="node2_Id">Číslo Uzlu 2</param>
            /// <param name="x">Bude se počítat ve směru osy X</param>
            /// <param name="y">Bude se počítat ve směru osy Y</param>
            /// <param name="z">Bude se počítat ve směru osy Z</param>
            /// <param name="useOrigMesh">netto geometrie?</param>
            /// <param name="delta">Prodloužená změna v 0,0,0</param>
            public double CalcDistanceXYZ(int node1_Id, int node2_Id, bool x, bool y, bool z, bool useOrigMesh = true, double[] delta = null)
            {
                double distance = 0;
                // Each selected axis adds its squared difference, with the delta added first.
                // Unselected axes are ignored. For example, with x and z chosen, a difference of
                // (3,?,4) gives 5.
                if (delta is null) delta = new double[3] { 0, 0, 0 };
                if (useOrigMesh)
                {
                    if (x)
                    {
                        distance += Math.Pow((xyz0.node[node2_Id - 1, 0] - xyz0.node[node1_Id - 1, 0] + delta[0]), 2);
                    }
                    if (y)
                    {
                        distance += Math.Pow((xyz0.node[node2_Id - 1, 1] - xyz0.node[node1_Id - 1, 1] + delta[1]), 2);
                    }
                    if (z)
                    {
                        distance += Math.Pow((xyz0.node[node2_Id - 1, 2] - xyz0.node[node1_Id - 1, 2] + delta[2]), 2);
                    }
                }
                else
                {
                    if (x)
                    {
                        distance += Math.Pow((xyz.node[node2_Id - 1, 0] - xyz.node[node1_Id - 1, 0] + delta[0]), 2);
                    }
                    if (y)
                    {
                        distance += Math.Pow((xyz.node[node2_Id - 1, 1] - xyz.node[node1_Id - 1, 1] + delta[1]), 2);
                    }
                    if (z)
                    {
                        distance += Math.Pow((xyz.node[node2_Id - 1, 2] - xyz.node[node1_Id - 1, 2] + delta[2]), 2);
                    }
                }
                return Math.Sqrt(distance);
            }
            /// <summary>
            /// Zjistí délku ve směru X Y Z v mezi dvěma body
            /// </summary>
            /// <param name="point_1">Prvni bod</param>
            /// <param name="point_2">Druhý bod</param>
            /// <param name="x">Bude se počítat ve směru osy X</param>
            /// <param name="y">Bude se počítat ve směru osy Y</param>
            /// <param name="z">Bude se počítat ve směru osy Z</param>
            public static double CalcDistanceTwoPoints(double[] point_1, double[] point_2, bool x = true, bool y = true, bool z = true)
            {
                double distance = 0;
                double delta = 0;
                if (x)
                {
                    delta = (point_2[0] - point_1[0]);
                    distance += delta * delta;
                }
                if (y)
                {
                    delta = (point_2[1] - point_1[1]);
                    distance += delta * delta;
                }
                if (z)
                {
                    delta = (point_2[2] - point_1[2]);
                    distance += delta * delta;
                }
                return Math.Sqrt(distance);
            }

            /// <summary>
            /// Získání délek všech 1D rušených macer
            /// </summary>
            /// <param name="i">Číslo macra</param>
            /// <param name="x">Kopmponenta x</param>
            /// <param name="y">Kopmponenta y</param>
            /// <param name="z">Kopmponenta z</param>
            /// <param name="useOrigMesh">Původní netto geometrie?</param>
            /// <param name="lenght_with_ecc">Výstupní vektor širky a výšky obsahuje vliv excentricity?</param>
            /// <param name="tr">Tabulka průřezů souboru</param>
            /// <param name="lenght_with_hinges_ecc">Výstupní vektor bude obsahovat délku kloubů = délku s ohledem na kloubové excentricity</param>
            public double[] GetMacro1dLenghtsXYZ(int i, bool x, bool y, bool z, bool useOrigMesh = true, bool lenght_with_ecc = false, bool lenght_with_hinges_ecc = false, FileTR tr = null)
            {
                Mto.Macro1d macro = mto.GetMacro1d(i);

                // The count includes hinge elements at either end. Those lengths are zeroed below
                // unless hinge lengths are requested.
                int number = macro.lastElem - macro.firstElem + 1;

                double[] lenghts = new double[number];

                for (int n = 0; n < number; n++)
                {
                    double[] delta = null;
                    if (lenght_with_ecc && tr != null)
                    {
                        var invertedEcc = tr.GetEccOf1dElement(macro.firstElem + n);
                        // An offset is applied only when both the start and the end eccentricities
                        // are present. GetMacro1dLenghts instead accepts just one and treats the
                        // missing one as zero.
                        if (invertedEcc.Start != null && invertedEcc.End != null)
                        {
                            // Ecc je vzda normála - vzdáleost od prutu, ot invertujeme
                            delta = Functions.CreateVectorAB(invertedEcc.Start, invertedEcc.End);
                        }                    
                    }
                    lenghts[n] = GetElem1dLenghtXYZ(macro.firstElem + n, x, y, z, useOrigMesh, delta);
                }

                if (!lenght_with_hinges_ecc)
                {
                    if (macro.first0dElem != 0)
                    {
                        // A hinge element counts as zero length, so the sum of the array gives the
                        // member length without hinges.
                        lenghts[0] = 0;
                    }
                    if (macro.last0dElem != 0)
                    {
                        lenghts[number - 1] = 0;
                    }
                }

                return lenghts;
            }

            /// <summary>
            /// Nalezení uzlů 1D elementu
            /// </summary>
            /// <param name="i">Číslo elementu</param>
            public (int First, int Second) GetElem1dNodes(int i)
            {
                return (elem1d.beam[i - 1, 0], elem1d.beam[i - 1, 1]);
            }
            /// <summary>
            /// Nalezení uzlů 1D elementu
            /// </summary>
            /// <param name="i">Číslo elementu</param>
            public List<int> GetElem1dNodesList(int i)
            {
                return new List<int>() { elem1d.beam[i - 1, 0], elem1d.beam[i - 1, 1] };
            }

            /// <summary>
            /// Nalezení uzlů Odmaza 1D
            /// </summary>
            /// <param name="i">Číslo 1D odměza</param>
            /// <param name="withoutHinges">Uzly bez kloubů</param>
            public int[] GetMacro1dNodes(int i, bool withoutHinges = false)
            {
                (int firstElem, int ElemsCount) ElNumbers = mto.GetMacro1dElems(i, withoutHinges);
                int FirstElem = ElNumbers.firstElem;
                int ElemsCount = ElNumbers.ElemsCount;
                // A chain of n elements has n+1 nodes: the start node of the first element, then
                // the end node of each element.
                int[] x = new int[ElemsCount + 1];
                FirstElem--;
                x[0] = elem1d.beam[FirstElem, 0];

                for (int j = 0; j < ElemsCount; j++)
                {
                    x[j + 1] = elem1d.beam[FirstElem + j, 1];
                }
                return x;
            }

            /// <summary>
            /// Vraci seznam uzlu v odmazu 2D
            /// </summary>
            /// <param name="i">Cislo odmazu 2d.</param>         
            public List<int> GetMacro2dNodes_List(int i)
            {
                return GetMacro2dNodes(i).ToList();
            }
            /// <summary>
            /// Vraci seznam uzlu v odmazu 2D
            /// </summary>
            /// <param name="i">Cislo odmazu 2d.</param>         
            public HashSet<int> GetMacro2dNodes(int i)
            {
                Mto.Macro2d macro = mto.GetMacro2d(i);
                int firstElem = macro.firstElem;
                int elementsCount = macro.lastElem - firstElem + 1;
                // The capacity reserves four nodes per element. Shared nodes collapse in the set.
                HashSet<int> x = new HashSet<int>(4 * elementsCount);
                firstElem--;

                for (int j = 0; j < elementsCount; j++)
                {
                    x.Add(elem2d.plane[firstElem + j, 0]);
                    x.Add(elem2d.plane[firstElem + j, 1]);
                    x.Add(elem2d.plane[firstElem + j, 2]);
                    // A fourth node of 0 or less marks a triangle and is left out.
                    if (elem2d.plane[firstElem + j, 3] > 0)
                        x.Add(elem2d.plane[firstElem + j, 3]);
                }
                return x;
            }
            /// <summary>
            /// Vrati uzly 2D elementu
            /// </summary>
            /// <param name="elem_id">Cislo 2D elementu.</param>                     
            public List<int> GetElement2dNodes(int elem_id)
            {
                return elem2d.GetNodes(elem_id);
            }
            /// <summary>
            /// Vrati xyz uzlu elementu
            /// </summary>
            /// <param name="elem_id">Cislo elementu.</param>  
            /// <param name="useOrigMesh">Použít netto geometri</param>  
            public List<double[]> GetElement2dNodesXYZ(int elem_id, bool useOrigMesh = true)
            {
                List<int> elementNodes = elem2d.GetNodes(elem_id);
                List<double[]> nodes = new List<double[]>(elementNodes.Count);

                foreach (int item in elementNodes)
                {
                    nodes.Add(GetNodeCoordinate(item, useOrigMesh));
                }
                return nodes;
            }

            /// <summary>
            /// Returns max opposite distance between elements node in netto geometry.
            /// </summary>
            /// <param name="elem_id">2D element id.</param> 
            public double GetElement2dMaxDist(int elem_id)
            {
                List<int> elementNodes = elem2d.GetNodes(elem_id);
                double max_dist = 0;
                for (int i = 0; i < elementNodes.Count; i++)
                {
                    // j starts at i, so each pair is measured once, including the zero
                    // self-distance. The result is the largest corner-to-corner distance.
                    for (int j = i; j < elementNodes.Count; j++)
                    {
                        var dist = CalcDistance(elementNodes[i], elementNodes[j]);
                        if (dist > max_dist)
                        {
                            max_dist = dist;
                        }
                    }
                }
                return max_dist;
            }

            /// <summary>
            /// Vraci cislo macra k 2D elementu
            /// </summary>
            /// <param name="elem_id">Cislo elementu.</param>                   
            public int GetMacro2dByElement(int elem_id)
            {
                int macroId = 0;
                // Returns the first macro whose element range contains the element, or 0 when none
                // does.
                foreach (var item in mto.macro2d)
                {
                    if (item.Value.firstElem <= elem_id && elem_id <= item.Value.lastElem)
                    {
                        macroId = item.Value.macro;
                        break;
                    }
                }
                return macroId;
            }

            /// <summary>
            /// Najde 2d element na uzlu
            /// </summary>
            /// <param name="node">Cislo uzlu.</param>         
            public List<int> Get2dElementsByNode(int node)
            {
                List<int> elems = new List<int>();

                // Every 2D element is scanned, so the cost grows with the whole mesh.
                for (int i = 1; i < elem2d.count + 1; i++)
                {
                    if (elem2d.GetNodes(i).Contains(node))
                    {
                        if (!elems.Contains(i))
                            elems.Add(i);
                    }
                }
                return elems;
            }
            /// <summary>
            /// Najde 2d elementy, které obsahují zadané uzly, jak ostrě tak do šírky.
            /// </summary>
            /// <param name="macroID">Macro v kterém se hledá.</param>  
            /// <param name="nodes">ID uzlu.</param>         
            public List<int> GetMacro2dElementsContainingNodes(int macroID, HashSet<int> nodes)
            {
                Mto.Macro2d macro = mto.GetMacro2d(macroID);
                int firstElem = macro.firstElem;
                int elementsCount = macro.lastElem - firstElem + 1;
                List<int> elements = new List<int>();

                for (int j = 0; j < elementsCount; j++)
                {
                    // An element matches when at least one of its nodes is in the set.
                    if (elem2d.GetNodes(firstElem + j).FindIndex(x => nodes.Contains(x)) > -1)
                    {
                        elements.Add(firstElem + j);
                    }
                }
                return elements;
            }

            /// <summary>
            /// Vrátí všechny spojnice hran 2D elmentu - bez opakování
            /// </summary>
            /// <param name="macroID">Macro na kterém se totu provádí.</param>                       
            /// <returns>Seznam spojnic uzlů</returns>
            public List<(int, int)> GetMacro2dElementsNodeConections(int macroID)
            {
                Mto.Macro2d macro = mto.GetMacro2d(macroID);
                int firstElem = macro.firstElem;
                int elementsCount = macro.lastElem - firstElem + 1;
                HashSet<(int, int)> conections = new HashSet<(int, int)>();

                for (int j = 0; j < elementsCount; j++)
                {
                    // el is the zero-based row. The check against count does not stop a row equal
                    // to count from being read.
                    int el = firstElem + j - 1;
                    if (el <= elem2d.count)
                    {
                        // When the third and fourth nodes are equal the element is a triangle, so
                        // only its three edges are added. Each edge is stored as (smaller, larger)
                        // so that the set drops edges shared by neighbouring elements.
                        if (elem2d.plane[el, 2] == elem2d.plane[el, 3])
                        {
                            conections.Add((Math.Min(elem2d.plane[el, 0], elem2d.plane[el, 1]), Math.Max(elem2d.plane[el, 0], elem2d.plane[el, 1])));
                            conections.Add((Math.Min(elem2d.plane[el, 1], elem2d.plane[el, 2]), Math.Max(elem2d.plane[el, 1], elem2d.plane[el, 2])));
                            conections.Add((Math.Min(elem2d.plane[el, 0], elem2d.plane[el, 2]), Math.Max(elem2d.plane[el, 0], elem2d.plane[el, 2])));

                        }
                        else
                        {
                            conections.Add((Math.Min(elem2d.plane[el, 0], elem2d.plane[el, 1]), Math.Max(elem2d.plane[el, 0], elem2d.plane[el, 1])));
                            conections.Add((Math.Min(elem2d.plane[el, 1], elem2d.plane[el, 2]), Math.Max(elem2d.plane[el, 1], elem2d.plane[el, 2])));
                            conections.Add((Math.Min(elem2d.plane[el, 2], elem2d.plane[el, 3]), Math.Max(elem2d.plane[el, 2], elem2d.plane[el, 3])));
                            conections.Add((Math.Min(elem2d.plane[el, 0], elem2d.plane[el, 3]), Math.Max(elem2d.plane[el, 0], elem2d.plane[el, 3])));

                        }
                    }
                }
                return conections.ToList();
            }


            /// <summary>
            /// Najde 3d elementy, které obsahują zadané uzly, jak ostrě tak do šírky.
            /// </summary>
            /// <param name="macroID">Macro v kterém se hledá.</param>   
            /// <param name="nodes">ID uzlu.</param> 
            /// <returns>Seznam elementů</returns>
            public List<int> GetMacro3dElementsContainingNodes(int macroID, HashSet<int> nodes)
            {
                Mto.Macro3d macro3d = mto.GetMacro3d(macroID);
                int firstElem = macro3d.firstElem;
                int elementsCount = macro3d.lastElem - firstElem + 1;
                List<int> elements = new List<int>();

                for (int j = 0; j < elementsCount; j++)
                {
                    if (elem3d.GetNodes(firstElem + j).FindIndex(x => nodes.Contains(x)) > -1)
                    {
                        elements.Add(firstElem + j);
                    }
                }
                return elements;
            }

            /// <summary>
            /// Najde v daném macru 1D 1DC prvku 3luby, které obsahují zadané uzly, jak ostrě tak do šírky.
            /// </summary>
            /// <param name="macroID">Macro v kterém se hledá.</param>   
            /// <param name="nodes">ID uzlu.</param> 
            /// <returns>Seznam elementů</returns>
            public List<int> GetMacro1dElementsContainingNodes(int macroID, HashSet<int> nodes)
            {

                Mto.Macro1d macro1d = mto.GetMacro1d(macroID);
                int firstElem = macro1d.firstElem;
                int elementsCount = macro1d.lastElem - firstElem + 1;
                List<int> elements = new List<int>();

                for (int j = 0; j < elementsCount; j++)
                {
                    var checkItem = firstElem + j;

                    // A beam matches when either of its end nodes is in the set.
                    if (nodes.Contains(elem1d.beam[checkItem - 1, 0]) || nodes.Contains(elem1d.beam[checkItem - 1, 1]))
                    {
                        elements.Add(checkItem);
                    }
                }

                return elements;
            }

            /// <summary>
            /// Vrací 3D uzly Odmaza jako list.
            /// </summary>
            /// <param name="i">Cislo 3D odměza</param>
            public List<int> GetMacro3dNodes_List(int i)
            {
                return GetMacro3dNodes(i).ToList();
            }

            /// <summary>
            /// Vrací 3D uzly Odmaza
            /// </summary>
            /// <param name="i">Cislo 3D odměza</param>
            public List<int> GetMacro3dNodes(int i)
            {
                Mto.Macro3d macro = mto.GetMacro3d(i);
                int firstElem = macro.firstElem;
                int elementsCount = macro.lastElem - firstElem + 1;
                // All eight positions are added, so a reduced solid can add the node 0 to the
                // result.
                HashSet<int> x = new HashSet<int>(8 * elementsCount);
                firstElem--;

                for (int j = 0; j < elementsCount; j++)
                {
                    x.Add(elem3d.solid[firstElem + j, 0]);
                    x.Add(elem3d.solid[firstElem + j, 1]);
                    x.Add(elem3d.solid[firstElem + j, 2]);
                    x.Add(elem3d.solid[firstElem + j, 3]);
                    x.Add(elem3d.solid[firstElem + j, 4]);
                    x.Add(elem3d.solid[firstElem + j, 5]);
                    x.Add(elem3d.solid[firstElem + j, 6]);
                    x.Add(elem3d.solid[firstElem + j, 7]);
                }
                return x.ToList();
            }
            /// <summary>
            /// Vrati uzly 3D elementu
            /// </summary>
            /// <param name="elem_id">cislo 3D elementu.</param>    
            public List<int> GetElement3dNodes(int elem_id, bool without_empty_nodes = false)
            {
                List<int> nodes = new List<int>(8);

                nodes.Add(elem3d.solid[elem_id - 1, 0]);
                nodes.Add(elem3d.solid[elem_id - 1, 1]);
                nodes.Add(elem3d.solid[elem_id - 1, 2]);
                nodes.Add(elem3d.solid[elem_id - 1, 3]);

                // When without_empty_nodes is set, positions 4–7 that hold 0 are left out.
                // Positions 0–3 are always included.
                if (!without_empty_nodes || elem3d.solid[elem_id - 1, 4] != 0)
                {
                    nodes.Add(elem3d.solid[elem_id - 1, 4]);
                }
                if (!without_empty_nodes || elem3d.solid[elem_id - 1, 5] != 0)
                {
                    nodes.Add(elem3d.solid[elem_id - 1, 5]);
                }
                if (!without_empty_nodes || elem3d.solid[elem_id - 1, 6] != 0)
                {
                    nodes.Add(elem3d.solid[elem_id - 1, 6]);
                }
                if (!without_empty_nodes || elem3d.solid[elem_id - 1, 7] != 0)
                {
                    nodes.Add(elem3d.solid[elem_id - 1, 7]);
                }

                return nodes;
            }
            /// <summary>
            /// Returns max opposite distance between elements node in netto geometry.
            /// </summary>
            /// <param name="elem_id">3D element id.</param> 
            public double GetElement3dMaxDist(int elem_id)
            {
                List<int> elementNodes = elem3d.GetNodes(elem_id);
                double max_dist = 0;
                for (int i = 0; i < elementNodes.Count; i++)
                {
                    for (int j = i; j < elementNodes.Count; j++)
                    {
                        var dist = CalcDistance(elementNodes[i], elementNodes[j]);
                        if (dist > max_dist)
                        {
                            max_dist = dist;
                        }
                    }
                }
                return max_dist;
            }

            /// <summary>
            /// Vraci seznam délek prutů v odmazu 1d.
            /// </summary>
            /// <param name="i">Cislo odmazu 1d.</param>
            /// <param name="useOrigMesh">Použít netto geometrii</param>
            /// <param name="withoutHinges">Bez započtení kloubových prvků.</param>
            /// <param name="lenght_with_ecc">Výstupní vektor šířky a výšky obsahuje vliv excentricity?</param>
            /// <param name="tr">Tabulka průřezů souboru</param>
            /// <param name="lenght_with_hinges_ecc">Výstupní vektor bude obsahovat délku kloubů = délku s ohledem na kloubové excentricity</param>
            public double[] GetMacro1dLenghts(int i, bool useOrigMesh = true, bool withoutHinges = false, bool lenght_with_ecc = false, bool lenght_with_hinges_ecc = false, FileTR tr = null)
            {
                Mto.Macro1d macro = mto.GetMacro1d(i);
                int FirstElem = macro.firstElem;
                int ElementsCount = macro.lastElem - FirstElem + 1;

                // Dropping a hinge at either end shifts the start and shortens the array, so x[0]
                // is then the first real beam.
                if (withoutHinges)
                {
                    if (macro.first0dElem != 0)
                    {
                        FirstElem++;
                        ElementsCount--;
                    }
                    if (macro.last0dElem != 0)
                    {
                        ElementsCount--;
                    }
                }
                double[] x = new double[ElementsCount];

                for (int j = 0; j < ElementsCount; j++)
                {
                    double[] delta = null;
                    if (lenght_with_ecc && tr != null)
                    {

                        var invertedEcc = tr.GetEccOf1dElement(FirstElem + j);
                        // One eccentricity is enough here. The missing end is taken as the origin
                        // before the vector from start to end is formed.
                        if (invertedEcc.Start != null || invertedEcc.End != null)
                        {
                            // Ecc je vzda normála - vzdáleost od prutu, ot invertujeme
                            invertedEcc.Start ??= new double[3];
                            invertedEcc.End ??= new double[3];

                            delta = Functions.CreateVectorAB(invertedEcc.Start, invertedEcc.End);
                        }                        
                    }
                    
                    x[j] = GetElem1dLenght(FirstElem + j, useOrigMesh, delta);
                }
                // Hinge elements stay in the array but count as zero length, unless hinge lengths
                // were requested.
                if (!withoutHinges && !lenght_with_hinges_ecc)
                {
                    if (macro.first0dElem != 0)
                    {
                        x[0] = 0;
                    }
                    if (macro.last0dElem != 0)
                    {
                        x[ElementsCount - 1] = 0;
                    }
                }
                return x;
            }

            /// <summary>
            /// Vypočte min a Max souřadnici  uzlů.
            /// </summary>
            /// <param name="nodes_id">Uzly (Zadané).</param>
            /// <param name="coordinate_min">Uzel s nejnižši XYZ souřadnici v zadaných uzlech (Výstupní).</param>
            /// <param name="coordinate_max">Uzel s nejvyšši XYZ souřadnici v zadaných uzlech (Výstupní).</param>
            public bool TryGetCoordinateMinMaxNodes(List<int> nodes_id, ref double[] coordinate_min, ref double[] coordinate_max)
            {
                // When no bounds are passed, the first node's coordinates start both bounds. The
                // list must not be empty, because First throws on an empty list.
                coordinate_min ??= GetNodeCoordinate(nodes_id.First());
                coordinate_max ??= GetNodeCoordinate(nodes_id.First());

                foreach (var item in nodes_id)
                {
                    var coordinate = GetNodeCoordinate(item);

                    for (int i = 0; i < coordinate.Length; i++)
                    {
                        // The else-if means a coordinate that lowers the minimum is not tested
                        // against the maximum.
                        if (coordinate[i] <= coordinate_min[i])
                        {
                            coordinate_min[i] = coordinate[i];
                        }
                        else if (coordinate[i] >= coordinate_max[i])
                        {
                            coordinate_max[i] = coordinate[i];
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Vypočte pro slunečnici orientačně velikost paměti RAM potřebnou pro skládání o čísel do matice tuhosti pro výpočet
            /// </summary>
            public long GetSOERequiredRam()
            {
                // This is a rough byte estimate: the per-node entries plus the element item
                // counts, times 80. It returns 0 when there are no nodes.
                long total_res = 0;
                if (xyz != null)
                {
                    int items = 0;
                    int[] resultData = new int[xyz.count + 1];
                    for (int i = 0; i < xyz.count; i++)
                    {
                        // Index i starts at 0, but node numbers are used directly as indices
                        // below, so the node's own entry lands in the slot one below it.
                        resultData[i] += 1; // XYZ
                    }
                    if (elem1d != null)
                    {
                        for (int i = 0; i < elem1d.count; i++)
                        {
                            resultData[elem1d.beam[i, 0]]++;
                            resultData[elem1d.beam[i, 1]]++;
                            items++; // 1D
                        }
                    }
                    if (elem2d != null)
                    {
                        for (int i = 0; i < elem2d.count; i++)
                        {
                            resultData[elem2d.plane[i, 0]]++;
                            resultData[elem2d.plane[i, 1]]++;
                            resultData[elem2d.plane[i, 2]]++;
                            items += 3; // 2D
                            // The fourth node is counted only when it differs from the third, and
                            // that adds 4 more items.
                            if (elem2d.plane[i, 2] != elem2d.plane[i, 3])
                            {
                                resultData[elem2d.plane[i, 3]]++;
                                items += 4; // 2D rozšíření
                            }
                        }
                    }
                    if (elem3d != null)
                    {
                        for (int i = 0; i < elem3d.count; i++)
                        {
                            var uzel = 0;
                            for (int vsg = 0; vsg < 8; vsg++)
                            {
                                // A repeated node marks the end of a reduced solid's node list.
                                // Items grow as 1+2+…, so a full solid adds 36.
                                if (uzel == elem3d.solid[i, vsg]) break; //redukovaná 3D
                                uzel = elem3d.solid[i, vsg];
                                resultData[uzel]++;
                                items += vsg + 1; //3D
                            }
                        }
                    }
                    if (elem0d != null)
                    {
                        foreach (var item in elem0d.elements_0d_member)
                        {
                            resultData[item.Value.from]++;
                            resultData[item.Value.to]++;
                        }
                        foreach (var item in elem0d.elements_0d_surface)
                        {
                            resultData[item.Value.from]++;
                            resultData[item.Value.to]++;
                        }
                        foreach (var item in elem0d.elements_0d_solid)
                        {
                            resultData[item.Value.from]++;
                            resultData[item.Value.to]++;
                        }
                        foreach (var item in elem0d.elements_0d_solid_contactr)
                        {
                            resultData[item.Value.from]++;
                            resultData[item.Value.to]++;
                        }
                    }
                    total_res = resultData.Sum() + items;
                    // Each counted entry is charged 80 bytes.
                    total_res *= 80;
                }
                return total_res;
            }

            /// <summary>
            /// Vrací hodnotu středu těla < far tez podle FEM_3DBODY >, pomocí jeho uzlů a objem tělesa.
            /// </summary>
            /// <param name="elem_id">elementy tělesa</param>
            /// <param name="Tez">vypočítaná hodnota středu tělesa</param>
            /// <param name="Objem">vypočítaný objem tělesa</param>
            /// <param name="useOrigMesh">Použít netto geometrii</param>
            public bool TryGetElem3dCenterAndVolume(int elem_id, out double[] Tez, out double Objem, bool useOrigMesh = true)
            {
                return FileLX.SolidLoad.SolidLoadBase.TryGetObjematezisteTelesa(elem_id, this, out Tez, out Objem, useOrigMesh);
            }

            /// <summary>
            /// Vrací true pokud je množina zadaných elementů ovinuta v kladném směru okolo své osy. (poměřuje to, když je element v XY rovině)
            /// </summary>
            /// <param name="mesh">Síť</param>
            /// <param name="linesIds">Čísla prutů tvořících polygon</param>
            public static bool IsClockwiseInPlane(VelkaData.Mesh mesh, List<int> linesIds)
            {
                // The sign of the oriented area gives the direction of winding. Only a positive
                // area returns true.
                return OrientedAreaFromPolygon(mesh, linesIds) > 0;
            }

            /// <summary>
            /// Vrací true pokud je množina zadaných elementů ovinuta v kladném směru okolo své osy. (poměřuje to, když je element v XY rovině)
            /// </summary>
            /// <param name="mesh">Síť</param>
            /// <param name="nodesIds">Čísla uzlů tvořících polygon</param>
            public static bool IsClockwiseInPlaneByNodes(VelkaData.Mesh mesh, List<int> nodesIds)
            {
                return OrientedAreaFromPolygonNodes(mesh, nodesIds) > 0;
            }
        }
    }
}
