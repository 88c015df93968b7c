namespace SolverM
{
    public partial class FileTR
    {
        public partial class INTN
        {
            /// <summary>Who placed an interpolation node on an element: this program (sm), the external mesh integration data (GINX), or a sphere region.</summary>
            public enum e_creator { sm, external, sphere_regions }

            /// <summary>A member while its integrated nodes are gathered.</summary>
            internal sealed class IntegratingMember
            {
                public VelkaData.Member mem;

                /// <summary>Another member lying on one of the lines integrated into this member's line.</summary>
                internal bool LiesOnIntegratedLine(VelkaData.Member other)
                    => other.line != null && mem.line.integrated_lines_independent.Contains(other.line.id);
            }

            /// <summary>The elements of a surface while its integrated nodes are gathered.</summary>
            internal sealed class SurfaceElements
            {
                public List<int> elems;

                /// <summary>A node already placed on one of these elements.</summary>
                internal bool IsOnElements(KeyValuePair<(int, int), (int, double, double, double, e_creator, double[])> entry) => elems.Contains(entry.Value.Item1);
            }

            internal sealed class EntryNode
            {
                public static readonly EntryNode Instance = new EntryNode();
                public static Func<KeyValuePair<(int, int), (int, double, double, double, e_creator, double[])>, int> Selector;

                /// <summary>The node of an entry.</summary>
                internal int GetNode(KeyValuePair<(int, int), (int, double, double, double, e_creator, double[])> entry) => entry.Key.Item1;
            }
        }
    }
}
