/*
 * Looks up a spectral acceleration for one analysis and reads two binary result layouts.
 * FindAccelerationSpectrum reads the analysis frequencies and turns either a mode's frequency or a
 * given period into the spectrum's x axis (period or frequency). It caps the period at T_max, then
 * interpolates linearly between spectrum nodes, appending a trace line to log_data at each step.
 * The nested readers walk a byte array with a running offset. A count header is followed by
 * fixed-size records whose constructors advance the shared offset through ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverMi;
using SolverMc;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    [Serializable]
    public class ELF
    {
        /// <summary>
        /// mode_shape is a 1-based index into the frequencies read for analyses_id and takes
        /// priority over T_input. The out T receives the period actually used, after any cap.
        /// </summary>
        public static double FindAccelerationSpectrum(List<string> log_data, string folder, string name, int analyses_id,
            (Function, SpectralAnalysis.e_spectrumType) Spectrum, out double T, int? mode_shape = null, double? T_input = null, double? T_max = null)
        {
            double Sa = 0;
            T = 0;
            log_data.Add(analyses_id.ToString() + "   analyses_id " + Environment.NewLine);
            log_data.Add(Spectrum.ToString() + "   Spectrum " + Environment.NewLine);
            log_data.Add(T.ToString() + "   T " + Environment.NewLine);
            if (mode_shape.HasValue)
            {
                log_data.Add(mode_shape.ToString() + "   mode_shape " + Environment.NewLine);
            }
            if (T_input.HasValue)
            {
                log_data.Add(T_input.ToString() + "   T_input " + Environment.NewLine);
            }
            List<double> freqs;
            FemBase.ReadFrequencies(folder, name, analyses_id, out freqs);
            double value_find;
            for (int i = 0; i < freqs.Count; i++)
            {
                log_data.Add(freqs[i].ToString() + "   freq: " + i.ToString() + Environment.NewLine);
            }
            value_find = 0;
            switch (Spectrum.Item2)
            {
                case SpectralAnalysis.e_spectrumType.Period:
                    if (mode_shape.HasValue)
                    {
                        // Period is the inverse of the mode's frequency: mode_shape 1 with
                        // freqs[0] = 2 gives 0.5.
                        value_find = 1 / freqs[(int)mode_shape - 1];
                    }
                    else if (T_input.HasValue)
                    {
                        value_find = (double)T_input;
                    }
                    else
                    {
                        // Reached when neither mode_shape nor T_input is supplied.
                        throw new Exception("Wrong data for funcion FindAccelerationSpectrum");
                    }
                    // A null T_max makes this lifted comparison false, so no cap applies; with
                    // T_max 4 and a computed period of 5 the value becomes 4.
                    if (T_max < value_find)
                    {
                        value_find = (double)T_max;
                    }
                    T = value_find;
                    break;
                case SpectralAnalysis.e_spectrumType.Frequency:
                    if (mode_shape.HasValue)
                    {
                        value_find = freqs[(int)mode_shape - 1];
                    }
                    else if (T_input.HasValue)
                    {
                        // The given period is inverted to sit on the frequency axis.
                        value_find = 1 / (double)T_input;
                    }
                    else
                    {
                        throw new Exception("Wrong data for funcion FindAccelerationSpectrum");
                    }
                    // The cap is applied in period terms and the frequency is recomputed from it.
                    // T_input 5 with T_max 4 ends with T = 4 and value_find = 0.25.
                    T = 1 / value_find;
                    if (T_max < T)
                    {
                        T = (double)T_max;
                        value_find = 1 / T;
                    }
                    break;
            }
            log_data.Add(value_find.ToString() + "   value_find " + Environment.NewLine);
            log_data.Add(T.ToString() + "   T " + Environment.NewLine);
            //check if value from spectrum
            if (Spectrum.Item1.nodes.First().x > value_find || Spectrum.Item1.nodes.Last().x < value_find)
            {
                // The first and last nodes serve as the range bounds, so nodes are taken to be in
                // ascending x order. A value equal to either bound passes.
                throw new Exception("The searched frequency/period :" + value_find.ToString() + "is out of range response_spectrum_diagram.");
            }
            //find value
            for (int i = 0; i < Spectrum.Item1.nodes.Count - 1; i++)
            {
                // An exact hit on a node x takes that node's y without interpolating.
                if (value_find == Spectrum.Item1.nodes[i].x)
                {
                    Sa = Spectrum.Item1.nodes[i].y;
                }
                else if (value_find == Spectrum.Item1.nodes[i + 1].x)
                {
                    Sa = Spectrum.Item1.nodes[i + 1].y;
                }
                else if (Spectrum.Item1.nodes[i].x < value_find && value_find < Spectrum.Item1.nodes[i + 1].x)
                {
                    // The relative position of value_find between the two neighbouring x values is
                    // computed and then used to blend their y values. The loop stops after the
                    // first bracketing segment.
                    double distance = Functions.LinearInterpolationRelativ(Spectrum.Item1.nodes[i].x, Spectrum.Item1.nodes[i + 1].x,
                        value_find);
                    Sa = Functions.LinearInterpolation(Spectrum.Item1.nodes[i].y, Spectrum.Item1.nodes[i + 1].y, distance);
                    log_data.Add(distance.ToString() + "   distance " + Environment.NewLine);
                    log_data.Add(Sa.ToString() + "   ven " + Environment.NewLine);
                    break;
                }
            }
            // If the spectrum has a single node, the loop body never runs and 0 is returned.
            return Sa;
        }
        public class FileHRE
        {
            public int node_red_n { get; private set; }
            public int node_org_n { get; private set; }
            public List<int> h_index { get; private set; } = new List<int>();
            public List<double> value_h { get; private set; } = new List<double>();

            public FileHRE()
            {

            }
            /// <summary>
            /// Layout: node_red_n and node_org_n as leading ints, then 24 bytes per original node
            /// for h_index, then 288 bytes per original node for value_h. Both block sizes scale
            /// with node_org_n only. The result is always true, and hre is created before any byte
            /// is read.
            /// </summary>
            public static bool TryRead(string folder_file, out FileHRE hre)
            {
                bool isOK = true;
                hre = new FileHRE();

                Byte[] data_bin = Functions.ReadBinaryFile(folder_file);
                int start_index = 0;
                hre.node_red_n = BitConverter.ToInt32(data_bin, start_index); start_index = start_index + 4;
                hre.node_org_n = BitConverter.ToInt32(data_bin, start_index); start_index = start_index + 4;
                // Skip/Take copies only the h_index block, so the converter sees just that slice.
                hre.h_index = Functions.ConvertByteToListInt(data_bin.Skip(start_index).Take(24 * hre.node_org_n).ToArray());
                start_index = start_index + 24 * hre.node_org_n;
                hre.value_h = Functions.ConvertByteToArrayDouble(data_bin.Skip(start_index).Take(288 * hre.node_org_n).ToArray()).ToList();
                start_index = start_index + 288 * hre.node_org_n;
                return isOK;
            }
        }
        public class FileReductionsMass
        {
            public int node_red_n { get; private set; }
            public int eigen_red_n { get; private set; }
            public List<ReductionMass> reduction_mass { get; private set; } = new List<ReductionMass>();
            public List<List<ReductionEigenVector>> eigen_vector { get; private set; } = new List<List<ReductionEigenVector>>();
            public FileReductionsMass()
            {

            }
            /// <summary>
            /// Layout: a node count, that many mass records, an eigen count, then eigen_red_n
            /// groups of node_red_n vector records. The groups are stored mode by mode, so
            /// eigen_vector[i][j] is mode i at reduced node j. The result is always true.
            /// </summary>
            public static bool TryRead(string folder_file, out FileReductionsMass red)
            {
                bool isOK = true;
                red = new FileReductionsMass();

                Byte[] data_bin = Functions.ReadBinaryFile(folder_file);
                int start_index = 0;
                red.node_red_n = BitConverter.ToInt32(data_bin, start_index); start_index = start_index + 4;
                for (int i = 0; i < red.node_red_n; i++)
                {
                    // Each record constructor moves start_index past its own 124 bytes (4 + 24 +
                    // 24 + 72), so the next record and the eigen count are read from the right
                    // offset.
                    red.reduction_mass.Add(new ReductionMass(data_bin, ref start_index));
                }
                red.eigen_red_n = BitConverter.ToInt32(data_bin, start_index); start_index = start_index + 4;
                for (int i = 0; i < red.eigen_red_n; i++)
                {
                    red.eigen_vector.Add(new List<ReductionEigenVector>());
                    for (int j = 0; j < red.node_red_n; j++)
                    {
                        // Order matters: vectors must be read in the same nested order they were
                        // written, because the offset is purely sequential.
                        red.eigen_vector[i].Add(new ReductionEigenVector(data_bin, ref start_index));
                    }
                }
                return isOK;
            }
        }
        public class ReductionMass
        {
            public int id { get; private set; }
            public double[] mass { get; private set; } = new double[3];
            public double[] coordinate { get; private set; } = new double[3];
            public double[] I { get; private set; } = new double[9];
            public ReductionMass()
            {

            }
            /// <summary>
            /// Record: an int id, then three double blocks of 24, 24 and 72 bytes, matching the
            /// default array lengths 3, 3 and 9 at eight bytes each. start_index is left pointing
            /// just after the record.
            /// </summary>
            public ReductionMass(byte[] data_bin, ref int start_index)
            {
                id = BitConverter.ToInt32(data_bin, start_index); start_index = start_index + 4;
                mass = Functions.ConvertByteToArrayDouble(data_bin.Skip(start_index).Take(24).ToArray());
                start_index = start_index + 24;
                coordinate = Functions.ConvertByteToArrayDouble(data_bin.Skip(start_index).Take(24).ToArray());
                start_index = start_index + 24;
                I = Functions.ConvertByteToArrayDouble(data_bin.Skip(start_index).Take(72).ToArray());
                start_index = start_index + 72;
            }
        }
        public class ReductionEigenVector
        {
            public int node_id { get; private set; }
            public double[] vector { get; private set; } = new double[6];
            public ReductionEigenVector()
            {

            }
            /// <summary>
            /// Record: an int node_id and a 48-byte block, matching the six-element default of
            /// vector. start_index advances by 52 in total.
            /// </summary>
            public ReductionEigenVector(byte[] data_bin, ref int start_index)
            {
                node_id = BitConverter.ToInt32(data_bin, start_index); start_index = start_index + 4;
                vector = Functions.ConvertByteToArrayDouble(data_bin.Skip(start_index).Take(48).ToArray());
                start_index = start_index + 48;
            }
        }
    }
}
