using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    public partial class FileLX
    {
        /// <summary>The kinds of member load (load_type of a member load record).</summary>
        public static class MemberType
        {
            public const int eMember = 0;
            public const int eTemperature = 1;
        }

        /// <summary>
        /// The shrinkage strains of 1D and 2D elements: records of three ints (the element, the layer or part, and
        /// the time step) and the id of the initial strain material, at the table's TAB offset, POC of them.
        /// </summary>
        public static class Shrinkage
        {
            public static void WriteLoad(BinaryWriter br, ref int[] header_array, int tab, int poc, Dictionary<(int, int, int), (int, VelkaData.Material_initial_strain)> load)
            {
                if (load == null || load.Count == 0) return;
                header_array[tab] = (int)br.BaseStream.Position;
                header_array[poc] = load.Count;
                foreach (var item in load)
                {
                    br.Write(item.Key.Item1);
                    br.Write(item.Key.Item2);
                    br.Write(item.Key.Item3);
                    br.Write(item.Value.Item1);
                }
            }
        }

        /// <summary>
        /// The nodes a pushover analysis reports at (the ZX_AN_REF block): the count, then the node ids.
        /// </summary>
        public static class PushOverLoad
        {
            [Serializable]
            public class PushOverLoadBase
            {
                public List<int> nodes { get; private set; } = new();

                public PushOverLoadBase() { }

                public PushOverLoadBase(byte[] array, int adress)
                {
                    int n = BitConverter.ToInt32(array, adress);
                    for (int i = 0; i < n; i++)
                        nodes.Add(BitConverter.ToInt32(array, adress + 4 + 4 * i));
                }

                public static void WritePushOverLoad(BinaryWriter br, ref int[] header_array, int slot, PushOverLoadBase load)
                {
                    if (load == null || load.nodes.Count == 0) return;
                    header_array[slot] = (int)br.BaseStream.Position;
                    br.Write(load.nodes.Count);
                    load.nodes.ForEach(br.Write);
                }

                /// <summary>The nodes of both, each once.</summary>
                public static void CombinatePushOverLoad(PushOverLoadBase input, FileLX result, int[] header_array, int[] result_header_array)
                {
                    if (input == null) return;
                    result.push_over ??= new PushOverLoadBase();
                    foreach (int node in input.nodes)
                        if (!result.push_over.nodes.Contains(node)) result.push_over.nodes.Add(node);
                }
            }
        }

        public partial class LXFunction
        {
            /// <summary>Whether the point (x, y) is the point (px, py) within the tolerance in both coordinates.</summary>
            public static bool CoordinateOnInerval(double tolerance, double x, double y, double px, double py)
                => Math.Abs(x - px) <= tolerance && Math.Abs(y - py) <= tolerance;
        }
    }
}
