/*
 * Defines in-memory tables for element properties, multiphysics data, woven-fabric microstructure
 * and form-finding records, plus the code that moves some of them between these tables and a
 * binary file. Readers take a header int array and the whole file as a byte array: the header
 * gives, per table, a start offset, a record count and sometimes a record size, and records get
 * 1-based ids from their position. Writers append records at the current stream position, then put
 * that start offset and count (and sometimes the record size) into the caller's header array.
 * Several property dictionaries use tolerance-based comparers, so near-identical records share one
 * key, and the parallel type-id maps are rewritten to point at the surviving id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;
using static SolverM.FilPXDS.Header;

namespace SolverM
{
    public partial class FilPXDS
    {
        #region  Multiphysics   

        /// <summary>
        /// Holds heat, fluid and diffusion parameter sets in three numbered variants each, every
        /// one paired with an int-to-int map; nothing here fills or reads them.
        /// </summary>
        public class Multiphysics
        {
            /// <summary>
            /// The comparer makes parameter sets that differ by less than 1E-8 in each compared
            /// field count as one key, so repeated material data collapses to a single entry whose
            /// int value is kept.
            /// </summary>
            public Dictionary<Data, int> heat_data_1 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());
            public Dictionary<Data, int> heat_data_2 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());
            public Dictionary<Data, int> heat_data_3 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());


            public Dictionary<Data, int> fluid_data_1 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());
            public Dictionary<Data, int> fluid_data_2 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());
            public Dictionary<Data, int> fluid_data_3 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());


            public Dictionary<Data, int> diffusion_data_1 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());
            public Dictionary<Data, int> diffusion_data_2 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());
            public Dictionary<Data, int> diffusion_data_3 { get; private set; } = new Dictionary<Data, int>(new Data.StiffnessComparer());



            /// <summary>
            /// Sorted by key, so enumeration and any write driven by it run in ascending key order.
            /// </summary>
            public SortedDictionary<int, int> thermal_type_id_1 { get; private set; } = new SortedDictionary<int, int>();
            public SortedDictionary<int, int> thermal_type_id_2 { get; private set; } = new SortedDictionary<int, int>();
            public SortedDictionary<int, int> thermal_type_id_3 { get; private set; } = new SortedDictionary<int, int>();



            public SortedDictionary<int, int> fluid_type_id_1 { get; private set; } = new SortedDictionary<int, int>();
            public SortedDictionary<int, int> fluid_type_id_2 { get; private set; } = new SortedDictionary<int, int>();
            public SortedDictionary<int, int> fluid_type_id_3 { get; private set; } = new SortedDictionary<int, int>();


            public SortedDictionary<int, int> diffusion_type_id_1 { get; private set; } = new SortedDictionary<int, int>();
            public SortedDictionary<int, int> diffusion_type_id_2 { get; private set; } = new SortedDictionary<int, int>();
            public SortedDictionary<int, int> diffusion_type_id_3 { get; private set; } = new SortedDictionary<int, int>();

            /// <summary>
            /// Value type carrying one parameter set; properties can only be set from the
            /// constructor.
            /// </summary>
            public struct Data
            {
                public int NCSS { get; private set; }
                public double KXX { get; private set; }
                public double KYY { get; private set; }
                public double KZZ { get; private set; }
                public double ALFA1 { get; private set; }
                public double ALFA2 { get; private set; }
                public double ALFA3 { get; private set; }
                public double H { get; private set; }
                public double C { get; private set; }
                public double RO { get; private set; }
                public double A { get; private set; }
                public double HF { get; private set; }
                /// <summary>
                /// Always 0 from the constructor and ignored by the comparer, so it never affects
                /// equality.
                /// </summary>
                public double rezerve { get; private set; }


                #region eq
                /// <summary>
                /// A and HF default to 0, so callers that omit them get sets that compare equal to
                /// any other set with zero A and HF.
                /// </summary>
                public Data(int NCSS, double KXX, double KYY, double KZZ, double ALFA1, double ALFA2, double ALFA3, double H, double C, double RO, double A = 0, double HF = 0)
                {
                    this.NCSS = NCSS;
                    this.KXX = KXX;
                    this.KYY = KYY;
                    this.KZZ = KZZ;
                    this.ALFA1 = ALFA1;
                    this.ALFA2 = ALFA2;
                    this.ALFA3 = ALFA3;
                    this.H = H;
                    this.C = C;
                    this.RO = RO;
                    this.A = A;
                    this.HF = HF;
                    this.rezerve = 0;
                }

                /// <summary>
                /// NCSS must match exactly; every other field except rezerve must differ by
                /// strictly less than 1E-8 in absolute value.
                /// </summary>
                public class StiffnessComparer : IEqualityComparer<Data>
                {
                    public bool Equals(Data s1, Data s2)
                    {
                        // For example, KXX 2.0 and 2.000000005 differ by 5E-9, so they compare
                        // equal; 2.0 and 2.00000002 differ by 2E-8 and do not.
                        double epsilon = 1E-8;
                        return (s1.NCSS == s2.NCSS
                                && Math.Abs(s1.KXX - s2.KXX) < epsilon
                                && Math.Abs(s1.KYY - s2.KYY) < epsilon
                                && Math.Abs(s1.KZZ - s2.KZZ) < epsilon
                                && Math.Abs(s1.A - s2.A) < epsilon
                                && Math.Abs(s1.HF - s2.HF) < epsilon
                                && Math.Abs(s1.ALFA1 - s2.ALFA1) < epsilon
                                && Math.Abs(s1.ALFA2 - s2.ALFA2) < epsilon
                                && Math.Abs(s1.ALFA3 - s2.ALFA3) < epsilon
                                && Math.Abs(s1.H - s2.H) < epsilon
                                && Math.Abs(s1.C - s2.C) < epsilon
                                && Math.Abs(s1.RO - s2.RO) < epsilon);
                    }
                    /// <summary>
                    /// Only KXX feeds the hash, so entries with the same KXX land in the same
                    /// bucket and the remaining fields are settled by Equals.
                    /// </summary>
                    public int GetHashCode(Data obj) => obj.KXX.GetHashCode();
                }
                #endregion

            }
        }
        #endregion Multiphysics   

        #region Microstructure 
        public partial class Microstructure()
        {
            /// <summary>
            /// Only non-empty lists are serialized; the order here is the record order in the file.
            /// </summary>
            public List<WovenFabric> woven_list { get; private set; } = new List<WovenFabric>();

            /// <summary>
            /// With an empty list nothing is written and the header slots for this table are left
            /// as they were.
            /// </summary>
            public static void Write(BinaryWriter br, ref int[] header_array, Microstructure microstructure)
            {
                if(microstructure.woven_list.Count()>0)
                    WovenFabric.Write(br, microstructure.woven_list, ref header_array);
            }
        }
        #endregion Microstructure 

        #region    WovenFabric  

        public partial class Microstructure
        {
            /// <summary>
            /// One woven membrane microstructure record: seven int fields (pattern, nonlinearity
            /// codes and function numbers) followed by seven doubles.
            /// </summary>
            public class WovenFabric : Microstructure
            {
                public int RVE { get; private set; }
                public int TNF { get; private set; }
                public int FFN { get; private set; }
                public int TNL { get; private set; }
                public int LFN { get; private set; }
                public int TNS { get; private set; }
                public int SFN { get; private set; }
                public double H1 { get; private set; }
                public double H2 { get; private set; }
                public double L1 { get; private set; }
                public double L2 { get; private set; }
                public double E { get; private set; }
                public double NY { get; private set; }
                public double T { get; private set; }

                #region WovenFabric  

                /// <summary>
                /// RVE is the integer value of the weave pattern enum; any nonlinearity other than
                /// Bilinear or Elastic makes construction throw.
                /// </summary>
                public WovenFabric(VelkaData.Material_woven_membrane_microstructure material)
                {
                    RVE = (int)material.weave_pattern;
                    TNF = ConvertNonlinType(material.nonlinearity_fibers);
                    FFN = material.fibers_function_number;
                    TNL = ConvertNonlinType(material.nonlinearity_links);
                    LFN = material.links_function_number;
                    TNS = ConvertNonlinType(material.nonlinearity_supports);
                    SFN = material.supports_function_number;
                    H1 = material.height_1;
                    H2 = material.height_2;
                    L1 = material.length_x;
                    L2 = material.length_y;
                    E = material.cover_E;
                    NY = material.cover_ny;
                    T = material.cover_thickness;
                }

                /// <summary>
                /// Maps Bilinear to 1 and Elastic to 0; any other value throws an Exception naming
                /// the value, so unsupported materials stop the conversion instead of being written
                /// with a wrong code.
                /// </summary>
                private int ConvertNonlinType(VelkaData.Material.e_nonlinear_behavior nonlinearType)
                {
                    if (nonlinearType == VelkaData.Material.e_nonlinear_behavior.Bilinear)
                        return 1;
                    else if (nonlinearType == VelkaData.Material.e_nonlinear_behavior.Elastic)
                        return 0;
                    else
                        throw new Exception("Not supported nonlinear behavior: " + nonlinearType.ToString());
                }
                #endregion  WovenFabric  

                /// <summary>
                /// Each record is 7 ints then 7 doubles, 84 bytes. Two records starting at offset
                /// 1000 end at 1168, and the header gets table offset 1000 and count 2. No record
                /// size goes into the header, so readers must use the fixed 84.
                /// </summary>
                public static void Write(BinaryWriter br, List<Microstructure.WovenFabric> woven_list, ref int[] header_array)
                {
                    long pos_start = br.BaseStream.Position;

                    var count = woven_list.Count;
                    for (int i = 0; i < count; i++)
                    {
                        br.Write((int)woven_list[i].RVE);
                        br.Write((int)woven_list[i].TNF);
                        br.Write((int)woven_list[i].FFN);
                        br.Write((int)woven_list[i].TNL);
                        br.Write((int)woven_list[i].LFN);
                        br.Write((int)woven_list[i].TNS);
                        br.Write((int)woven_list[i].SFN);
                        // Lengths are written before heights, which is not the order the
                        // properties are declared in; readers depend on this file order.
                        br.Write(woven_list[i].L1);
                        br.Write(woven_list[i].L2);
                        br.Write(woven_list[i].H1);
                        br.Write(woven_list[i].H2);
                        br.Write(woven_list[i].E);
                        br.Write(woven_list[i].NY);
                        br.Write(woven_list[i].T);
                    }
                    // The start offset is stored as an int in the header.
                    header_array[(int)e_ix.PX_RVE_TAB] = (int)pos_start;
                    header_array[(int)e_ix.PX_RVE_POC] = count;
                }
            } 
        }
        #endregion  

        #region Material 
        /// <summary>
        /// Per-material settings passed as plain ints; rezerva is never assigned and stays 0.
        /// </summary>
        public class MaterialDataInfo
        {
            public int material_id { get; private set; }
            public int function_id { get; private set; }
            public int diagram { get; private set; }
            public int odtezovani { get; private set; }
            public int DLL_type { get; private set; }
            public int poskozeni { get; private set; }
            public int size_PnLin { get; private set; }
            public int rezerva { get; private set; }
            public MaterialDataInfo(int material_id, int function_id, int diagram, int odtezovani, int DLL_type, int poskozeni, int size_PnLin)
            {
                this.material_id = material_id;
                this.function_id = function_id;
                this.diagram = diagram;
                this.odtezovani = odtezovani;
                this.DLL_type = DLL_type;
                this.poskozeni = poskozeni;
                this.size_PnLin = size_PnLin;
            }
        }
        #endregion Material 

        #region Element_1D   
        /// <summary>
        /// Lookup tables for 1D element properties: each property dictionary maps a property value
        /// to its id, and each *_type_id map links element-side ids to those property ids.
        /// </summary>
        [Serializable]
        public class Element_1D

        {
            #region Stiffness 
            /// <summary>
            /// The comparer decides when two stiffness records count as one key, so identical
            /// stiffnesses share one id.
            /// </summary>
            public Dictionary<Elements_1D.Stiffness, int> stiffness { get; private set; } = new Dictionary<Elements_1D.Stiffness, int>(new Elements_1D.Stiffness.StiffnessComparer());
            public Dictionary<int, int> stiffness_type_id { get; private set; } = new Dictionary<int, int>();
            #endregion Stiffness

            #region Subsoil   
            /// <summary>
            /// Keyed by id, not by value, so equal subsoils are kept as separate entries.
            /// </summary>
            public Dictionary<int, Elements_1D.Subsoil> subsoil { get; private set; } = new Dictionary<int, Elements_1D.Subsoil>();

            public Dictionary<int, int> subsoil_type_id { get; private set; } = new Dictionary<int, int>();
            #endregion Subsoil 

            #region Eccentricity   
            public Dictionary<Elements_1D.Eccentricity, int> eccentricity { get; private set; } = new Dictionary<Elements_1D.Eccentricity, int>(new Elements_1D.Eccentricity.EccentricityComparer());

            public Dictionary<int, int> eccentricity_type_id { get; private set; } = new Dictionary<int, int>();
            #endregion Eccentricity 

            #region section_change   
            /// <summary>
            /// Each id maps to a pair of records, each made of five doubles and an int.
            /// </summary>
            public Dictionary<int, ((double, double, double, double, double, int), (double, double, double, double, double, int))> element_1D_section_change { get; private set; } = new Dictionary<int, ((double, double, double, double, double, int), (double, double, double, double, double, int))>();

            public Dictionary<int, int> section_change_type_id { get; private set; } = new Dictionary<int, int>();
            #endregion section_change 

            #region Rotation   
            public Dictionary<Elements_1D.Rotation, int> rotation { get; private set; } = new Dictionary<Elements_1D.Rotation, int>(new Elements_1D.Rotation.RotationComparer());

            public Dictionary<int, int> rotation_type_id { get; private set; } = new Dictionary<int, int>();

            #endregion Rotation 

            #region PULLY 
            /// <summary>
            /// Each entry is (value, (first element id, number of consecutive elements)).
            /// </summary>
            public List<(int, (int, int))> pulley_old { get; private set; } = new List<(int, (int, int))>();
            /// <summary>
            /// Writes nothing unless the list is non-null and non-empty. The first table has one
            /// int per 1D element id from 1 to elem_1d_count: the value of the first entry whose
            /// range contains that id, or 0.
            /// </summary>
            public static void WritePulleyOld(BinaryWriter bw, ref int[]header_array, int elem_1d_count, List<(int, (int, int))> pulley_old)
            {
                if (pulley_old?.Count > 0)
                {
                    var pos_TYP = bw.BaseStream.Position;
                    for (int i = 0; i < elem_1d_count; i++)
                    {
                        var elem_id = i + 1;
                        // The range is inclusive: entry (5, (3, 2)) covers ids 3 and 4, so element
                        // 3 gets 5 and element 5 gets 0. When ranges overlap, FindIndex returns
                        // the earliest entry.
                        var idx = pulley_old.FindIndex(x => x.Item2.Item1 <= elem_id && (x.Item2.Item1 + x.Item2.Item2 - 1 >= elem_id));
                        bw.Write(idx > -1 ? pulley_old[idx].Item1 : 0);
                    }
                    // The second table follows the first directly.
                    var pos_reference_line = bw.BaseStream.Position;
                    var pulley_old_count = pulley_old.Count;
                    for (int i = 0; i < pulley_old_count; i++)
                    {
                        // Per entry: element count minus one, first element id, then one int 1 per
                        // element. For (5, (3, 2)) that is 1, 3, 1, 1.
                        bw.Write((int)pulley_old[i].Item2.Item2 - 1);
                        bw.Write(pulley_old[i].Item2.Item1);
                        for (int j = 0; j < pulley_old[i].Item2.Item2; j++)
                            bw.Write((int)1);
                    }
                    header_array[(int)e_ix.PX_1D_KLAD_TYP_TAB] = (int)pos_TYP;
                    header_array[(int)e_ix.PX_1D_KLAD_TAB] = (int)pos_reference_line;
                    // The count stored is the number of entries; the per-element table length is
                    // elem_1d_count and is not stored.
                    header_array[(int)e_ix.PX_1D_KLAD_POC] = pulley_old_count;
                }
            }
            #endregion PULLY 
        }
        #endregion Element_1D   

        #region Element_2D   
        public partial class Element_2D
        {
            #region Stiffness 
            /// <summary>
            /// Stiffness values mapped to their 1-based record id; duplicates under the comparer
            /// are dropped on read.
            /// </summary>
            public Dictionary<Elements_2D.Stiffness, int> stiffness { get; private set; } = new Dictionary<Elements_2D.Stiffness, int>(new Elements_2D.Stiffness.StiffnessComparer());

            public Dictionary<int, int> stiffness_type_id { get; private set; } = new Dictionary<int, int>();

            /// <summary>
            /// Reads number fixed-size records, each pozition_byte bytes, from the table offset. If
            /// record i+1 equals an earlier one, the type-id map is redirected to the earlier id.
            /// For example, if records 1 and 3 are equal, type ids holding 3 become 1 and the
            /// dictionary keeps ids 1 and 2. Because the redirect rewrites stiffness_type_id, that
            /// map must already be loaded by ReadStiffness_type_id; loading it afterwards replaces
            /// it and loses the redirects.
            /// </summary>
            public void ReadStiffness(int[] header_array, byte[] array, VelkaData.model_type model_type)
            {
                int pozition_byte = header_array[(int)e_ix.PX_2D_TUH_BYTE];
                int pozition_table = header_array[(int)e_ix.PX_2D_TUH_TAB];
                int number = header_array[(int)e_ix.PX_2D_TUH_POC];
                for (int i = 0; i < number; i++)
                {
                    var stiff = new Elements_2D.Stiffness(model_type, array, pozition_table + i * pozition_byte);
                    if (stiffness.TryGetValue(stiff, out int exist_stiffness_id))
                    {
                        ChangeStiffnessTypeId(i + 1, exist_stiffness_id);
                    }
                    else { stiffness.Add(stiff, i + 1); }
                }
            }

            /// <summary>
            /// The caller passes header indices, not offsets. A stored offset of 0 means the table
            /// is absent and the current map is kept. Only 4 bytes per entry are taken here,
            /// against 8 in the subsoil, release and eccentricity variants.
            /// </summary>
            public void ReadStiffness_type_id(int[] header_array, byte[] array, int pozition_table, int pozition_number)
            {
                int pozition_stiffness_type_id = header_array[pozition_table];
                int number_stiffness_type_id = header_array[pozition_number];
                if (pozition_stiffness_type_id > 0)
                    stiffness_type_id = Functions.ConvertByteToDictionaryInt((array.Skip(pozition_stiffness_type_id).Take(number_stiffness_type_id * sizeof(int))).ToArray());
            } 


            /// <summary>
            /// Replaces every value equal to original_id with new_id; the keys are copied to a list
            /// first so the dictionary is not enumerated while it is written to. Each call scans
            /// the whole map.
            /// </summary>
            public void ChangeStiffnessTypeId(int original_id, int new_id)
            {
                foreach (var key in (stiffness_type_id.Keys).ToList())
                {
                    if (stiffness_type_id[key] == original_id)
                    {
                        stiffness_type_id[key] = new_id;
                    }
                }
            }
            #endregion Stiffness 

            #region Subsoil 
            /// <summary>
            /// Each record is stored under its 1-based position with no duplicate check; calling
            /// ReadSubsoil twice on the same instance makes Add throw, because the keys already
            /// exist.
            /// </summary>
            public Dictionary<int, Elements_2D.Subsoil> subsoil { get; private set; } = new Dictionary<int, Elements_2D.Subsoil>();

            public void ReadSubsoil(int[] header_array, byte[] array, VelkaData.model_type model_type)
            {
                int pozition_byte = header_array[(int)e_ix.PX_2D_SUBS_BYTE];
                int pozition_table = header_array[(int)e_ix.PX_2D_SUBS_TAB];
                int number = header_array[(int)e_ix.PX_2D_SUBS_POC];
                for (int i = 0; i < number; i++)
                {
                    subsoil.Add(i + 1, new Elements_2D.Subsoil(model_type, array, pozition_table + i * pozition_byte, i + 1));
                }
            }

            public Dictionary<int, int> subsoil_type_id { get; private set; } = new Dictionary<int, int>();
            /// <summary>
            /// Takes two ints (8 bytes) per entry; a table offset of 0 leaves the current map in
            /// place.
            /// </summary>
            public void ReadSubsoil_type_id(int[] header_array, byte[] array, int pozition_table, int pozition_number)
            {
                int pozition_subsoil_type_id = header_array[pozition_table];
                int number_subsoil_type_id = header_array[pozition_number];
                if (pozition_subsoil_type_id > 0)
                    subsoil_type_id = Functions.ConvertByteToDictionaryIntInt((array.Skip(pozition_subsoil_type_id).Take(number_subsoil_type_id * sizeof(int) * 2)).ToArray());
            }

            #endregion Subsoil 

            #region Release 
            /// <summary>
            /// Appends one release per record to the caller's list, in file order, each built from
            /// its own copied slice of pozition_byte bytes. If the list starts empty, release id k
            /// sits at index k-1.
            /// </summary>
            public void ReadRelease(int[] header_array, byte[] array, VelkaData.model_type model_type, List<Elements_2D.Release> ven)
            {
                int pozition_byte = header_array[(int)e_ix.PX_2D_REL_BYTE];
                int pozition_table = header_array[(int)e_ix.PX_2D_REL_TAB];
                int number = header_array[(int)e_ix.PX_2D_REL_POC];
                for (int i = 0; i < number; i++)
                {
                    ven.Add(new Elements_2D.Release(model_type, (array.Skip(pozition_table + i * pozition_byte).Take(pozition_byte)).ToArray()));
                }
            }

            /// <summary>
            /// Two ints (8 bytes) per entry; a table offset of 0 keeps the existing map.
            /// </summary>
            public Dictionary<int, int> release_type_id { get; private set; } = new Dictionary<int, int>();
            public void ReadRelease_type_id(int[] header_array, byte[] array, int pozition_table, int pozition_number)
            {
                int pozition_release_type_id = header_array[pozition_table];
                int number_release_type_id = header_array[pozition_number];
                if (pozition_release_type_id > 0)
                    release_type_id = Functions.ConvertByteToDictionaryIntInt((array.Skip(pozition_release_type_id).Take(number_release_type_id * sizeof(int) * 2)).ToArray());
            }

            #endregion Release 

            #region Eccentricity 

            public Dictionary<Elements_2D.Eccentricity, int> eccentricity { get; private set; } = new Dictionary<Elements_2D.Eccentricity, int>(new Elements_2D.Eccentricity.EccentricityComparer());

            /// <summary>
            /// Unlike ReadStiffness, nothing is merged here: a record equal to an earlier one under
            /// the comparer makes Add throw an ArgumentException.
            /// </summary>
            public void ReadEccentricity(int[] header_array, byte[] array, VelkaData.model_type model_type)
            {
                int pozition_byte = header_array[(int)e_ix.PX_2D_EXC_BYTE];
                int pozition_table = header_array[(int)e_ix.PX_2D_EXC_TAB];
                int number = header_array[(int)e_ix.PX_2D_EXC_POC];
                for (int i = 0; i < number; i++)
                {
                    eccentricity.Add(new Elements_2D.Eccentricity(model_type, array, pozition_table + i * pozition_byte), i + 1);
                }
            }
            public Dictionary<int, int> eccentricity_type_id { get; private set; } = new Dictionary<int, int>();
            /// <summary>
            /// Same layout as the other pair maps: two ints per entry, and a table offset of 0
            /// keeps the existing map.
            /// </summary>
            public void ReadEccentricity_type_id(int[] header_array, byte[] array, int pozition_table, int pozition_number)
            {
                int pozition_eccentricity_type_id = header_array[pozition_table];
                int number_eccentricity_type_id = header_array[pozition_number];
                if (pozition_eccentricity_type_id > 0)
                    eccentricity_type_id = Functions.ConvertByteToDictionaryIntInt((array.Skip(pozition_eccentricity_type_id).Take(number_eccentricity_type_id * sizeof(int) * 2)).ToArray());
            }
            #endregion Eccentricity 

            #region Laminate 
            /// <summary>
            /// Laminate units keyed through their own comparer, with a parallel type-id map.
            /// </summary>
            public Dictionary<Elements_2D.LaminateUnit, int> laminate_sigma_unit { get; private set; } = new Dictionary<Elements_2D.LaminateUnit, int>(new Elements_2D.LaminateUnit.LaminateUnitComparer());
            public Dictionary<int, int> laminate_sigma_unit_type_id { get; private set; } = new Dictionary<int, int>();

            #endregion Laminate 

            #region NonPlanar 

            /// <summary>
            /// Ids of 2D elements held as a plain list, so order and duplicates are kept as added.
            /// </summary>
            public List<int> non_planar_element { get; private set; } = new List<int>();

            #endregion NonPlanar   



        }
        #endregion Element_2D   

        #region Element_3D   
        /// <summary>
        /// Same stiffness handling as the 2D table, but driven by the 3D header slots.
        /// </summary>
        public class Element_3D
        {
            #region Stiffness 
            public Dictionary<Elements_3D.Stiffness, int> stiffness { get; private set; } = new Dictionary<Elements_3D.Stiffness, int>(new Elements_3D.Stiffness.StiffnessComparer());

            /// <summary>
            /// Reads number records, each pozition_byte bytes, from the 3D stiffness table and
            /// numbers them from 1. Load stiffness_type_id first so the redirects land in the map
            /// that is kept.
            /// </summary>
            public void ReadStiffness(int[] header_array, byte[] array, VelkaData.model_type model_type)
            {
                int pozition_byte = header_array[(int)e_ix.PX_3D_TUH_BYTE];
                int pozition_table = header_array[(int)e_ix.PX_3D_TUH_TAB];
                int number = header_array[(int)e_ix.PX_3D_TUH_POC];
                for (int i = 0; i < number; i++)
                {
                    // A duplicate under the comparer is not added; type ids that point at it are
                    // redirected to the earlier id.
                    var stiff = new Elements_3D.Stiffness(model_type, array, pozition_table + i * pozition_byte);
                    if (stiffness.TryGetValue(stiff, out int exist_stiffness_id))
                        ChangeStiffnessTypeId(i + 1, exist_stiffness_id);
                    else
                        stiffness.Add(stiff, i + 1);
                }
            }
            public Dictionary<int, int> stiffness_type_id { get; private set; } = new Dictionary<int, int>();

            /// <summary>
            /// Four bytes per entry; a table offset of 0 means no table and the existing map is
            /// kept.
            /// </summary>
            public void ReadStiffness_type_id(int[] header_array, byte[] array, int pozition_table, int pozition_number)
            {
                int pozition_stiffness_type_id = header_array[pozition_table];
                int number_stiffness_type_id = header_array[pozition_number];
                if (pozition_stiffness_type_id > 0)
                    stiffness_type_id = Functions.ConvertByteToDictionaryInt((array.Skip(pozition_stiffness_type_id).Take(number_stiffness_type_id * sizeof(int))).ToArray());
            }

            /// <summary>
            /// The keys are copied to a list before values are replaced; every entry still holding
            /// original_id is moved to new_id.
            /// </summary>
            public void ChangeStiffnessTypeId(int original_id, int new_id)
            {
                foreach (var key in (stiffness_type_id.Keys).ToList())
                {
                    if (stiffness_type_id[key] == original_id)
                    {
                        stiffness_type_id[key] = new_id;
                    }
                }
            }
            #endregion Stiffness 


        }
        #endregion Element_3D   

        #region FormFinding 
        public partial class FormFinding
        {
            #region Element_1D  

            /// <summary>
            /// Each inner list is one member set; its position in the outer list plus one is the
            /// set number written to the file.
            /// </summary>
            public List<List<VelkaData.Member>> member_sets = new List<List<VelkaData.Member>>();
            public List<Element_1D> formfinding_1d { get; private set; } = new List<FormFinding.Element_1D>();
            /// <summary>
            /// One form-finding record for 1D members; the parameterless primary constructor leaves
            /// every field at its default and vector as three zeros.
            /// </summary>
            public class Element_1D()
            {
                public int S1D { get; private set; }
                public int typ { get; private set; }
                public int form { get; private set; }
                public int node { get; private set; }
                public int direction { get; private set; }
                public double value { get; private set; }

                public double[] vector { get; private set; } = new double[3];

                /// <summary>
                /// vector is replaced by the caller's array, so later changes to that array show up
                /// in this record.
                /// </summary>
                public Element_1D(int S1D, int typ, int form, int node, int direction, double value, double[] vector) : this()
                {
                    this.S1D = S1D;
                    this.typ = typ;
                    this.form = form;
                    this.node = node;
                    this.direction = direction;
                    this.value = value;
                    this.vector = vector;
                }

                /// <summary>
                /// Writes two tables in sequence: first the form-finding records, then
                /// member-to-set pairs. Each table's header slots are set only when that table has
                /// content, so an empty list leaves earlier header values unchanged.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Element_1D> formfinding_1d, List<List<VelkaData.Member>> member_sets)
                {
                    long pnt = br.BaseStream.Position;
                    var count = formfinding_1d.Count;
                    int pos_count = 0;
                    if (formfinding_1d != null && formfinding_1d.Count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // The record size stored in the header: the five ints and one double
                            // take 28 bytes, so the vector write must produce the other 24 for
                            // records to line up.
                            pos_count = 52;
                            br.Write((int)formfinding_1d[i].S1D);
                            br.Write((int)formfinding_1d[i].typ);
                            br.Write((int)formfinding_1d[i].form);
                            br.Write((int)formfinding_1d[i].node);
                            br.Write((int)formfinding_1d[i].direction);
                            br.Write(formfinding_1d[i].value);
                            Functions.Write(br, formfinding_1d[i].vector);
                        }
                        header_array[(int)e_ix.PX_1D_FF_BYTE] = pos_count;
                        header_array[(int)e_ix.PX_1D_FF_TAB] = (int)pnt;
                        header_array[(int)e_ix.PX_1D_FF_POC] = count;
                    }
                    // The second table starts wherever the first ended, or at the original
                    // position if no records were written.
                    pnt = br.BaseStream.Position;
                    pos_count = 0;
                    if (member_sets != null && member_sets.Count > 0)
                    {
                        int poc = 0;
                        for (int i = 0; i < member_sets.Count; i++)
                        {
                            // Writes one pair per member: member id, then 1-based set number. Sets
                            // [[7, 9], [2]] give (7, 1), (9, 1), (2, 2) and a count of 3, so the
                            // count is pairs, not sets.
                            foreach (VelkaData.Member item in member_sets[i])
                            {
                                br.Write(item.id);
                                br.Write(i + 1);
                                poc++;
                            }
                        }
                        header_array[(int)e_ix.PX_1D_FF_TYP_TAB] = (int)pnt;
                        header_array[(int)e_ix.PX_1D_FF_TYP_POC] = poc;
                    }
                }
            }
            #endregion Element_1D  
            #region Element_2D  

            /// <summary>
            /// Each inner list is one surface set.
            /// </summary>
            public List<List<VelkaData.Surface>> surface_sets = new List<List<VelkaData.Surface>>();
            /// <summary>
            /// Form-finding records for 2D surfaces; this list is not serialized here.
            /// </summary>
            public List<Element_2D> formfinding_2d { get; private set; } = new List<FormFinding.Element_2D>();
            public partial class Element_2D()
            {
                public int S2D { get; private set; }
                public int typ { get; private set; }
                public int forct { get; private set; }
                public int geomt { get; private set; }
                public int surf { get; private set; }
                public double n1 { get; private set; }
                public double n2 { get; private set; }
                public double geom { get; private set; }
                public double uhel { get; private set; }
                /// <summary>
                /// Defaults to 18 zeros, but the constructor replaces it with the caller's array,
                /// whose length is not checked.
                /// </summary>
                public double[] nodes { get; private set; } = new double[18];

                public Element_2D(int S2D, int typ, int forct, int geomt, int surf, double n1, double n2, double geom, double uhel, double[] nodes) : this()
                {
                    this.S2D = S2D;
                    this.typ = typ;
                    this.forct = forct;
                    this.geomt = geomt;
                    this.surf = surf;
                    this.n1 = n1;
                    this.n2 = n2;
                    this.geom = geom;
                    this.uhel = uhel;
                    this.nodes = nodes;
                }

            }

            #endregion Element_2D  
            #region Element_3D  

            /// <summary>
            /// Each inner list is one solid set; the 3D record list beside it is only declared
            /// here.
            /// </summary>
            public List<List<VelkaData.Solid>> solid_sets = new List<List<VelkaData.Solid>>();
            public List<Element_3D> formfinding_3d { get; private set; } = new List<FormFinding.Element_3D>();

            #endregion Element_3D  

        }
        #endregion FormFinding 
    }
}
