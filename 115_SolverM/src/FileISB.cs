/*
 * Builds, writes and reads a binary soil-probe file made of a 64-int header followed by data
 * blocks, with each block's byte offset and count stored back into that header. TryCreate gathers
 * probes in one of two ways. For surface groups it tests points against region boundary polygons
 * and takes values from per-region min-curvature data or from a single soil sample; for solid
 * groups it uses precomputed soil columns. Both paths collect materials under 1-based indices that
 * every probe layer refers to. TryWrite reserves the header space, streams each block, and then
 * seeks back to write the filled header; TryRead walks the same header slots to rebuild a FileISB.
 * Static helpers compute vertical-stress influence factors for rectangular and point loads.
 */
using CLI;
using Newtonsoft.Json.Linq;
using SolverMc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Numerics;
using System.Resources;
using static SolverM.VelkaData;
using static SolverM.VelkaData.Geotechnical_models;
using static SolverM.FileISB.Data_in_point;
using static SolverM.FileISB.Settings;
using static SolverM.FileISB.Material_data;
using static SolverM.FileISB.Header;
using static SolverMc.Functions;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public class FileISB
    {
        #region Const

        /// <summary>
        /// Largest layer count of any probe. The creation paths raise it as probes are added, and
        /// it is stored in header slot SIX_MAXVRSTEV.
        /// </summary>
        public int max_layer_count { get; private set; }

        /// <summary>
        /// Each block writer fills its offset and count slots in this array by ref while it writes,
        /// so TryWrite must pass this same array to every writer before writing it at offset 0.
        /// </summary>
        public int[] header_array = new int[Header.number_int_header];
        /// <summary>
        /// Materials in file order. A layer's CMat value is meant as its 1-based position in this
        /// list.
        /// </summary>
        public List<Material_data> material { get; private set; } = new List<Material_data>();
        /// <summary>
        /// In the surface path, maps each distinct material to its 1-based index while probes are
        /// built. Its comparer treats nearly equal property sets as one material.
        /// </summary>
        public Dictionary<Material_data, int> material_data { get; private set; } = new Dictionary<Material_data, int>(new Material_data.Material_dataComparer());
        /// <summary>
        /// 1, 2, 3, 4, ... Solid
        /// 11, 12, 13, 14, ... Surface
        /// Negative into block for invidual points
        /// </summary>
        public Dictionary<int, Data_in_point> sondy_teziste { get; private set; } = new Dictionary<int, Data_in_point>();
        /// <summary>
        /// 1000 NODE
        /// Negative into block for invidual points
        /// </summary>
        public Dictionary<int, Data_in_point> sondy_invidual_point { get; private set; } = new Dictionary<int, Data_in_point>();
        /// <summary>
        /// Outside block
        /// </summary>
        public Dictionary<int, Data_in_point> sondy_obdel { get; private set; } = new Dictionary<int, Data_in_point>();
        /// <summary>
        /// Written to header slot SIX_P_DEF_D_TYP only when not None. TryRead casts that slot
        /// straight back, so an untouched slot reads as 0, which is None.
        /// </summary>
        public e_type pasternak_deformation_type { get; private set; } = 0;
        /// <summary>
        /// The surface path replaces this with the caller's settings; the solid path keeps this
        /// default instance.
        /// </summary>
        public Settings setting { get; private set; } = new Settings();
        /// <summary>
        /// Edge-support generation flags, written as their own two-int block.
        /// </summary>
        public Setting_data setting_data { get; private set; } = new Setting_data();
        /// <summary>
        /// A null or empty list means no node-selection block is written, and TryRead leaves this
        /// null when the stored count is 0.
        /// </summary>
        public List<int> node_id_manual_selection { get; private set; } = null;
        /// <summary>
        /// Follows the same rule as the node selection, using the SUP_LINE header slots.
        /// </summary>
        public List<int> line_id_manual_selection { get; private set; } = null;
        /// <summary>
        /// Key is a 2D macro id; the value is the subsoil type of the macro's first element, or 0
        /// when none is found.
        /// </summary>
        public Dictionary<int, int> macro_2D_subsoil_type { get; private set; } = new Dictionary<int, int>();
        /// <summary>
        /// Maps element id to deformation depth. The writer stores each entry as an 8-byte record
        /// (int key, float value), and only when the dictionary is non-empty.
        /// </summary>
        public Dictionary<int, double> deformation_depth { get; private set; } = new Dictionary<int, double>();

        #endregion

        /// <summary>
        /// Replaces macro_2D_subsoil_type with the table whose byte offset and count sit at the two
        /// given header slots. It hands number * 4 bytes from that offset to
        /// Functions.ConvertByteToDictionaryInt. An offset of 0 means the block was never written,
        /// and the current dictionary is kept.
        /// </summary>
        public void ReadDictionary_key_type_id(int[] header_array, byte[] array, int pozition_table, int pozition_number)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();

            int start = header_array[pozition_table];
            int number = header_array[pozition_number];

            if (start > 0)
            {
                macro_2D_subsoil_type = Functions.ConvertByteToDictionaryInt(array.Skip(start).Take(number * 4).ToArray());
            }
        }
        /// <summary>
        /// Iteration and spring-stiffness settings, stored as a fixed 44-byte block of eleven
        /// 4-byte values. The block's start offset goes to header slot SIX_SET.
        /// </summary>
        public class Settings
        {
            /// <summary>
            /// Stored as its underlying int. The default 0 of the code property matches none of
            /// these values. DIN changes how Material_data.Write stores Edef for plane-strain wall
            /// models.
            /// </summary>
            public enum soilin_code
            {
                CSN = 1,
                EC = 2,
                DIN = 3//new for german
            }
            #region Const
            public int maximum_number_iteration { get; private set; } = 10;
            public double precision_test_value { get; private set; } = 0.1;
            public double max_contact_stress { get; private set; } = 10000000;
            /// <summary>
            /// NaN means each material keeps its own MSouc when materials are written. The binary
            /// block below does not carry this value, so a Settings read from a file keeps NaN.
            /// </summary>
            public double structural_strength_coefficient { get; private set; } = double.NaN;
            public double c1_x { get; private set; } = 10000000;
            public double c1_y { get; private set; } = 1000000;
            public double c1_z { get; private set; } = 1000000;
            public double c2_x { get; private set; } = 5000000;
            public double c2_y { get; private set; } = 5000000;
            public double soil_rigid_factor { get; private set; } = 100;
            #endregion
            public bool axis_z_downward { get; private set; } = false;
            public soilin_code code { get; private set; } = 0;
            public bool generate_edge_nodes_springs { get; private set; } = false;
            public bool generate_edge_lines_springs { get; private set; } = true;
            public Settings() { }
            /// <summary>
            /// Here structural_strength_coefficient defaults to 0, not NaN. Because only NaN keeps
            /// per-material values on write, a 0 is written as MSouc for every material.
            /// </summary>
            public Settings(bool axis_z_downward, int maximum_number_iteration, soilin_code code, double precision_test_value, double max_contact_stress,
                double c1_x, double c1_y, double c1_z, double c2_x, double c2_y, double soil_rigid_factor, double structural_strength_coefficient = 0)
            {
                this.axis_z_downward = axis_z_downward;
                this.maximum_number_iteration = maximum_number_iteration;
                this.code = code;
                this.structural_strength_coefficient = structural_strength_coefficient;
                this.precision_test_value = precision_test_value;
                this.max_contact_stress = max_contact_stress;
                this.c1_x = c1_x;
                this.c1_y = c1_y;
                this.c1_z = c1_z;
                this.c2_x = c2_x;
                this.c2_y = c2_y;
                this.soil_rigid_factor = soil_rigid_factor;
            }
            /// <summary>
            /// Reads the fields in the exact order Write emits them, 4 bytes each. The bool uses
            /// only the first byte of its 4-byte slot, which is 1 or 0 for the little-endian int
            /// that Write stores. Doubles are rebuilt from floats, so they carry only single
            /// precision.
            /// </summary>
            public Settings(byte[] array, int block_start_adress)
            {
                int s = block_start_adress;
                axis_z_downward = BitConverter.ToBoolean(array, s);
                s += 4;
                maximum_number_iteration = BitConverter.ToInt32(array, s);
                s += 4;
                code = (soilin_code)BitConverter.ToInt32(array, s);
                s += 4;
                precision_test_value = BitConverter.ToSingle(array, s);
                s += 4;
                max_contact_stress = BitConverter.ToSingle(array, s);
                s += 4;
                c1_x = BitConverter.ToSingle(array, s);
                s += 4;
                c1_y = BitConverter.ToSingle(array, s);
                s += 4;
                c1_z = BitConverter.ToSingle(array, s);
                s += 4;
                c2_x = BitConverter.ToSingle(array, s);
                s += 4;
                c2_y = BitConverter.ToSingle(array, s);
                s += 4;
                soil_rigid_factor = BitConverter.ToSingle(array, s);
                s += 4;
            }
            public static void Write(BinaryWriter br, ref int[] header_array, Settings data)
            {
                // The position is captured before writing so the header receives the block's first
                // byte.
                long pozice = br.BaseStream.Position;
                // Boolean.GetHashCode gives 1 for true and 0 for false, and an enum's hash code is
                // its underlying int, so both are written as 4-byte ints.
                br.Write(data.axis_z_downward.GetHashCode());
                br.Write(data.maximum_number_iteration);
                br.Write(data.code.GetHashCode());
                // Doubles are narrowed to float. The default max_contact_stress of 10000000
                // survives exactly, but values needing more than float precision lose digits.
                br.Write((float)data.precision_test_value);
                br.Write((float)data.max_contact_stress);
                br.Write((float)data.c1_x);
                br.Write((float)data.c1_y);
                br.Write((float)data.c1_z);
                br.Write((float)data.c2_x);
                br.Write((float)data.c2_y);
                br.Write((float)data.soil_rigid_factor);

                // checked throws OverflowException if the stream position has grown beyond int
                // range.
                header_array[(int)FileISB.Header.e_ix.SIX_SET] = checked((int)pozice);
            }

            /// <summary>
            /// Replaces the whole setting object. The caller passes the offset read from header
            /// slot SIX_SET.
            /// </summary>
            public static void Read(ref FileISB fileISB, byte[] array, int block_start_adress)
            {
                fileISB.setting = new Settings(array, block_start_adress);
            }


        }
        /// <summary>
        /// Two edge-support generation flags stored as two 4-byte ints. The block's offset goes to
        /// SIX_SET_TAB and its count to SIX_SET_POC.
        /// </summary>
        public class Setting_data
        {
            #region Const
            /// <summary>
            /// The count written to SIX_SET_POC; it matches the two ints that Write emits.
            /// </summary>
            int number_data { get; set; } = 2;
            #endregion

            public bool generate_edge_node_sup { get; private set; } = false;
            public bool generate_edge_line_sup { get; private set; } = true;
            public Setting_data() { }
            public Setting_data(bool generate_edge_node_sup, bool generate_edge_line_sup)
            {
                this.generate_edge_node_sup = generate_edge_node_sup;
                this.generate_edge_line_sup = generate_edge_line_sup;
            }

            /// <summary>
            /// Convert.ToBoolean turns any non-zero int into true, so only 0 reads as false.
            /// </summary>
            public Setting_data(byte[] array, int start = 0)
            {
                int f = start;
                generate_edge_node_sup = Convert.ToBoolean(BitConverter.ToInt32(array, f));
                f += 4;
                generate_edge_line_sup = Convert.ToBoolean(BitConverter.ToInt32(array, f));
                f += 4;
            }

            public static void Write(BinaryWriter br, ref int[] header_array, Setting_data data)
            {
                long pozice = br.BaseStream.Position;
                // Each flag is written as 1 or 0 through Boolean.GetHashCode.
                br.Write(data.generate_edge_node_sup.GetHashCode());
                br.Write(data.generate_edge_line_sup.GetHashCode());
                
                header_array[(int)FileISB.Header.e_ix.SIX_SET_TAB] = checked((int)pozice);
                header_array[(int)FileISB.Header.e_ix.SIX_SET_POC] = data.number_data;
            }

            /// <summary>
            /// Only the offset from SIX_SET_TAB is used; the stored count is not consulted.
            /// </summary>
            public static void Read(ref FileISB fileISB, byte[] array, int block_start_adress)
            {
                fileISB.setting_data = new Setting_data(array, block_start_adress);
            }
        }

        /// <summary>
        /// Corner influence factor for vertical stress at depth z under a corner of a uniformly
        /// loaded b by l rectangle. The variable PI holds 2π, and z must be non-zero. Example with
        /// b = l = z = 1: R_1 = √3, atan(1/√3) = 0.5236, and (l·b·z/R_1)·(1/2 + 1/2) = 0.5774.
        /// Their sum, 1.1010, divided by 2π gives about 0.1752.
        /// </summary>
        public static double SigmaCoefIGeo5In(double b, double l, double z)
        {
            double PI = 2 * Math.PI;
            double z_2 = Math.Pow(z, 2);
            double R_1 = Math.Sqrt(Math.Pow(l, 2) + Math.Pow(b, 2) + z_2);

            return (1 / PI) * (Math.Atan(b * l / (z * R_1)) + ((l * b * z) / R_1) * (1 / (Math.Pow(l, 2) + z_2) + 1 / (Math.Pow(b, 2) + z_2)));
        }
        /// <summary>
        /// Combines the four offsets x_1, x_2, y_1 and y_2 with depth z. R_1..R_4 are the
        /// three-dimensional distances for each x/y pairing, and r_1..r_4 are distances in the x–z
        /// or y–z plane. The four arctangent terms enter with signs +, −, −, + by pairing. PI again
        /// holds 2π. z, y_1 and y_2 appear as divisors.
        /// </summary>
        public static double SigmaCoefIGeo5Out(double x_1, double x_2, double y_1, double y_2, double z)
        {
            double PI = 2 * Math.PI;
            double z_2 = (z * z);
            double z_3 = (z * z * z);
            double R_1 = Math.Sqrt(x_1 * x_1 + y_1 * y_1 + z_2);
            double R_2 = Math.Sqrt(x_2 * x_2 + y_2 * y_2 + z_2);
            double R_3 = Math.Sqrt(x_2 * x_2 + y_1 * y_1 + z_2);
            double R_4 = Math.Sqrt(x_1 * x_1 + y_2 * y_2 + z_2);
            double r_1 = Math.Sqrt(x_1 * x_1 + z_2);
            double r_2 = Math.Sqrt(y_1 * y_1 + z_2);
            double r_3 = Math.Sqrt(x_2 * x_2 + z_2);
            double r_4 = Math.Sqrt(y_2 * y_2 + z_2);

            return (1 / PI) * ((x_2 * z * R_2) / (y_2 * Math.Pow(r_3, 2)) + ((x_2 * z_3) / (y_2 * Math.Pow(r_4, 2) * R_2)) -
                               (x_2 * z * R_3) / (y_1 * Math.Pow(r_3, 2)) + ((x_2 * z_3) / (y_1 * Math.Pow(r_2, 2) * R_3)) -
                               (x_1 * z * R_4) / (y_2 * Math.Pow(r_1, 2)) + ((x_2 * z_3) / (y_2 * Math.Pow(r_4, 2) * R_4)) +
                               (x_1 * z * R_2) / (y_1 * Math.Pow(r_1, 2)) - ((x_1 * z_3) / (y_1 * Math.Pow(r_4, 2) * R_1)) +
                               Math.Atan((x_2 * y_2) / (z * R_2)) - Math.Atan((x_2 * y_1) / (z * R_3)) - Math.Atan((x_1 * y_2) / (z * R_4)) + Math.Atan((x_1 * y_1) / (z * R_1)));
        }
        public static double SigmaCoefI_R(double[] coordinate_F, double[] coordinate_teziste, double b_f, double l_f, double b_t, double l_t, double z)
        {
            double coefI = 0;

            double[] pom = CreateVectorAB(coordinate_F, coordinate_teziste);
            for (int i = 0; i < pom.Length; i++) { pom[i] = Math.Abs(pom[i]); }


            if (pom.Sum() > 0)
            {
                if (pom[0] < pom[1])
                {
                    double tem = pom[1];
                    pom[1] = pom[0];
                    pom[0] = tem;
                }
            }
            else
            {
                coefI *= 4;
            }
            return coefI;
        }

        /// <summary>
        /// Gives the same corner factor as SigmaCoefIGeo5In, written with ksi² = z² + l² and neta²
        /// = z² + b². For b = l = z = 1 it also gives about 0.1752, and swapping b and l leaves the
        /// result unchanged.
        /// </summary>
        public static double SigmaCoefI_R(double b, double l, double z)
        {

            double z_2 = System.Math.Pow(z, 2);
            double ksi = System.Math.Sqrt(z_2 + System.Math.Pow(l, 2));
            double neta = System.Math.Sqrt(z_2 + System.Math.Pow(b, 2));
            double R = System.Math.Sqrt(z_2 + System.Math.Pow(l, 2) + System.Math.Pow(b, 2));

            double I_cislo = (1 / 2.0 / System.Math.PI) * (System.Math.Atan((b * l) / (z * R))
                                                          + (b * l * z) / R *
                                                          (1.0 / ksi / ksi +
                                                           1.0 / neta / neta));

            return I_cislo;
        }
        public static double SigmaCoefI_M(double x_1, double x_2, double y_1, double y_2, double z)
        {

            return 0;
        }

        #region  Boussinesq vzorec výpočtu deformace
        /// <summary>
        /// Boussinesq vertical influence factor 3/(2π)/(1+(r/z)²)^2.5. At r = 0
        /// it gives 3/(2π)·… with r forced to 0.001 to avoid the singular point. z must not be 0.
        /// </summary>
        public static double SigmaCoefI_Boussinesq(double x, double y, double z)
        {
            // Example with x = 1, y = 0 and z = 1: r/z = 1 and (1 + 1)^2.5 ≈ 5.657, so the factor
            // is 0.4775 / 5.657 ≈ 0.0844. Directly below the load it is about 0.4775.
            double r = System.Math.Sqrt(x * x + y * y);
            if (r == 0) r = 0.001;
            return 3 / System.Math.PI / 2 / System.Math.Pow(1 + r / z * r / z, 2.5);
        }
        #endregion
        #region MKP

        /// <summary>
        /// For each 2D macro in the mesh, looks up the subsoil id of the macro's first element and
        /// then that subsoil's type. If either lookup fails, the macro gets 0. Only the first
        /// element is checked, so every element of a macro is given that one type. Keys come from
        /// the mesh dictionary, so Add never meets a duplicate.
        /// </summary>
        public static Dictionary<int, int> Fill_macro_2D_subsoil_type(VelkaData.Mesh mesh, FilPXDS filePXDS)
        {
            Dictionary<int, int> result = new Dictionary<int, int>();

            foreach (KeyValuePair<int, VelkaData.Mesh.Mto.Macro2d> item in mesh.mto.macro2d)
            {
                int firstElem = item.Value.firstElem;

                // Both lookups must succeed; a subsoil id with no matching subsoil entry also
                // falls back to 0.
                if (filePXDS.element_2D.subsoil_type_id.TryGetValue(firstElem, out var subsoil_id) &&
                    filePXDS.element_2D.subsoil.TryGetValue(subsoil_id, out var subsoil))
                {
                    result.Add(item.Key, subsoil.subsoil_type);
                }
                else { result.Add(item.Key, 0); }
            }

            return result;
        }
        /// <summary>
        /// Adds or replaces one probe when point teziste lies inside polygone_node; points outside
        /// change nothing. An existing entry with the same key is removed first, so a later region
        /// that also contains the point wins. teziste[2] is overwritten with the terrain height,
        /// which Data_in_point then uses as the top of the layer stack.
        /// </summary>
        public static void AddDataIfInRegion(CMinCurvatureW min_curvature, SurfaceGroup.SoilRegion oblast, VelkaData.Materials materials, bool globalAxisDown, 
            List<double[]> polygone_node, double[] teziste, FileISB filedata, int pocet_vrstev_v_regionu,
            List<int> sample, Dictionary<int, SurfaceGroup.SoilSample> soil_samples,
            Dictionary<(int, int, SurfaceGroup.SoilDataValueType), double> min_data, Dictionary<(int, int, SurfaceGroup.SoilDataValueType), (int, bool, List<double>)> table_data, int data_id, 
            Dictionary<int, Data_in_point> sondy)
        {
            if (IsPointInsidePolygon(polygone_node, teziste, true))
            {
                if (sondy.ContainsKey(data_id)) { sondy.Remove(data_id); }

                // Water starts at a sentinel of 9999 with z pointing down or −9999 with z pointing
                // up. GetDataFor overwrites it for every layer, so the value from the last layer
                // is kept.
                double Z1Vody = 9999;
                if (!globalAxisDown) { Z1Vody = -9999; }

                double[] result = null;

                // Fetches values at the point's x and y from the region's min-curvature data into
                // result. GetDataFor indexes this array by table-entry position.
                FemBase.MinCurvatureGetValues(min_curvature, pocet_vrstev_v_regionu, teziste[0], teziste[1], out result);
                List<double> lenght_layer = new();
                List<int> material_ix = new();

                // Layers run up to oblast.number_layer_max, so every probe in a region gets the
                // same number of layers.
                for (int k = 0; k < oblast.number_layer_max; k++)
                {
                    GetDataFor(materials, material_ix, lenght_layer, k, result, ref Z1Vody, teziste, filedata.material_data, oblast.id, oblast.sample_id, soil_samples, table_data, min_data);
                }

                // The rigid-bottom setting is stored through its hash code as the probe's Skala
                // int.
                sondy.Add(data_id, new Data_in_point(data_id, teziste, Z1Vody, oblast.bottom_layer_rigid.GetHashCode(), material_ix, lenght_layer, globalAxisDown));
                if (filedata.max_layer_count < material_ix.Count) { filedata.max_layer_count = material_ix.Count; }
            }
        }



        /// <summary>
        /// Appends layer k's thickness and material index for one probe, and sets water and
        /// teziste[2]. With exactly one sample id, it copies layer k, terrain and water from that
        /// sample. Otherwise it reads result through table_data, which maps (region, layer, value
        /// type) to a position. Each property is clamped from below by its min_data entry: an
        /// interpolated E_modul of 8000 with a minimum of 10000 yields 10000. A missing minimum
        /// reads as 0.
        /// </summary>
        public static void GetDataFor(VelkaData.Materials materials, List<int> material_ix, List<double> lenght_layer, int k, double[] result, ref double water,
            double[] teziste, Dictionary<FileISB.Material_data, int> material_data, int oblast_id, List<int> sample, Dictionary<int, SurfaceGroup.SoilSample> soil_samples,
            Dictionary<(int, int, SurfaceGroup.SoilDataValueType), (int, bool, List<double>)> table_data, Dictionary<(int, int, SurfaceGroup.SoilDataValueType), double> min_data)
        {
            double height = 0;
            FileISB.Material_data material1 = null;

            // table_data stores 1-based positions, hence the −1. A missing key yields the default
            // tuple with Item1 0, so the index becomes −1, which the result array rejects with an
            // exception.
            int dataaa(int layer_ix, SurfaceGroup.SoilDataValueType type)
            {
                table_data.TryGetValue((oblast_id, layer_ix, type), out var x);
                return x.Item1 - 1;
            }
            double min_value_data(int layer_ix, SurfaceGroup.SoilDataValueType type)
            {
                min_data.TryGetValue((oblast_id, layer_ix, type), out var x);
                return x;
            }

            // A sample list of any other length, including an empty one, falls through to the
            // table path.
            if (sample.Count == 1)
            {
                if (soil_samples.TryGetValue(sample.First(), out var sample1))
                {
                    lenght_layer.Add(sample1.layer[k].thickness);
                    height = sample1.terrain_z;
                    water = sample1.water_z;
                    teziste[2] = height;
                    material1 = FileISB.Material_data.CreateMaterial(materials.GetMaterialById(sample1.layer[k].material_id));
                }
                else { throw new Exception("Not found sample id: " + sample.First() + "!"); }

            }
            else
            {
                lenght_layer.Add(result[dataaa(k, SurfaceGroup.SoilDataValueType.thickness)]);
                // Terrain and water are read for every layer and overwrite the same outputs, so
                // the last layer's values are kept.
                height = result[dataaa(k, SurfaceGroup.SoilDataValueType.teren)];
                water = result[dataaa(k, SurfaceGroup.SoilDataValueType.WaterHeight)];
                teziste[2] = height;

                var E_modul = result[dataaa(k, SurfaceGroup.SoilDataValueType.E_modul)];
                var E_modul_m = min_value_data(k, SurfaceGroup.SoilDataValueType.E_modul);

                var Mi = result[dataaa(k, SurfaceGroup.SoilDataValueType.Mi)];
                var Mi_m = min_value_data(k, SurfaceGroup.SoilDataValueType.Mi);

                var Gamma = result[dataaa(k, SurfaceGroup.SoilDataValueType.Gamma)];
                var Gamma_m = min_value_data(k, SurfaceGroup.SoilDataValueType.Gamma);

                var StructulStrenght = result[dataaa(k, SurfaceGroup.SoilDataValueType.StructulStrenght)];
                var StructulStrenght_m = min_value_data(k, SurfaceGroup.SoilDataValueType.StructulStrenght);

                var GammaSat = result[dataaa(k, SurfaceGroup.SoilDataValueType.GammaSat)];
                var GammaSat_m = min_value_data(k, SurfaceGroup.SoilDataValueType.GammaSat);

                material1 = new Material_data(
                        E_modul > E_modul_m ? E_modul : E_modul_m, 
                        Mi > Mi_m ? Mi : Mi_m, 
                        Gamma > Gamma_m ? Gamma : Gamma_m, 
                        StructulStrenght > StructulStrenght_m ? StructulStrenght : StructulStrenght_m, 
                        GammaSat > GammaSat_m ? GammaSat : GammaSat_m);
            }

            // The tolerant comparer finds an existing equivalent material. A new one gets index
            // Count + 1, so indices run 1, 2, 3 in order of first appearance.
            if (!material_data.TryGetValue(material1, out var material2nd))
            {
                material2nd = material_data.Count + 1;
                material_data.Add(material1, material2nd);
            }
            material_ix.Add(material2nd);

        }
        #endregion


        /// <summary>
        /// Serializes filedata into an in-memory file named after the task with the .ISB extension
        /// and adds it to input. The first 256 bytes are reserved. Each block writer appends its
        /// data and records its start offset and count in header_array, and finally the header is
        /// written over the reserved space. The returned flag is always true.
        /// </summary>
        public static bool TryWrite(FileISB filedata, HeaderFile header, MinorTask.TaskInfo taskInfo, FilesMy input, int ix)
        {
            bool exist = true;

            if (true)
            {
                string name = taskInfo.name + ".ISB";
                CommonFunctions.TryFileBackupInDebugString(name, taskInfo.set, "999");

                using (MemoryStream mStream = new MemoryStream())
                {
                    BinaryWriter br = new BinaryWriter(mStream);
                    // Reserves 64 × 4 = 256 bytes for the header, so block offsets are absolute
                    // file positions.
                    br.Seek(filedata.header_array.Length * Header.value_size, SeekOrigin.Begin);
                    FileISB.Material_data.Write(br, ref filedata.header_array, filedata.material, header.model, filedata.setting.structural_strength_coefficient, filedata.setting.code);
                    FileISB.Data_in_point.Write(br, ref filedata.header_array, filedata);
                    FilPXDS.WriteData.DictKeyValue(br, ref filedata.header_array, filedata.macro_2D_subsoil_type, Header.e_ix.SIX_MACRO_TAB.GetHashCode(), Header.e_ix.SIX_MACRO_POC.GetHashCode());


                    if (filedata.deformation_depth != null && filedata.deformation_depth.Count > 0)
                    {
                        // Each entry is an int key followed by a float value, 8 bytes in all,
                        // matching the read loop in TryRead.
                        long start = br.BaseStream.Position;
                        int number = filedata.deformation_depth.Count;
                        int t = Header.e_ix.SIX_P_DEF_D_TAB.GetHashCode();
                        int p = Header.e_ix.SIX_P_DEF_D_POC.GetHashCode();
                        foreach (var item in filedata.deformation_depth)
                        {
                            br.Write(item.Key);
                            br.Write((float)item.Value);
                        }
                        filedata.header_array[t] = checked((int)start);
                        filedata.header_array[p] = number;
                    }

                    // With None the slot keeps its earlier value, which is 0 for a FileISB built
                    // by TryCreate.
                    if (filedata.pasternak_deformation_type != e_type.None)
                    {
                        filedata.header_array[Header.e_ix.SIX_P_DEF_D_TYP.GetHashCode()] = (int)filedata.pasternak_deformation_type;
                    }

                    // Both settings blocks are written unconditionally, so their header offsets
                    // are always set.
                    FileISB.Setting_data.Write(br, ref filedata.header_array, filedata.setting_data);
                    FileISB.Settings.Write(br, ref filedata.header_array, filedata.setting);

                    if (filedata.node_id_manual_selection != null && filedata.node_id_manual_selection.Count > 0)
                    {
                        //polygone supports
                        long start = br.BaseStream.Position;
                        int number = filedata.node_id_manual_selection.Count;
                        Functions.Write(br, filedata.node_id_manual_selection);
                        filedata.header_array[Header.e_ix.SIX_SUP_NODE_TAB.GetHashCode()] = checked((int)start);
                        filedata.header_array[Header.e_ix.SIX_SUP_NODE_POC.GetHashCode()] = number;
                    }

                    if (filedata.line_id_manual_selection != null && filedata.line_id_manual_selection.Count > 0)
                    {
                        //polygone supports
                        long start = br.BaseStream.Position;
                        int number = filedata.line_id_manual_selection.Count;
                        Functions.Write(br, filedata.line_id_manual_selection);
                        filedata.header_array[Header.e_ix.SIX_SUP_LINE_TAB.GetHashCode()] = checked((int)start);
                        filedata.header_array[Header.e_ix.SIX_SUP_LINE_POC.GetHashCode()] = number;
                    }

                    // The header goes last because block offsets are known only after every block
                    // has been written.
                    br.Seek(0, SeekOrigin.Begin);
                    for (int i = 0; i < Header.number_int_header; i++)
                    {
                        br.Write(filedata.header_array[i]);
                    }
                    br.Flush();

                    // ToArray copies the whole stream, including the header just written at
                    // position 0.
                    input.AddFile(new FilesMy.File(name, mStream.ToArray()));
                }
            }
            return exist;
        }

        /// <summary>
        /// Reads the whole file and decodes its first 256 bytes as 64 ints. Blocks are read only
        /// when header slot 0 is at least 572; otherwise read keeps its defaults and the method
        /// still returns true. Blocks are found solely through header offsets and counts, so their
        /// order in the file does not matter here.
        /// </summary>
        public static bool TryRead(string folder_file, out FileISB read)
        {
            bool exist = true;
            read = new FileISB();

            byte[] array = Functions.ReadBinaryFile(folder_file, FileShare.ReadWrite);
            int number = 0;
            read.header_array = Functions.ConvertByteToArrayInt(array.Take(Header.number_int_header * Header.value_size).ToArray());

            if (read.header_array[0] >= 572)
            {
                read.max_layer_count = read.header_array[(int)Header.e_ix.SIX_MAXVRSTEV];

                FileISB.Material_data.Read(ref read, array, read.header_array[(int)Header.e_ix.SIX_MAT_TAB],
                    read.header_array[(int)Header.e_ix.SIX_MAT_BYTE], read.header_array[(int)Header.e_ix.SIX_MAT_POC]);

                FileISB.Data_in_point.Read(ref read, array, read.header_array[(int)Header.e_ix.SIX_NBOD_TAB],
                    read.header_array[(int)Header.e_ix.SIX_POCNE], read.header_array[(int)Header.e_ix.SIX_POCIN], read.header_array[(int)Header.e_ix.SIX_POCNC]);

                // An offset of 0 in SIX_MACRO_TAB leaves the empty default dictionary.
                read.ReadDictionary_key_type_id(read.header_array, array, (int)Header.e_ix.SIX_MACRO_TAB, (int)Header.e_ix.SIX_MACRO_POC);

                // Entries mirror the writer: a 4-byte int key, then a float value widened to
                // double. A repeated key would make Add throw.
                int number_depth = read.header_array[(int)Header.e_ix.SIX_P_DEF_D_POC];
                if (number_depth > 0)
                {
                    int start = read.header_array[(int)Header.e_ix.SIX_P_DEF_D_TAB];
                    for (int i = 0; i < number_depth; i++)
                    {
                        int key = BitConverter.ToInt32(array, start);
                        start += 4;
                        double value = BitConverter.ToSingle(array, start);
                        start += 4;
                        read.deformation_depth.Add(key, value);
                    }
                }

                // Cast with no range check, so a stored value outside 0–2 becomes an unnamed
                // e_type.
                read.pasternak_deformation_type = (e_type)read.header_array[(int)Header.e_ix.SIX_P_DEF_D_TYP];

                // Both settings blocks are read from their stored offsets without checking a
                // count.
                FileISB.Setting_data.Read(ref read, array, read.header_array[(int)Header.e_ix.SIX_SET_TAB]);
                FileISB.Settings.Read(ref read, array, read.header_array[(int)Header.e_ix.SIX_SET]);

                number = read.header_array[(int)Header.e_ix.SIX_SUP_NODE_POC];
                if (number > 0)
                {
                    int start = read.header_array[(int)Header.e_ix.SIX_SUP_NODE_TAB];
                    // Each selected id takes 4 bytes, so count × 4 bytes are read from the offset.
                    read.node_id_manual_selection = Functions.ConvertByteToListInt(array.Skip(start).Take(4 * number).ToArray());
                }

                number = read.header_array[(int)Header.e_ix.SIX_SUP_LINE_POC];
                if (number > 0)
                {
                    int start = read.header_array[(int)Header.e_ix.SIX_SUP_LINE_TAB];
                    read.line_id_manual_selection = Functions.ConvertByteToListInt(array.Skip(start).Take(4 * number).ToArray());
                }
            }

            return exist;
        }

        /// <summary>
        /// Surface-group path. First it builds a bounding box over all support-surface nodes of the
        /// listed masses and lays a regular grid over it; the grid's cell centroids become extra
        /// probes. Then, for each mass and geological region, it builds the boundary polygon of
        /// each region surface from the region mesh. Probes are added for every support-element
        /// centroid, region result node and grid centroid that lies inside. If any support element
        /// ends up outside every region, it throws. The returned flag stays false; the result is in
        /// filedata.
        /// </summary>
        public static bool TryCreate(string RootWorkingFolder, int massiveID, List<int> surfaceMassive, Dictionary<int, GeotechnicalMasive> geotechnical_masive, string name, VelkaData.Mesh mesh, VelkaData.Materials materials, SurfaceGroup masivee, bool globalAxisDown, FilPXDS filePXDS, 
            GeotechnicalPasternakSettings.calc_C_type? paster_type_calc,
            bool generate_edge_nodes_springs, bool generate_edge_lines_springs,
            HeaderFile header, Settings geo_setting, out FileISB filedata)
        {
            bool exist = false;
            filedata = new FileISB();

            //generate Volume for 2D
            List<double[]> polygone_node = new List<double[]>();

            double[] poz_min = null;
            double[] poz_max = null;
            double pocet = 0;
            double pocet2 = 0;
            // Both counters sum the elements of every support macro. pocet sizes the grid, and
            // pocet2 is the number of element probes expected at the end.
            foreach (int ix in surfaceMassive)
            {
                geotechnical_masive.TryGetValue(ix, out var mas);
                var masive = ((SurfaceGroup)mas);

                List<int> liss = new List<int>();

                foreach (int idsp in masive.support_surfaces)
                {
                    VelkaData.Mesh.Mto.Macro2d curentmacro = mesh.mto.GetMacro2d(idsp);
                    pocet += curentmacro.lastElem - curentmacro.firstElem + 1;
                    pocet2 += curentmacro.lastElem - curentmacro.firstElem + 1;
                    liss.AddRange(mesh.GetMacro2dNodes(idsp).ToList());
                }
                mesh.TryGetCoordinateMinMaxNodes(liss, ref poz_min, ref poz_max);



            }

            List<double[]> sondy2 = new List<double[]>();




            /////////////////

            float pocatek_x = (float)poz_min[0];
            float pocatek_y = (float)poz_min[1];
            float delka_x = (float)poz_max[0] - (float)poz_min[0];
            float delka_y = (float)poz_max[1] - (float)poz_min[1];

            double uhel_ratotace = 0;



            double z_hladina = 0;

            double kmin = Math.Min(delka_x, delka_y) / 2;

            double hloupost = Math.Max(Math.Max(delka_x, delka_y) / 4, Math.Max(Math.Min(delka_x, delka_y) / 2, 5));

            /////////////////
            pocet *= 1.5;
            int pocetsond = 0;
            double zvyseni = 0;
            double cislo_souctu = 0;
            // The probe budget is 2000, or 1.5 × the element count when that is smaller: 100
            // elements give 150.
            pocetsond = 2000;
            if (pocetsond > pocet)
            {
                pocetsond = (int)pocet;
            }
            // Splits the budget into rows and columns in proportion to the box sides. Example: a
            // 20 × 10 box with a budget of 150 gives posty = ⌊√(150·10/20)⌋ = ⌊√75⌋ = 8 and postx
            // = ⌊20/10·8⌋ = 16. That is 17 × 9 grid points and 128 cells of 1.25 × 1.25. Flooring
            // keeps postx·posty at or below the budget.
            int posty = (int)(Math.Sqrt((double)(pocetsond * delka_y / delka_x)));
            int postx = (int)(delka_x / delka_y * posty);

            //Presny pocet
            cislo_souctu += posty * postx;
            double pocet_soundingi = 1;
            pocetsond = 0;
            double uhel = 0;

            // pocet_soundingi is 1 and uhel_ratotace is 0, so a single unrotated grid is produced.
            // Rows step by delta2 in y and columns by delta1 in x, giving (postx + 1) × (posty +
            // 1) points stored row by row.
            for (int j = 0; j < pocet_soundingi; j++)
            {
                uhel = uhel_ratotace * System.Math.PI / 180.0;
                double delta1 = (delka_x) / postx;
                double delta2 = (delka_y) / posty;
                double delka1 = delta1 * System.Math.Cos(uhel);
                double delka2 = delta1 * System.Math.Sin(uhel);

                for (int jk = 0; jk < posty + 1; jk++)
                {
                    double poz_1_x = pocatek_x - jk * delta2 * System.Math.Sin(uhel);
                    double poz_1_y = pocatek_y + jk * delta2 * System.Math.Cos(uhel);

                    for (int lk = 0; lk < postx + 1; lk++)
                    {
                        pocetsond = pocetsond + 1;
                        double posx = poz_1_x + lk * delka1;
                        double posy = poz_1_y + lk * delka2;
                        sondy2.Add(new double[] { posx, posy, z_hladina });
                    }
                }

            }

            int obvolba = 0;
            int obvolba2 = 0;
            // Visits each cell through its row and column. Rows hold postx + 1 points each, so
            // counter2 and counter1 are the cell's lower corners and counter3 and counter4 its
            // upper ones; their average is the cell centroid. Example with postx = 16: the first
            // cell uses points 1, 0, 17 and 18.
            for (int ik = 0; ik < posty; ik++)
            {
                obvolba = ik * (postx + 1);
                obvolba2 = (ik + 1) * (postx + 1);

                for (int ij = 0; ij < postx; ij++)
                {
                    int counter1 = obvolba + (ij + 1);
                    int counter2 = obvolba + (ij);
                    int counter3 = obvolba2 + (ij);
                    int counter4 = obvolba2 + (ij + 1);


                    List<double[]> oist2 = new List<double[]>();

                    oist2.Add(sondy2[counter1]);
                    oist2.Add(sondy2[counter2]);
                    oist2.Add(sondy2[counter3]);
                    oist2.Add(sondy2[counter4]);
                    polygone_node.Add(new double[] { (oist2[0][0] + oist2[1][0] + oist2[2][0] + oist2[3][0]) / 4, (oist2[0][1] + oist2[1][1] + oist2[2][1] + oist2[3][1]) / 4, (oist2[0][2] + oist2[1][2] + oist2[2][2] + oist2[3][2]) / 4 });
                }
            }




            ///generate points inside region

            foreach (int masiveID2 in surfaceMassive)
            {
                geotechnical_masive.TryGetValue(masiveID2, out var sourad);
                var surfgrp23d = ((SurfaceGroup)sourad);

                if (mesh != null && surfgrp23d != null && surfgrp23d.support_surfaces != null)
                {

                    // Per-mass working folder. Each region's min-curvature data and mesh are
                    // loaded from a subfolder named by the region id.
                    string mk2 = System.IO.Path.Combine(RootWorkingFolder, SolverMc.Manager.WorkingFolders.GeotechnicalSurfaces + masiveID2);


                    Dictionary<int, (int, Material)> dataMatIx = new Dictionary<int, (int, Material)>();

                    var table_data = ((SurfaceGroup)surfgrp23d).table_data;

                    //probiha prochazeni jednotlivych soudobych materialovych vrstev
                    foreach (var oblast in surfgrp23d.geological_regions)
                    {
                        CMinCurvatureW min_curvature;
                        string tmpfolder = System.IO.Path.Combine(mk2, oblast.id.ToString());
                        // Allocated per region and released only after all of that region's
                        // surfaces have been processed.
                        FemBase.MinCurvatureAllocate(tmpfolder, name, out min_curvature);

                        // Counts this region's table entries (layer and value-type pairs); the
                        // count is passed on as the number of values to fetch.
                        int pocet_vrstev_v_regionu = table_data.Count(x => x.Key.Item1 == oblast.id);

                        //výčet všech vrstev
                        List<VelkaData.Surface> sur = new List<VelkaData.Surface>();
                        foreach (int pls in oblast.surfaces)
                        {
                            sur.Add(surfgrp23d.surfaces.surface[surfgrp23d.surfaces.IdToIxSurface(pls)]);
                        }

                        foreach (var pkg2 in sur)
                        {
                            List<double[]> polygone_node2 = new List<double[]>();

                            List<int> ayyy = new List<int>();
                            // The region mesh is loaded again for every surface.
                            VelkaData.Mesh mesh1 = VelkaData.Mesh.LoadMesh(tmpfolder, name);
                            // Chains the surface's boundary lines into one node sequence. A new
                            // line is reversed if it does not start at the chain's last node, and
                            // that shared node is dropped before appending so it appears only
                            // once. Example: chain [1, 2, 3] and next line [5, 3] gives [3, 5] and
                            // then [1, 2, 3, 5]. Lines missing from the mesh's line table are
                            // skipped.
                            foreach (Line ls in pkg2.geometry.lines)
                            {
                                if (mesh1.lin.line_table.TryGetValue(ls.id, out int value1))
                                {
                                    List<int> node_id_sdsd = mesh1.lin.lines[value1];
                                    if (ls is Straight_line line)
                                    {
                                        // A straight line contributes only its two end nodes. A
                                        // polyline clears the mesh's node list in place and
                                        // refills it with the polyline's defining nodes.
                                        node_id_sdsd = new List<int>(2)
{
            line.node.First().id, line.node.Last().id
};
                                    }
                                    else if (ls is Poly_line pline)
                                    {
                                        node_id_sdsd.Clear();
                                        foreach (var node in pline.node)
                                        {
                                            node_id_sdsd.Add(node.id);
                                        }
                                    }

                                    int pocet22_2 = ayyy.Count;
                                    if (pocet22_2 > 0 && ayyy.Last() != node_id_sdsd.First())
                                    {
                                        node_id_sdsd.Reverse();
                                    }
                                    if (pocet22_2 > 0)
                                    {
                                        ayyy.RemoveAt(pocet22_2 - 1);
                                    }
                                    ayyy.AddRange(node_id_sdsd);
                                }
                            }

                            foreach (int nde in ayyy)
                            {
                                polygone_node2.Add(mesh1.GetNodeCoordinate(nde, true));
                            }

                            var masivvv = (SurfaceGroup)geotechnical_masive[masiveID2];

                            //support_surfaces
                            var kindss = filedata.sondy_invidual_point.Keys;
                            // Largest existing key, or 0 when the dictionary is empty. Result-node
                            // keys below are −(kindss2 + node id), so node 12 gets −12 when the
                            // dictionary was empty.
                            int kindss2 = kindss.Count > 0 ? kindss.Max() : 0;
                            for (int i46 = 0; i46 < masivvv.support_surfaces.Count; i46++)
                            {
                                VelkaData.Mesh.Mto.Macro2d macro = mesh.mto.GetMacro2d(masivvv.support_surfaces[i46]);

                                for (int sampleElem = 0; sampleElem < macro.lastElem - macro.firstElem + 1; sampleElem++)
                                {
                                    int ii = macro.firstElem + sampleElem;


                                    double[] tezp23 = new double[3];

                                    // The depth is recorded for every support element of the mass,
                                    // whether or not its centroid lies in this region.
                                    if (oblast.deformation_depth.HasValue)
                                    {
                                        filedata.deformation_depth.Add(ii, (double)oblast.deformation_depth);
                                    }

                                    // Computes the centroid of element ii from its surface node
                                    // coordinates; the area output is discarded.
                                    FileLX.LXFunction.GetCoordinateSurfaceNodes(ii, mesh,
                                    out List<double> x_coordinate, out List<double> y_coordinate, out List<double> z_coordinate, false);
                                    SolverMc.Functions.teziste_pxtyt(x_coordinate.Count,
                                        x_coordinate.ToArray(), y_coordinate.ToArray(), z_coordinate.ToArray(), out double area,
                                        out tezp23[0], out tezp23[1], out tezp23[2]);


                                    // Element probes are keyed by element id in sondy_teziste.
                                    AddDataIfInRegion(min_curvature, oblast, materials, globalAxisDown, polygone_node2, tezp23, filedata, pocet_vrstev_v_regionu,
                                        oblast.sample_id, masivvv.soil_samples, masivvv.min_data, table_data, ii, filedata.sondy_teziste);
                                }
                            }

                            //result_nodes
                            foreach (int di in oblast.result_node)
                            {
                                // Result nodes are tested at their coordinates taken from the mass
                                // node list.
                                double[] tezp = masivvv.nodes.GetNodeById(di).coordinate;

                                AddDataIfInRegion(min_curvature, oblast, materials, globalAxisDown, polygone_node2, tezp, filedata, pocet_vrstev_v_regionu,
                                    oblast.sample_id, masivvv.soil_samples, masivvv.min_data, table_data, -(kindss2 + di), filedata.sondy_invidual_point);
                            }

                            // Grid probes are keyed 1, 2, 3, … by their position in polygone_node.
                            // A cell keeps the same key across regions, so a later region that
                            // contains it replaces its entry.
                            int ii2 = 0;
                            foreach (double[] tezp in polygone_node)
                            {
                                ii2++;
                                AddDataIfInRegion(min_curvature, oblast, materials, globalAxisDown, polygone_node2, tezp, filedata, pocet_vrstev_v_regionu,
                                    oblast.sample_id, masivvv.soil_samples, masivvv.min_data, table_data, ii2, filedata.sondy_obdel);
                            }
                        }

                        FemBase.MinCurvatureDeAllocare(min_curvature);


                    }






                    // Each mass that has support edges replaces the selections with fresh copies,
                    // so the last such mass in surfaceMassive decides them.
                    if (((SurfaceGroup)surfgrp23d).support_line_edge != null)
                    {
                        filedata.line_id_manual_selection = new List<int>();
                        filedata.line_id_manual_selection.AddRange(((SurfaceGroup)surfgrp23d).support_line_edge);
                    }
                    if (((SurfaceGroup)surfgrp23d).support_node_edge != null)
                    {
                        filedata.node_id_manual_selection = new List<int>();
                        filedata.node_id_manual_selection.AddRange(((SurfaceGroup)surfgrp23d).support_node_edge);
                    }





                }




            }

            // pocet2 counts every support element, so a mismatch means some element centroid fell
            // outside every region polygon.
            if (filedata.sondy_teziste.Count != pocet2) { throw new Exception("Fail soilin, some finite element is outside geological regions!"); }



            // Layer indices were assigned as Count + 1 on insertion. They line up with list
            // positions when Keys enumerates in insertion order.
            filedata.material = filedata.material_data.Keys.ToList();

            filedata.macro_2D_subsoil_type = Fill_macro_2D_subsoil_type(mesh, filePXDS);

            // Linear maps to InputDepth and Iterative to Calculate. Null or any other value leaves
            // None.
            if (paster_type_calc != null && paster_type_calc == VelkaData.GeotechnicalPasternakSettings.calc_C_type.Linear) { filedata.pasternak_deformation_type = e_type.InputDepth; }
            else if (paster_type_calc != null && paster_type_calc == VelkaData.GeotechnicalPasternakSettings.calc_C_type.Iterative) { filedata.pasternak_deformation_type = e_type.Calculate; }
            filedata.setting_data = new Setting_data(generate_edge_nodes_springs, generate_edge_lines_springs);
            filedata.setting = geo_setting;

            // SIX_DIMIX and SIX_DIM both receive 64, the header length in ints.
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_VERZIA] = header.version;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_SUBVERZIA] = header.sub_version;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_MODEL] = header.model;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_NDIM] = header.dimension;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_NN] = header.number_nodes;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_NBEAM] = header.number_beam;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_NELEM] = header.number_element;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_NBRIK] = header.number_brick;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_MAXVRSTEV] = filedata.max_layer_count;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_DIMIX] = Header.number_int_header;
            filedata.header_array[(int)FileISB.Header.e_ix.SIX_DIM] = Header.number_int_header;

            return exist;

        }
        /// <summary>
        /// Solid-group path. Probes come from precomputed soil columns in VD.mesh.soilDepthSoilin,
        /// one per support element, with no polygon tests and no grid probes. Each column supplies
        /// the probe's top z, its water levels, and one layer per macro with that macro's length.
        /// Materials are deduplicated by material id, numbered 1, 2, 3 in order of first
        /// appearance, and appended to filedata.material in that order. Masses without soil columns
        /// or support surfaces are skipped, and the returned flag stays false.
        /// </summary>
        public static bool TryCreate(VelkaData VD, SolidGroup massivee, List<int> surfaceMassive, bool globalAxisDown, FilPXDS filePXDS, 
            GeotechnicalPasternakSettings.calc_C_type? paster_type_calc, HeaderFile header,
            bool generate_edge_nodes_springs, bool generate_edge_lines_springs, out FileISB filedata)
        {
            bool exist = false;
            filedata = new FileISB();

            foreach (int ix in surfaceMassive)
            {
                VD.geotechnical_models.geotechnical_masive.TryGetValue(ix, out var mas);
                var masive = ((SolidGroup)mas);

                if (VD.mesh.soilDepthSoilin != null && masive != null && masive.support_surfaces != null)
                {
                    Dictionary<int, (int, Material)> dataMatIx = new Dictionary<int, (int, Material)>();
                    Dictionary<int, List<double[]>> mincurve_x = new();

                    for (int i46 = 0; i46 < masive.support_surfaces.Count; i46++)
                    {
                        int macroMultiIndex = masive.support_surfaces[i46];
                        int numberOfEdgeSampling = VD.mesh.mto.GetMacro2d(macroMultiIndex).lastElem - VD.mesh.mto.GetMacro2d(macroMultiIndex).firstElem + 1;

                        for (int i = 0; i < numberOfEdgeSampling; i++)
                        {
                            int ii = VD.mesh.mto.GetMacro2d(macroMultiIndex).firstElem + i;

                            // tableIdIx maps an element id to its position in elements.
                            int ixx2 = VD.mesh.soilDepthSoilin.tableIdIx[ii];

                            var a1 = VD.mesh.soilDepthSoilin.elements[ixx2];

                            if (masive.deformation_depth.HasValue)
                            {
                                filedata.deformation_depth.Add(ii, (double)masive.deformation_depth);
                            }

                            //souradnice nahore podepřeného taělesa
                            double[] tezp = new double[3];

                            FileLX.LXFunction.GetCoordinateSurfaceNodes(ii, VD.mesh,
                                out List<double> x_coordinate, out List<double> y_coordinate, out List<double> z_coordinate, false);
                            SolverMc.Functions.teziste_pxtyt(x_coordinate.Count, x_coordinate.ToArray(), y_coordinate.ToArray(), z_coordinate.ToArray(), out double area,
                                out tezp[0], out tezp[1], out tezp[2]);
                            //hloubka sondy od soilinu
                            tezp[2] = a1.z_coordinate;

                            // Uses the same sentinels as the surface path when there is no water.
                            // With one or two levels, z-down takes the minimum and z-up the
                            // maximum, which is the highest level in either convention: levels 3
                            // and 5 with z up give 5. More than two levels throw.
                            double water = 9999;
                            if (!globalAxisDown) { water = -9999; }
                            if (a1.water_levels.Count != 0)
                                if (a1.water_levels.Count <= 2)
                                {
                                    water = a1.water_levels.Min();
                                    if (!globalAxisDown) { water = a1.water_levels.Max(); }
                                }
                                else
                                {
                                    throw new Exception("Soilin do not supports more than 1 water level");
                                }

                            double[] auxxx1 = tezp;

                            List<int> material_ix = new();
                            List<double> lenght_layer = new();

                            // Layers follow the column's macro order, one per macro, each using
                            // the macro's length as its thickness.
                            for (int t = 0; t < VD.mesh.soilDepthSoilin.elements[ixx2].macros.Count; t++)
                            {
                                var solid = VD.solids.GetSolidById(VD.mesh.soilDepthSoilin.elements[ixx2].macros[t].id);

                                //pokud se instance nenasla v listu, tak se prida
                                if (dataMatIx.TryGetValue(solid.physical_properties.GetMaterialId(), out var ssw))
                                {
                                    material_ix.Add(ssw.Item1);
                                }
                                else
                                {
                                    // A new material's index is Count + 1 before the Add, which
                                    // equals Count right after it, so both sides agree on the
                                    // index.
                                    dataMatIx.Add(solid.physical_properties.GetMaterialId(), (dataMatIx.Count + 1, solid.physical_properties.GetMaterial(VD)));
                                    material_ix.Add(dataMatIx.Count);
                                }

                                lenght_layer.Add(VD.mesh.soilDepthSoilin.elements[ixx2].macros[t].lenght);
                            }
                            if (filedata.max_layer_count < material_ix.Count) { filedata.max_layer_count = material_ix.Count; }




                            // Every support element gets a probe keyed by its element id; a
                            // repeated element would make Add throw.
                            filedata.sondy_teziste.Add(ii,
                                new Data_in_point(ii, auxxx1,
                                water,
                                masive.rigid_bottom_layers.GetHashCode(),
                                material_ix,
                                lenght_layer, globalAxisDown
                                ));


                        }
                    }

                    // Ordering by index makes list position i hold the material with index i + 1.
                    foreach (var item in dataMatIx.Values.OrderBy(x => x.Item1))
                    {
                        filedata.material.Add(Material_data.CreateMaterial(item.Item2));
                    }

                    if (paster_type_calc != null && paster_type_calc == VelkaData.GeotechnicalPasternakSettings.calc_C_type.Linear) { filedata.pasternak_deformation_type = e_type.InputDepth; }
                    else if (paster_type_calc != null && paster_type_calc == VelkaData.GeotechnicalPasternakSettings.calc_C_type.Iterative) { filedata.pasternak_deformation_type = e_type.Calculate; }

                    filedata.setting_data = new Setting_data(generate_edge_nodes_springs, generate_edge_lines_springs);

                    // These assign the mass's own lists rather than copies, and each mass in the
                    // loop overwrites them.
                    filedata.line_id_manual_selection = masive.support_line_edge;
                    filedata.node_id_manual_selection = masive.support_node_edge;
                    filedata.macro_2D_subsoil_type = Fill_macro_2D_subsoil_type(VD.mesh, filePXDS);

                    var header2 = header;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_VERZIA] = header2.version;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_SUBVERZIA] = header2.sub_version;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_MODEL] = header2.model;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_NDIM] = header2.dimension;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_NN] = header2.number_nodes;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_NBEAM] = header2.number_beam;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_NELEM] = header2.number_element;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_NBRIK] = header2.number_brick;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_MAXVRSTEV] = filedata.max_layer_count;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_DIMIX] = Header.number_int_header;
                    filedata.header_array[(int)FileISB.Header.e_ix.SIX_DIM] = Header.number_int_header;
                }
            }


            return exist;

        }



        /// <summary>
        /// Five soil properties per material, stored in the file as a 20-byte record of floats.
        /// </summary>
        public class Material_data
        {
            /// <summary>
            /// Treats two materials as equal when every property differs by at most 0.01 % of the
            /// first material's value: Edef 10000 against 10000.5 differs by 0.5 ≤ 1. A property of
            /// 0 in the first material demands an exact match. GetHashCode returns 0 for all, so a
            /// Dictionary using this comparer compares every key with Equals, which makes the
            /// tolerance apply at the cost of linear lookup.
            /// </summary>
            public class Material_dataComparer : IEqualityComparer<Material_data>
            {
                public bool Equals(Material_data s1, Material_data s2)
                {
                    double d = 0.0001;

                    return
                        Math.Abs(s1.Edef - s2.Edef) <= (s1.Edef * d) &&
                        Math.Abs(s1.Mi - s2.Mi) <= (s1.Mi * d) &&
                        Math.Abs(s1.Gama - s2.Gama) <= (s1.Gama * d) &&
                        Math.Abs(s1.MSouc - s2.MSouc) <= (s1.MSouc * d) &&
                        Math.Abs(s1.GamaV - s2.GamaV) <= (s1.GamaV * d);
                }

                public int GetHashCode(Material_data obj)
                {
                    return 0;
                }
            }

            public double Edef { get; private set; }
            public double Mi { get; private set; }
            public double Gama { get; private set; }
            public double MSouc { get; private set; }
            /// <summary>
            /// Prepared for saturated density
            /// </summary>
            public double GamaV { get; private set; }
            public Material_data()
            {
            }

            public Material_data(double Edef,
                double Mi, double Gama, double MSouc, double GamaV)
            {
                this.Edef = Edef;
                this.Mi = Mi;
                this.Gama = Gama;
                this.MSouc = MSouc;
                this.GamaV = GamaV;
            }

            /// <summary>
            /// Reads five consecutive floats exactly as stored. Values produced by Write come back
            /// as written, so a DIN-adjusted Edef, an overriding MSouc or the offset GamaV are not
            /// undone here.
            /// </summary>
            public Material_data(byte[] array, int start = 0)
            {
                int e = start;
                Edef = BitConverter.ToSingle(array, e);
                e += 4;
                Mi = BitConverter.ToSingle(array, e);
                e += 4;
                Gama = BitConverter.ToSingle(array, e);
                e += 4;
                MSouc = BitConverter.ToSingle(array, e);
                e += 4;
                GamaV = BitConverter.ToSingle(array, e);
                e += 4;
            }

            /// <summary>
            /// Builds the file record from a soil-capable material. For the hardening-soil and
            /// nonlinear-elastic types, Edef is converted from the oedometric reference modulus
            /// with E = Eoed(1 + ν)(1 − 2ν)/(1 − ν): Eoed 20000 and ν 0.3 give 20000 · 1.3 · 0.4 /
            /// 0.7 ≈ 14857. Any other material type throws.
            /// </summary>
            public static Material_data CreateMaterial(Material material_soil)
            {
                Material_data material = null;

                if (material_soil is Material_soilin s)
                {
                    material = new Material_data(s.E, s.mi, s.specific_weight, s.structural_strength_coefficient, s.saturated_specific_weight);
                }

                else if (material_soil is Material_isotropic_linear_elastic mile)
                {
                    material = new Material_data(mile.E, mile.mi, mile.specific_weight, mile.structural_strength_coefficient, mile.saturated_specific_weight);
                }

                else if (material_soil is Material_isotropic_plastic_geotechnics_modified_hardening_soil mod)
                {
                    material = new Material_data(mod.e_oedometric_reference * (1 + mod.mi) * (1 - 2 * mod.mi) / (1 - mod.mi), mod.mi, mod.specific_weight, mod.structural_strength_coefficient, mod.saturated_specific_weight);
                }

                else if (material_soil is Material_isotropic_plastic_geotechnics_mohr_coulomb_classic mc)
                {
                    material = new Material_data(mc.E, mc.mi, mc.specific_weight, mc.structural_strength_coefficient, mc.saturated_specific_weight);
                }

                else if (material_soil is Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan mch)
                {
                    material = new Material_data(mch.E, mch.mi, mch.specific_weight, mch.structural_strength_coefficient, mch.saturated_specific_weight);
                }

                else if (material_soil is Material_isotropic_nonlinear_elastic_geotechnics_soil sv)
                {
                    material = new Material_data(sv.e_oedometric_reference * (1 + sv.mi) * (1 - 2 * sv.mi) / (1 - sv.mi), sv.mi, sv.specific_weight, sv.structural_strength_coefficient, sv.saturated_specific_weight);
                }

                else if (material_soil is Material_isotropic_plastic_geotechnics_hoek_brown hb)
                {
                    material = new Material_data(hb.E, hb.mi, hb.specific_weight, hb.structural_strength_coefficient, hb.saturated_specific_weight);
                }
                else if (material_soil is Material_isotropic_plastic_geotechnics_jointed_rock jo)
                {
                    material = new Material_data(jo.E, jo.mi, jo.specific_weight, jo.structural_strength_coefficient, jo.saturated_specific_weight);
                }
                else if (material_soil is Material_isotropic_plastic_geotechnics_cam_clay cw)
                {
                    material = new Material_data(cw.E, cw.mi, cw.specific_weight, cw.structural_strength_coefficient, cw.saturated_specific_weight);
                }
                else
                {
                    throw new Exception("Material type:" + material_soil.GetType().ToString() + " is not allowed for sample soilin!");
                }

                return material;
            }
            /// <summary>
            /// Writes materials in list order as 20-byte records and records the offset, count and
            /// record size in the header. A null or empty list writes nothing and leaves those
            /// slots unchanged.
            /// </summary>
            public static void Write(BinaryWriter br, ref int[] header_array, List<Material_data> material, int model,
                double structural_strength_coefficient, Settings.soilin_code code)
            {
                //Zapis dat pocatku materialu
                if (material != null && material.Count > 0)
                {
                    int number = material.Count;
                    // Record size in bytes: five 4-byte floats.
                    int size = 20;
                    long start = br.BaseStream.Position;

                    foreach (Material_data se in material)
                    {
                        // For DIN with a plane-strain wall model, Edef is divided by 1 − 2ν²/(1 −
                        // ν). With E 10000 and ν 0.3 that divisor is 1 − 0.18/0.7 ≈ 0.7429, giving
                        // about 13462.
                        if (code == Settings.soilin_code.DIN && model == (int)VelkaData.model_type.WALL_XZ_PLANE_STRAIN)
                            br.Write((float)(se.Edef / (1 - 2 * Math.Pow(se.Mi, 2) / (1 - se.Mi))));
                        else
                            br.Write((float)se.Edef);
                        br.Write((float)se.Mi);
                        br.Write((float)se.Gama);
                        // NaN in the settings keeps each material's own MSouc; any other value is
                        // written for every material.
                        br.Write((float)(double.IsNaN(structural_strength_coefficient) ? se.MSouc : structural_strength_coefficient));
                        // GamaV is stored with an offset of 10000 added.
                        br.Write((float)(se.GamaV + 10000));
                    }

                    header_array[(int)FileISB.Header.e_ix.SIX_MAT_TAB] = checked((int)start);
                    header_array[(int)FileISB.Header.e_ix.SIX_MAT_POC] = number;
                    header_array[(int)FileISB.Header.e_ix.SIX_MAT_BYTE] = size;
                }


            }

            /// <summary>
            /// Reads number_data records spaced block_size bytes apart and appends them to the
            /// existing list.
            /// </summary>
            public static void Read(ref FileISB fileISB, byte[] array, int block_start_adress, int block_size,
                int number_data)
            {
                for (int i = 0; i < number_data; i++)
                {
                    Material_data mat = new Material_data(array, block_start_adress + (i * block_size));
                    fileISB.material.Add(mat);
                }
            }
        }

        /// <summary>
        /// One probe: an id, a position, a water level, a rigid-bottom int and an ordered list of
        /// layers, each with its boundary Z and material index.
        /// </summary>
        public class Data_in_point
        {
            public int id { get; private set; }
            public double Z1Vody { get; private set; }
            public int Skala { get; private set; }
            public double[] coordinate { get; private set; } = new double[3];
            public List<Data_Geotechnical_layer> geotechnical_data = new List<Data_Geotechnical_layer>();

            public Data_in_point()
            {
            }
            /// <summary>
            /// The coordinate array is stored as given. Its last value is taken as the terrain
            /// height from which layer boundaries are stepped.
            /// </summary>
            public Data_in_point(int id, double[] coordinate, double Z1Vody, int Skala, List<int> material_ix, List<double> lenght_layers,
                bool globalAxisDown)
            {
                this.id = id;
                this.coordinate = coordinate;
                this.Z1Vody = Z1Vody;
                this.Skala = Skala;
                geotechnical_data = Data_Geotechnical_layer.FillData(material_ix, lenght_layers, coordinate.Last(), globalAxisDown);

            }

            /// <summary>
            /// Reads one record of 28 bytes plus 8 per layer and moves start_index past it, so
            /// consecutive calls walk through a block. Example: a probe with 3 layers takes 52
            /// bytes.
            /// </summary>
            public Data_in_point(byte[] array, ref int start_index)
            {
                id = BitConverter.ToInt32(array, start_index);
                start_index = start_index + 4;

                coordinate[0] = BitConverter.ToSingle(array, start_index);
                start_index = start_index + 4;
                coordinate[1] = BitConverter.ToSingle(array, start_index);
                start_index = start_index + 4;
                coordinate[2] = BitConverter.ToSingle(array, start_index);
                start_index = start_index + 4;

                Z1Vody = BitConverter.ToSingle(array, start_index);
                start_index = start_index + 4;

                int pocet_vrstev = BitConverter.ToInt32(array, start_index);
                start_index = start_index + 4;

                Skala = BitConverter.ToInt32(array, start_index);
                start_index = start_index + 4;

                double s = coordinate[2];

                for (int i = 0; i < pocet_vrstev; i++)
                {
                    // A layer record holds the float Z first and the int material index second.
                    int mat = BitConverter.ToInt32(array, start_index + 4);
                    double h = BitConverter.ToSingle(array, start_index);
                    start_index = start_index + 8;

                    // s holds the previous layer's Z (the terrain at first), and the layer
                    // thickness is recovered from it rather than read directly.
                    geotechnical_data.Add(new Data_Geotechnical_layer(mat, h, Math.Abs(h - s)));
                    s = h;
                }
            }

            /// <summary>
            /// Writes the three probe groups back to back as one block. Element probes go by
            /// ascending id, individual-point probes by descending id (for negative keys this puts
            /// −1 before −12), and grid probes by ascending id. Only the start offset and the three
            /// counts go to the header, so Read must consume the groups in this order with these
            /// counts. Nothing is written when all three groups are empty.
            /// </summary>
            public static void Write(BinaryWriter br, ref int[] header_array, FileISB filedata)
            {



                if (filedata != null)
                {
                    //Zapis dat pocatku materialu
                    if (filedata.sondy_teziste.Count > 0 || filedata.sondy_invidual_point.Count > 0 || filedata.sondy_obdel.Count > 0)
                    {
                        long start = br.BaseStream.Position;

                        write_data(filedata.sondy_teziste.Values.OrderBy(x => x.id).ToList());
                        write_data(filedata.sondy_invidual_point.Values.OrderByDescending(x => x.id).ToList());
                        write_data(filedata.sondy_obdel.Values.OrderBy(x => x.id).ToList());

                        header_array[(int)FileISB.Header.e_ix.SIX_NBOD_TAB] = checked((int)start);
                        header_array[(int)FileISB.Header.e_ix.SIX_POCNE] = filedata.sondy_teziste.Count;
                        header_array[(int)FileISB.Header.e_ix.SIX_POCIN] = filedata.sondy_invidual_point.Count;
                        header_array[(int)FileISB.Header.e_ix.SIX_POCNC] = filedata.sondy_obdel.Count;
                    }


                    void write_data(List<Data_in_point> sondy)
                    {
                        foreach (Data_in_point val in sondy)
                        {
                            // Record layout: id; x, y, z and water level as floats; layer count;
                            // rigid int; then one (Z, material index) pair per layer.
                            int pocVrs = val.geotechnical_data.Count;
                            br.Write(val.id);

                            //xyz
                            Functions.WriteAsFloat(br, val.coordinate);

                            //VN
                            br.Write((float)val.Z1Vody);
                            //pocVrs
                            br.Write(pocVrs);
                            //skala
                            br.Write(val.Skala);

                            foreach (Data_Geotechnical_layer layer in val.geotechnical_data)
                            {
                                br.Write((float)layer.Z);
                                br.Write(layer.CMat);
                            }
                        }
                    }


                }


            }

            /// <summary>
            /// Reads the groups in the writer's order. block_start_adress advances by ref, so each
            /// record starts where the previous one ended. A duplicate id within a group would make
            /// Add throw.
            /// </summary>
            public static void Read(ref FileISB fileISB, byte[] array, int block_start_adress, int number_elem, int number_node, int number_obdel)
            {
                for (int i = 0; i < number_elem; i++)
                {
                    Data_in_point sond = new Data_in_point(array, ref block_start_adress);
                    fileISB.sondy_teziste.Add(sond.id, sond);
                }
                for (int i = 0; i < number_node; i++)
                {
                    Data_in_point sond = new Data_in_point(array, ref block_start_adress);
                    fileISB.sondy_invidual_point.Add(sond.id, sond);
                }
                for (int i = 0; i < number_obdel; i++)
                {
                    Data_in_point sond = new Data_in_point(array, ref block_start_adress);
                    fileISB.sondy_obdel.Add(sond.id, sond);
                }

            }
        }

        /// <summary>
        /// One layer of a probe: material index CMat, the Z reached at the layer's far boundary,
        /// and its thickness H.
        /// </summary>
        public class Data_Geotechnical_layer
        {
            public Data_Geotechnical_layer() { }
            public Data_Geotechnical_layer(int material_ix, double Z, double lenght_layer)
            {
                CMat = material_ix;
                this.Z = Z;
                this.H = lenght_layer;
            }

            public int CMat { get; private set; }
            public double Z { get; private set; }
            public double H { get; private set; }

            /// <summary>
            /// Steps from the terrain through the layers. Each positive thickness moves s by that
            /// amount, added when z points down and subtracted when it points up, and the layer
            /// stores the new s. A zero or negative thickness becomes 0 and leaves s unchanged.
            /// Example: terrain 100 with thicknesses 2 and 3 gives Z 98 and 95 with z up, or 102
            /// and 105 with z down. lenght_layers needs at least as many entries as material_ix.
            /// </summary>
            public static List<Data_Geotechnical_layer> FillData(List<int> material_ix, List<double> lenght_layers,
                double Z_coordinate_terrain, bool globalAxisDown)
            {
                List<Data_Geotechnical_layer> vrszem3 = new List<Data_Geotechnical_layer>();

                double s = Z_coordinate_terrain;

                for (int i = 0; i < material_ix.Count; i++)
                {
                    double lenght_layer = 0;
                    if (lenght_layers[i] > 0)
                    {
                        lenght_layer = lenght_layers[i];
                        s = s + (globalAxisDown ? lenght_layer : -lenght_layer);
                    }

                    vrszem3.Add(new Data_Geotechnical_layer(material_ix[i],
                        s, lenght_layer));

                }

                return vrszem3;
            }
        }

        #region Header
        /// <summary>
        /// Fixed header of 64 ints (256 bytes) at the start of the file. TAB slots hold byte
        /// offsets and POC slots hold counts.
        /// </summary>
        public static class Header
        {
            public enum e_ix
            {
                /// verze FIL
                SIX_VERZIA = 0, //toto se uklada jako prvni int
                SIX_SUBVERZIA = 11,
                SIX_MODEL = 1,
                SIX_NDIM = 2,
                SIX_NN = 4,
                SIX_NBEAM = 5,
                SIX_NELEM = 6,
                SIX_NBRIK = 7,
                SIX_SET = 8,
                SIX_POCNE = 20,
                SIX_POCIN = 21,
                SIX_MAT_POC = 22,
                SIX_MAT_BYTE = 23,
                SIX_MAT_TAB = 24,
                SIX_NBOD_TAB = 25,
                SIX_POCNC = 26,
                SIX_MAXVRSTEV = 29,
                SIX_MACRO_POC = 30,
                SIX_MACRO_TAB = 31,
                SIX_P_DEF_D_TYP = 32,
                SIX_P_DEF_D_POC = 33,
                SIX_P_DEF_D_TAB = 34,
                SIX_SET_POC = 39,
                SIX_SET_TAB = 40,
                SIX_SURF_POC = 41,
                SIX_SURF_TAB = 42,
                SIX_SUP_NODE_POC = 43,
                SIX_SUP_NODE_TAB = 44,
                SIX_SUP_LINE_POC = 45,
                SIX_SUP_LINE_TAB = 46,
                /// nastavi se na pozici DIM
                SIX_DIMIX = 55,
                SIX_DIM = 63, // vzdy vychazi jako pocet int * SIX_DATABYTE  (= 256 bytu)
            }

            public const int value_size = 4;
            public const int number_int_header = 64;
        }
        #endregion
        /// <summary>
        /// Value kept in header slot SIX_P_DEF_D_TYP. TryCreate maps Linear to InputDepth and
        /// Iterative to Calculate, and None leaves the slot untouched on write.
        /// </summary>
        public enum e_type
        {
            None=0,
            InputDepth = 1,
            Calculate=2
        }
    }
}
