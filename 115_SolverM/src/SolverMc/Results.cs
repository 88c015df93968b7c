/*
 * Reads numeric results out of binary result files that begin with a fixed header of 32-bit
 * integers, whose slots hold table start offsets, record counts and a format bit mask. The nested
 * My helpers turn a result kind (the ordinal of cb_list_ix) into four things: the header slot of
 * its table, the number of records per element, the record skip to an element's second value, and
 * a value width of 4 or 8 bytes. The loaders read each file's header first and derive a byte
 * address from table start, state, element and direction. They then seek there and read single or
 * double values narrowed to float, adding or appending the values of every file. Two further
 * readers walk a table of 2D records after the header, and an offset table of 64-bit entries at
 * the start of another binary file.
 */
using Serilog;
using Serilog.Sinks.File;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using static SolverMc.Results.My.Header;

namespace SolverMc
{
    /// <summary>
    /// Has only static members and nested types, so it keeps no state between calls and each loader
    /// opens, reads and closes its own files.
    /// </summary>
    public class Results
    {
        //https://docs-cs.dlubal.com/rfem/cs/soubory-vysledku-ve-formatu-binary-178956128.html
        //https://docs-cs.dlubal.com/rstab/cs/soubory-vysledku-ve-formatu-binary-796042638.html
        //https://docs-cs.dlubal.com/rsection/cs/soubory-vysledku-ve-formatu-binary-23031006.html
       
