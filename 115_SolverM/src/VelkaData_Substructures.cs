/*
 * Reads three kinds of record: substructure definitions listing condensed and retained members,
 * surfaces and solids; the reference from an analysis to its substructures; and the container
 * holding both. It also condenses the stiffness of each substructure. TryCreateSubstructure reads
 * the full stiffness matrix once. For each substructure it then sorts the mesh nodes into inner
 * and boundary nodes, copies their part into a dense matrix, eliminates the inner degrees of
 * freedom, and writes the reduced matrix into a folder named by the substructure id. A
 * substructure that fails is skipped, and the loop goes on with the next one.
 */
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [System.Serializable]
        public class Substructure
        {
            #region Properties
            public int id { get; private set; }

            /// <summary>
            /// Each list starts empty and is replaced only when the record has the matching
            /// condensed or retained block.
            /// </summary>
            public System.Collections.Generic.List<int> c_member { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> c_surface { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> c_solid { get; private set; } = new System.Collections.Generic.List<int>();

            public System.Collections.Generic.List<int> r_member { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> r_surface { get; private set; } = new System.Collections.Generic.List<int>();
            public System.Collections.Generic.List<int> r_solid { get; private set; } = new System.Collections.Generic.List<int>();
            #endregion

            public Substructure(substructure_generation s)
            {
                this.id = (int)VelkaData.ConvertUint(s.id);

                if (s.retained != null)
                {
                    this.r_member = VelkaData.ConvertUintArrayToList(s.retained.members);
                    this.r_surface = VelkaData.ConvertUintArrayToList(s.retained.surfaces);
                    this.r_solid = VelkaData.ConvertUintArrayToList(s.retained.solids);
                }

                if (s.condensed != null)
                {
                    this.c_member = VelkaData.ConvertUintArrayToList(s.condensed.members);
                    this.c_surface = VelkaData.ConvertUintArrayToList(s.condensed.surfaces);
                    this.c_solid = VelkaData.ConvertUintArrayToList(s.condensed.solids);
                }                                                                  
            }

            /// <summary>
            /// The static condensation of each substructure ("Schur jed") after its analysis has written the stiffness
            /// matrix <c>name.EEX_K0</c> (WRITEMAT = MKL, ONLY) in the working folder: the degrees of freedom of the
            /// nodes of its condensed members, surfaces and solids that lie on no retained or other macro are
            /// eliminated, and K_bb - K_bi K_ii^-1 K_ib on the remaining (boundary) nodes is written to
            /// <c>id/name.ELIM</c>, the folder that the analyses depending on the substructure copy it from.
            /// EEX_K0: Int32 dof, MTYPE (2: upper triangle of a symmetric matrix, 11: every entry), N, NNZ, then the
            /// one-based IA[N + 1], JA[NNZ] and the values A[NNZ] (Double); row (node - 1) * dof + k + 1 for the
            /// k-th degree of freedom of a node. ELIM: Int32 count and the boundary nodes, then the reduced matrix in
            /// the same layout (upper triangle), its rows in the order of those nodes.
            /// False when the matrix is missing or the condensed part is not supported (singular).
            /// </summary>
            public static bool TryCreateSubstructure(System.Collections.Generic.List<Substructure> substructures, Mesh mesh, string workingFolder, string name)
            {
                // The input file name is the analysis name plus the K_org extension, while the
                // output uses K_red.
                string path = System.IO.Path.Combine(workingFolder, name + "." + SolverMc.Manager.Files.Substructure.K_org);
                // A null list, a mesh without its mto tables or a missing file returns false
                // before any output is written.
                if (substructures == null || mesh?.mto == null || !System.IO.File.Exists(path))
                    return false;

                int dof, mtype, n;
                int[] ia, ja;
                double[] a;
                // The matrix is read once and shared by all substructures; each substructure
                // copies out only its own rows and columns.
                using (var br = new System.IO.BinaryReader(System.IO.File.OpenRead(path)))
                {
                    dof = br.ReadInt32();
                    mtype = br.ReadInt32();
                    n = br.ReadInt32();
                    int nnz = br.ReadInt32();
                    ia = new int[n + 1];
                    ja = new int[nnz];
                    a = new double[nnz];
                    for (int i = 0; i <= n; i++) ia[i] = br.ReadInt32();
                    for (int i = 0; i < nnz; i++) ja[i] = br.ReadInt32();
                    for (int i = 0; i < nnz; i++) a[i] = br.ReadDouble();
                }

                // Stays true only if every substructure is condensed. A failure does not stop the
                // loop, so the other substructures still get their files.
                bool ok = true;
                foreach (Substructure s in substructures)
                {
                    System.Collections.Generic.HashSet<int> condensed = new(), kept = new();
                    // Every macro of the mesh is visited. Its nodes go to condensed when the
                    // substructure lists it as condensed, and to kept otherwise, so a node shared
                    // by a condensed and a non-condensed macro lands in both sets. Example: member
                    // 1 is condensed with nodes {5, 7, 9}, and member 2 is not condensed with
                    // nodes {7, 8}. This gives condensed {5, 7, 9} and kept {7, 8}.
                    foreach (var m in mesh.mto.macro1d.Keys)
                        (s.c_member.Contains(m) ? condensed : kept).UnionWith(mesh.GetMacro1dNodes(m));
                    foreach (var m in mesh.mto.macro2d.Keys)
                        (s.c_surface.Contains(m) ? condensed : kept).UnionWith(mesh.GetMacro2dNodes(m));
                    foreach (var m in mesh.mto.macro3d.Keys)
                        (s.c_solid.Contains(m) ? condensed : kept).UnionWith(mesh.GetMacro3dNodes(m));
                    // Retained ids missing from the mesh are skipped. A macro listed both as
                    // condensed and as retained thus has all its nodes on the boundary.
                    foreach (var m in s.r_member.Where(mesh.mto.macro1d.ContainsKey)) kept.UnionWith(mesh.GetMacro1dNodes(m));
                    foreach (var m in s.r_surface.Where(mesh.mto.macro2d.ContainsKey)) kept.UnionWith(mesh.GetMacro2dNodes(m));
                    foreach (var m in s.r_solid.Where(mesh.mto.macro3d.ContainsKey)) kept.UnionWith(mesh.GetMacro3dNodes(m));
                    // Node 0 is dropped because (node - 1) * dof would be negative for it, so no
                    // matrix row could fill its slots.
                    condensed.Remove(0);

                    // The boundary nodes come last, so that eliminating the inner ones leaves the reduced matrix behind them.
                    System.Collections.Generic.List<int> boundary = condensed.Where(kept.Contains).OrderBy(x => x).ToList();
                    // Continuing the example gives inner nodes [5, 9] followed by boundary node
                    // [7]; node 8 is kept but not condensed, so it is left out. With dof = 6, this
                    // gives inner = 12 and size = 18.
                    System.Collections.Generic.List<int> nodes = condensed.Where(x => !kept.Contains(x)).OrderBy(x => x).Concat(boundary).ToList();
                    int inner = (nodes.Count - boundary.Count) * dof, size = nodes.Count * dof;
                    // Maps the zero-based row of the full matrix to the row of the dense copy. For
                    // example, node 7 with k = 0 gives full row 36 and local row 12.
                    var position = new System.Collections.Generic.Dictionary<int, int>();
                    for (int i = 0; i < nodes.Count; i++)
                        for (int k = 0; k < dof; k++)
                            position[(nodes[i] - 1) * dof + k] = i * dof + k;

                    double[,] k2 = new double[size, size];
                    // Rows and columns outside the substructure are skipped. IA and JA are
                    // one-based, hence the - 1. For any MTYPE other than 11, only the upper
                    // triangle is stored, so each entry is mirrored to fill the lower half.
                    for (int row = 0; row < n; row++)
                    {
                        if (!position.TryGetValue(row, out int r)) continue;
                        for (int p = ia[row] - 1; p < ia[row + 1] - 1; p++)
                        {
                            if (!position.TryGetValue(ja[p] - 1, out int c)) continue;
                            k2[r, c] = a[p];
                            if (mtype != 11) k2[c, r] = a[p];
                        }
                    }

                    // Gauss elimination of the inner degrees of freedom; one that nothing stiffens (a zero row) is left out.
                    bool supported = true;
                    // Only the first inner columns serve as pivots, but each step updates every
                    // row below, the boundary rows included. When the loop ends, the trailing m2 ×
                    // m2 block holds the reduced matrix.
                    for (int p = 0; p < inner && supported; p++)
                    {
                        double largest = 0;
                        // The scale is taken from the pivot row, from its diagonal onward.
                        for (int j = p; j < size; j++) largest = Math.Max(largest, Math.Abs(k2[p, j]));
                        if (largest == 0) continue;
                        // A relative pivot test: with a largest entry of 1e6, a diagonal of
                        // magnitude 1e-6 or less marks the substructure as not supported.
                        if (Math.Abs(k2[p, p]) <= 1e-12 * largest) { supported = false; break; }
                        // Entries below the pivot in column p are not zeroed, because later steps
                        // read only the columns to the right of their own pivot.
                        for (int i = p + 1; i < size; i++)
                        {
                            double f = k2[i, p] / k2[p, p];
                            if (f == 0) continue;
                            for (int j = p + 1; j < size; j++) k2[i, j] -= f * k2[p, j];
                        }
                    }
                    // No file is written for an unsupported substructure.
                    if (!supported)
                    {
                        ok = false;
                        continue;
                    }

                    int m2 = size - inner;
                    var rows = new int[m2 + 1];
                    var cols = new System.Collections.Generic.List<int>();
                    var values = new System.Collections.Generic.List<double>();
                    // Builds a one-based CSR of the whole upper triangle of the trailing block,
                    // zeros included, so NNZ = m2(m2 + 1)/2. For m2 = 6, that is 21 entries with
                    // rows = [1, 7, 12, 16, 19, 21, 22].
                    rows[0] = 1;
                    for (int i = 0; i < m2; i++)
                    {
                        for (int j = i; j < m2; j++)
                        {
                            cols.Add(j + 1);
                            values.Add(k2[inner + i, inner + j]);
                        }
                        rows[i + 1] = cols.Count + 1;
                    }

                    // CreateDirectory does nothing when the folder already exists, and File.Create
                    // overwrites an earlier file. The writer is disposed at the end of each
                    // iteration.
                    string folder = System.IO.Path.Combine(workingFolder, s.id.ToString());
                    System.IO.Directory.CreateDirectory(folder);
                    using var bw = new System.IO.BinaryWriter(System.IO.File.Create(System.IO.Path.Combine(folder, name + "." + SolverMc.Manager.Files.Substructure.K_red)));
                    bw.Write(boundary.Count);
                    boundary.ForEach(bw.Write);
                    bw.Write(dof);
                    bw.Write(2);
                    bw.Write(m2);
                    bw.Write(cols.Count);
                    foreach (int x in rows) bw.Write(x);
                    cols.ForEach(bw.Write);
                    values.ForEach(bw.Write);
                }
                return ok;
            }
        }

        [System.Serializable]
        public class SubstructureReference
        {
            #region Properties
            public int analysis_ref { get; private set; }
            public System.Collections.Generic.List<int> substructure_ids { get; private set; } = new System.Collections.Generic.List<int>();
            #endregion
            /// <summary>
            /// substructure_ids stays an empty list when the record has none.
            /// </summary>
            public SubstructureReference(substructure_reference r)
            {
                this.analysis_ref = (int)VelkaData.ConvertUint(r.analysis_ref);

                if (r.substructure_ids != null)
                {
                    this.substructure_ids = VelkaData.ConvertUintArrayToList(r.substructure_ids);
                }
            }
        }

        [System.Serializable]
        public class Substructures
        {

            #region Properties
            public System.Collections.Generic.List<Substructure> substructure { get; private set; }
            public SubstructureReference reference { get; private set; }

            /// <summary>
            /// Not set by the constructor, so it starts at 0 until it is assigned from outside.
            /// </summary>
            public int analysis_ref { get; set; }
            #endregion

            /// <summary>
            /// substructure stays null, not empty, when generation is null or empty, and reference
            /// stays null when no reference is given.
            /// </summary>
            public Substructures(substructure_generation[] generation, substructure_reference reference)
            {
                if (generation != null && generation.Length > 0)
                {
                    this.substructure = new System.Collections.Generic.List<Substructure>();

                    foreach (var item in generation)
                    {
                        this.substructure.Add(new Substructure(item));
                    }
                }

                if (reference != null)
                {
                    this.reference = new SubstructureReference(reference);
                }
            }
        }
    }
}
