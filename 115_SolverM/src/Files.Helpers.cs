using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SolverM
{
    public partial class FilePNL_INB
    {
        /// <summary>The writer of the material records: the stream writer, the offsets of the records by material, and the width of a material name.</summary>
        internal struct MaterialRecordWriter
        {
            public BinaryWriter sw;
            public List<(int, long)> material_id_offset;
            public int length_of_character_material;
            public int length_of_character_section;
        }

        /// <summary>The file the material records go to.</summary>
        internal struct MaterialRecordFile
        {
            public Stream stream;
        }

        /// <summary>A relaxation diagram of the file: the count, then the pairs of doubles; index moves past it.</summary>
        private static List<(double stress, double loss_of_stress)> ReadRelaxationDiagram(byte[] data, ref int index)
        {
            int n = System.BitConverter.ToInt32(data, index);
            index += 4;
            var diagram = new List<(double, double)>(n);
            for (int i = 0; i < n; i++, index += 16)
                diagram.Add((System.BitConverter.ToDouble(data, index), System.BitConverter.ToDouble(data, index + 8)));
            return diagram;
        }

        /// <summary>Writes the text as ASCII bytes, with no length prefix.</summary>
        private static void WriteAscii(BinaryWriter sw, string text) => sw.Write(Encoding.ASCII.GetBytes(text));
    }

    public partial class FilPXDS
    {
        public partial class Elements_1D
        {
            /// <summary>The member macro and the eccentricity tables its parts are added to.</summary>
            internal struct MacroEccentricities
            {
                public VelkaData.Mesh.Mto.Macro1d elem;
                public Dictionary<Eccentricity, int> element_1D_eccentricity;
                public Dictionary<int, int> element_1D_eccentricity_type_id;
            }
        }
    }

    public partial class FileLX
    {
        public partial class MemberLoad
        {
            /// <summary>The materials the temperature loads of members take their coefficients from.</summary>
            internal struct MaterialContext
            {
                public VelkaData.Materials materials;
            }

            /// <summary>
            /// The material of a member part and the distances of its section's edge fibres that take a temperature
            /// difference: d and w across z (top, bottom), ex and ey across y; half the section's temperature load
            /// height and width where the section gives no fibres.
            /// </summary>
            internal static void GetPartMaterialSection(VelkaData.MemberSection start_section, VelkaData.MemberSection end_section,
                out VelkaData.Material material, out double d, out double w, out double ex, out double ey, ref MaterialContext context)
            {
                var section = start_section ?? end_section;
                material = section == null ? null : VelkaData.Material.TakeMaterial(section, context.materials);
                var st = section as VelkaData.Section_stiffness ?? (section as VelkaData.Section_geometry)?.section_stiffness;
                double F(double fibre, double size) => double.IsNaN(fibre) ? size / 2 : fibre;
                d = st == null ? 0 : F(st.T_z_m, st.TempLoadHeight);
                w = st == null ? 0 : F(st.T_z_b, st.TempLoadHeight);
                ex = st == null ? 0 : F(st.T_y_m, st.TempLoadWidth);
                ey = st == null ? 0 : F(st.T_y_b, st.TempLoadWidth);
            }
        }
    }

    /// <summary>Orders int arrays element by element, a shorter array first when one is the other's start.</summary>
    public class IntArrayComparer : IComparer<int[]>
    {
        public int Compare(int[] x, int[] y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
            for (int i = 0; i < x.Length && i < y.Length; i++)
                if (x[i] != y[i]) return x[i].CompareTo(y[i]);
            return x.Length.CompareTo(y.Length);
        }
    }

    /// <summary>The result files of the FE engine, by the kind of analysis that wrote them.</summary>
    public partial class FilePXW
    {
        /// <summary>The analysis kinds by the engine's type number (the femBaseType of the analysis info).</summary>
        public enum CalculationalType
        {
            staticalLinear = 1,
            staticalNonLinear = 3,
            staticalBuckling = 8,
            timeHistory = 11,
            arcLen = 16,
        }
    }
}