        #region
        /// <summary>
        /// trida obsahujici cesty k souborum RI
        /// </summary>
        public class My
        {
            /// <summary>
            /// True only for the two kinds whose tables are described by the HX header layout
            /// rather than the R layout; their cb_list_tab_start values 40 and 46 are the same
            /// slots as HX_adresses.FORCES_TAB and DEFORMATION_TAB.
            /// </summary>
            public static bool IsHxType(int typ) 
            { 
                // Calling GetHashCode on an int-based enum value yields the value itself, so these
                // compare typ with the ordinals 12 and 13; the same idiom is used for every kind
                // check in this class.
                return typ == cb_list_ix.HX_DEF_1D.GetHashCode() ||
                    typ == cb_list_ix.HX_FORCE_1D.GetHashCode();
            }
            /// <summary>
            /// vraci umisteni (adresu) pozadovane veliciny v hlavicce souboru vysledku
            /// </summary>
            /// <param name="typ"></param>
            /// <returns></returns>
            public static int HeaderAddr(cb_list_ix typ)
            {
                // Maps a result kind to the index of the header slot that stores the start of its
                // table; the loaders then read head_data at that index, so for DEF_TOT the table
                // start is the value found in header slot 118.
                int adres = 0;

                switch (typ)
                {
                    case cb_list_ix.DEF_TOT:
                        {
                            adres = cb_list_tab_start.DEF_TOT.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.DEF:
                        {
                            adres = cb_list_tab_start.DEF.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.INTERNAL_FORCE_1D:
                        {
                            adres = cb_list_tab_start.INTERNAL_FORCE_1D.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.INTERNAL_FORCE_2D:
                        {
                            adres = cb_list_tab_start.INTERNAL_FORCE_2D.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.REACTION:
                        {
                            adres = cb_list_tab_start.REACTION.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.ACC:
                        {
                            adres = cb_list_tab_start.ACC.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.VEL:
                        {
                            adres = cb_list_tab_start.VEL.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.INTERNAL_FORCE_3D:
                        {
                            adres = cb_list_tab_start.INTERNAL_FORCE_3D.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.EPS_3D:
                        {
                            adres = cb_list_tab_start.EPS_3D.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.DAMP_FORCE_1D:
                        {
                            adres = cb_list_tab_start.DAMP_FORCE_1D.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.RHSX:
                        {
                            adres = cb_list_tab_start.RHSX.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.INTERNAL_FORCE_0D:
                        {
                            adres = cb_list_tab_start.INTERNAL_FORCE_0D.GetHashCode();
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.HX_FORCE_1D:
                        {
                            // The cast and GetHashCode give the same integer here, so both forms
                            // of case return the value of the matching cb_list_tab_start member.
                            adres = (int)cb_list_tab_start.HX_FORCE_1D;
                            break; // The switch statement also breaks. Ends the switch.
                        }
                    case cb_list_ix.HX_DEF_1D:
                        {
                            adres = (int)cb_list_tab_start.HX_DEF_1D;
                            break; // The switch statement also breaks. Ends the switch.
                        }

                    // Every member of cb_list_ix has a case above, so only an integer cast to the
                    // enum outside the range 0 to 13 reaches this throw.
                    default:
                        {
                            throw new Exception("Problem at My.HeaderAddr()!!!");
                        }
                        

                }

                return adres;
            }
            /// <summary>
            /// funkce vraci pocet zaznamu pro jeden stav na jeden prvek
            /// </summary>
            /// <param name="typ"></param>
            /// <param name="head"></param>
            /// <returns></returns>
            public static long NUM_RECODRS(int typ, R head)
            {
                // Returns how many values one element holds for one state, scaled by jf from the
                // header. With jf = 6, DEF gives 6, INTERNAL_FORCE_1D and INTERNAL_FORCE_0D give
                // 12 and REACTION gives 7, while the 2D, 3D and damping kinds use fixed counts of
                // 32, 48 and 2. The HX kinds and any unmatched value fall through and return 0.
                long myout = 0;
                // jf comes from header slot 3 through R and drives every count below that depends
                // on it.
                Int32 jf = (int)head.jf;

                if ( (typ == cb_list_ix.DEF_TOT.GetHashCode()) || (typ == cb_list_ix.DEF.GetHashCode()) )
                { 
                    myout = jf;
                }
                else if ( typ == cb_list_ix.INTERNAL_FORCE_1D.GetHashCode() )
                { 
                    myout = 2 * jf;
                }
                else if ( typ == cb_list_ix.INTERNAL_FORCE_2D.GetHashCode() )
                { 
                    myout = 32;
                }
                else if ( typ == cb_list_ix.REACTION.GetHashCode() )
                { 
                    myout = jf+1;
                }
                else if ( typ == cb_list_ix.ACC.GetHashCode() )
                { 
                    myout = jf;
                }
                else if ( typ == cb_list_ix.VEL.GetHashCode() )
                { 
                    myout = jf;
                }
                else if ( typ == cb_list_ix.INTERNAL_FORCE_3D.GetHashCode() )
                { 
                    myout = 48;
                }
                else if ( typ == cb_list_ix.EPS_3D.GetHashCode() )
                { 
                    myout = 48;
                }
                else if ( typ == cb_list_ix.DAMP_FORCE_1D.GetHashCode() )
                { 
                    myout = 2;
                }
                else if ( typ == cb_list_ix.RHSX.GetHashCode() )
                { 
                    myout = jf;
                }
                else if ( typ == cb_list_ix.INTERNAL_FORCE_0D.GetHashCode() )
                { 
                    myout = 2*jf;
                }

                return myout;
            }
            /// <summary>
            /// funkce vraci skok na dalsi zaznam ve poli pro jeden prvek
            /// </summary>
            /// <param name="typ"></param>
            /// <param name="head"></param>
            /// <returns></returns>
            public static long NUM_RECODRS_SKIP_TO_NEXT_ELEM_NODE(int typ, R head)
            {
                // Returns how many records separate an element's first value from its second in
                // the same direction, used when both ends are requested. With jf = 6 an
                // INTERNAL_FORCE_1D read jumps 6 records, 2D kinds jump 8 and 3D kinds 6. Kinds
                // that return 0 make the second read hit the same address as the first.
                long myout = 0;
                Int32 jf = (int)head.jf;

                if ((typ == cb_list_ix.DEF_TOT.GetHashCode()) || (typ == cb_list_ix.DEF.GetHashCode()))
                {
                    myout = 0;
                }
                else if (typ == cb_list_ix.INTERNAL_FORCE_1D.GetHashCode())
                {
                    myout = jf;
                }
                else if (typ == cb_list_ix.INTERNAL_FORCE_2D.GetHashCode())
                {
                    myout = 8;
                }
                else if (typ == cb_list_ix.REACTION.GetHashCode())
                {
                    myout = 0;
                }
                else if (typ == cb_list_ix.ACC.GetHashCode())
                {
                    myout = 0;
                }
                else if (typ == cb_list_ix.VEL.GetHashCode())
                {
                    myout = 0;
                }
                else if (typ == cb_list_ix.INTERNAL_FORCE_3D.GetHashCode())
                {
                    myout = 6;
                }
                else if (typ == cb_list_ix.EPS_3D.GetHashCode())
                {
                    myout = 6;
                }
                else if (typ == cb_list_ix.DAMP_FORCE_1D.GetHashCode())
                {
                    myout = 0;
                }
                else if (typ == cb_list_ix.RHSX.GetHashCode())
                {
                    myout = 0;
                }
                else if (typ == cb_list_ix.INTERNAL_FORCE_0D.GetHashCode())
                {
                    myout = jf;
                }


                return myout;
            }        
            /// <summary>
            /// Tests one bit of the format mask; with i = 5 (binary 101), positions 0 and 2 are set
            /// and position 1 is not.
            /// </summary>
            private static bool IsBitSet(int i, int pos)
            {
                return (i & (1 << pos)) != 0;
            }
            /// <summary>
            /// funkce vraci delku bytu u pozadovaneho zaznamu
            /// </summary>
            /// <param name="typ"></param>
            /// <param name="header"></param>
            /// <returns></returns>
            public static int GET_BYTE_SIZE(int typ, R header)
            {
                // Every kind starts at 4 bytes (single precision) and switches to 8 bytes (double)
                // only when its own bit of the header format mask is set: bit 0 for DEF_TOT and
                // DEF, bit 1 for VEL, bit 2 for ACC and bit 3 for RHSX. With format = 3,
                // deformations and velocities are 8 bytes wide while accelerations stay at 4; all
                // remaining kinds return 4 whatever the mask holds.
                int byte_size = 4;
                int format = (int)header.format;

                //defomation data
                if ((typ == cb_list_ix.DEF_TOT.GetHashCode()) || (typ == cb_list_ix.DEF.GetHashCode()))
                {
                    if (IsBitSet(format, 0))
                    {
                        byte_size = 8;
                    }
                }
                else if (typ == cb_list_ix.ACC.GetHashCode())
                {
                    if (IsBitSet(format, 2))
                    {
                        byte_size = 8;
                    }
                }
                else if (typ == cb_list_ix.VEL.GetHashCode())
                {
                    if (IsBitSet(format, 1))
                    {
                        byte_size = 8;
                    }
                }
                else if (typ == cb_list_ix.RHSX.GetHashCode())
                {
                    if (IsBitSet(format, 3))
                    {
                        byte_size = 8;
                    }
                }
                else if (typ == cb_list_ix.INTERNAL_FORCE_0D.GetHashCode())
                {
                    byte_size = 4;
                }


                return byte_size;

            }

            /// <summary>
            /// informace o bodove reakci
            /// </summary>
            public class node
            {
                public string file;
                public System.Collections.Generic.List<int> cislo;
                public int smer;
            }

            /// <summary>
            /// Collects the slot index tables and the wrappers that copy the needed slots out of a
            /// header array read from a result file.
            /// </summary>
            public static class Header
            {
                /// <summary>
                /// indexy pro pole header R
                /// </summary>
                public static class R_adresses
                {
                    /// <summary>
                    /// Indices into the header array read from the start of a result file; the R
                    /// constructor uses them, so changing one moves which header value lands in the
                    /// matching R field.
                    /// </summary>
                    public static int header_jf = 3;
                    public static int header_nn = 4;
                    public static int header_zs_size = 49;
                    public static int header_nzs = 47;
                    public static int header_zs_zac = 48;
                    public static int header_format = 54;


                }

                /// <summary>
                /// Empty common base of R and HX; it adds no members, so it only lets both wrappers
                /// share one type.
                /// </summary>
                public class Info
                {
                    public Info()
                    {

                    }
                }

                /// <summary>
                /// trida pro praci s hlavickou v result souboru (R)
                /// </summary>
                public class R : Info
                {
                    /// <summary>
                    /// These initializers are overwritten by the constructor, which assigns all six
                    /// fields, so their values are never seen on a built instance.
                    /// </summary>
                    public long jf = 0;
                    public long NN = 4;
                    public long ZS_size = 49;
                    public long NZS = 47;
                    public long ZS_zacatek = 48;
                    public long format = 54;
                    /// <summary>
                    /// The array must have at least 55 entries, since the highest slot read is 54;
                    /// the loaders pass a 256-entry array filled from the file.
                    /// </summary>
                    public R(long[] header)
                    {
                        this.jf = header[R_adresses.header_jf];
                        this.NN = header[R_adresses.header_nn];
                        this.ZS_size = header[R_adresses.header_zs_size];
                        this.NZS = header[R_adresses.header_nzs];
                        this.ZS_zacatek = header[R_adresses.header_zs_zac];
                        this.format = header[R_adresses.header_format];

                    }
                }

                /// <summary>
                /// indexy pro pole header RSTAB_HEADER
                /// </summary>
                public static class HX_adresses
                {
                    /// <summary>
                    /// Same role as R_adresses for the HX layout; several slots are declared long
                    /// and still index the array, since C# allows long array indices.
                    /// </summary>
                    public static int jf = 3;
                    public static int nn = 4;
                    public static int IR = 20;
                    public static int FORCES_JF = 39;
                    public static int FORCES_TAB = 40;
                    public static int DEFORMATION_JF = 45;
                    public static int DEFORMATION_TAB = 46;
                    

                    public static long NMEMBER = 29;
                    public static long SECTION_INFO = 30;
                    public static long SECTION_TAB = 31;
                    public static int NREZ = 34;
                    public static int REZ_INFO = 35;
                    public static int NREZ_TAB = 36;
                }

                /// <summary>
                /// trida pro praci s hlavickou v result souboru (RSTAB_HEADER)
                /// </summary>
                public class HX : Info
                {
                    /// <summary>
                    /// As in R, the constructor overwrites every initializer, so the numbers here
                    /// never survive construction.
                    /// </summary>
                    public long jf = 3;
                    public long nn = 4;
                    public long IR = 20;
                    public long FORCES_JF = 39;
                    public long FORCES_TAB = 40;
                    public long DEFORMATION_JF = 45;
                    public long DEFORMATION_TAB = 46;

                    public long NMEMBER = 29;
                    public long SECTION_INFO = 30;
                    public long SECTION_TAB = 31;
                    public long NREZ = 34;
                    public long REZ_INFO = 35;
                    public long NREZ_TAB = 36;

                    /// <summary>
                    /// Needs an array of at least 47 entries, the highest slot read being 46.
                    /// </summary>
                    public HX(long[] header)
                    {
                        jf = header[HX_adresses.jf];
                        nn = header[HX_adresses.nn];
                        IR = header[HX_adresses.IR];
                        FORCES_JF = header[HX_adresses.FORCES_JF];
                        FORCES_TAB = header[HX_adresses.FORCES_TAB];
                        DEFORMATION_JF = header[HX_adresses.DEFORMATION_JF];
                        DEFORMATION_TAB = header[HX_adresses.DEFORMATION_TAB];

                        NMEMBER = header[HX_adresses.NMEMBER];
                        SECTION_INFO = header[HX_adresses.SECTION_INFO];
                        SECTION_TAB = header[HX_adresses.SECTION_TAB];
                        NREZ = header[HX_adresses.NREZ];
                        REZ_INFO = header[HX_adresses.REZ_INFO];
                        NREZ_TAB = header[HX_adresses.NREZ_TAB];
                    }

                    /// <summary>
                    /// Returns the table start stored in the header for the force or deformation
                    /// kind and throws for any other kind, so callers should test with IsHxType
                    /// first.
                    /// </summary>
                    public long GetStart(int typ)
                    {
                        long start = 0;

                        if (typ == cb_list_ix.HX_FORCE_1D.GetHashCode())
                        {
                            start = FORCES_TAB;
                        }
                        else if (typ == cb_list_ix.HX_DEF_1D.GetHashCode())
                        {
                            start = DEFORMATION_TAB;
                        }
                        else
                        {
                            throw new Exception("unknown type " + typ + "!");
                        }

                        return start;
                    }

                    /// <summary>
                    /// Byte size of one record as its value count times 4, so values are taken as 4
                    /// bytes each; with FORCES_JF = 8 a force record is 32 bytes. Other kinds
                    /// throw.
                    /// </summary>
                    public long GetOneRecordByteSize(int typ)
                    {
                        long addr = 0;
                        if (typ == cb_list_ix.HX_FORCE_1D.GetHashCode())
                        {
                            addr = FORCES_JF * 4;
                        }
                        else if (typ == cb_list_ix.HX_DEF_1D.GetHashCode())
                        {
                            addr = DEFORMATION_JF * 4;
                        }
                        else
                        {
                            throw new Exception("unknown type " + typ + "!");
                        }

                        return addr;
                    }
                }

            }

            /// <summary>
            /// typ dat v pro typ cb
            /// </summary>
            public enum cb_list_ix
            {
                /// <summary>
                /// Code throughout this class passes these kinds as their integer ordinals.
                /// TryLoadResults1D also sizes and indexes cur_cb_head by them and tests the
                /// literal 9, which is DAMP_FORCE_1D here, so inserting or reordering members
                /// changes which table each number selects.
                /// </summary>
                DEF_TOT,
                DEF,
                INTERNAL_FORCE_1D,
                INTERNAL_FORCE_2D,
                REACTION,
                ACC,
                VEL,
                INTERNAL_FORCE_3D,
                EPS_3D,
                DAMP_FORCE_1D,
                RHSX,
                INTERNAL_FORCE_0D,
                HX_FORCE_1D,
                HX_DEF_1D
            }

            public enum cb_list_tab_start
            {
                /// <summary>
                /// Values are header slot indices, not byte offsets. HEADER_SIZE is the slot
                /// holding the header length in 32-bit words, and TryLoadResultsFromSubsoil reads
                /// KONT_2D_TAB and KONT_2D_POC as the 2D table start and its record count.
                /// </summary>
                HEADER_SIZE = 55,
                DEF_TOT = 118,
                DEF = 115,
                INTERNAL_FORCE_1D = 150,
                INTERNAL_FORCE_2D = 160,
                KONT_2D_TAB = 161,
                KONT_2D_POC = 162,
                REACTION = 116,
                ACC = 173,
                VEL = 172,
                INTERNAL_FORCE_3D = 170,
                EPS_3D = 171,
                DAMP_FORCE_1D = 174,
                RHSX = 189,
                INTERNAL_FORCE_0D = 183,
                /// <summary>
                /// These two equal HX_adresses.FORCES_TAB and DEFORMATION_TAB, the slots
                /// HX.GetStart reads.
                /// </summary>
                HX_FORCE_1D = 40,
                HX_DEF_1D = 46,
            }

        }
        #endregion

        /// <summary>
        /// structura pro ukladani internich sil v 1D
        /// </summary>
        public struct InternalForce
        {
            /// <summary>
            /// Eight single-precision fields in declaration order, 32 bytes of values in total.
            /// </summary>
            public float N;
            public float Vy;
            public float Vz;
            public float Mx;
            public float My;
            public float Mz;
            public float B;
            public float Mx0;
        }

        /// <summary>
        /// Fills res with one float per element, per direction and (when both is true) per end,
        /// summed over all files for the same state. The header of each file gives the table start,
        /// state size, record count and value width; the method then seeks to each computed address
        /// and reads one value. It either returns true or throws an exception wrapping the cause,
        /// so a caller never sees false. With empty elems or directions, nothing beyond the headers
        /// is read or checked and an empty list comes back with true.
        /// </summary>
        public static bool TryLoadResults1D(List<string> files, int typ, List<int> elems, List<int> directions, bool both, int? stav, out List<float> res)
        {
            bool result = false;


            // With 3 elements, 2 directions and both set, the list holds 3 × 2 × 2 = 12 values.
            int new_one_line_size = elems.Count * directions.Count * (both ? 2 : 1);
            // Wrapping a zeroed array gives a list already of full length, so the += further down
            // can index every slot.
            res = new List<float>(new float[new_one_line_size]); //vystupni pole
            //data pro vyhodnocovani
            Int64 addr_id;//zacatek tabulky
            Int64 one_record_byte_size;
            int max_header_size = 256;
            Int64[] head_data = new Int64[max_header_size];
            Int64 MAXB_jf;
            Int64[] cur_cb_head;
            bool swap_dir_bool = false;
            float readed;

            // One slot per cb_list_ix member, 14 in all, indexed by the kind ordinal.
            cur_cb_head = new Int64[Enum.GetNames(typeof(My.cb_list_ix)).Count()];

            try
            {
                List<long> FileHeaderPositions = new List<long>(files.Count);
                List<int> FileHeaderSizes = new List<int>(files.Count);

                for (int j = 0; j < files.Count; j++)
                {
                    string cur_res_file = files[j];
                    // A missing file aborts the whole load through the wrapping catch below, even
                    // if earlier files were read.
                    if (!File.Exists(cur_res_file))
                    {
                        throw new Exception("Missing file " + cur_res_file + "!");
                    }

                    // FileShare.ReadWrite lets the file be opened even while another process holds
                    // it open for reading or writing.
                    using (FileStream fs = new FileStream(cur_res_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BinaryReader reader = new BinaryReader(fs))
                        {
                            // The first 256 32-bit integers are taken as the header and widened to
                            // long; a file shorter than 1024 bytes makes ReadInt32 throw at end of
                            // stream.
                            for (int i = 0; i < max_header_size; i++)
                            {
                                head_data[i] = reader.ReadInt32();
                            }

                            // Records the table start of every kind by its ordinal; HeaderAddr
                            // covers all 14 members, so this loop does not hit its default throw.
                            for (int i = 0; i < cur_cb_head.Length; i++)
                            {
                                int haddr = My.HeaderAddr((My.cb_list_ix)i);
                                cur_cb_head[i] = head_data[haddr];
                            }

                            My.Header.R head = new My.Header.R(head_data);
                            // Stops when the file holds no state or when the start stored for the
                            // requested kind is negative.
                            if (head != null && (head.NZS < 1 || cur_cb_head[typ] < 0))
                            {
                                throw new Exception("Missing internal ");
                            }

                            // The last state, NZS, is the default; stav replaces it only when
                            // given and not above NZS. With NZS = 5, a stav of 3 reads state 3
                            // while a stav of 7 reads state 5.
                            Int64 load_stav = head.NZS;
                            if (stav != null && head.NZS >= stav)
                            {
                                load_stav = (long)stav;
                            }

                            // Both values depend on the kind and on this file's header, so they
                            // are recomputed for every file.
                            MAXB_jf = My.NUM_RECODRS(typ, head);
                            one_record_byte_size = My.GET_BYTE_SIZE(typ, head);

                            // Walks res in element-major order, then direction, then first and
                            // second end, and restarts at 0 for each file so every file adds into
                            // the same slots.
                            int new_res_k = 0;
                            for (int i = 0; i < elems.Count; i++)
                            {
                                for (int k = 0; k < directions.Count; k++)
                                {
                                    // Ordinal 9 is DAMP_FORCE_1D, whose address ignores the
                                    // direction.
                                    if (typ != 9)
                                    {
                                        // Start + (state − 1) × ZS_size + (element − 1) × records
                                        // × width + (direction − 1) × width. With start 1000,
                                        // ZS_size 4000, state 2, element 3, INTERNAL_FORCE_1D at
                                        // jf = 6 (12 records of 4 bytes) and direction 2, this
                                        // gives 1000 + 4000 + 192 + 4 = 5196.
                                        addr_id = cur_cb_head[typ] + (load_stav - 1) * head.ZS_size + (elems[i] - 1) * MAXB_jf * one_record_byte_size + (directions[k] - 1) * one_record_byte_size;
                                    }
                                    else
                                    {
                                        // Always one value width past the element start, so every
                                        // direction entry of a DAMP_FORCE_1D element receives the
                                        // same value.
                                        addr_id = cur_cb_head[typ] + (load_stav - 1) * head.ZS_size + (elems[i] - 1) * MAXB_jf * one_record_byte_size + (one_record_byte_size);
                                    }

                                    // Runs once, or twice when both is true; the second pass first
                                    // shifts the address by the skip count times the value width,
                                    // for example 6 × 4 = 24 bytes for INTERNAL_FORCE_1D at jf =
                                    // 6.
                                    while (true)
                                    {
                                        if (swap_dir_bool == true)
                                        {
                                            //preskoc pole na zacatek dalsiho elementu
                                            addr_id = addr_id + (one_record_byte_size * My.NUM_RECODRS_SKIP_TO_NEXT_ELEM_NODE(typ, head));
                                        }
                                        //vnitrni sily na nodu
                                        //nebo
                                        //vnitrni sily na linii
                                        //nebo
                                        //vnitrni sily na 3D prvku
                                        //nebo
                                        //eps na 3D prvku
                                        //nebo
                                        //tlumici sila na nosniku v celku
                                        if (!((typ == (int)My.cb_list_ix.INTERNAL_FORCE_1D) || (typ == (int)My.cb_list_ix.INTERNAL_FORCE_2D) ||
                                            (typ == (int)My.cb_list_ix.INTERNAL_FORCE_3D) || (typ == (int)My.cb_list_ix.EPS_3D) ||
                                            (typ == (int)My.cb_list_ix.INTERNAL_FORCE_0D)))
                                        {
                                            // Apart from the five internal-force and strain kinds,
                                            // only DAMP_FORCE_1D passes, and only with both false;
                                            // REACTION and every other kind throw here, before the
                                            // first value is read.
                                            if (typ == My.cb_list_ix.REACTION.GetHashCode())
                                            {
                                                throw new Exception("Unsopported result");
                                            }
                                            else if (typ == (int)My.cb_list_ix.DAMP_FORCE_1D)
                                            {
                                                if (both == true)
                                                {
                                                    throw new Exception("Unsopported result");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("Unsopported result");
                                            }
                                        }

                                        // Seeks from the file start because addr_id is an absolute
                                        // byte offset.
                                        reader.BaseStream.Seek(addr_id, SeekOrigin.Begin);
                                        // Values stored as doubles are narrowed to float, so
                                        // digits beyond single precision are lost.
                                        if (one_record_byte_size == 8)
                                        {
                                            readed = Convert.ToSingle(reader.ReadDouble());
                                        }
                                        else
                                        {
                                            readed = reader.ReadSingle();
                                        }

                                        // Adds rather than assigns, which sums the same position
                                        // over all files.
                                        res[new_res_k++] += readed;

                                        //jen na nodech na nosnicich!
                                        if (both == false || swap_dir_bool == true)
                                        {
                                            break;
                                        }
                                        // Marks the second pass, so the next iteration moves the
                                        // address to the second end and then leaves the loop.
                                        swap_dir_bool = true;
                                    }
                                    // Cleared so the next direction starts again at its first end.
                                    swap_dir_bool = false;
                                }

                            }

                            reader.Close();
                            fs.Close();
                        }
                    }
                }
                // Reached only after every file has been read without an exception.
                result = true;
            }

            catch (Exception ex)
            {
                result = false;
                // The cause travels as InnerException; callers must catch this, since failure is
                // never reported as false.
                throw new Exception("Error in TryLoadResults1D.", ex);
            }

            return result;
        }

        /// <summary>
        /// For each file, reads two lines of jf values per element from the INTERNAL_FORCE_1D
        /// table, the first into N and the next into V. It appends one pair per element per file,
        /// so two files give twice as many entries rather than summed values. No state offset is
        /// applied, so the lines read are those counted from the table start. Elements are taken as
        /// consecutive from elems.First(): the i-th entry is read i element blocks after the first,
        /// and the numbers of the other entries are not consulted.
        /// </summary>
        public static bool TryLoadResults1DINTERNAL_FORCE_1D(List<string> files, List<int> elems, out List<(float[] N, float[] V)> res)
        {
            bool result = false;
            // Only the list capacity; pairs are appended as elements are read.
            int new_one_line_size = elems.Count * 2; //8 on one element  
            res = new List<(float[] N, float[] V)>(new_one_line_size); //vystupni pole

            int max_header_size = 256;
            Int64[] head_data = new Int64[max_header_size];

            try
            {
                List<long> FileHeaderPositions = new List<long>(files.Count);
                List<int> FileHeaderSizes = new List<int>(files.Count);

                // Ordinal 2 is INTERNAL_FORCE_1D, for which GET_BYTE_SIZE matches no branch and
                // returns 4.
                int cb_line = 2;
                for (int j = 0; j < files.Count; j++)
                {
                    //Header
                    head_data = new long[max_header_size];

                    string cur_res_file = files[j];
                    if (!File.Exists(cur_res_file))
                    {
                        throw new Exception("Missing file " + cur_res_file + "!");
                    }

                    using (FileStream fs = new FileStream(cur_res_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BinaryReader reader = new BinaryReader(fs))
                        {
                            for (int i = 0; i < max_header_size; i++)
                            {
                                head_data[i] = reader.ReadInt32();
                            }


                            My.Header.R head = new My.Header.R(head_data);

                            // Start of the INTERNAL_FORCE_1D table, taken from the header slot
                            // that HeaderAddr gives for that kind.
                            Int64 cur_file_head_addr = head_data[My.HeaderAddr(My.cb_list_ix.INTERNAL_FORCE_1D)];

                            Int32 MAXB_jf = (int)head.jf;
                            int One_space_three_size = My.GET_BYTE_SIZE(cb_line, head);

                            // Each element holds two lines of jf values; with jf = 6 and 4 bytes,
                            // a line is 24 bytes and an element block 48.
                            Int64 One_line_byte_size = MAXB_jf * One_space_three_size;
                            // First() throws on an empty elems list, which the catch wraps; with
                            // the first element 5 and 48-byte blocks, the offset is 4 × 48 = 192.
                            Int64 Position_to_result_line_start = (elems.First() - 1) * One_line_byte_size * 2;
                            for (int i = 0; i < elems.Count; i++)
                            {
                                (float[] N, float[] V) internalForcesTmp = (new float[MAXB_jf], new float[MAXB_jf]);
                                float readed = 0;

                                // The i-th element block sits i × 48 bytes (in the example above)
                                // after the first requested element.
                                reader.BaseStream.Seek(cur_file_head_addr + Position_to_result_line_start + (i * One_line_byte_size * 2), SeekOrigin.Begin);
                                for (int k = 0; k < MAXB_jf; k++)
                                {
                                    if (One_space_three_size == 8)
                                    {
                                        readed = Convert.ToSingle(reader.ReadDouble());
                                    }
                                    else
                                    {
                                        readed = reader.ReadSingle();
                                    }

                                    internalForcesTmp.N[k] += readed;
                                }

                                //next line (with VY)
                                reader.BaseStream.Seek(cur_file_head_addr + One_line_byte_size + Position_to_result_line_start + (i * One_line_byte_size * 2), SeekOrigin.Begin);
                                // The V line starts one line width after the N line of the same
                                // element.
                                for (int k = 0; k < MAXB_jf; k++)
                                {
                                    if (One_space_three_size == 8)
                                    {
                                        readed = Convert.ToSingle(reader.ReadDouble());
                                    }
                                    else
                                    {
                                        readed = reader.ReadSingle();
                                    }

                                    internalForcesTmp.V[k] += readed;
                                }

                                // A fresh pair per element and file, so the += on its arrays only
                                // adds to zeros.
                                res.Add(internalForcesTmp);
                            }

                            reader.Close();
                            fs.Close();
                        }
                    }
                    // Set after each file; with an empty files list it stays false and res stays
                    // empty.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                throw new Exception("Error in TryLoadResults1D.", ex);
            }

            return result;
        }

        /// <summary>
        /// Same two-line read as TryLoadResults1DINTERNAL_FORCE_1D, except that each element is
        /// located by its own number, (element − 1) × 2 lines from the table start. A gapped
        /// element list such as 2, 7, 9 therefore reads each of those elements, and an empty list
        /// just yields nothing.
        /// </summary>
        public static bool TryLoadResults1DINTERNAL_FORCE_1D_TORTETRA(List<string> files, List<int> elems, out List<(float[] N, float[] V)> res)
        {
            bool result = false;

            int new_one_line_size = elems.Count * 2; //8 on one element  
            res = new List<(float[] N, float[] V)>(new_one_line_size); //vystupni pole

            int max_header_size = 256;
            Int64[] head_data = new Int64[max_header_size];

            try
            {
                List<long> FileHeaderPositions = new List<long>(files.Count);
                List<int> FileHeaderSizes = new List<int>(files.Count);

                int cb_line = 2;
                for (int j = 0; j < files.Count; j++)
                {
                    //Header
                    head_data = new long[max_header_size];

                    string cur_res_file = files[j];
                    if (!File.Exists(cur_res_file))
                    {
                        throw new Exception("Missing file " + cur_res_file + "!");
                    }

                    using (FileStream fs = new FileStream(cur_res_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BinaryReader reader = new BinaryReader(fs))
                        {
                            for (int i = 0; i < max_header_size; i++)
                            {
                                head_data[i] = reader.ReadInt32();
                            }


                            My.Header.R head = new My.Header.R(head_data);

                            Int64 cur_file_head_addr = head_data[My.HeaderAddr(My.cb_list_ix.INTERNAL_FORCE_1D)];

                            Int32 MAXB_jf = (int)head.jf;
                            int One_space_three_size = My.GET_BYTE_SIZE(cb_line, head);

                            Int64 One_line_byte_size = MAXB_jf * One_space_three_size;
                            for (int i = 0; i < elems.Count; i++)
                            {
                                (float[] N, float[] V) internalForcesTmp = (new float[MAXB_jf], new float[MAXB_jf]);
                                float readed = 0;

                                // With jf = 6 and 4-byte values, element 7 starts 6 × 48 = 288
                                // bytes into the table.
                                reader.BaseStream.Seek(cur_file_head_addr + (elems[i] - 1) * One_line_byte_size * 2, SeekOrigin.Begin);
                                for (int k = 0; k < MAXB_jf; k++)
                                {
                                    if (One_space_three_size == 8)
                                    {
                                        readed = Convert.ToSingle(reader.ReadDouble());
                                    }
                                    else
                                    {
                                        readed = reader.ReadSingle();
                                    }

                                    internalForcesTmp.N[k] += readed;
                                }

                                //next line (with VY)
                                reader.BaseStream.Seek(cur_file_head_addr + One_line_byte_size + (elems[i] - 1) * One_line_byte_size * 2, SeekOrigin.Begin);
                                for (int k = 0; k < MAXB_jf; k++)
                                {
                                    if (One_space_three_size == 8)
                                    {
                                        readed = Convert.ToSingle(reader.ReadDouble());
                                    }
                                    else
                                    {
                                        readed = reader.ReadSingle();
                                    }

                                    internalForcesTmp.V[k] += readed;
                                }

                                res.Add(internalForcesTmp);
                            }

                            reader.Close();
                            fs.Close();
                        }
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, so this method also never reports an error as false.
                throw new Exception("Error in TryLoadResults1D.", ex);
            }

            return result;
        }

        /// <summary>
        /// Reads each file's header using the length stored in slot 55, then walks the 2D table
        /// whose byte start and record count sit in slots 161 and 162. For every entry it reads one
        /// int offset and an eight-float block. The collected entries stay in a list local to each
        /// file, so the caller gets back only true when every file was read, false for an empty
        /// list, and an exception otherwise.
        /// </summary>
        public static bool TryLoadResultsFromSubsoil(List<string> files)
        {
            bool result = false;

            try
            {
                List<long> FileHeaderPositions = new List<long>(files.Count);
                List<int> FileHeaderSizes = new List<int>(files.Count);


                for (int j = 0; j < files.Count; j++)
                {
                    string cur_res_file = files[j];
                    if (!File.Exists(cur_res_file))
                    {
                        throw new Exception("Missing file " + cur_res_file + "!");
                    }

                    using (FileStream fs = new FileStream(cur_res_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BinaryReader reader = new BinaryReader(fs))
                        {
                            // Slot 55 lies at byte 55 × 4 = 220, where the header length in 32-bit
                            // words is stored.
                            fs.Position = (int)My.cb_list_tab_start.HEADER_SIZE * 4;

                            var FileHeaderSize = (int)reader.ReadInt32();

                            // Rewinds so the header array is filled from slot 0 with the length
                            // just read.
                            fs.Position = 0;
                            //Header
                            int[] head_data = new int[FileHeaderSize];
                            for (int i = 0; i < FileHeaderSize; i++)
                            {
                                head_data[i] = reader.ReadInt32();
                            }

                            // The value in slot 161 is used directly as a byte position, and the
                            // one in slot 162 as the number of 2D records.
                            int two_dims_res_start_index = head_data[My.cb_list_tab_start.KONT_2D_TAB.GetHashCode()];
                            int two_dims_res_addr = head_data[My.cb_list_tab_start.KONT_2D_POC.GetHashCode()];    //number of records

                            // Width of the float block read after each record offset.
                            int InformationTableSize = 8;

                            /// -------- 2F --------- ///
                            //jump to address of 2Fs record
                            fs.Position = two_dims_res_start_index;
                            // Four entries are read per 2D record, so 10 records give 40
                            // offset-and-block pairs.
                            List<(int RecordOffset, float[] block)> FileHeaderInfo = new List<(int RecordOffset, float[] block)>(two_dims_res_addr * 4);
                            for (int i = 0; i < (two_dims_res_addr * 4); i++ /*foreach triangle element in 2D*/)
                            {
                                int recordOffset = reader.ReadInt32();
                                float[] block = new float[InformationTableSize];
                                // Functions.Read is handed the eight-float array to fill from the
                                // current stream position.
                                Functions.Read(reader, block);

                                FileHeaderInfo.Add((recordOffset, block));
                            }

                            reader.Close();
                            fs.Close();
                        }
                        // Set per file, so an empty files list returns false.
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error in TryLoadResultsFromSubsoil.", ex);
            }

            return result;
        }

        
        /// <summary>
        /// Reads a table of 64-bit offsets at the start of the file, whose length is the second
        /// 64-bit value at byte 8, and follows entry 3 to a block of records. That block starts
        /// with a record count and a record byte size; each record is six ints (24 bytes) followed
        /// by the remaining size − 24 bytes, which are skipped. ven stays null when entry 3 is not
        /// positive or the count is zero. A missing file throws from the FileStream constructor,
        /// since nothing here catches it.
        /// </summary>
        public static void LoadRxcFile(string filePath, out List<(int ElementNumber, int EdgeNumber, int Direction, int ForceType, int UserSettingIndex, int NumberOfDefinedForces)> ven)
        {
            ven = null;
            string filePathSer = filePath;
            using (FileStream fs = new FileStream(filePathSer, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    // The count is the 64-bit value at bytes 8 to 15, which is also the table's
                    // second entry.
                    reader.BaseStream.Seek(8, SeekOrigin.Begin); 
                    var count = reader.ReadInt64();
                    var start_offsets = new Int64[count];

                    // Rewinds so the whole table, including the two values just seen, is read into
                    // start_offsets.
                    reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    Functions.Read(reader, start_offsets);

                    //VEN
                    if (start_offsets[3] > 0)
                    {
                        reader.BaseStream.Seek(start_offsets[3], SeekOrigin.Begin);
                        // Record count of the block; when it is zero, ven stays null and the loop
                        // below does not run.
                        int count_records = reader.ReadInt32();
                        if(count_records > 0)
                        {
                            ven = new List<(int ElementNumber, int EdgeNumber, int Direction, int ForceType, int UserSettingIndex, int NumberOfDefinedForces)>(count_records);
                        }

                        // The stored size covers the six ints, so a stored 32 leaves 8 extra bytes
                        // to skip per record; a size of 24 or less skips nothing.
                        int record_byte_size = reader.ReadInt32() - 24;
                        byte[] additional = record_byte_size > 0 ? new byte[record_byte_size] : null;
                        for (int i = 0; i < count_records; i++)
                        {
                            int ElementNumber = reader.ReadInt32();
                            int EdgeNumber = reader.ReadInt32(); //první uzel - 2, druhý uzel - 1
                            int Direction = reader.ReadInt32(); // směr síly: 1 (X), 2 (Y), 3 (Z)
                            int ForceType = reader.ReadInt32(); // 1 - lineární zatížení
                            int UserSettingIndex = reader.ReadInt32();
                            int NumberOfDefinedForces = reader.ReadInt32();
                            if (additional != null && additional.Length > 0)
                            {
                                // Moves past the extra bytes relative to the current position,
                                // keeping the next record aligned.
                                reader.BaseStream.Seek(additional.Length, SeekOrigin.Current);
                            }

                            // Tuple fields follow the read order of the six ints.
                            ven.Add((ElementNumber, EdgeNumber, Direction, ForceType, UserSettingIndex, NumberOfDefinedForces));
                        }
                    }
                }
            }
        }
    }
}
