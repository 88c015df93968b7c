/*
 * Decodes binary solver files into in-memory tables keyed by element id. E1dcData unpacks one
 * fixed 68-byte record, either from a byte array or from a raw pointer, using the same offsets in
 * both. E2dw reads a whole file of 68-byte records into a dictionary by id. Sdc and Sds first read
 * a versioned header (version, count) through a BinaryReader, then hand that same reader to each
 * element constructor, so records must be consumed strictly in file order. When the file is absent
 * or empty, the loaders return an empty E2dw but a null Sdc or Sds, and they rewrap any read error
 * with the path.
 */
using SolverMc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Mesh
        {
            public partial class E1dc
            {
                public partial class E1dcData
                {
                    /// <summary>
                    /// These three-element arrays are preallocated, but both constructors replace
                    /// them with arrays decoded from the record.
                    /// </summary>
                    public double[] TRX { get; private set; } = new double[3];
                    public double[] TRY { get; private set; } = new double[3];

                    /// <summary>
                    /// Record layout read here: int type at 0, int from at 4, int to at 8, double
                    /// sberna at 12..19, three doubles TRX at 20..43 and three doubles TRY at
                    /// 44..67, 68 bytes in all; an array shorter than 20 bytes makes BitConverter
                    /// throw.
                    /// </summary>
                    public E1dcData(int id, byte[] data)
                    {
                        this.id = id;
                        type = BitConverter.ToInt32(data, 0);
                        from = BitConverter.ToInt32(data, 4);
                        to = BitConverter.ToInt32(data, 8);
                        sberna = BitConverter.ToDouble(data, 12);
                        // Skip/Take copies the 24-byte slice at bytes 20..43, which is three
                        // doubles, into a new array before it is converted.
                        TRX = Functions.ConvertByteToArrayDouble(data.Skip(20).Take(3 * 8).ToArray());
                        TRY = Functions.ConvertByteToArrayDouble(data.Skip(44).Take(3 * 8).ToArray());
                    }
                    /// <summary>
                    /// Reads the same offsets as the array constructor directly from memory; it
                    /// receives no length, so the caller must supply at least 68 readable bytes.
                    /// </summary>
                    public unsafe E1dcData(int id, byte* data)
                    {
                        this.id = id;
                        type = Functions.ConvertByteToInt(data, 0);
                        from = Functions.ConvertByteToInt(data, 4);
                        to = Functions.ConvertByteToInt(data, 8);
                        sberna = Functions.ConvertByteToDouble(data, 12);
                        // Arguments are count 3 and start offset 20, mirroring the
                        // Skip(20).Take(24) slice of the array constructor; TRY below starts at
                        // 44.
                        TRX = Functions.ConvertByteToArrayDouble(data, 3, 20);
                        TRY = Functions.ConvertByteToArrayDouble(data, 3, 44);
                    }
                    public bool IsRigid()
                    {
                        // Any negative type code marks the element as rigid; zero and positive
                        // codes do not.
                        return type < 0;
                    }
                }
            }
            [Serializable]
            public class E2dw
            {
                /// <summary>
                /// Maps each 2D element id to its decoded record; only LoadE2dw fills it.
                /// </summary>
                public Dictionary<int, E2dwData> elements_data = new Dictionary<int, E2dwData>();

                public static E2dw LoadE2dw(String folder, string name)
                {
                    E2dw e2dw = new E2dw();
                    String path_E2dw = Path.Combine(folder, name + ".E2DW");

                    // A missing file or a zero-length regular file leaves the result empty instead
                    // of failing. A path that Mlink.IsSymbolic accepts is read even if its own
                    // length is zero.
                    if (File.Exists(path_E2dw) && (Mlink.IsSymbolic(path_E2dw) || new FileInfo(path_E2dw).Length != 0))
                    {
                        try
                        {
                            using (StreamReader reader = new StreamReader(new FileStream(path_E2dw, FileMode.Open, FileAccess.Read, FileShare.Read)))
                            {
                                byte[] dataFromFE1 = Functions.ReadBinaryFile(path_E2dw);

                                // Each record is a 4-byte id plus four 16-byte node blocks: 4 +
                                // 4*16 = 68.
                                int size = 68;

                                // Integer division drops any trailing partial record; for example,
                                // 140 bytes gives 2 records and 4 ignored bytes.
                                int count = dataFromFE1.Length / size;
                                for (int i = 0; i < count; i++)
                                {
                                    // The dictionary key is read from the record's first 4 bytes,
                                    // the same field E2dwData stores as elem_2d_id.
                                    int id2d = BitConverter.ToInt32(dataFromFE1.Skip(i * size).Take(4).ToArray(), 0);
                                    E2dw.E2dwData e2dwData = new E2dw.E2dwData(dataFromFE1.Skip(i * size).Take(size).ToArray());
                                    // A repeated id makes Dictionary.Add throw, and the catch
                                    // below rewraps that exception with the file path.
                                    e2dw.elements_data.Add(id2d, e2dwData);
                                }
                            }
                        } catch (Exception e)
                        {
                            // The inner exception's text is folded into the message rather than
                            // kept as InnerException.
                            throw new Exception("Unable to read file " + path_E2dw + "\n" + e.ToString() + "\n");
                        }
                    }
                    return e2dw;
                }
                [Serializable]
                public class E2dwData
                {
                    public int elem_2d_id { get; private set; }
                    
                    /// <summary>
                    /// Holds four entries, one per 16-byte block, each containing the floats
                    /// converted from that block.
                    /// </summary>
                    public List<List<float>> nodes = new List<List<float>>();

                    public E2dwData(byte[] data)
                    {
                        elem_2d_id = BitConverter.ToInt32(data, 0);
                        // Block i spans bytes 4 + 16*i up to 19 + 16*i, so the blocks start at 4,
                        // 20, 36 and 52 and end at byte 67.
                        for (int i = 0; i < 4; i++)
                        {
                            nodes.Add(Functions.ConvertByteToArrayFloat(data.Skip(4 + (i * 16)).Take(16).ToArray()));
                        }
                    }
                }
            }
            [Serializable]
            public class Sdc
            {
                public enum e_data_type { elements, nodes }
                public e_data_type data_type { get; private set; }
                public int verze { get; private set; } = -666;

                /// <summary> All SdcElementData. </summary>
                public List<SdcElementData> elements = new List<SdcElementData>();
                /// <summary> Dictionary (id -> index in list elements). May be used as fast access to element with defined id but take additional memory. </summary>
                public Dictionary<int, int> tableIdIx = new Dictionary<int, int>();

                /// <summary>
                /// Reads the version and then the count, and passes the version to every
                /// SdcElementData so each record is parsed with that layout; the reader is left
                /// positioned after the last record.
                /// </summary>
                public void Load(BinaryReader br)
                {
                    verze = br.ReadInt32();
                    int num = br.ReadInt32();
                    elements = new List<SdcElementData>(num);
                    // Rebuilt together with elements so that tableIdIx maps each id to its
                    // position in elements; a duplicate element id makes Add throw.
                    tableIdIx = new Dictionary<int, int>(num);
                    for (int i = 0; i < num; i++)
                    {
                        SdcElementData sdcElementData = new SdcElementData(br, verze);
                        elements.Add(sdcElementData);
                        tableIdIx.Add(sdcElementData.id, i);
                    }
                }

                public static Sdc LoadSdc(string folder, string name, e_data_type data_type)
                {
                    Sdc sdc = new Sdc();
                    string x;
                    // Element data comes from the .SDC extension and node data from .SDCN.
                    switch (data_type)
                    {
                        case e_data_type.elements:
                            x = "SDC";
                            break;
                        case e_data_type.nodes:
                            x = "SDCN";
                            break;
                        default:
                            throw new Exception("Unknown e_data_type:\"" + data_type.GetType().ToString() + "\".");
                    }
                    string text = x;
                    sdc.data_type = data_type;
                    string path = Path.Combine(folder, name + "." + text);
                    // An absent or empty file gives null rather than an empty Sdc, so callers must
                    // check the result.
                    if (!File.Exists(path) || (!Mlink.IsSymbolic(path) && new FileInfo(path).Length == 0))
                    {
                        return null;
                    }
                    try
                    {
                        using BinaryReader br = new BinaryReader((Stream)new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read));
                        sdc.Load(br);
                    }
                    catch (Exception ex)
                    {
                        // Wraps both I/O errors and the version exception from SdcElementData with
                        // the path.
                        throw new Exception("Unable to read file " + path + "\n" + ex.ToString() + "\n");
                    }
                    return sdc;
                }

                [Serializable]
                public class SdcElementData
                {
                    public int id { get; private set; }
                    /// <summary> True in case of any part of element is in the water. </summary> 
                    public bool in_water { get; private set; }
                    /// <summary> Data from macro element referenced at this fem element. In case of tendons data from all macros of a tendon. </summary> 
                    public List<SdcMacroData> macros { get; private set; } = new List<SdcMacroData>();

                    public SdcElementData(BinaryReader br, int verze)
                    {
                        // Versions 1 and 2 share the id, the macro count and the per-macro triples
                        // (int id, float length, float water length); they differ only in where
                        // in_water comes from.
                        switch (verze)
                        {
                            case 1:
                                {
                                    id = br.ReadInt32();
                                    int macroCount = br.ReadInt32();
                                    macros.Capacity = macroCount;
                                    for (int i = 0; i < macroCount; i++)
                                    {
                                        int id = br.ReadInt32();
                                        // Lengths are stored as 4-byte floats and widened to
                                        // double.
                                        double lenght = (double)br.ReadSingle();
                                        double lenght_water = (double)br.ReadSingle();
                                        macros.Add(new SdcMacroData(id, lenght, lenght_water));
                                        if (i == 0)
                                        {
                                            // In version 1 the flag comes from the first macro
                                            // only: it is true when that macro's water length
                                            // exceeds 1e-9, and with zero macros it stays false.
                                            in_water = lenght_water > 1E-09;
                                        }
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    id = br.ReadInt32();
                                    int macroCount = br.ReadInt32();
                                    macros.Capacity = macroCount;
                                    // Version 2 stores the flag as one byte between the macro
                                    // count and the triples, so reading it in any other position
                                    // would shift every later field.
                                    in_water = br.ReadBoolean();
                                    for (int j = 0; j < macroCount; j++)
                                    {
                                        int id2 = br.ReadInt32();
                                        double lenght2 = (double)br.ReadSingle();
                                        double lenght_water2 = (double)br.ReadSingle();
                                        macros.Add(new SdcMacroData(id2, lenght2, lenght_water2));
                                    }
                                    break;
                                }
                            default:
                                // Any other version ends the whole load, because the record layout
                                // is unknown and later records could not be located.
                                throw new Exception("Missing or unsupported version of file SDC. (version=" + verze + ")");

                        }
                    }
                    [Serializable]
                    public class SdcMacroData
                    {
                        /// <summary> Macro element id. </summary>
                        public int id { get; private set; }
                        /// <summary> Small part of Macro element length in the structure (m). </summary>
                        public double lenght { get; private set; }
                        /// <summary> Small part of Macro element length placed in the water (m). </summary>
                        public double lenght_water { get; private set; }

                        /// <param name="id"> macro element id </param>
                        /// <param name="lenght"> Macro element length (m). </param>
                        /// <param name="lenght_water"> Macro element length placed in the water (m). </param>
                        public SdcMacroData(int id, double lenght, double lenght_water)
                        {
                            this.id = id;
                            this.lenght = lenght;
                            this.lenght_water = lenght_water;
                        }
                    }
                }
            }
            [Serializable]
            public class Sds
            {
                public enum e_data_type { elements, nodes }
                public e_data_type data_type { get; private set; }
                public int verze { get; private set; } = -666;

                /// <summary> All SdsElementData. </summary>
                public List<SdsElementData> elements = new List<SdsElementData>();
                /// <summary> Dictionary (id -> index in list elements). May be used as fast access to element with defined id but take additional memory. </summary>
                public Dictionary<int, int> tableIdIx = new Dictionary<int, int>();

                public void Load(BinaryReader br)
                {
                    // Records without any macro are still read, which advances the reader, but
                    // they are not kept. tableIdIx indexes the filtered list, so its indices can
                    // differ from record positions in the file.
                    verze = br.ReadInt32();
                    int num = br.ReadInt32();
                    elements = new List<SdsElementData>(num);
                    for (int i = 0; i < num; i++)
                    {
                        SdsElementData sdsElementData = new SdsElementData(br, verze);
                        if (sdsElementData.macros.Count > 0)
                        {
                            elements.Add(sdsElementData);
                        }
                    }
                    // Shrinks the capacity to the kept count, because the list was sized for every
                    // record before filtering.
                    elements.TrimExcess();
                    num = elements.Count;
                    // When nothing is kept, tableIdIx is not replaced and keeps its previous
                    // content, which is the empty dictionary for a fresh Sds.
                    if (num > 0)
                    {
                        tableIdIx = new Dictionary<int, int>(num);
                        for (int i = 0; i < num; i++)
                        {
                            tableIdIx.Add(elements[i].id, i);
                        }
                    }
                }

                public static Sds LoadSds(string folder, string name, e_data_type data_type)
                {
                    Sds sds = new Sds();
                    string x;
                    switch (data_type)
                    {
                        case e_data_type.elements:
                            x = "SDS";
                            break;
                        case e_data_type.nodes:
                            // Node data uses the .SDSN extension and element data uses .SDS.
                            x = "SDSN";
                            break;
                        default:
                            throw new Exception("Unknown e_data_type:\"" + data_type.GetType().ToString() + "\".");
                    }
                    string text = x;
                    sds.data_type = data_type;
                    string path = Path.Combine(folder, name + "." + text);
                    // Follows the same null-on-missing-or-empty rule as LoadSdc.
                    if (!File.Exists(path) || (!Mlink.IsSymbolic(path) && new FileInfo(path).Length == 0))
                    {
                        return null;
                    }
                    try
                    {
                        using BinaryReader br = new BinaryReader((Stream)new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read));
                        sds.Load(br);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unable to read file " + path + "\n" + ex.ToString() + "\n");
                    }
                    return sds;
                }

                [Serializable]
                public class SdsElementData
                {
                    /// <summary> id of fem element </summary>
                    public int id { get; private set; }
                    /// <summary> Z coordinate of the fem element centroid. </summary> 
                    public double z_coordinate { get; private set; }
                    /// <summary> Data from macro element referenced at this fem element. </summary> 
                    public List<SdsMacroData> macros { get; private set; } = new List<SdsMacroData>();
                    /// <summary> Data about water levels at activation times. </summary> 
                    public List<double> water_levels { get; private set; } = new List<double>();

                    /// <summary>
                    /// Version 1 layout: int id, float z, int macro count, then that many (int id,
                    /// float length) pairs; only when the macro count is positive do an int level
                    /// count and that many float water levels follow.
                    /// </summary>
                    public SdsElementData(BinaryReader br, int verze)
                    {
                        if (verze == 1)
                        {

                            id = br.ReadInt32();
                            z_coordinate = br.ReadSingle();
                            int num = br.ReadInt32();
                            macros.Capacity = num;
                            // With zero macros the record ends after its count: no water-level
                            // count is read, and the next record starts immediately.
                            if (num > 0)
                            {
                                for (int i = 0; i < num; i++)
                                {
                                    int id = br.ReadInt32();
                                    double lenght = (double)br.ReadSingle();
                                    macros.Add(new SdsMacroData(id, lenght));
                                }
                                num = br.ReadInt32();
                                if (num > 0)
                                {
                                    water_levels.Capacity = num;
                                    for (int j = 0; j < num; j++)
                                    {
                                        double item = (double)br.ReadSingle();
                                        water_levels.Add(item);
                                    }
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Only version 1 is accepted; the exception reaches LoadSds, which
                            // rewraps it with the path.
                            throw new Exception("Missing or unsupported version of file SDS. (version=" + verze + ")");
                        }
                    }
                    [Serializable]
                    public class SdsMacroData
                    {
                        /// <summary> Macro element id. </summary>
                        public int id { get; private set; }
                        /// <summary> Small part of Macro element length in the structure (m). </summary>
                        public double lenght { get; private set; }

                        /// <param name="id"> macro element id </param>
                        /// <param name="lenght"> Macro element length (m). </param>
                        public SdsMacroData(int id, double lenght)
                        {
                            this.id = id;
                            this.lenght = lenght;
                        }
                    }
                }
            }

            public enum e_dimension
            {
                /// <summary>
                /// Each enum value equals its dimension, so casting to int gives 2 or 3 directly.
                /// </summary>
                two = 2,
                three = 3
            }
        }

    }

}
