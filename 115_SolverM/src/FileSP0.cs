/*
 * Holds soil stiffness triples (C1, C2x, C2y). elem_stiffness_soil is keyed by element id and
 * filled by CalculatePasternakC. stiffness_soil is a plain list read from an SP0 file, in file
 * order. Each record is three 4-byte floats, widened to double on read.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SolverM
{
    public class FileSP0
    {
        // Soil input for plain

        public Dictionary<int, Data> elem_stiffness_soil { get; private set; } = new Dictionary<int, Data>();

        public List<Data> stiffness_soil { get; private set; } = new List<Data>();
        public class Data
        {
            public double C1 { get; private set; }
            public double C2x { get; private set; }
            public double C2y { get; private set; }

            public Data() { }
            public Data(double C1, double C2x, double C2y)
            {
                this.C1 = C1;
                this.C2x = C2x;
                this.C2y = C2y;
            }

            public Data(byte[] array, int start_index = 0)
            {
                C1 = BitConverter.ToSingle(array, start_index); start_index += sizeof(float);
                C2x = BitConverter.ToSingle(array, start_index); start_index += sizeof(float);
                C2y = BitConverter.ToSingle(array, start_index); start_index += sizeof(float);
            }

            public static void Write(BinaryWriter br)
            {
            }

            /// <summary>
            /// The file has no count header: it yields as many 12-byte records as fit, and trailing
            /// bytes are ignored, so 30 bytes give 2 records. A missing file throws.
            /// </summary>
            public static bool TryRead(string WorkingFolder, string folder_file, out FileSP0 data)
            {
                bool ok = true;

                string file = Path.Combine(WorkingFolder, folder_file);

                if (File.Exists(file))
                {
                    data = new FileSP0();
                    byte[] all_data = SolverMc.Functions.ReadBinaryFile(file);

                    int length = 12;
                    for (int i = 0; i < all_data.Length / length; i++)
                    {
                        data.stiffness_soil.Add(new Data(all_data, i * length));
                    }
                }
                else { throw new Exception("Do not exist file SP0!"); }

                return ok;
            }
        }
    }
}
