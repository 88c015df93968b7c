/*
 * Reads and writes the fixed-size binary records for 1D element subsoil, releases, eccentricities
 * and rotations, where the field layout depends on the model type. Each type has a constructor
 * that parses one record from a byte array, and static Write methods that serialize a collection
 * through a BinaryWriter. After writing, the Write methods store the record size, the stream
 * offset where the table starts and the record count in header_array. Release.Write for a contact
 * set first gives each distinct release type a 1-based row index (ITF) into the release table. It
 * then writes the contact-to-ITF table and then the release rows. The Subsoil and Eccentricity
 * layouts chosen in the constructors match the ones written, so a record written for a model type
 * can be read back with the same model type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using static SolverM.FilePKON.Contact0D;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class Elements_1D
        {
            public partial class Subsoil
            {
                /// <summary>
                /// Parses one subsoil record whose layout is chosen by model_type. Fields that the
                /// chosen layout does not contain keep their default values, for example c1x and
                /// c2y on a PLATE record.
                /// </summary>
                public Subsoil(VelkaData.model_type model_type, byte[] array)
                {
                    // Byte cursor into array, advanced by the size of each field just read (4 for
                    // Int32, 8 for Double).
                    int ix = 0;

                    switch (model_type)
                    {
                        // PLATE layout: four Int32 values (16 bytes) followed by ten doubles (80
                        // bytes), 96 bytes in all, matching bytes_per_line in Write. Only the z
                        // and rotational spring constants are present.
                        case VelkaData.model_type.PLATE:
                            this.NONSUBS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.NCSS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.winkler_rotation_reduction = BitConverter.ToInt32(array, ix); ix += 4;
                            this.reserve_int = BitConverter.ToInt32(array, ix); ix += 4;
                            this.c1z = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2z = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c1fi = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2fi = BitConverter.ToDouble(array, ix); ix += 8;
                            this.BETA = BitConverter.ToDouble(array, ix); ix += 8;
                            this.WEIGHT = BitConverter.ToDouble(array, ix); ix += 8;
                            this.SIGPL = BitConverter.ToDouble(array, ix); ix += 8;
                            this.KOEFFR = BitConverter.ToDouble(array, ix); ix += 8;

                            // The two eccentricities close every layout except MEMBRANE, which
                            // ends with reserve_double instead.
                            this.ecc_y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.ecc_z = BitConverter.ToDouble(array, ix); ix += 8;

                            break;
                        // WALL_XY layout is also 96 bytes: the same four integers, then in-plane x
                        // and y constants in place of the z and rotational ones of PLATE.
                        case VelkaData.model_type.WALL_XY:
                            this.NONSUBS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.NCSS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.winkler_rotation_reduction = BitConverter.ToInt32(array, ix); ix += 4;
                            this.reserve_int = BitConverter.ToInt32(array, ix); ix += 4;
                            this.c1x = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c1y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2x = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.BETA = BitConverter.ToDouble(array, ix); ix += 8;
                            this.WEIGHT = BitConverter.ToDouble(array, ix); ix += 8;
                            this.SIGPL = BitConverter.ToDouble(array, ix); ix += 8;
                            this.KOEFFR = BitConverter.ToDouble(array, ix); ix += 8;

                            this.ecc_y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.ecc_z = BitConverter.ToDouble(array, ix); ix += 8;

                            break;
                        // SHELL and WARPING share one layout: 16 bytes of integers plus fourteen
                        // doubles (112 bytes), 128 bytes in all, with every spring constant
                        // present.
                        case VelkaData.model_type.SHELL:
                        case VelkaData.model_type.WARPING:
                            this.NONSUBS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.NCSS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.winkler_rotation_reduction = BitConverter.ToInt32(array, ix); ix += 4;
                            this.reserve_int = BitConverter.ToInt32(array, ix); ix += 4;
                            this.c1x = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c1y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c1z = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2x = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2z = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c1fi = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c2fi = BitConverter.ToDouble(array, ix); ix += 8;
                            this.BETA = BitConverter.ToDouble(array, ix); ix += 8;
                            this.WEIGHT = BitConverter.ToDouble(array, ix); ix += 8;
                            this.SIGPL = BitConverter.ToDouble(array, ix); ix += 8;
                            this.KOEFFR = BitConverter.ToDouble(array, ix); ix += 8;

                            this.ecc_y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.ecc_z = BitConverter.ToDouble(array, ix); ix += 8;

                            break;
                        // MEMBRANE layout: 16 bytes of integers plus eight doubles (64 bytes), 80
                        // bytes in all. It has only the first-set constants c1x, c1y, c1z, and no
                        // ecc_y or ecc_z.
                        case VelkaData.model_type.MEMBRANE:
                            this.NONSUBS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.NCSS = BitConverter.ToInt32(array, ix); ix += 4;
                            this.winkler_rotation_reduction = BitConverter.ToInt32(array, ix); ix += 4;
                            this.reserve_int = BitConverter.ToInt32(array, ix); ix += 4;
                            this.c1x = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c1y = BitConverter.ToDouble(array, ix); ix += 8;
                            this.c1z = BitConverter.ToDouble(array, ix); ix += 8;

                            this.BETA = BitConverter.ToDouble(array, ix); ix += 8;
                            this.WEIGHT = BitConverter.ToDouble(array, ix); ix += 8;
                            this.SIGPL = BitConverter.ToDouble(array, ix); ix += 8;
                            this.KOEFFR = BitConverter.ToDouble(array, ix); ix += 8;

                            this.reserve_double = BitConverter.ToDouble(array, ix); ix += 8;

                            break;
                        // Any other model type is rejected. A byte array shorter than the chosen
                        // layout also makes BitConverter throw partway through, leaving some
                        // fields set.
                        default:
                            throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                    }
                }

                /// <summary>
                /// Serializes the dictionary values as one table in the order the dictionary
                /// enumerates them. The int keys are not written. The per-record byte order is the
                /// same as in the parsing constructor for the same model_type.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, Dictionary<int, Subsoil> element_1D_stiffness, VelkaData.model_type model_type)
                {
                    // The position is taken before any record is written, so it becomes the
                    // table's offset in the header.
                    long start_pos = br.BaseStream.Position;

                    int number = element_1D_stiffness.Count;
                    int bytes_per_line = 0;

                    // With an empty collection nothing is written and header_array keeps whatever
                    // its subsoil slots held before.
                    if (element_1D_stiffness != null && element_1D_stiffness.Count > 0)
                    {
                        foreach (Subsoil stiff in element_1D_stiffness.Values)
                        {
                            // The switch is evaluated per record, but model_type does not change
                            // inside the loop, so every record gets the same layout and
                            // bytes_per_line ends as that layout's size.
                            switch (model_type)
                            {
                                case VelkaData.model_type.PLATE:
                                    // 4 ints × 4 bytes + 10 doubles × 8 bytes = 96.
                                    bytes_per_line = 96;

                                    br.Write(stiff.NONSUBS);
                                    br.Write(stiff.NCSS);
                                    br.Write(stiff.winkler_rotation_reduction);
                                    br.Write(stiff.reserve_int);
                                    br.Write((double)stiff.c1z);
                                    br.Write((double)stiff.c2z);
                                    br.Write((double)stiff.c1fi);
                                    br.Write((double)stiff.c2fi);
                                    br.Write((double)stiff.BETA);
                                    br.Write((double)stiff.WEIGHT);
                                    br.Write((double)stiff.SIGPL);
                                    br.Write((double)stiff.KOEFFR);

                                    br.Write((double)stiff.ecc_y);
                                    br.Write((double)stiff.ecc_z);
                                    break;
                                case VelkaData.model_type.WALL_XY:
                                    bytes_per_line = 96;

                                    br.Write(stiff.NONSUBS);
                                    br.Write(stiff.NCSS);
                                    br.Write(stiff.winkler_rotation_reduction);
                                    br.Write(stiff.reserve_int);
                                    br.Write((double)stiff.c1x);
                                    br.Write((double)stiff.c1y);
                                    br.Write((double)stiff.c2x);
                                    br.Write((double)stiff.c2y);
                                    br.Write((double)stiff.BETA);
                                    br.Write((double)stiff.WEIGHT);
                                    br.Write((double)stiff.SIGPL);
                                    br.Write((double)stiff.KOEFFR);

                                    br.Write((double)stiff.ecc_y);
                                    br.Write((double)stiff.ecc_z);
                                    break;
                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                    // 4 × 4 + 14 × 8 = 128.
                                    bytes_per_line = 128;

                                    br.Write(stiff.NONSUBS);
                                    br.Write(stiff.NCSS);
                                    br.Write(stiff.winkler_rotation_reduction);
                                    br.Write(stiff.reserve_int);
                                    br.Write((double)stiff.c1x);
                                    br.Write((double)stiff.c1y);
                                    br.Write((double)stiff.c1z);
                                    br.Write((double)stiff.c2x);
                                    br.Write((double)stiff.c2y);
                                    br.Write((double)stiff.c2z);
                                    br.Write((double)stiff.c1fi);
                                    br.Write((double)stiff.c2fi);
                                    br.Write((double)stiff.BETA);
                                    br.Write((double)stiff.WEIGHT);
                                    br.Write((double)stiff.SIGPL);
                                    br.Write((double)stiff.KOEFFR);

                                    br.Write((double)stiff.ecc_y);
                                    br.Write((double)stiff.ecc_z);
                                    break;
                                case VelkaData.model_type.MEMBRANE:
                                    // 4 × 4 + 8 × 8 = 80. The final double is reserve_double, in
                                    // the same place as the parser reads it.
                                    bytes_per_line = 80;

                                    br.Write(stiff.NONSUBS);
                                    br.Write(stiff.NCSS);
                                    br.Write(stiff.winkler_rotation_reduction);
                                    br.Write(stiff.reserve_int);
                                    br.Write((double)stiff.c1x);
                                    br.Write((double)stiff.c1y);
                                    br.Write((double)stiff.c1z);
                                    br.Write((double)stiff.BETA);
                                    br.Write((double)stiff.WEIGHT);
                                    br.Write((double)stiff.SIGPL);
                                    br.Write((double)stiff.KOEFFR);

                                    br.Write((double)stiff.reserve_double);
                                    break;
                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                        }

                        // The header slot index for each entry is taken from the enum member's
                        // GetHashCode. Three slots are filled: record length in bytes, start
                        // offset and number of records.
                        header_array[FilPXDS.Header.e_ix.PX_1D_SUBS_BYTE.GetHashCode()] = bytes_per_line;
                        // checked makes the cast throw OverflowException if the table starts
                        // beyond int.MaxValue bytes (about 2 GB) into the stream, instead of
                        // storing a wrapped offset.
                        header_array[FilPXDS.Header.e_ix.PX_1D_SUBS_TAB.GetHashCode()] = checked((int)start_pos);
                        header_array[FilPXDS.Header.e_ix.PX_1D_SUBS_POC.GetHashCode()] = number;
                    }
                }

                /// <summary>
                /// List overload with the same layout and header slots as the dictionary overload.
                /// Records are written in list order, so the record at list index i sits at start
                /// offset + i × bytes_per_line.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Subsoil> subsoil, VelkaData.model_type model_type)
                {
                    long start_pos = br.BaseStream.Position;

                    int number = subsoil.Count;
                    int bytes_per_line = 0;

                    // An empty list writes nothing and leaves the header slots untouched.
                    if (subsoil != null && number > 0)
                    {
                        for(int i=0; i<number; i++)
                        {
                            switch (model_type)
                            {
                                case VelkaData.model_type.PLATE:
                                    bytes_per_line = 96;

                                    br.Write(subsoil[i].NONSUBS);
                                    br.Write(subsoil[i].NCSS);
                                    br.Write(subsoil[i].winkler_rotation_reduction);
                                    br.Write(subsoil[i].reserve_int);
                                    br.Write((double)subsoil[i].c1z);
                                    br.Write((double)subsoil[i].c2z);
                                    br.Write((double)subsoil[i].c1fi);
                                    br.Write((double)subsoil[i].c2fi);
                                    br.Write((double)subsoil[i].BETA);
                                    br.Write((double)subsoil[i].WEIGHT);
                                    br.Write((double)subsoil[i].SIGPL);
                                    br.Write((double)subsoil[i].KOEFFR);

                                    br.Write((double)subsoil[i].ecc_y);
                                    br.Write((double)subsoil[i].ecc_z);
                                    break;
                                case VelkaData.model_type.WALL_XY:
                                    bytes_per_line = 96;

                                    br.Write(subsoil[i].NONSUBS);
                                    br.Write(subsoil[i].NCSS);
                                    br.Write(subsoil[i].winkler_rotation_reduction);
                                    br.Write(subsoil[i].reserve_int);
                                    br.Write((double)subsoil[i].c1x);
                                    br.Write((double)subsoil[i].c1y);
                                    br.Write((double)subsoil[i].c2x);
                                    br.Write((double)subsoil[i].c2y);
                                    br.Write((double)subsoil[i].BETA);
                                    br.Write((double)subsoil[i].WEIGHT);
                                    br.Write((double)subsoil[i].SIGPL);
                                    br.Write((double)subsoil[i].KOEFFR);

                                    br.Write((double)subsoil[i].ecc_y);
                                    br.Write((double)subsoil[i].ecc_z);
                                    break;
                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                    bytes_per_line = 128;

                                    br.Write(subsoil[i].NONSUBS);
                                    br.Write(subsoil[i].NCSS);
                                    br.Write(subsoil[i].winkler_rotation_reduction);
                                    br.Write(subsoil[i].reserve_int);
                                    br.Write((double)subsoil[i].c1x);
                                    br.Write((double)subsoil[i].c1y);
                                    br.Write((double)subsoil[i].c1z);
                                    br.Write((double)subsoil[i].c2x);
                                    br.Write((double)subsoil[i].c2y);
                                    br.Write((double)subsoil[i].c2z);
                                    br.Write((double)subsoil[i].c1fi);
                                    br.Write((double)subsoil[i].c2fi);
                                    br.Write((double)subsoil[i].BETA);
                                    br.Write((double)subsoil[i].WEIGHT);
                                    br.Write((double)subsoil[i].SIGPL);
                                    br.Write((double)subsoil[i].KOEFFR);

                                    br.Write((double)subsoil[i].ecc_y);
                                    br.Write((double)subsoil[i].ecc_z);
                                    break;
                                case VelkaData.model_type.MEMBRANE:
                                    bytes_per_line = 80;

                                    br.Write(subsoil[i].NONSUBS);
                                    br.Write(subsoil[i].NCSS);
                                    br.Write(subsoil[i].winkler_rotation_reduction);
                                    br.Write(subsoil[i].reserve_int);
                                    br.Write((double)subsoil[i].c1x);
                                    br.Write((double)subsoil[i].c1y);
                                    br.Write((double)subsoil[i].c1z);
                                    br.Write((double)subsoil[i].BETA);
                                    br.Write((double)subsoil[i].WEIGHT);
                                    br.Write((double)subsoil[i].SIGPL);
                                    br.Write((double)subsoil[i].KOEFFR);

                                    br.Write((double)subsoil[i].reserve_double);
                                    break;
                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                        }

                        // Same header triple as the dictionary overload: record size, table
                        // offset, count.
                        header_array[FilPXDS.Header.e_ix.PX_1D_SUBS_BYTE.GetHashCode()] = bytes_per_line;
                        header_array[FilPXDS.Header.e_ix.PX_1D_SUBS_TAB.GetHashCode()] = checked((int)start_pos);
                        header_array[FilPXDS.Header.e_ix.PX_1D_SUBS_POC.GetHashCode()] = number;
                    }
                }

            }

            /// <summary>
            /// One row of the release table. ITF_odkaz is kept alongside the record but is neither
            /// part of the 40-byte binary row nor compared by ReleaseComparer.
            /// </summary>
            public class Release
            {
                public int IREL { get; private set; }
                public int ITYP { get; private set; }
                public int IFUN1 { get;private set; }
                public int IFUN2 { get;private set; }
                public int reserve_int { get;private set; }
                public double SREL { get;private set; }
                public double FRICT1 { get;private set; }
                public double FRICT2 { get;private set; }
                public int ITF_odkaz { get; private set; }

                /// <summary>
                /// Setter for ITF_odkaz, the only field that can be changed after construction.
                /// </summary>
                public void WriteITF(int itf)
                {
                    this.ITF_odkaz = itf;
                }

                public Release() { }

                /// <summary>
                /// Parses a 40-byte release row: two Int16 values (IREL, ITYP), three Int32 values
                /// and three doubles, in the same order that Write(List&lt;Release&gt;) emits them.
                /// </summary>
                public Release(VelkaData.model_type model_type, byte[] array)
                {
                    int ix = 0;

                    // IREL and ITYP are stored as 16-bit values and widened to int here. The
                    // writer narrows them again with a checked cast.
                    this.IREL = BitConverter.ToInt16(array, ix); ix += 2;
                    this.ITYP = BitConverter.ToInt16(array, ix); ix += 2;
                    this.IFUN1 = BitConverter.ToInt32(array, ix); ix += 4;
                    this.IFUN2 = BitConverter.ToInt32(array, ix); ix += 4;
                    this.reserve_int = BitConverter.ToInt32(array, ix); ix += 4;
                    this.SREL = BitConverter.ToDouble(array, ix); ix += 8;
                    this.FRICT1 = BitConverter.ToDouble(array, ix); ix += 8;
                    this.FRICT2 = BitConverter.ToDouble(array, ix); ix += 8;
                }

                /// <summary>
                /// Builds a row directly from values; used by the contact-based Write to produce
                /// rows from a release type definition.
                /// </summary>
                public Release(int ITF, int IREL, int ITYP, int IFUN1, int IFUN2, int reserve_int, double SREL, double FRICT1, double FRICT2)
                {
                    this.ITF_odkaz = ITF;
                    this.IREL = IREL;
                    this.ITYP = ITYP;
                    this.IFUN1 = IFUN1;
                    this.IFUN2 = IFUN2;
                    this.reserve_int = reserve_int;
                    this.SREL = SREL;
                    this.FRICT1 = FRICT1;
                    this.FRICT2 = FRICT2;
                }

                /// <summary>
                /// Converts a contact set into a contact table and a release table. Each distinct
                /// release_ix_new gets its rows once, and every contact that uses it gets the same
                /// 1-based ITF start row.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, FilePKON.Contact0D contact, VelkaData.model_type model)
                {
                    // Number of degrees of freedom per node for the model. Adding it to a
                    // parameter moves the index into the second node's block.
                    int dof = VelkaData.GlobalStructureSettings.GetDOF(model);//número de grau de liberdade (para o código fortran acrescentar este número)

                    // release_to_write collects the rows in the order they will be written.
                    // release_map2 maps a release_ix_new to its 1-based start row, so a type met
                    // again is not expanded twice.
                    List<Release> release_to_write = new List<Release>();
                    Dictionary<int, int> release_map2 = new Dictionary<int, int>();

                    if (contact.contact0d != null && contact.contact0d.Count > 0)
                    {
                        // MODEL is the 1-based index of the next free row in release_to_write. It
                        // grows by the number of rows each new release type adds.
                        int MODEL = 1;//celkovy pocet
                        for (int i = 0; i < contact.contact0d.Count; i++)
                        {
                            int value;

                            //zjistit, jestli uz number_release_direction == release_ix_new existuje ( pokud ne release_map staci zapsat)
                            if (release_map2.TryGetValue(contact.contact0d[i].release_ix_new, out value))
                            {
                                // A release type already expanded only needs its existing start
                                // row assigned to this contact. No new rows are added.
                                contact.contact0d[i].ChangeITF(value);
                                continue;
                            }

                            // Looks up the definition of the release type from the contact set's
                            // type and the contact's release_ix_new.
                            FilePKON.Contact0D.ReleaseType release_i_type = FilePKON.Contact0D.ReleaseType.GetStiffnesByValue(contact.contact_0d_type, contact.contact0d[i].release_ix_new);

                            //zjistit, jestli danná releace obsahuje uvolnění (pokud ne je jenom rigidně a nemusí se zapisovat)
                            if (release_i_type.number_realese > 0 && !release_i_type.write_to_PKON)
                            {
                                //zjistit jestli vred akt. releasu hinge 2 - aby se priradil offset nejakeho modelu
                                int offset = 0;
                                // For a hinge at position 2 every parameter index is shifted by
                                // dof. For example, with dof 6 a parameter 3 is written as IREL 9.
                                if (release_i_type.pozition_hinge == 2)
                                {
                                    offset = dof;
                                }

                                // The map entry is added only for types that produce rows. A type
                                // with no releases, or one marked write_to_PKON, is looked up
                                // again each time it occurs and never gets an ITF here.
                                release_map2.Add(contact.contact0d[i].release_ix_new, MODEL);
                                contact.contact0d[i].ChangeITF(MODEL);

                                // Example: a first type with 2 releases gets ITF 1 and fills rows
                                // 1 and 2, so MODEL becomes 3. A next type with 3 releases then
                                // gets ITF 3 and rows 3 to 5.
                                MODEL = MODEL + release_i_type.number_realese;

                                // One row per release of the type, appended contiguously so that
                                // rows ITF through ITF + number_realese − 1 belong to this type.
                                for (int j = 0; j < release_i_type.number_realese; j++)
                                {
                                    release_to_write.Add(new Release(MODEL,
                                        release_i_type.parametr[j] + offset,
                                        release_i_type.type_release[j],
                                        release_i_type.function_number_1[j],
                                        release_i_type.function_number_2[j],
                                        0, /*rezerva*/
                                        release_i_type.value[j],
                                        release_i_type.frictiont_1[j],
                                        release_i_type.frictiont_2[j]));
                                }
                            }
                        }
                    }

                    // The contact table is written first, then the release rows. Each table's
                    // offset is taken from the stream position when its own writer starts. Only
                    // contacts with a positive ITF, as set by the ChangeITF calls above, go into
                    // the contact table.
                    WriteTable(br, ref header_array, contact.contact0d.Where(c => c.ITF > 0).ToList());
                    Write(br, ref header_array, release_to_write);

                }

                /// <summary>
                /// Writes the release rows in list order as 40-byte records and fills the three
                /// release header slots.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Release> release)
                {
                    long start_pos = br.BaseStream.Position;

                    int number = release.Count;
                    int bytes_per_line = 0;

                    if (release != null && release.Count > 0)
                    {

                        for(int i=0; i<number; i++)
                        {
                            // 2 + 2 bytes for the Int16 fields, 3 × 4 for the ints and 3 × 8 for
                            // the doubles = 40.
                            bytes_per_line = 40;

                            // checked narrowing throws OverflowException when IREL or ITYP is
                            // outside −32768..32767, rather than writing a truncated value.
                            br.Write(checked((Int16)release[i].IREL)); 
                            br.Write(checked((Int16)release[i].ITYP));
                            br.Write(release[i].IFUN1);
                            br.Write(release[i].IFUN2);
                            br.Write(release[i].reserve_int);
                            br.Write((double)release[i].SREL);
                            br.Write((double)release[i].FRICT1);
                            br.Write((double)release[i].FRICT2);
                        }

                        // The header gets record size, table offset and row count. The row count
                        // is the number used as the upper bound for ITF values.
                        header_array[FilPXDS.Header.e_ix.PX_1D_REL_BYTE.GetHashCode()] = bytes_per_line;
                        header_array[FilPXDS.Header.e_ix.PX_1D_REL_TAB.GetHashCode()] = checked((int)start_pos);
                        header_array[FilPXDS.Header.e_ix.PX_1D_REL_POC.GetHashCode()] = number;
                    }
                }

                /// <summary>
                /// Writes one entry per contact: element id, its ITF start row and the release
                /// direction number narrowed to Int16. Only the offset and count go into the
                /// header; no record-size slot is set for this table.
                /// </summary>
                public static void WriteTable(BinaryWriter br, ref int[] header_array, List<Contact0dData> release_table)
                {
                    long start_pos = br.BaseStream.Position;
                    int number = release_table.Count;

                    if (release_table != null && number > 0)
                    {
                        for (int i = 0; i < number; i++)
                        {
                            br.Write(release_table[i].elem_id);
                            br.Write(release_table[i].ITF);
                            // Throws OverflowException if number_release_direction does not fit in
                            // 16 bits.
                            br.Write(checked((Int16)release_table[i].number_release_direction));
                        }

                        header_array[FilPXDS.Header.e_ix.PX_1D_REL_TYP_TAB.GetHashCode()] = checked((int)start_pos);
                        header_array[FilPXDS.Header.e_ix.PX_1D_REL_TYP_POC.GetHashCode()] = number;
                    }
                }

                /// <summary>
                /// Value equality over the eight fields stored in the binary row. ITF_odkaz is
                /// ignored, so two releases that differ only in it compare equal.
                /// </summary>
                public class ReleaseComparer : IEqualityComparer<Release>
                {
                    public bool Equals(Release s1, Release s2)
                    {
                        // Fields are compared one after another. The first mismatch falls through
                        // to the final return false. Doubles use Equals, so both values must match
                        // exactly, with no tolerance.
                        if (s1.IREL.Equals(s2.IREL))
                        {
                            if (s1.ITYP.Equals(s2.ITYP))
                            {
                                if (s1.IFUN1.Equals(s2.IFUN1))
                                {
                                    if (s1.IFUN2.Equals(s2.IFUN2))
                                    {
                                        if (s1.reserve_int.Equals(s2.reserve_int))
                                        {
                                            if (s1.SREL.Equals(s2.SREL))
                                            {
                                                if (s1.FRICT1.Equals(s2.FRICT1))
                                                {
                                                    if (s1.FRICT2.Equals(s2.FRICT2))
                                                    {
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }
                    public int GetHashCode(Release obj)
                    {
                        // Uses the same eight fields as Equals, so instances that are equal
                        // produce the same inputs to the combined hash.
                        return SolverMc.Functions.CombineHashes(new List<object> { obj.IREL, obj.ITYP, obj.IFUN1, obj.IFUN2, obj.reserve_int, obj.SREL, obj.FRICT1, obj.FRICT2 }, 17, 31);
                    }
                }

            }

            /// <summary>
            /// Eccentricity of a 1D element at its two ends: x_1, y_1, z_1 for the first end and
            /// x_2, y_2, z_2 for the second. The values can be accumulated with Add and serialized
            /// with a layout that drops z for planar models.
            /// </summary>
            public class Eccentricity
            {
                public double x_1 { get; private set; }
                public double y_1 { get; private set; }
                public double z_1 { get; private set; }
                public double x_2 { get; private set; }
                public double y_2 { get; private set; }
                public double z_2 { get; private set; }

                /// <summary>
                /// All six components start at zero.
                /// </summary>
                public Eccentricity() 
                {
                }

                public Eccentricity(double x_1, double y_1, double z_1, double x_2, double y_2, double z_2)
                {
                    this.x_1 = x_1;
                    this.y_1 = y_1;
                    this.z_1 = z_1;
                    this.x_2 = x_2;
                    this.y_2 = y_2;
                    this.z_2 = z_2;
                }

                /// <summary>
                /// A null array leaves that end at zero. A non-null array must hold at least three
                /// values, read as x, y, z; extra values are ignored.
                /// </summary>
                public Eccentricity(double[] ecc_start, double[] ecc_end)
                {
                    if(ecc_start != null)
                    {
                        this.x_1 = ecc_start[0];
                        this.y_1 = ecc_start[1];
                        this.z_1 = ecc_start[2];

                    }
                    if (ecc_end != null)
                    {
                        this.x_2 = ecc_end[0];
                        this.y_2 = ecc_end[1];
                        this.z_2 = ecc_end[2];
                    }
                }

                /// <summary>
                /// Copies the six components, so later Add calls on either instance do not affect
                /// the other.
                /// </summary>
                public Eccentricity(Eccentricity ecc)
                {
                    this.x_1 = ecc.x_1;
                    this.y_1 = ecc.y_1;
                    this.z_1 = ecc.z_1;
                    this.x_2 = ecc.x_2;
                    this.y_2 = ecc.y_2;
                    this.z_2 = ecc.z_2;
                }



                /// <summary>
                /// Parses one eccentricity record. Planar models store only x and y per end, so z_1
                /// and z_2 stay zero for them.
                /// </summary>
                public Eccentricity(VelkaData.model_type model_type, byte[] array)
                {
                    int ix = 0;

                    switch (model_type)
                    {
                        // PLATE and WALL_XY: 4 doubles = 32 bytes in the order x_1, y_1, x_2, y_2.
                        case VelkaData.model_type.PLATE:
                        case VelkaData.model_type.WALL_XY:
                            this.x_1 = BitConverter.ToDouble(array, ix); ix += 8;
                            this.y_1 = BitConverter.ToDouble(array, ix); ix += 8;

                            this.x_2 = BitConverter.ToDouble(array, ix); ix += 8;
                            this.y_2 = BitConverter.ToDouble(array, ix); ix += 8;

                            break;
                        // SHELL, WARPING and MEMBRANE: 6 doubles = 48 bytes, first end then second
                        // end.
                        case VelkaData.model_type.SHELL:
                        case VelkaData.model_type.WARPING:
                        case VelkaData.model_type.MEMBRANE:
                            this.x_1 = BitConverter.ToDouble(array, ix); ix += 8;
                            this.y_1 = BitConverter.ToDouble(array, ix); ix += 8;
                            this.z_1 = BitConverter.ToDouble(array, ix); ix += 8;

                            this.x_2 = BitConverter.ToDouble(array, ix); ix += 8;
                            this.y_2 = BitConverter.ToDouble(array, ix); ix += 8;
                            this.z_2 = BitConverter.ToDouble(array, ix); ix += 8;

                            break;
                        default:
                            throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                    }
                }

                /// <summary>
                /// Returns for each end a 3×3 skew-symmetric matrix built from its x, y, z offsets,
                /// as nine values read row by row. With fortranFormat the matrix is [0, −z, y; z,
                /// 0, −x; −y, x, 0]. Without it, each element is negated, which is the transpose of
                /// that matrix; this equals the same matrix read column by column.
                /// </summary>
                public void GetEccMatrices3D(out double[] ecc1, out double[] ecc2, bool fortranFormat = false)
                {
                    ecc1 = new double[9];
                    ecc2 = new double[9];

                    if (fortranFormat)
                    {
                        // Example: for x_1 = 1, y_1 = 2, z_1 = 3 this gives ecc1 = {0, −3, 2, 3,
                        // 0, −1, −2, 1, 0}.
                        ecc1[0] = 0; ecc1[1] = -this.z_1; ecc1[2] = this.y_1;
                        ecc1[3] = this.z_1;  ecc1[4] = 0; ecc1[5] = -this.x_1;
                        ecc1[6] = -this.y_1; ecc1[7] = this.x_1; ecc1[8] = 0;

                        ecc2[0] = 0; ecc2[1] = -this.z_2; ecc2[2] = this.y_2;
                        ecc2[3] = this.z_2; ecc2[4] = 0; ecc2[5] = -this.x_2;
                        ecc2[6] = -this.y_2; ecc2[7] = this.x_2; ecc2[8] = 0;
                    }
                    else
                    {
                        // For the same example the default layout gives ecc1 = {0, 3, −2, −3, 0,
                        // 1, 2, −1, 0}.
                        ecc1[0] = 0; ecc1[1] = this.z_1; ecc1[2] = -this.y_1;
                        ecc1[3] = -this.z_1;  ecc1[4] = 0; ecc1[5] = this.x_1;
                        ecc1[6] = this.y_1; ecc1[7] = -this.x_1; ecc1[8] = 0;

                        ecc2[0] = 0; ecc2[1] = this.z_2; ecc2[2] = -this.y_2;
                        ecc2[3] = -this.z_2; ecc2[4] = 0; ecc2[5] = this.x_2;
                        ecc2[6] = this.y_2; ecc2[7] = -this.x_2; ecc2[8] = 0;
                    }
                }

                /// <summary>
                /// Adds another eccentricity component by component. The fields change, and these
                /// are the fields that EccentricityComparer hashes, so an instance should not be
                /// changed while it is a key in a collection hashed with that comparer.
                /// </summary>
                public void Add(Eccentricity ecc)
                {
                    this.x_1 += ecc.x_1;
                    this.y_1 += ecc.y_1;
                    this.z_1 += ecc.z_1;
                    this.x_2 += ecc.x_2;
                    this.y_2 += ecc.y_2;
                    this.z_2 += ecc.z_2;
                }

                /// <summary>
                /// The array must hold at least six values: first-end x, y, z followed by
                /// second-end x, y, z.
                /// </summary>
                public void Add(double[] ecc)
                {
                    this.x_1 += ecc[0];
                    this.y_1 += ecc[1];
                    this.z_1 += ecc[2];
                    this.x_2 += ecc[3];
                    this.y_2 += ecc[4];
                    this.z_2 += ecc[5];
                }

                /// <summary>
                /// Writes the dictionary keys as the eccentricity table, in the dictionary's
                /// enumeration order of keys. The int values are not written.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, Dictionary<Eccentricity, int> element_1D_stiffness, VelkaData.model_type model_type)
                {
                    long start_pos = br.BaseStream.Position;

                    int number = element_1D_stiffness.Count;
                    int bytes_per_line = 0;

                    // Empty input writes nothing and leaves the eccentricity header slots
                    // untouched.
                    if (element_1D_stiffness != null && number > 0)
                    {
                        foreach (Eccentricity stiff in element_1D_stiffness.Keys)
                        {
                            switch (model_type)
                            {
                                case VelkaData.model_type.PLATE:
                                case VelkaData.model_type.WALL_XY:
                                    // Planar record, 4 × 8 = 32 bytes. z_1 and z_2 are not
                                    // written, so a nonzero z is lost on a round trip.
                                    bytes_per_line = 32;

                                    br.Write((double)stiff.x_1);
                                    br.Write((double)stiff.y_1);
                                    br.Write((double)stiff.x_2);
                                    br.Write((double)stiff.y_2);

                                    break;
                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                case VelkaData.model_type.MEMBRANE:
                                    // Spatial record, 6 × 8 = 48 bytes, in the order read back by
                                    // the parsing constructor.
                                    bytes_per_line = 48;

                                    br.Write((double)stiff.x_1);
                                    br.Write((double)stiff.y_1);
                                    br.Write((double)stiff.z_1);
                                    br.Write((double)stiff.x_2);
                                    br.Write((double)stiff.y_2);
                                    br.Write((double)stiff.z_2);

                                    break;
                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                        }

                        // Header triple for the eccentricity table: record size, table offset and
                        // count.
                        header_array[FilPXDS.Header.e_ix.PX_1D_EXC_BYTE.GetHashCode()] = bytes_per_line;
                        header_array[FilPXDS.Header.e_ix.PX_1D_EXC_TAB.GetHashCode()] = checked((int)start_pos);
                        header_array[FilPXDS.Header.e_ix.PX_1D_EXC_POC.GetHashCode()] = number;
                    }
                }

                /// <summary>
                /// List overload with the same layout as the dictionary overload. Record i sits at
                /// start offset + i × bytes_per_line, so a list index maps directly to a table
                /// position.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Eccentricity> eccentricity, VelkaData.model_type model_type)
                {
                    long start_pos = br.BaseStream.Position;

                    int number = eccentricity.Count;
                    int bytes_per_line = 0;

                    if (eccentricity != null && number > 0)
                    {
                        for(int i=0; i<number; i++)
                        {
                            switch (model_type)
                            {
                                case VelkaData.model_type.PLATE:
                                case VelkaData.model_type.WALL_XY:
                                    bytes_per_line = 32;

                                    br.Write((double)eccentricity[i].x_1);
                                    br.Write((double)eccentricity[i].y_1);
                                    br.Write((double)eccentricity[i].x_2);
                                    br.Write((double)eccentricity[i].y_2);

                                    break;
                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                case VelkaData.model_type.MEMBRANE:
                                    bytes_per_line = 48;

                                    br.Write((double)eccentricity[i].x_1);
                                    br.Write((double)eccentricity[i].y_1);
                                    br.Write((double)eccentricity[i].z_1);
                                    br.Write((double)eccentricity[i].x_2);
                                    br.Write((double)eccentricity[i].y_2);
                                    br.Write((double)eccentricity[i].z_2);

                                    break;
                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                        }

                        header_array[FilPXDS.Header.e_ix.PX_1D_EXC_BYTE.GetHashCode()] = bytes_per_line;
                        header_array[FilPXDS.Header.e_ix.PX_1D_EXC_TAB.GetHashCode()] = checked((int)start_pos);
                        header_array[FilPXDS.Header.e_ix.PX_1D_EXC_POC.GetHashCode()] = number;
                    }
                }

                /// <summary>
                /// Exact value equality over all six components, including z for planar
                /// eccentricities even though z is not written for them.
                /// </summary>
                public class EccentricityComparer : IEqualityComparer<Eccentricity>
                {
                    public bool Equals(Eccentricity s1, Eccentricity s2)
                    {
                        if (s1.x_1.Equals(s2.x_1))
                        {
                            if (s1.y_1.Equals(s2.y_1))
                            {
                                if (s1.z_1.Equals(s2.z_1))
                                {
                                    if (s1.x_2.Equals(s2.x_2))
                                    {
                                        if (s1.y_2.Equals(s2.y_2))
                                        {
                                            if (s1.z_2.Equals(s2.z_2))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }
                    /// <summary>
                    /// Hashes the same six components that Equals compares, keeping the hash
                    /// consistent with equality.
                    /// </summary>
                    public int GetHashCode(Eccentricity obj)
                    {
                        List<object> numbers = new List<object>();

                        numbers.Add(obj.x_1);
                        numbers.Add(obj.y_1);
                        numbers.Add(obj.z_1);
                        numbers.Add(obj.x_2);
                        numbers.Add(obj.y_2);
                        numbers.Add(obj.z_2);

                        return SolverMc.Functions.CombineHashes(numbers, 17, 31);
                    }
                }


            }

            public partial class Rotation
            {
                /// <summary>
                /// type_int holds the numeric form of type. The byte-array constructor fills only
                /// type_int, so type keeps its default there.
                /// </summary>
                public rotation_type type { get; private set; }
                public int type_int { get; private set; }
                public int reserve_int { get; private set; }
                public double alfa { get; private set; }
                public double reserve_double { get; private set; }
                /// <summary>
                /// Starts as three zeros, so a Rotation built without a point still has a
                /// three-element coordinate array.
                /// </summary>
                public double[] coordinate_point { get; private set; } = new double[3];

                public Rotation()
                {
                }

                /// <summary>
                /// Takes alfa in radians and stores it in degrees. For example, Math.PI / 2 is
                /// stored as 90. coordinate_point stays at zeros.
                /// </summary>
                public Rotation(rotation_type type, double alfa)
                {
                    this.type = type;
                    this.type_int = type.GetHashCode();
                    this.alfa = alfa * 180 / Math.PI;
                }

                /// <summary>
                /// The given array replaces the default and is kept by reference, so later changes
                /// the caller makes to it show through coordinate_point. alfa stays zero.
                /// </summary>
                public Rotation(rotation_type type, double[] alfa)
                {
                    this.type = type;
                    this.type_int = type.GetHashCode();
                    this.coordinate_point = alfa;
                }

                /// <summary>
                /// Every supported model type uses the same 40-byte layout. type_int is at offset
                /// 0, alfa at 8, and the point's three coordinates at 16, 24 and 32.
                /// </summary>
                public Rotation(VelkaData.model_type model_type, byte[] array)
                {
                    int ix = 0;

                    switch (model_type)
                    {
                        case VelkaData.model_type.PLATE:
                        case VelkaData.model_type.WALL_XY:
                        case VelkaData.model_type.MEMBRANE:
                        case VelkaData.model_type.SHELL:
                        case VelkaData.model_type.WARPING:
                            // Only four bytes are read for type_int, but the cursor moves by
                            // eight, so alfa is read from offset 8.
                            this.type_int = BitConverter.ToInt32(array, ix); ix += 8;
                            this.alfa = BitConverter.ToDouble(array, ix); ix += 8;
                            this.coordinate_point[0] = BitConverter.ToDouble(array, ix); ix += 8;
                            this.coordinate_point[1] = BitConverter.ToDouble(array, ix); ix += 8;
                            this.coordinate_point[2] = BitConverter.ToDouble(array, ix); ix += 8;
                            break;
                        default:
                            throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                    }
                }
            }
        }
    }
}
