/*
 * Serializes contact elements of four classes (0D, 1D, 2D and 3D) into one binary block that
 * starts with a header of 128 ints, and reads the modification table back from an earlier
 * analysis's PKON file. TryWrite reserves the header bytes, lets each non-empty contact class
 * append its own sections, and adds a modification table and a multiplier table. Each writer
 * records its section offsets and counts in header_array, so the header is written last, at offset
 * 0, and the finished bytes go to FilesMy. MergeContactModifs runs before writing: it looks up
 * each contact's elem_kont_id in a table that PkonTab reads from the dependent analysis and merges
 * the stored modif bits into the contact. ReleaseType constructors turn lists of spring components
 * into parallel per-direction code arrays, and ApplyCTREChange swaps in transformation matrices
 * and eccentricities from FileTR data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    /// <summary>
    /// Holds the header layout, the static writers and readers of the block, and nested data types
    /// for each contact class and its release types.
    /// </summary>
    public class FilePKON
    {
        #region Header
        /// <summary>
        /// Header geometry: how many int slots the header has and which slot holds which count or
        /// stream offset.
        /// </summary>
        public static class Header
        {
            /// <summary>
            /// The header takes 128 * 4 = 512 bytes at the start of the stream. TryWrite seeks past
            /// exactly this many bytes before the first section, so every section offset it records
            /// is at least 512.
            /// </summary>
            public const int number_int_header = 128;
            /// <summary>
            /// Members are slot indices into the header array, not a sequence. Their values jump
            /// and do not follow declaration order (KX_SUBVERZIA = 11 is declared second), and all
            /// code reads them through GetHashCode, which for an int-based enum gives the
            /// underlying number.
            /// </summary>
            public enum e_ix
            {
                //xgl_verzia, verzia WinGLib 0=W1, 1=W2 
                KX_VERZIA = 0,

                // xgl_podverzia, podverzia WinGLib max desatinne miesto(0-9)
                KX_SUBVERZIA = 11,

                //xgl_resenie, 0=Stat.priest.,1=Stabil.priest.,2=Stat.priest.so vplyvom osovej sily
                KX_MODEL = 1,

                //xgl_dimenzia, rozmernost priestoru
                KX_NDIM = 2,

                //xgl_jf, pocet stupnov volnosti
                KX_JF = 3,

                //xgl_uzly, pocet uzlov
                KX_NN = 4,

                //xgl_nutnepod, kpocet prvkov: utvar 1D
                KX_NBEAM = 5,

                //xgl_elem, kpocet prvkov celkom
                KX_NELEM = 6,

                //xgl_elem2, kpocet prvkov: stena 2D
                KX_NBRIK = 7,

                //xgl_pocpodp, kpocet podporovych parametrov celkom
                KX_KONT = 8,

                //xgl_pocpodp1, kpocet podporovych parametrov: povrch
                KX_KONTB = 9,

                //xgl_pocpodp2, kpocet podporovych parametrov: prut : docasne
                KX_SUP_NREC = 10,

                //xgl_geom, typ geom. nelineratity 0=linearna geometria,1=rovinne napatie,2=rovinna deformacia,3=osovo sym.,
                //				4 = rotacne sym., 5 = priestorove 
                KX_NGEOM = 12,

                //xgl_vypocet, 0=linearny vypocet,1=velkych osovych deformacii
                KX_NPHYS = 13,

                //xgl_pozcisla, poradove cislo datoveho bloku vo WGL
                KX_RAD = 14,

                /// <summary>
                /// Stores the header length itself. ReadContactTab reads this slot first, at byte
                /// offset 15 * 4 = 60, to find out how many ints to read.
                /// </summary>
                KX_DIMIX = 15,				// dim pola header_array[128],index identifikator 128 = (MAXMODIX + 1)

                /// <summary>
                /// Per-class counts of written contact elements, in slots 19 to 22, indexed by
                /// class 0D to 3D.
                /// </summary>
                KX_0D_POC = 19,
                KX_1D_POC = 20,
                KX_2D_POC = 21,
                KX_3D_POC = 22,

                /// <summary>
                /// Per-class counts of written release types. KX_0D_POCREL counts only the release
                /// types whose write_to_PKON flag is set.
                /// </summary>
                KX_0D_POCREL = 24,
                KX_1D_POCREL = 25,
                KX_2D_POCREL = 26,
                KX_3D_POCREL = 27,
                /// <summary>
                /// Eccentricity counts exist only for 0D and 1D, and their slots (28 and 23) are
                /// not next to each other.
                /// </summary>
                KX_0D_POCEXC = 28,
                KX_1D_POCEXC = 23,


                /// <summary>
                /// Stream offsets of each class's node-pair section (start and end node per
                /// contact), set by the class writers.
                /// </summary>
                KX_0D_KOD = 29,
                KX_1D_KOD = 30,
                KX_2D_KOD = 31,
                KX_3D_KOD = 32,

                /// <summary>
                /// Stream offsets of each class's per-contact stiffness rows, which directly follow
                /// the node pairs.
                /// </summary>
                KX_0D_TUH = 39,
                KX_1D_TUH = 40,
                KX_2D_TUH = 41,
                KX_3D_TUH = 42,

                /// <summary>
                /// Stream offsets of each class's transformation-matrix section.
                /// </summary>
                KX_0D_TR = 49,
                KX_1D_TR = 50,
                KX_2D_TR = 51,
                KX_3D_TR = 52,

                /// <summary>
                /// Stream offsets of each class's release-type section. 3D has no release types, so
                /// KX_3D_REL stays 0.
                /// </summary>
                KX_0D_REL = 59,
                KX_1D_REL = 60,
                KX_2D_REL = 61,
                KX_3D_REL = 62,

                /// <summary>
                /// Stream offsets of the eccentricity sections. They are set only when the class
                /// has at least one eccentricity.
                /// </summary>
                KX_0D_EXC = 69,
                KX_1D_EXC = 70,
                /// <summary>
                /// TryWrite always stores the constant 2 here.
                /// </summary>
                KX_EXC_SIZE = 71,

                //bak pre skret modif
                KX_MTO_POC = 79,
                /// <summary>
                /// Paired with KX_MTO_POC: that slot holds the number of 24-byte records in the
                /// modification table, and this one holds the table's start offset. Both are
                /// written by WriteContactTab and read by PkonTab.ReadContactTab.
                /// </summary>
                KX_MTO_MAK = 80,

                /// <summary>
                /// Count and start offset of the multiplier table from WriteContactKinematicTab.
                /// They stay 0 when no release type carries a connection_multiplier.
                /// </summary>
                KX_CE_POC = 90,
                KX_CE_TAB = 91
            }
        }
        #endregion
        /// <summary>
        /// An instance header buffer of the standard length. The static writers work on a local
        /// array that TryWrite creates.
        /// </summary>
        public int[] header_array = new int[Header.number_int_header];
        public FilePKON()
        {
        }
        
        /// <summary>
        /// Writes one record of six ints (24 bytes) per contact: class code 0 to 3, a 1-based id
        /// within the class, macro_id, elem_id, elem_kont_id and modif. The 0D records come from
        /// Contacts0dInGroup, so plastic hinges are left out and the ids match WriteContact0d's row
        /// order. PkonTab.ReadContactTab later keys these records by the fifth int and GetModifInfo
        /// returns the sixth. Example: two non-hinge 0D contacts and three 1D contacts give five
        /// records, 120 bytes, and KX_MTO_POC = 5.
        /// </summary>
        static void WriteContactTab(BinaryWriter br,  int[] header_array, Contact0D C0D, Contact1D C1D, Contact2D C2D, Contact3D C3D)
        {
            // The table's start offset is taken before any record is written and is stored as an
            // int at the end.
            long pos1 = br.BaseStream.Position;
            var ContactsGroup = Contact0D.Contacts0dInGroup(C0D);
            foreach(var kontakt in ContactsGroup)
            {
                int id = kontakt.Item1;
                Contact0D.Contact0dData data = kontakt.Item2;
                // The class code is the first int of each record and becomes Item1 when the record
                // is read back.
                br.Write(0); //class
                //id kontaktnej sustavy v rámci daného prutu
                br.Write(id);
                // id prvku v makru, je potreba na citanie modifikacii
                br.Write(data.macro_id);
                // id makro prvku, dolezite pre skret, zavisi od neho modifikacia
                br.Write(data.elem_id);
                // id kontaktneho prvku
                br.Write(data.elem_kont_id);
                // poloha modifikovanej chrby prvku
                br.Write(data.modif);
            }
            // 1D contacts are not filtered, so the id is simply the list position plus one.
            for (int i = 0; i < C1D.contact1d.Count; i++)
            {
                br.Write(1); //class
                br.Write(i + 1);
                // id prvku v makru, je potreba na citanie modifikacii
                br.Write(C1D.contact1d[i].macro_id);
                //id makro prvku, dolezite pre skret, zavisi od neho modifikacia
                br.Write(C1D.contact1d[i].elem_id);
                // id kontaktneho prvku
                br.Write(C1D.contact1d[i].elem_kont_id);
                //poloha modifikovanej chrby prvku
                br.Write(C1D.contact1d[i].modif);
            }
            for (int i = 0; i < C2D.contact2d.Count; i++)
            {
                br.Write(2); //class
                br.Write(i + 1);
                // id prvku v makru, je potreba na citanie modifikacii
                br.Write(C2D.contact2d[i].macro_id);
                //id makro prvku, dolezite pre skret, zavisi od neho modifikacia
                br.Write(C2D.contact2d[i].elem_id);
                // id kontaktneho prvku
                br.Write(C2D.contact2d[i].elem_kont_id);
                //poloha modifikovanej chrby prvku
                br.Write(C2D.contact2d[i].modif);
            }
            for (int i = 0; i < C3D.contact3d.Count; i++)
            {
                br.Write(3); //class
                br.Write(i + 1);
                // id prvku v makru, je potreba na citanie modifikacii
                br.Write(C3D.contact3d[i].macro_id);
                //id makro prvku, dolezite pre skret, zavisi od neho modifikacia
                br.Write(C3D.contact3d[i].elem_id);
                // id kontaktneho prvku
                br.Write(C3D.contact3d[i].elem_kont_id);
                //poloha modifikovanej chrby prvku
                br.Write(C3D.contact3d[i].modif);
            }
            // The total must equal the number of records just written, because the reader takes
            // exactly this many 24-byte records from the stored offset.
            header_array[Header.e_ix.KX_MTO_POC.GetHashCode()] = ContactsGroup.Count + C1D.contact1d.Count + C2D.contact2d.Count + C3D.contact3d.Count;
            // The header stores offsets as int, so the cast relies on the stream staying below 2
            // GB. ReadContactTab checks that limit on the file length.
            header_array[Header.e_ix.KX_MTO_MAK.GetHashCode()] =(int)pos1;
        }
        /// <summary>
        /// Writes a 24-byte record for each 0D, 1D or 2D contact whose release type has a
        /// connection_multiplier. The record is an id int, a zero int, four bytes (class code,
        /// direction code, two zeros), a zero int, the multiplier as float and a zero float. 0D ids
        /// come from Contacts0dInGroup and 1D/2D ids are list position + 1, the same numbering as
        /// WriteContactTab. 3D contacts have no release types and get no records here.
        /// </summary>
        static void WriteContactKinematicTab(BinaryWriter bw, int[] header_array, Contact0D C0D, Contact1D C1D, Contact2D C2D, Contact3D C3D)
        {
            // The start offset is captured before any record, but it reaches the header only if at
            // least one record is written.
            long p = bw.BaseStream.Position;
            // Counts the written records and becomes KX_CE_POC.
            int nMul = 0;
            // contact_0d_type maps a release type to its id, and this inverts it to id → release
            // type. ToDictionary throws ArgumentException if two release types share one id.
            var relByReleaseId = C0D.contact_0d_type
                .ToDictionary(x => x.Value, x => x.Key);
            var listC0D = Contact0D.Contacts0dInGroup(C0D);
            foreach (var kontakt in listC0D)
            {
                int id = kontakt.Item1;
                Contact0D.Contact0dData data = kontakt.Item2;
                // A contact whose release_ix_new is 0 or is not among the ids is skipped and gets
                // no record.
                if (relByReleaseId.TryGetValue(data.release_ix_new, out var rel))
                {
                    if (rel.connection_multiplier != null)
                    {
                        bw.Write(id);// контактний ID
                        bw.Write(0);// elem
                        bw.Write((Byte)0);// 0
                        // The direction byte is the first item of connection_multiplier, the
                        // parametr code that the Spring_linear component produced through
                        // direction(), e.g. 3 for z.
                        bw.Write((Byte)(rel.connection_multiplier.Value.Item1));// dir
                        bw.Write((Byte)0);
                        bw.Write((Byte)0);
                        bw.Write(0);//is_plastic
                        // The multiplier is narrowed from double to float.
                        bw.Write((float)rel.connection_multiplier.Value.Item2);//multiplier
                        bw.Write((float)0);//yield
                        nMul++;
                    }
                }
            }
            for (int i = 0; i < C1D.contact1d.Count; i++)
            {
                var d = C1D.contact1d[i];
                // 1D contacts are looked up by release_ix, which the Contact1DData constructor
                // already stored shifted by one.
                if (C1D.contact_1d_type.TryGetValue(d.release_ix, out var rel))
                {
                    if (rel.connection_multiplier != null)
                    {
                        bw.Write(i + 1);// elem
                        bw.Write(0);// 0
                        bw.Write((Byte)1);// type
                        bw.Write((Byte)(rel.connection_multiplier.Value.Item1));// dir
                        bw.Write((Byte)0);
                        bw.Write((Byte)0);
                        bw.Write(0);//is_plastic
                        bw.Write((float)rel.connection_multiplier.Value.Item2);//multiplier
                        bw.Write((float)0);//yield
                        nMul++;
                    }
                }
            }
            for (int i = 0; i < C2D.contact2d.Count; i++)
            {
                var d = C2D.contact2d[i];
                // 2D contacts are looked up by release_id, which Contact2DData also stored shifted
                // by one.
                if (C2D.contact_2d_type.TryGetValue(d.release_id, out var rel))
                {
                    if (rel.connection_multiplier != null)
                    {
                        bw.Write(i + 1);// elem
                        bw.Write(0);// 0
                        bw.Write((Byte)2);// type
                        bw.Write((Byte)(rel.connection_multiplier.Value.Item1));// dir
                        bw.Write((Byte)0);
                        bw.Write((Byte)0);
                        bw.Write(0);//is_plastic
                        bw.Write((float)rel.connection_multiplier.Value.Item2);//multiplier
                        bw.Write((float)0);//yield
                        nMul++;
                    }
                }
            }
            // With no records, KX_CE_POC and KX_CE_TAB keep their initial 0 and no bytes were
            // written.
            if(nMul > 0) // якщо є хоча б один множник .. то записуємо
            {
                header_array[Header.e_ix.KX_CE_POC.GetHashCode()] = nMul;
                header_array[Header.e_ix.KX_CE_TAB.GetHashCode()] = (int)p;
            }
        }
        /// <summary>
        /// Maps a direction to the integer code written in the file: x, y, z → 1, 2, 3; phi_x,
        /// phi_y, phi_z → 4, 5, 6; dof_7 → 7; all → 11. A null or unlisted value throws. The
        /// ReleaseType constructors also turn this code into modif bit positions, e.g. phi_y → code
        /// 5 → bit 4 for a start hinge.
        /// </summary>
        static int direction(Nullable<direction> d)
        {
            int Dir = 0;
            if (d.HasValue == true)
                switch (d.Value)
                {
                    case VelkaData.direction.x:
                        Dir = 1;
                        break;
                    case VelkaData.direction.y:
                        Dir = 2;
                        break;
                    case VelkaData.direction.z:
                        Dir = 3;
                        break;
                    case VelkaData.direction.phi_x:
                        Dir = 4;
                        break;
                    case VelkaData.direction.phi_y:
                        Dir = 5;
                        break;
                    case VelkaData.direction.phi_z:
                        Dir = 6;
                        break;
                    case VelkaData.direction.dof_7: // warping?
                        Dir = 7;
                        break;
                    case VelkaData.direction.all:
                        Dir = 11;
                        break;
                    default:
                        throw new Exception("FilePKON.Unknown direction: \"" + d.GetType().ToString() + "\".");
                }
            else
                throw new Exception("FilePKON.Unknown direction: \"" + d.GetType().ToString() + "\".");
            return Dir;
        }

        /// <summary>
        /// Merges modif values from an earlier analysis into the current contacts. It runs only
        /// when there are dependencies and there is something TryWrite would write; 0D plastic
        /// hinges count for neither and are skipped. Each contact's elem_kont_id is looked up in
        /// the table that PkonTab.Create reads, and a nonzero stored value is merged through
        /// AddModif. Call it before TryWrite so that WriteContactTab writes the merged modif
        /// values.
        /// </summary>
        public static void MergeContactModifs(Contact0D C0D, Contact1D C1D, Contact2D C2D, Contact3D C3D, MinorTask.TaskInfo taskInfo, List<Dependency> dependencies)
        {
          if (dependencies.Count >0)
          {
            // The same condition as in TryWrite: at least one non-plastic-hinge 0D contact, or any
            // 1D, 2D or 3D contact.
            bool hasValidContacts0d = C0D.contact0d.Count > 0 &&
                                      C0D.contact0d.Any(x => x.typ != Contact0D.Contact0dData.e_type.plastic_hinge);

            bool hasAnyContacts = C1D.contact1d.Count > 0 ||
                                  C2D.contact2d.Count > 0 ||
                                  C3D.contact3d.Count > 0;

            if (hasValidContacts0d || hasAnyContacts)
            {
              // This can throw when the analysis named by the first matching dependency has no
              // usable results, see PkonTab.ReadContactTab.
              PkonTab pkonTab = PkonTab.Create(taskInfo, dependencies);
              // An empty table, because no dependency matched or the earlier file has no
              // modification table, leaves all contacts unchanged.
              if (pkonTab.t.Count > 0)
              {
                // pos holds the looked-up modif value, not a stream position. 0 means no entry or
                // nothing to merge.
                int pos = 0;
                //Navazanost
                for (int i = 0; i < C0D.contact0d.Count; i++)
                {
                  if (C0D.contact0d[i].typ != Contact0D.Contact0dData.e_type.plastic_hinge)
                  {
                    pos = pkonTab.GetModifInfo(C0D.contact0d[i].elem_kont_id);
                    if (pos != 0)
                    {
                      C0D.contact0d[i].AddModif(pos);
                    }
                  }
                }
                //Kontaktne 1D
                for (int i = 0; i < C1D.contact1d.Count; i++)
                {
                  pos = pkonTab.GetModifInfo(C1D.contact1d[i].elem_kont_id);
                  if (pos != 0)
                  {
                    C1D.contact1d[i].AddModif(pos);
                  }
                }
                //Kontaktne 2D
                for (int i = 0; i < C2D.contact2d.Count; i++)
                {

                  pos = pkonTab.GetModifInfo(C2D.contact2d[i].elem_kont_id);
                  if (pos != 0)
                  {
                    C2D.contact2d[i].AddModif(pos);
                  }
                }
                //Kontaktne 3D
                for (int i = 0; i < C3D.contact3d.Count; i++)
                {

                  pos = pkonTab.GetModifInfo(C3D.contact3d[i].elem_kont_id);
                  if (pos != 0)
                  {
                    C3D.contact3d[i].AddModif(pos);
                  }

                }
              }
            }
          }
        }
        //----------------------------------------
        public static bool TryWrite(Contact0D contact0D, Contact1D contact1D, Contact2D contact2D, Contact3D contact3D, MinorTask.TaskInfo taskInfo, string file, FilesMy input, HeaderFile header)
        {
            // Returns false and writes nothing unless at least one 0D contact is not a plastic
            // hinge or any 1D, 2D or 3D contact exists. A model with only plastic hinges therefore
            // gets no block.
            bool succes = false;
            if ((contact0D.contact0d.Count > 0 &&
                contact0D.contact0d.Any(x => x.typ != Contact0D.Contact0dData.e_type.plastic_hinge)) ||
                (contact1D.contact1d.Count > 0 ||
                contact2D.contact2d.Count > 0 ||
                contact3D.contact3d.Count > 0))
            {
                succes = true;
                // The backup helper gets the target path and the set before the new content is
                // built.
                CommonFunctions.TryFileBackupInDebugString(file, taskInfo.set, "999");
                // A fresh local header, so slots of sections that are not written stay 0.
                int[] header_array = new int[Header.number_int_header];
                header_array[Header.e_ix.KX_VERZIA.GetHashCode()] = header.version;
                header_array[Header.e_ix.KX_MODEL.GetHashCode()] = header.model;
                header_array[Header.e_ix.KX_NDIM.GetHashCode()] = header.dimension;
                header_array[Header.e_ix.KX_JF.GetHashCode()] = header.DOF;
                header_array[Header.e_ix.KX_NN.GetHashCode()] = header.number_nodes;
                header_array[Header.e_ix.KX_NBEAM.GetHashCode()] = header.number_beam;
                header_array[Header.e_ix.KX_NELEM.GetHashCode()] = header.number_element;
                header_array[Header.e_ix.KX_NBRIK.GetHashCode()] = header.number_brick;
                // The subsoil values are converted to header ints through GetHashCode.
                header_array[Header.e_ix.KX_KONT.GetHashCode()] = header.subsoil_surface.GetHashCode();
                header_array[Header.e_ix.KX_KONTB.GetHashCode()] = header.subsoil_member.GetHashCode();
                header_array[Header.e_ix.KX_SUP_NREC.GetHashCode()] = header.number_support_parametrs;
                header_array[Header.e_ix.KX_SUBVERZIA.GetHashCode()] = header.sub_version;
                header_array[Header.e_ix.KX_NGEOM.GetHashCode()] = header.nonlinearity_geometric.GetHashCode();
                header_array[Header.e_ix.KX_NPHYS.GetHashCode()] = header.nonlinearity_physical.GetHashCode();
                header_array[Header.e_ix.KX_RAD.GetHashCode()] = header.order_calculation;
                // Fixed constant 2, written for every block.
                header_array[Header.e_ix.KX_EXC_SIZE.GetHashCode()] = 2;
                // Stores 128 so that a reader can size its header array from slot KX_DIMIX.
                header_array[Header.e_ix.KX_DIMIX.GetHashCode()] = Header.number_int_header;
                using (MemoryStream memory = new MemoryStream())
                {
                    BinaryWriter br = new BinaryWriter(memory);
                    // Skips the 512 header bytes. The sections are written after them, and the
                    // header is written back over this space at the end.
                    br.Seek(header_array.Length * 4, SeekOrigin.Begin);// MODEM actual seek to header has to be explicit
                    #region Contact 0D
                    // Each class writer runs only for a non-empty list. A skipped class leaves its
                    // count and offset slots at 0.
                    if (contact0D.contact0d.Count > 0)
                    {
                        contact0D.WriteContact0d(br, header_array, contact0D);
                    }
                    #endregion
                    #region Contact 1D
                    if (contact1D.contact1d.Count > 0)
                    {
                        contact1D.WriteContact1d(br, header_array, contact1D);
                    }
                    #endregion
                    #region Contact 2D
                    if (contact2D.contact2d.Count > 0)
                    {
                        contact2D.WriteContact2d(br, header_array, contact2D);
                    }
                    #endregion
                    #region Contact 3D
                    if (contact3D.contact3d.Count > 0)
                    {
                        contact3D.WriteContact3d(br, header_array, contact3D);
                    }
                    #endregion
                    #region table modifik contact prvkov
                    //pole obsahuje toto
                    //0. kontakt elem 0D
                    //1. kontakt elem 1D
                    //2. kontakt elem 2D
                    //3. kontakt elem 3D
                    WriteContactTab(br, header_array, contact0D, contact1D, contact2D, contact3D);
                    #endregion
                    #region KINEMATIC TABLE

                    // The multiplier table always comes after the modification table. Its header
                    // slots are set only when it has records.
                    WriteContactKinematicTab(br, header_array, contact0D, contact1D, contact2D, contact3D);
                    #endregion
                    #region Header
                    // Returns to the stream start to overwrite the reserved bytes. This must come
                    // after every section writer, because they fill header_array with offsets and
                    // counts as they go.
                    br.Seek(0, SeekOrigin.Begin);// MODEM: memory stream has actual 0 pos, but streams used for file output have not set actual as 0 pos
                    Functions.Write(br, header_array);
                    #endregion
                    // Flushes any bytes still buffered in the writer before the stream is copied
                    // out.
                    br.Flush();
                    // The block is not written to disk here: its bytes go to the caller's FilesMy
                    // collection under the given file name.
                    input.AddFile(new FilesMy.File(file, memory.ToArray()));
                }
            }
            return succes;
        }
        //----------------------------------------
        public class PkonTab
        {
            /// <summary>
            /// [element_id] ... modificators
            /// </summary>
            public Dictionary<int, (int, int, int, int, int, int)> t;
            /// <summary>
            /// Builds the table through ReadContactTab(taskInfo, dependency). The result is never
            /// null, but it can be empty.
            /// </summary>
            public static PkonTab Create(MinorTask.TaskInfo taskInfo, List<Dependency> dependency)
            {
                PkonTab pkontab = new PkonTab();
                pkontab.t = PkonTab.ReadContactTab(taskInfo, dependency);
                return pkontab;
            }
            /// <summary>
            /// 1...+x= v navazanosti, -1...-x= v kombinaciii
            /// </summary>
            /// <param name="cont_elem_id"></param>
            /// <returns></returns>
            public int GetModifInfo(int cont_elem_id)
            {
                int pos = 0;
                if (this.t.TryGetValue(cont_elem_id, out var whereToThisContactIsLinked) && whereToThisContactIsLinked.Item6 != 0)
                {
                    pos = whereToThisContactIsLinked.Item6;
                }
                return pos;
            }
            //----------------------------------------
            public static Dictionary<int, (int, int, int, int, int, int)> ReadContactTab(MinorTask.TaskInfo taskInfo, List<Dependency> dependency)
            {
                // Keeps only Stiffness, MaterialStiffness and All dependencies and collects their
                // analysis id lists. Only the first id of the first matching dependency is used
                // below.
                List<List<(int item1, double item2)>> analyses = dependency
                                      .Where(x => x.typ == Dependency.type.Stiffness || x.typ == Dependency.type.MaterialStiffness || x.typ == Dependency.type.All)
                                      .Select(x => x.analysisId)?.ToList();

                Dictionary<int, (int, int, int, int, int, int)> table = null;
                // With no matching dependency the method returns an empty table and nothing is
                // loaded.
                if (analyses.Count > 0)
                {
                    // Loads the analysis info for that id. A failed load or an info flagged with
                    // an error throws, so a missing earlier result stops the calling code.
                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.Analysis, taskInfo.name, analyses[0][0].item1, out SolverMc.AnalysesInfo.AnInfo anInfo) && anInfo.error == false)
                    {
                        // The file name is the task name plus ".PKON", plus the analysis number in
                        // nDigitsFormat unless femBaseType is 1. With a format of "000" and number
                        // 3 that gives name.PKON003. The bool result is ignored: a missing file or
                        // an empty table leaves table null.
                        if (FilePKON.PkonTab.ReadContactTab(Path.Combine(anInfo.folder, taskInfo.name + ".PKON" +
                                                                                                (anInfo.femBaseType == 1 ? "" : anInfo.num.Value.ToString(taskInfo.nDigitsFormat))),
                                                                                                out table))
                        {
                        }
                    }
                    else
                    {
                        throw new Exception($"Missing results from analysis {analyses[0][0].item1}!");
                    }
                }
                // A null table becomes an empty dictionary, so GetModifInfo can always call
                // TryGetValue on it.
                if (table==null)
                {
                    table = new Dictionary<int, (int, int, int, int, int, int)>(0);
                }
                return table;
            }
            /// <summary>
            /// 1...+x= v navazanosti, -1...-x= v kombinacii
            /// </summary>
            public static bool ReadContactTab(string filePath, out Dictionary<int, (int, int, int, int, int, int)> tabulka)
            {
                bool succes = false;
                tabulka = null;
                if (File.Exists(filePath) == true)
                {
                    // FileShare.ReadWrite lets the file be opened while another process also has
                    // it open for reading or writing.
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            // The checked cast throws OverflowException for files longer than
                            // int.MaxValue bytes, because the header stores offsets as int.
                            checked
                            {
                                _ = (int)fs.Length;
                            }
                            // The header length is taken from slot KX_DIMIX (byte 60). A block
                            // from TryWrite stores 128 there.
                            int[] header_array = new int[Functions.ReadInt32FromPos(br, (Header.e_ix.KX_DIMIX.GetHashCode() * 4), SeekOrigin.Begin)];
                            Functions.Read(br, header_array);
                            // header hodnoty kind of 0 referencing file start
                            int pocet_prvkov_vo_vzajomnosti = header_array[Header.e_ix.KX_MTO_POC.GetHashCode()];
                            int pos_vo_vzajomnosti = header_array[Header.e_ix.KX_MTO_MAK.GetHashCode()];
                            // Both values must be positive. A block from TryWrite always has a
                            // table offset of at least 512.
                            if (pos_vo_vzajomnosti > 0 && pocet_prvkov_vo_vzajomnosti > 0)
                            {
                                br.BaseStream.Seek(pos_vo_vzajomnosti, System.IO.SeekOrigin.Begin);
                                // The record count is also used as the dictionary capacity.
                                tabulka = new Dictionary<int, (int, int, int, int, int, int)>(pocet_prvkov_vo_vzajomnosti);
                                for (int i = 0; i < pocet_prvkov_vo_vzajomnosti; i++)
                                {
                                    (int, int, int, int, int, int) all = (br.ReadInt32(), br.ReadInt32(), br.ReadInt32(), br.ReadInt32(), br.ReadInt32(), br.ReadInt32());
                                    //id kont elem
                                    tabulka.Add(all.Item5, all);
                                }
                                succes = true;
                            }
                            br.Close();
                            fs.Close();
                        }
                    }
                }
                return succes;
            }
        }
        //----------------------------------------
        #region Kontakty
        public class Contact0D
        {
            #region Promenne
            /// <summary>
            /// Pairs searched by GetPoradiToIx, which matches on Item1 and returns the pair's list
            /// position.
            /// </summary>
            public List<Tuple<int, int>> contact0d_ix_poradi { get; private set; } = new List<Tuple<int, int>>();
            public List<Contact0dData> contact0d { get; private set; } = new List<Contact0dData>();
            public List<TransformationMatrix> transformation_matrix { get; private set; } = new List<TransformationMatrix>();
            /// <summary>
            /// Maps each distinct release type to its id. The comparer compares content, so release
            /// types with equal content share one key and one id.
            /// </summary>
            public Dictionary<ReleaseType, int> contact_0d_type { get; private set; } = new Dictionary<ReleaseType, int>(new ReleaseType.ReleaseTypeComparer());
            public Dictionary<int, ReleaseType> contact_0d_type_start { get; private set; } = new Dictionary<int, ReleaseType>();
            public Dictionary<int, ReleaseType> contact_0d_type_end { get; private set; } = new Dictionary<int, ReleaseType>();
            /// <summary>
            /// Maps eccentricity arrays to 1-based ids. Keys are compared by content through
            /// DoubleTypeComparer, and AddEccentricity keeps the caller's array as the key.
            /// </summary>
            public Dictionary<double[], int> eccentricity { get; set; } = new Dictionary<double[], int>(new DoubleTypeComparer());
            #endregion
            //----------------------------------------
            #region Metody
            public static int GetPoradiToIx(List<Tuple<int, int>> contact0d_ix_poradi, int ix)
            {
                int poradi = 0;
                for (int i = 0; i < contact0d_ix_poradi.Count; i++)
                {
                    if (contact0d_ix_poradi[i].Item1 == ix)
                    {
                        poradi = i;
                        break;
                    }
                }
                return poradi;
            }
            /// <summary>
            /// Contacts without plastic hinges, numbered from 1
            /// </summary>
            public static List<(int, Contact0dData)> Contacts0dInGroup(Contact0D C0D)
            {
                List<(int, Contact0dData)> group = new List<(int, Contact0dData)>(C0D.contact0d.Count);
                foreach (Contact0dData kontakt in C0D.contact0d)
                {
                    if (kontakt.typ != Contact0dData.e_type.plastic_hinge)
                    {
                        group.Add((group.Count + 1, kontakt));
                    }
                }
                return group;
            }
            /// <summary>
            /// Returns the id of an existing entry that the comparer finds equal, or adds the array
            /// with id Count + 1. Example: a first array gets 1, a content-equal array gets 1
            /// again, and a different one gets 2. The array itself becomes the key without a copy.
            /// </summary>
            public int AddEccentricity(double[] ecc)
            {
                if (!this.eccentricity.TryGetValue(ecc, out int id))
                {
                    id = this.eccentricity.Count + 1;
                    this.eccentricity.Add(ecc, id);
                }
                return id;
            }
            /// <summary>
            /// Writes the 0D sections in order and records their offsets: node pairs (KOD), one row
            /// per contact with stiffness type, release number and eccentricity id (TUH), all
            /// transformation matrices (TR), the release types to be written (REL), and the
            /// eccentricities if there are any (EXC). Only non-plastic-hinge contacts get node
            /// pairs and rows. The matrix list is written whole, which is why ApplyCTREChange
            /// indexes matrices by a count that skips plastic hinges.
            /// </summary>
            public void WriteContact0d(BinaryWriter br, int[] header_array, Contact0D C0D)
            {
                long pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_0D_KOD.GetHashCode()] = (int)pos;
                List<(int, Contact0dData)> contactsGroup = Contacts0dInGroup(C0D);
                int numberReleases = 0;
                foreach (var kontakt in contactsGroup)
                {
                    br.Write(kontakt.Item2.node_elem_start);
                    br.Write(kontakt.Item2.node_elem_end);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_0D_TUH.GetHashCode()] = (int)pos;
                // release id -> order of the written release type, numbered from 1
                Dictionary<int, int> releaseOrder = new Dictionary<int, int>();
                // Ids of release types that exist but are not written. A contact using such an id
                // gets release number 0 instead of an exception.
                HashSet<int> knownReleases = new HashSet<int>();
                int order = 0;
                // The same unchanged dictionary is enumerated again at the REL section, so order
                // numbers match the order in which release types are written.
                foreach (var release in C0D.contact_0d_type)
                {
                    if (release.Key != null)
                    {
                        knownReleases.Add(release.Value);
                        if (release.Key.write_to_PKON)
                        {
                            order++;
                            releaseOrder[release.Value] = order;
                        }
                    }
                }
                foreach (var item in contactsGroup)
                {
                    Contact0dData kontakt = item.Item2;
                    br.Write(kontakt.stiffnes_type_id);
                    int releaseId = kontakt.release_ix_new;
                    int releaseNumber = 0;
                    // release_ix_new 0 writes 0. An id with a written release type writes its
                    // order number. A known but unwritten id writes 0. Any other id throws.
                    // Example with the map above: id 3 → 2, id 2 → 0, id 5 → exception.
                    if (releaseId != 0 && !releaseOrder.TryGetValue(releaseId, out releaseNumber) && !knownReleases.Contains(releaseId))
                    {
                        throw new Exception("FilePKON. Unknown release_ix_new: " + releaseId.ToString() + " (contact elem_id " + kontakt.elem_id.ToString() + ").");
                    }
                    br.Write(releaseNumber);
                    br.Write(kontakt.eccentricity_id);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_0D_TR.GetHashCode()] = (int)pos;
                for (int i = 0; i < C0D.transformation_matrix.Count; i++)
                {
                    Functions.Write(br, C0D.transformation_matrix[i].matrix);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_0D_REL.GetHashCode()] = (int)pos;
                foreach (var release in C0D.contact_0d_type)
                {
                    if (release.Key != null && release.Key.write_to_PKON)
                    {
                        // Uses the single-release overload, which writes the values column by
                        // column.
                        WriteRealeType(release.Key, br);
                        numberReleases++;
                    }
                }
                // Counts only the release types actually written, so it matches the order numbers
                // used in the rows.
                header_array[Header.e_ix.KX_0D_POCREL.GetHashCode()] = numberReleases;
                if (C0D.eccentricity.Count > 0)
                {
                    pos = br.BaseStream.Position;
                    header_array[Header.e_ix.KX_0D_EXC.GetHashCode()] = (int)pos;
                    header_array[Header.e_ix.KX_0D_POCEXC.GetHashCode()] = C0D.eccentricity.Count;
                    foreach (var ecc in C0D.eccentricity)
                    {
                        Functions.Write(br, ecc.Key);
                    }
                }
                // The element count is the non-plastic-hinge count, set after all sections.
                header_array[Header.e_ix.KX_0D_POC.GetHashCode()] = contactsGroup.Count;
            }
            /// <summary>
            /// Writes each release type as its count and hinge position followed by whole arrays in
            /// field order: parametr, type codes as shorts, both function numbers, values and both
            /// friction arrays.
            /// </summary>
            static void WriteRealeType(Dictionary<int, ReleaseType> dictionary, BinaryWriter br)
            {
                foreach (ReleaseType release in dictionary.Values)
                {
                    br.Write(release.number_realese);
                    br.Write(release.pozition_hinge);
                    Functions.Write(br, release.parametr);
                    for (int i = 0; i < release.number_realese; i++)
                    {
                        br.Write((short)release.type_release[i]);
                    }
                    Functions.Write(br, release.function_number_1);
                    Functions.Write(br, release.function_number_2);
                    Functions.Write(br, release.value);
                    Functions.Write(br, release.frictiont_1);
                    Functions.Write(br, release.frictiont_2);
                }
            }
            /// <summary>
            /// Writes one release type column by column: count, hinge position, then all parametr
            /// ints, all type shorts, all f1 ints, all f2 ints, all values, all friction1 and all
            /// friction2 doubles. For two directions that is 4 + 4 + 8 + 4 + 8 + 8 + 16 + 16 + 16 =
            /// 84 bytes.
            /// </summary>
            static void WriteRealeType(ReleaseType release, BinaryWriter br)
            {
                // Rows are built first so the seven columns below each walk the same
                // number_realese entries.
                List<(int parametr, short type, int f1, int f2, double value, double friction1, double friction2)> rows = new List<(int, short, int, int, double, double, double)>(release.number_realese);
                for (int i = 0; i < release.number_realese; i++)
                {
                    rows.Add((release.parametr[i], (short)release.type_release[i], release.function_number_1[i], release.function_number_2[i], release.value[i], release.frictiont_1[i], release.frictiont_2[i]));
                }
                br.Write(release.number_realese);
                br.Write(release.pozition_hinge);
                foreach (var row in rows)
                {
                    br.Write(row.parametr);
                }
                foreach (var row in rows)
                {
                    br.Write(row.type);
                }
                foreach (var row in rows)
                {
                    br.Write(row.f1);
                }
                foreach (var row in rows)
                {
                    br.Write(row.f2);
                }
                foreach (var row in rows)
                {
                    br.Write(row.value);
                }
                foreach (var row in rows)
                {
                    br.Write(row.friction1);
                }
                foreach (var row in rows)
                {
                    br.Write(row.friction2);
                }
            }
            /// <summary>
            /// Content comparer for eccentricity keys. Equality uses comparedouble, and the hash
            /// uses only the first and last elements.
            /// </summary>
            public class DoubleTypeComparer : IEqualityComparer<double[]>
            {
                public bool Equals(double[] s1, double[] s2)
                {
                    return FileLX.SurfaceLoad.SurfaceLoadBase.comparedouble(s1, s2);
                }
                public int GetHashCode(double[] obj)
                {
                    // First() and Last() throw InvalidOperationException on an empty array, so an
                    // empty array cannot be used as a key.
                    return Functions.CombineHashes(new List<object>() { obj.First(), obj.Last() });
                }
            }
            /// <summary>
            /// One 0D contact. Its typ decides whether it is a plastic hinge that the writers skip.
            /// </summary>
            public class Contact0dData
            {
                public enum e_type
                {
                    hinge_start,
                    hinge_end,
                    release,
                    plastic_hinge
                }
                #region Promenne
                /// <summary>
                /// Set only by the byte-array constructor and ChangeITF.
                /// </summary>
                public int ITF { get; private set; }
                public int macro_id { get; private set; }
                public int elem_id { get; private set; }
                public int elem_kont_id { get; private set; }
                public int stiffnes_type_id { get; private set; }
                public int release_ix { get; private set; }
                /// <summary>
                /// The 0D writers look up release types by release_ix_new. release_ix is stored but
                /// is not used by the code here.
                /// </summary>
                public int release_ix_new { get; private set; }
                public int eccentricity_id { get; private set; }
                public int node_elem_start { get; private set; }
                public int node_elem_end { get; private set; }
                public int number_release_direction { get; private set; }
                /// <summary>
                /// Bit mask that AddModif merges into and WriteContactTab writes as the sixth int
                /// of the contact's record.
                /// </summary>
                public int modif { get; private set; }
                /// <summary>
                /// It does not matter whether it is hinge_start, hinge_start or release, all parameters are assigned based on the content of types
                /// </summary>
                public e_type typ { get; private set; }
                #endregion
                #region Metody
                /// <summary>
                /// Stores the values as given. Unlike the 1D and 2D data classes, it does not shift
                /// the release index by one.
                /// </summary>
                public Contact0dData(int macro_id, int elem_id, int elem_kont_id, int release_ix_new, int release_ix, int eccentricity_id, int node_elem_start, int node_elem_end, int stiffnes_type_id, int number_release_direction, e_type typ, int modif)
                {
                    this.macro_id = macro_id;
                    this.elem_id = elem_id;
                    this.elem_kont_id = elem_kont_id;
                    this.stiffnes_type_id = stiffnes_type_id;
                    this.release_ix_new = release_ix_new;
                    this.release_ix = release_ix;
                    this.eccentricity_id = eccentricity_id;
                    this.node_elem_start = node_elem_start;
                    this.node_elem_end = node_elem_end;
                    this.number_release_direction = number_release_direction;
                    this.typ = typ;
                    this.modif = modif;
                }
                public void SetEccentricityId(int id)
                {
                    this.eccentricity_id = id;
                }
                /// <summary>
                /// Reads elem_id from bytes 0 to 3, ITF from bytes 4 to 7 and
                /// number_release_direction as a 16-bit value from bytes 8 and 9. BitConverter
                /// throws if the array is shorter than 10 bytes. All other fields keep their
                /// defaults, so typ is hinge_start (0) and the ids are 0.
                /// </summary>
                public Contact0dData(byte[] array)
                {
                    int pos = 0;// 0
                    this.elem_id = BitConverter.ToInt32(array, pos);
                    pos += 4;// 1*4
                    this.ITF = BitConverter.ToInt32(array, pos);
                    pos += 4;// 2*4
                    this.number_release_direction = BitConverter.ToInt16(array, pos);
                    pos += 2;// 2*4 + 2
                }
                public void ChangeITF(int id)
                {
                    this.ITF = id;
                }
                /// <summary>
                /// Merges the bits through Functions.BitMerge instead of replacing the mask, so
                /// repeated calls keep the earlier bits.
                /// </summary>
                public void AddModif(int modif)
                {
                    this.modif = Functions.BitMerge(this.modif, modif);
                }
                #endregion
            }
            /// <summary>
            /// Release type of a 0D contact: parallel arrays with one entry per released direction,
            /// written by WriteRealeType.
            /// </summary>
            public class ReleaseType
            {
                #region Public class
                /// <summary>
                /// Two release types are equal only if hinge position, count, all seven arrays,
                /// modif and connection_multiplier all match. The hash uses only count and hinge
                /// position, so many types share a bucket and Equals decides.
                /// </summary>
                public class ReleaseTypeComparer : IEqualityComparer<ReleaseType>
                {
                    public bool Equals(ReleaseType s1, ReleaseType s2)
                    {
                        if (s1.pozition_hinge.Equals(s2.pozition_hinge))
                        {
                            if (s1.number_realese.Equals(s2.number_realese) &&
                                FileLX.SurfaceLoad.SurfaceLoadBase.compareInt(s1.parametr, s2.parametr) &&
                                FileLX.SurfaceLoad.SurfaceLoadBase.compareInt(s1.type_release, s2.type_release) &&
                                FileLX.SurfaceLoad.SurfaceLoadBase.compareInt(s1.function_number_1, s2.function_number_1) &&
                                FileLX.SurfaceLoad.SurfaceLoadBase.compareInt(s1.function_number_2, s2.function_number_2) &&
                                FileLX.SurfaceLoad.SurfaceLoadBase.comparedouble(s1.value, s2.value) && 
                                FileLX.SurfaceLoad.SurfaceLoadBase.comparedouble(s1.frictiont_1, s2.frictiont_1) && 
                                FileLX.SurfaceLoad.SurfaceLoadBase.comparedouble(s1.frictiont_2, s2.frictiont_2) &&
                                s1.modif == s2.modif &&
                                s1.connection_multiplier == s2.connection_multiplier
                                )
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                    public int GetHashCode(ReleaseType obj)
                    {
                        return Functions.CombineHashes(new List<object>() { obj.number_realese, obj.pozition_hinge });
                    }
                }
                #endregion
                #region Promenne
                /// <summary>
                /// Only the plastic-hinge constructor clears this flag. WriteContact0d writes only
                /// flagged types and numbers contacts' release references by them.
                /// </summary>
                public bool write_to_PKON { get; private set; } = true;
                public int number_realese { get; private set; }
                /// <summary>
                /// 1...start, 2...end
                /// </summary>
                public int pozition_hinge { get; private set; }
                public int[] parametr { get; private set; }
                public int[] type_release { get; private set; }
                /// <summary>
                /// Used for number of the stiffness diagram or force
                /// </summary>
                public int[] function_number_1 { get; private set; }
                /// <summary>
                /// Used if a diagram depends on another diagram, f(force) or to describe the order of the direction
                /// </summary>
                public int[] function_number_2 { get; private set; }
                public double[] value { get; private set; }
                /// <summary>
                /// Used to describe friction components
                /// </summary>
                public double[] frictiont_1 { get; private set; }
                public double[] frictiont_2 { get; private set; }
                public int modif { get; private set; }
                /// <summary>
                /// Direction code and multiplier from a Spring_linear component that has a
                /// multiplier. If several components have one, the last one processed is kept.
                /// </summary>
                public (int, double)? connection_multiplier { get; private set; }
                #endregion
                #region Metody
                /// <summary>
                /// Turns each component into one row of the parallel arrays, chosen by the
                /// component's runtime type. Unknown types throw. After each row, a component
                /// marked as modified sets a modif bit: bit parametr - 1 for position 1 and bit
                /// parametr + 7 for position 2. Example: phi_z (code 6) at position 2 sets bit 13.
                /// </summary>
                public ReleaseType(List<Spring_base> compoments, int pozition_hinge)
                {
                    this.number_realese = compoments.Count;
                    this.pozition_hinge = pozition_hinge;
                    parametr = new int[number_realese];
                    type_release = new int[number_realese];
                    function_number_1 = new int[number_realese];
                    function_number_2 = new int[number_realese];
                    value = new double[number_realese];
                    frictiont_1 = new double[number_realese];
                    frictiont_2 = new double[number_realese];
                    for (int i = 0; i < number_realese; i++)
                    {
                        switch (compoments[i])
                        {
                            #region Hinge_inefficacy
                            // Type code 5 with the component's function number. The value is c, or
                            // 1.0E+13 when c is NaN.
                            case Hinge_inefficacy oo:
                                parametr[i] = direction(oo.direction);
                                type_release[i] = 5;
                                function_number_1[i] = (int)oo.nfunction;
                                function_number_2[i] = 0;
                                if (!double.IsNaN(oo.c))
                                {
                                    value[i] = oo.c;
                                }
                                else
                                {
                                    value[i] = 1.0E+13;
                                }
                                frictiont_1[i] = 0;
                                frictiont_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_friction
                            case Spring_friction sf:
                                parametr[i] = direction(sf.direction);
                                // A rigid friction spring gets value 1.0E+9, otherwise c as given.
                                value[i] = sf.rigid == true ? 1.0E+9 : sf.c;
                                switch (sf.type)
                                {
                                    // The friction type picks the code: OneForce 7, Plane 10,
                                    // Resultant 9, TwoForces 8. The first force direction and
                                    // coefficient fill f1 and friction1.
                                    case sup_friction_type.OneForce:
                                        type_release[i] = 7;
                                        function_number_1[i] = direction(sf.force_direction[0]);
                                        frictiont_1[i] = sf.coef[0];
                                        break;
                                    case sup_friction_type.Plane:
                                        type_release[i] = 10;
                                        function_number_1[i] = direction(sf.force_direction[0]);
                                        frictiont_1[i] = sf.coef[0];
                                        break;
                                    case sup_friction_type.Resultant:
                                        type_release[i] = 9;
                                        int f1val = 0; // direction of f1
                                        int f2val = 0; // direction of f2
                                        // Resultant uses the two axes other than the spring's own,
                                        // in cyclic order: x → (2, 3), y → (3, 1), z → (1, 2). A
                                        // rotational direction throws.
                                        switch (sf.direction)
                                        {
                                            case VelkaData.direction.x:
                                                f1val = 2;
                                                f2val = 3;
                                                break;
                                            case VelkaData.direction.y:
                                                f1val = 3;
                                                f2val = 1;
                                                break;
                                            case VelkaData.direction.z:
                                                f1val = 1;
                                                f2val = 2;
                                                break;
                                            default:
                                                throw new Exception("Bad direction on friction : VelkaData.sup_friction_type.Resultant.");
                                        }

                                        function_number_1[i] = f1val;
                                        function_number_2[i] = f2val;
                                        frictiont_1[i] = sf.coef[0];
                                        break;
                                    case sup_friction_type.TwoForces:
                                        type_release[i] = 8;
                                        // TwoForces fills f1 and friction1 from the second force
                                        // direction and coefficient, and f2 and friction2 from the
                                        // first.
                                        function_number_1[i] = direction(sf.force_direction[1]);
                                        function_number_2[i] = direction(sf.force_direction[0]);
                                        frictiont_1[i] = sf.coef[1];
                                        frictiont_2[i] = sf.coef[0];
                                        break;
                                }
                                break;
                            #endregion
                            #region Spring_scaffold_support
                            case Spring_scaffold_support sss:
                                parametr[i] = direction(sss.direction);
                                // Scaffold support writes code 99 with stiffness c and no function
                                // numbers.
                                type_release[i] = 99;
                                function_number_1[i] = 0;
                                function_number_2[i] = 0;
                                value[i] = sss.c;
                                frictiont_1[i] = 0;
                                frictiont_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_scaffold_hinge
                            // Scaffold hinge rows depend on their neighbours. A z row copies f1
                            // from the previous row. A phi_y row takes f2 from the next component,
                            // and a phi_z row takes f1 from the previous one, so those neighbours
                            // must also be Spring_scaffold_hinge components. Otherwise the cast or
                            // the index throws. Example: phi_y with n = 4 followed by phi_z with n
                            // = 6 gives both rows f1 = 4 and f2 = 6.
                            case Spring_scaffold_hinge msh:
                                parametr[i] = direction(msh.direction);               
                                switch (msh.direction)
                                {
                                    case VelkaData.direction.x:
                                        type_release[i] = 5;
                                        function_number_1[i] = msh.nfunction;
                                        break;
                                    case VelkaData.direction.y:
                                        type_release[i] = 6;
                                        function_number_1[i] = msh.nfunction;
                                        break;
                                    case VelkaData.direction.z:
                                        type_release[i] = 6;
                                        function_number_1[i] = function_number_1[i - 1];
                                        if (function_number_1[i] != function_number_1[i - 1])
                                        {
                                            throw new Exception("Wrong input data for hinge type: spring_scaffold_hinge_uy_uz. Different functions in direction y and z!");
                                        }
                                        break;
                                    case VelkaData.direction.phi_y:
                                        type_release[i] = 6;
                                        function_number_1[i] = msh.nfunction;
                                        Spring_scaffold_hinge spring2 = (Spring_scaffold_hinge)compoments[i + 1];
                                        function_number_2[i] = spring2.nfunction;
                                        break;
                                    case VelkaData.direction.phi_z:
                                        type_release[i] = 6;
                                        Spring_scaffold_hinge spring1 = (Spring_scaffold_hinge)compoments[i - 1];
                                        function_number_1[i] = spring1.nfunction;
                                        function_number_2[i] = msh.nfunction;
                                        break;
                                    default:
                                        break;
                                }
                                // Every scaffold hinge row gets value 1E+10, whatever its
                                // direction.
                                value[i] = 1E+10;
                                frictiont_1[i] = 0;
                                frictiont_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_inefficacy
                            case Spring_inefficacy om:
                                parametr[i] = direction(om.direction);
                                // All four listed inefficacy types write code 5.
                                switch (om.type)
                                {
                                    case sup_inefficacy_type.Ineffective_In_Compresion:
                                    case sup_inefficacy_type.All_Ineffective_In_Compresion:
                                        type_release[i] = 5;
                                        break;
                                    case sup_inefficacy_type.Ineffective_In_Tension:
                                    case sup_inefficacy_type.All_Ineffective_In_Tension:
                                        type_release[i] = 5;
                                        break;
                                }
                                function_number_1[i] = om.nfunction is null ? 0 : (int)om.nfunction;
                                function_number_2[i] = 0;
                                // The value is c when there is no function, and 1E+13 when a
                                // function number is given.
                                value[i] = om.nfunction is null ? om.c : 1E+13;
                                frictiont_1[i] = 0;
                                frictiont_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_function
                            case Spring_function sfu:
                                parametr[i] = direction(sfu.direction);
                                // A coupled flag that is true writes code 11. A null or false flag
                                // writes code 5.
                                type_release[i] = sfu.coupled is not null && sfu.coupled == true ? 11 : 5;
                                function_number_1[i] = (int)sfu.nfunction;
                                function_number_2[i] = 0;
                                value[i] = double.IsNaN(sfu.c) ? 1E+13 : sfu.c;
                                frictiont_1[i] = 0;
                                frictiont_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_function_stiffness_diagram
                            case Spring_function_stiffness_diagram sfsd:
                                parametr[i] = direction(sfsd.direction);
                                type_release[i] = 20;
                                function_number_1[i] = (int)sfsd.nfunction;
                                // f2 holds the direction code of the force the diagram depends on.
                                // dependent_on_force.Value throws if it is null. The friction
                                // columns keep the 0 from array creation.
                                function_number_2[i] = direction(sfsd.dependent_on_force.Value);
                                if (!double.IsNaN(sfsd.c))
                                {
                                    value[i] = sfsd.c;
                                }
                                else
                                {
                                    value[i] = 1E+13;
                                }
                                break;
                            #endregion
                            #region Spring_2functions
                            case Spring_2functions s2f:
                                parametr[i] = direction(s2f.direction);
                                type_release[i] = 13;
                                function_number_1[i] = s2f.f1;
                                function_number_2[i] = s2f.f2;
                                value[i] = double.IsNaN(s2f.c) ? 1E+13 : s2f.c;
                                // The direction code of the dependent force is stored as a double
                                // in the friction1 column.
                                frictiont_1[i] = direction(s2f.dependent_on_force.Value);
                                frictiont_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_plastic_rc_hinge
                            case Spring_plastic_rc_hinge rcspl:
                                parametr[i] = direction(rcspl.direction);
                                // Code 18 with the e-function in f1 and the n-function in f2.
                                type_release[i] = 18;
                                function_number_1[i] = (int)rcspl.efunction;
                                function_number_2[i] = (int)rcspl.nfunction;
                                value[i] = double.IsNaN(rcspl.c) ? 1E+13 : rcspl.c;
                                frictiont_1[i] = 0;
                                frictiont_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_linear
                            case Spring_linear li:
                                parametr[i] = direction(li.direction);
                                // A rigid linear spring writes code 12, otherwise 0. A NaN
                                // stiffness becomes 0.
                                type_release[i] = li.rigid == true ? 12 : 0;
                                function_number_1[i] = 0;
                                function_number_2[i] = 0;
                                value[i] = double.IsNaN(li.c) ? 0 : li.c;
                                frictiont_1[i] = 0;
                                frictiont_2[i] = 0;
                                if (li.multiplier != null)
                                {
                                    // Records the direction code with the multiplier.
                                    // WriteContactKinematicTab writes a multiplier record only for
                                    // contacts whose release type has this set.
                                    this.connection_multiplier = (parametr[i], li.multiplier.Value);
                                }
                                break;
                            #endregion
                            default:
                                throw new Exception("FilePKON.Unknown hinge: \"" + compoments[i].GetType().ToString() + "\".");
                        }
                        // Example: a modified x component at position 1 sets bit 0, and at
                        // position 2 it sets bit 8.
                        if (compoments[i].modified != null)
                        {
                            if(pozition_hinge == 2)
                            {
                                this.modif = Functions.BitSet(modif, parametr[i] + 8 - 1);
                            }
                            else
                            {
                                this.modif = Functions.BitSet(modif, parametr[i] - 1);
                            }
                        }
                    }
                }
                /// <summary>
                /// Plastic-hinge release type: always 12 rows with parametr 1 to 12, rows 1 to 6
                /// from the start tuple and 7 to 12 from the end tuple, each value stored as minus
                /// its absolute value. A null side leaves its six values at 0. Example: a start
                /// tuple (10, -5, ...) gives value[0] = -10 and value[1] = -5. write_to_PKON is
                /// false, so this type gets an id but is never written.
                /// </summary>
                public ReleaseType((double, double, double, double, double, double, double?)? plastic_hinges_start, (double, double, double, double, double, double, double?)? plastic_hinges_end__)
                {
                    this.write_to_PKON = false;
                    this.number_realese = 12;
                    double[] array = new double[this.number_realese];
                    pozition_hinge = pozition_hinge;
                    parametr = new int[number_realese];
                    type_release = new int[number_realese];
                    function_number_1 = new int[number_realese];
                    function_number_2 = new int[number_realese];
                    value = new double[number_realese];
                    frictiont_1 = new double[number_realese];
                    frictiont_2 = new double[number_realese];
                    if (plastic_hinges_start != null)
                    {
                        array[0] = -Math.Abs(plastic_hinges_start.Value.Item1);
                        array[1] = -Math.Abs(plastic_hinges_start.Value.Item2);
                        array[2] = -Math.Abs(plastic_hinges_start.Value.Item3);
                        array[3] = -Math.Abs(plastic_hinges_start.Value.Item4);
                        array[4] = -Math.Abs(plastic_hinges_start.Value.Item5);
                        array[5] = -Math.Abs(plastic_hinges_start.Value.Item6);
                    }
                    if (plastic_hinges_end__ != null)
                    {
                        array[6] = -Math.Abs(plastic_hinges_end__.Value.Item1);
                        array[7] = -Math.Abs(plastic_hinges_end__.Value.Item2);
                        array[8] = -Math.Abs(plastic_hinges_end__.Value.Item3);
                        array[9] = -Math.Abs(plastic_hinges_end__.Value.Item4);
                        array[10] = -Math.Abs(plastic_hinges_end__.Value.Item5);
                        array[11] = -Math.Abs(plastic_hinges_end__.Value.Item6);
                    }
                    for (int i = 0; i < number_realese; i++)
                    {
                        parametr[i] = i + 1;
                        value[i] = array[i];
                    }
                }
                //----------------------------------------
                public static ReleaseType GetStiffnesByValue(Dictionary<ReleaseType, int> data, int value_id)
                {
                    // its unknown whether KeyValuePair.Key can be null, so its safe to use FirstOrDefault
                    // FirstOrDefault on KeyValue returns uninitialized KeyValuePair (not null value) when not found
                    return data.FirstOrDefault(x => x.Value == value_id).Key;
                }
                public void AddModif(int modif)
                {
                    // Merges through Functions.BitMerge so existing bits are kept.
                    this.modif = Functions.BitMerge(this.modif, modif);
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Collects 1D contacts with their matrices, release types and eccentricities, and writes
        /// them through WriteContact1d.
        /// </summary>
        public class Contact1D
        {
            #region Promenne
            public List<Contact1DData> contact1d { get; private set; } = new List<Contact1DData>();
            public List<TransformationMatrix> transformation_matrix { get; set; } = new List<TransformationMatrix>();
            /// <summary>
            /// Release types by id. Every value is written, and the count goes to KX_1D_POCREL.
            /// </summary>
            public Dictionary<int, ReleaseType> contact_1d_type { get; private set; } = new Dictionary<int, ReleaseType>();
            /// <summary>
            /// Eccentricities by 0-based list index. Contacts hold index + 1, as ApplyCTREChange
            /// shows when it converts between them.
            /// </summary>
            public List<double[]> eccentricity { get; set; } = new List<double[]>();
            #endregion
            //----------------------------------------
            #region Metody
            /// <summary>
            /// Returns the 0 based index of the eccentricity, a new copy is added when not found
            /// </summary>
            public int AddEccentricity(double[] ecc)
            {
                int index = this.eccentricity.FindIndex(x => x.SequenceEqual(ecc));
                if (index < 0)
                {
                    index = this.eccentricity.Count;
                    this.eccentricity.Add(Functions.CopyArray(ecc));
                }
                return index;
            }
            /// <summary>
            /// Writes the 1D sections: node pairs, one 28-byte row per contact (width and length as
            /// doubles, then stiffness id, release_ix and eccentricity id as ints), all matrices,
            /// all release types column by column, and the eccentricities if there are any. Counts
            /// and offsets go to the 1D header slots.
            /// </summary>
            public void WriteContact1d(BinaryWriter br, int[] header_array, Contact1D C1D)
            {
                long pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_1D_KOD.GetHashCode()] = (int)pos;
                header_array[Header.e_ix.KX_1D_POC.GetHashCode()] = C1D.contact1d.Count;
                foreach (Contact1DData kontakt in C1D.contact1d)
                {
                    br.Write(kontakt.node_start);
                    br.Write(kontakt.node_end);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_1D_TUH.GetHashCode()] = (int)pos;
                foreach (Contact1DData kontakt in C1D.contact1d)
                {
                    br.Write(kontakt.replacement_width);
                    br.Write(kontakt.lenght);
                    br.Write(kontakt.stiffnes_type_id);
                    // release_ix is written as stored, which already includes the shift by one
                    // from the Contact1DData constructor.
                    br.Write(kontakt.release_ix);
                    br.Write(kontakt.eccentricity_id);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_1D_TR.GetHashCode()] = (int)pos;
                foreach (TransformationMatrix tr in C1D.transformation_matrix)
                {
                    Functions.Write(br, tr.matrix);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_1D_REL.GetHashCode()] = (int)pos;
                header_array[Header.e_ix.KX_1D_POCREL.GetHashCode()] = C1D.contact_1d_type.Count;
                foreach (ReleaseType release in C1D.contact_1d_type.Values)
                {
                    br.Write(release.number_release);
                    br.Write(release.pozition_hinge);
                    Functions.Write(br, release.parametr, 0);
                    for (int i = 0; i < release.number_release; i++)
                    {
                        br.Write((short)release.type_release[i]);
                    }
                    Functions.Write(br, release.function_number_1, 0);
                    Functions.Write(br, release.function_number_2, 0);
                    Functions.Write(br, release.value, 0);
                    Functions.Write(br, release.friction_1, 0);
                    Functions.Write(br, release.friction_2, 0);
                }
                if (C1D.eccentricity.Count > 0)
                {
                    pos = br.BaseStream.Position;
                    header_array[Header.e_ix.KX_1D_EXC.GetHashCode()] = (int)pos;
                    header_array[Header.e_ix.KX_1D_POCEXC.GetHashCode()] = C1D.eccentricity.Count;
                    // Eccentricity components are written one double after another with no
                    // per-array length.
                    foreach (double[] ecc in C1D.eccentricity)
                    {
                        foreach (double component in ecc)
                        {
                            br.Write(component);
                        }
                    }
                }
            }
            /// <summary>
            /// One 1D contact as passed to WriteContact1d and the merge and change routines.
            /// </summary>
            public class Contact1DData
            {
                #region Promenne
                public int macro_id { get; private set; }
                public int elem_id { get; private set; }
                public int elem_kont_id { get; private set; }
                public double replacement_width { get; private set; }
                public double lenght { get; private set; }
                public int stiffnes_type_id { get; private set; }
                /// <summary>
                /// The only setter here that is public. Code outside this class may reassign the
                /// release index directly.
                /// </summary>
                public int release_ix { get; set; }
                public int eccentricity_id { get; private set; }
                public int node_start { get; private set; }
                public int node_end { get; private set; }
                public int tr_ix { get; private set; }
                public int modif { get; private set; }
                #endregion
                #region Metody
                /// <summary>
                /// The release index is stored plus one, so index 0 becomes 1. The eccentricity id
                /// and the other values are stored as given.
                /// </summary>
                public Contact1DData(int macro_id, int elem_id, int elem_kont_id, double replacement_width, double lenght, int release_ix, int eccentricity_id, int node_start, int node_end, int stiffnes_type_id, int tr_ix, int modif)
                {
                    this.macro_id = macro_id;
                    this.elem_id = elem_id;
                    this.elem_kont_id = elem_kont_id;
                    this.replacement_width = replacement_width;
                    this.lenght = lenght;
                    this.stiffnes_type_id = stiffnes_type_id;
                    this.release_ix = release_ix + 1;
                    this.eccentricity_id = eccentricity_id;
                    this.node_start = node_start;
                    this.node_end = node_end;
                    this.tr_ix = tr_ix;
                    this.modif = modif;
                }
                public void AddModif(int modif)
                {
                    this.modif = Functions.BitMerge(this.modif, modif);
                }
                public void SetEccentricityId(int id)
                {
                    this.eccentricity_id = id;
                }
                #endregion
            }
            /// <summary>
            /// 1D release type. It uses lists instead of arrays so AddValue can insert rows after
            /// construction.
            /// </summary>
            [Serializable()]
            public class ReleaseType
            {
                #region Promenne
                public int number_release { get; private set; }
                public int pozition_hinge { get; private set; }
                public List<int> parametr { get; private set; }
                public List<int> type_release { get; private set; }
                public List<int> function_number_1 { get; private set; }
                public List<int> function_number_2 { get; private set; }
                public List<double> value { get; private set; }
                public List<double> friction_1 { get; private set; }
                public List<double> friction_2 { get; private set; }
                public (int, double)? connection_multiplier { get; private set; }
                public int modif { get; private set; }
                #endregion
                #region Metody
                /// <summary>
                /// Builds one row per component. When a pile definition is given, translational
                /// components skip the normal switch and take their values from the pile.
                /// pozition_hinge is always 1, so modified components set bit parametr - 1.
                /// </summary>
                public ReleaseType(List<Spring_base> compoments, LineReleaseType.Pile.PileDefinition? pile = null)
                {
                    this.number_release = compoments.Count;
                    this.pozition_hinge = 1;
                    parametr = new List<int>(number_release);
                    type_release = new List<int>(number_release);
                    function_number_1 = new List<int>(number_release);
                    function_number_2 = new List<int>(number_release);
                    value = new List<double>(number_release);
                    friction_1 = new List<double>(number_release);
                    friction_2 = new List<double>(number_release);

                    for (int i = 0; i < number_release; i++)
                    {
                        parametr.Add(0);
                        type_release.Add(0);
                        function_number_1.Add(0);
                        function_number_2.Add(0);
                        value.Add(0);
                        friction_1.Add(0);
                        friction_2.Add(0);
                        // Only x, y and z use the pile values. Rotations go through the normal
                        // component switch even when a pile is given.
                        if(pile != null && (compoments[i].direction == VelkaData.direction.x || compoments[i].direction == VelkaData.direction.y || compoments[i].direction == VelkaData.direction.z))
                        {

                            parametr[i] = direction(compoments[i].direction);
                            if (compoments[i].direction == VelkaData.direction.x)
                            {
                                // Pile x writes code 3, shear stiffness as the value and the shear
                                // strength in both friction columns.
                                type_release[i] = 3;
                                value[i] = pile.Value.shear_stiffness;
                                friction_1[i] = pile.Value.shear_strength;
                                friction_2[i] = pile.Value.shear_strength;
                            }
                            else
                            {
                                // The formula below divides by 1 - 2ν, which is zero at ν = 0.5,
                                // so values within 1e-13 of 0.5 throw.
                                if (Math.Abs(0.5 - pile.Value.poisson_ratio) < 0.0000000000001)
                                {
                                    throw new Exception("Pile's poisson_ratio is 0.5, it is forbidden!");
                                }
                                // y and z keep code 0 and get G * 2(1 - ν) / (1 - 2ν). Example: G
                                // = 10 and ν = 0.25 give 10 * 1.5 / 0.5 = 30.
                                value[i] = pile.Value.shear_stiffness * (2*(1 - pile.Value.poisson_ratio)/(1-2*pile.Value.poisson_ratio));
                            }
                            // Skips the type switch and the modif bit for this pile row.
                            continue;
                        }
                            
                        switch (compoments[i])
                        {
                            #region Hinge_inefficacy
                            case Hinge_inefficacy oo:
                                parametr[i] = direction(oo.direction);
                                type_release[i] = 5;
                                function_number_1[i] = (int)oo.nfunction;
                                function_number_2[i] = 0;
                                value[i] = 1.0E+13;
                                friction_1[i] = 0;
                                friction_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_friction
                            case Spring_friction sf:
                                parametr[i] = direction(sf.direction);
                                // Rigid springs and a NaN stiffness both give 1.0E+9.
                                value[i] = sf.rigid == true ? 1.0E+9 : double.IsNaN(sf.c) ? 1.0E+9 : sf.c;
                                switch (sf.type)
                                {
                                    case sup_friction_type.OneForce:
                                        type_release[i] = 7;
                                        function_number_1[i] = direction(sf.force_direction[0]);
                                        friction_1[i] = sf.coef[0];
                                        break;
                                    case sup_friction_type.TwoForces:
                                        type_release[i] = 8;
                                        function_number_1[i] = direction(sf.force_direction[1]);
                                        function_number_2[i] = direction(sf.force_direction[0]);
                                        friction_1[i] = sf.coef[1];
                                        friction_2[i] = sf.coef[0];
                                        break;
                                    // In 1D, Resultant writes code 7 with f1 = 3 for every
                                    // direction. This differs from the 0D mapping.
                                    case sup_friction_type.Resultant:
                                        type_release[i] = 7;
                                        function_number_1[i] = 3;
                                        friction_1[i] = sf.coef[0];
                                        break;
                                    case sup_friction_type.Plane:
                                        type_release[i] = 7;
                                        function_number_1[i] = direction(sf.force_direction[0]);
                                        friction_1[i] = sf.coef[0];
                                        break;
                                    default:
                                        throw new Exception("FilePKON. sup_friction_type.");
                                }
                                break;
                            #endregion
                            #region Spring_scaffold_support
                            case Spring_scaffold_support sss:
                                parametr[i] = direction(sss.direction);
                                type_release[i] = 99;
                                function_number_1[i] = 0;
                                function_number_2[i] = 0;
                                // Rigid supports and a NaN stiffness both give 1.0E+9.
                                value[i] = sss.rigid == true ? 1.0E+9 : double.IsNaN(sss.c) ? 1.0E+9 : sss.c;
                                friction_1[i] = 0;
                                friction_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_inefficacy
                            case Spring_inefficacy om:
                                parametr[i] = direction(om.direction);
                                switch (om.type)
                                {
                                    case sup_inefficacy_type.Ineffective_In_Compresion:
                                    case sup_inefficacy_type.All_Ineffective_In_Compresion:
                                        type_release[i] = 5;
                                        break;
                                    case sup_inefficacy_type.Ineffective_In_Tension:
                                    case sup_inefficacy_type.All_Ineffective_In_Tension:
                                        type_release[i] = 5;
                                        break;
                                }
                                function_number_1[i] = om.nfunction is null ? 0 : (int)om.nfunction;
                                function_number_2[i] = 0;
                                // Rigid springs and a NaN stiffness give 1.0E+09, otherwise c.
                                // This differs from the 0D rule, which depends on the function
                                // number.
                                value[i] = om.rigid == true ? 1.0E+09 : double.IsNaN(om.c) ? 1.0E+09 : om.c;
                                friction_1[i] = 0;
                                friction_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_function
                            case Spring_function sfu:
                                parametr[i] = direction(sfu.direction);
                                type_release[i] = sfu.coupled is not null && sfu.coupled == true ? 11 : 5;
                                function_number_1[i] = (int)sfu.nfunction;
                                function_number_2[i] = 0;
                                // The value is always 1.0E+13; c is not read for a 1D function
                                // spring.
                                value[i] = 1.0E+13;
                                friction_1[i] = 0;
                                friction_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_2functions
                            case Spring_2functions s2f:
                                parametr[i] = direction(s2f.direction);
                                type_release[i] = 13;
                                function_number_1[i] = s2f.f1;
                                function_number_2[i] = s2f.f2;
                                if (!double.IsNaN(s2f.c))
                                {
                                    value[i] = s2f.c;
                                }
                                else
                                {
                                    value[i] = 1.0E+13;
                                }
                                // The dependent force's direction code goes into friction_1 as a
                                // number. .Value throws if it is null.
                                friction_1[i] = (int)direction(s2f.dependent_on_force.Value);
                                friction_2[i] = 0;
                                break;
                            #endregion
                            #region Spring_weld
                            case Spring_weld swld:
                                parametr[i] = direction(swld.direction);
                                // Code 15, with limit_stress in friction_1 and Ep in friction_2. A
                                // NaN stiffness becomes 0.
                                type_release[i] = 15;// 15 WILD connection
                                function_number_1[i] = 0;
                                function_number_2[i] = 0;
                                value[i] = double.IsNaN(swld.c) ? 0 : swld.c;
                                friction_1[i] = swld.limit_stress;
                                friction_2[i] = swld.Ep;
                                break;
                            #endregion
                            #region Spring_linear
                            case Spring_linear li:
                                parametr[i] = direction(li.direction);
                                type_release[i] = li.rigid == true ? 12 : 0;
                                function_number_1[i] = 0;
                                function_number_2[i] = 0;
                                value[i] = double.IsNaN(li.c) ? 0 : li.c;
                                friction_1[i] = 0;
                                friction_2[i] = 0;
                                if (li.multiplier != null)
                                {
                                    this.connection_multiplier = (parametr[i], li.multiplier.Value);
                                }
                                break;
                            #endregion
                            #region Spring_Add
                            case Spring_Add ad:
                                parametr[i] = direction(ad.direction);
                                // Code 12 with every other column 0.
                                type_release[i] = 12;
                                function_number_1[i] = 0;
                                function_number_2[i] = 0;
                                value[i] = 0.0;
                                friction_1[i] = 0.0;
                                friction_2[i] = 0.0;
                                break;
                            #endregion
                            default:
                                throw new Exception("FilePKON.Unknown hinge: \"" + compoments[i].GetType().ToString() + "\".");
                        }
                        if (compoments[i].modified != null)
                        {
                            if (pozition_hinge == 2)
                            {
                                modif = Functions.BitSet(modif, parametr[i] + 8 - 1);
                            }
                            else
                            {
                                modif = Functions.BitSet(modif, parametr[i] - 1);
                            }
                        }
                    }
                }
                //----------------------------------------
                public void AddValue(int parametr, int type_release, int function_number_1, int function_number_2, double value, double friction_1, double friction_2, int position = -1)
                {
                    if (position < 0)
                    {
                        position = this.parametr.Count;
                    }
                    this.parametr.Insert(position, parametr);
                    this.type_release.Insert(position, type_release);
                    this.function_number_1.Insert(position, function_number_1);
                    this.function_number_2.Insert(position, function_number_2);
                    this.value.Insert(position, value);
                    this.friction_1.Insert(position, friction_1);
                    this.friction_2.Insert(position, friction_2);
                    number_release += 1;
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Collects 2D contacts, their matrices and release types, and writes them through
        /// WriteContact2d.
        /// </summary>
        public class Contact2D
        {
            #region Promenne
            public List<Contact2DData> contact2d { get; set; } = new List<Contact2DData>();
            public List<TransformationMatrix> transformation_matrix { get; set; } = new List<TransformationMatrix>();
            public Dictionary<int, ReleaseType> contact_2d_type { get; set; } = new Dictionary<int, ReleaseType>();
            #endregion
            //----------------------------------------
            #region Metody
            public void WriteContact2d(BinaryWriter br, int[] header_array, Contact2D C2D)
            {
                long pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_2D_KOD.GetHashCode()] = (int)pos;
                header_array[Header.e_ix.KX_2D_POC.GetHashCode()] = C2D.contact2d.Count;
                foreach (Contact2DData kontakt in C2D.contact2d)
                {
                    br.Write(kontakt.node_start);
                    br.Write(kontakt.node_end);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_2D_TUH.GetHashCode()] = (int)pos;
                foreach (Contact2DData kontakt in C2D.contact2d)
                {
                    br.Write(kontakt.replacement_width);
                    br.Write(kontakt.lenght);
                    br.Write(kontakt.stiffnes_type_id);
                    // release_id was stored shifted by one in the Contact2DData constructor.
                    br.Write(kontakt.release_id);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_2D_TR.GetHashCode()] = (int)pos;
                foreach (TransformationMatrix tr in C2D.transformation_matrix)
                {
                    Functions.Write(br, tr.matrix);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_2D_REL.GetHashCode()] = (int)pos;
                header_array[Header.e_ix.KX_2D_POCREL.GetHashCode()] = C2D.contact_2d_type.Count;
                // A 2D release type has no second function number and no second friction column,
                // so each is written as count, position, parametr, type shorts, f1, values and
                // friction1.
                foreach (ReleaseType release in C2D.contact_2d_type.Values)
                {
                    br.Write(release.number_realese);
                    br.Write(release.pozition_hinge);
                    Functions.Write(br, release.parametr);
                    for (int i = 0; i < release.number_realese; i++)
                    {
                        br.Write((short)release.type_release[i]);
                    }
                    Functions.Write(br, release.function_number_1);
                    Functions.Write(br, release.value);
                    Functions.Write(br, release.frictiont_1);
                }
            }
            /// <summary>
            /// One 2D contact. It has no length parameter, so the constructor sets lenght to 0 and
            /// the written length is always 0.
            /// </summary>
            public class Contact2DData
            {
                #region Promenne
                public int macro_id { get; private set; }
                public int elem_id { get; private set; }
                public int elem_kont_id { get; private set; }
                public double replacement_width { get; private set; }
                public double lenght { get; private set; }
                public int stiffnes_type_id { get; private set; }
                public int release_id { get; private set; }
                public int eccentricity_id { get; private set; }
                public int node_start { get; private set; }
                public int node_end { get; private set; }
                public int modif { get; private set; }
                #endregion
                #region Metody
                public Contact2DData(int macro_id, int elem_id, int elem_kont_id, double replacement_width, int release_ix, int eccentricity_id, int node_start, int node_end, int stiffnes_type_id, int modif)
                {
                    this.macro_id = macro_id;
                    this.elem_id = elem_id;
                    this.elem_kont_id = elem_kont_id;
                    this.replacement_width = replacement_width;
                    this.lenght = 0;
                    this.stiffnes_type_id = stiffnes_type_id;
                    // The release index is stored plus one, the same convention as in 1D.
                    this.release_id = release_ix + 1;
                    this.eccentricity_id = eccentricity_id;
                    this.node_start = node_start;
                    this.node_end = node_end;
                    this.modif = modif;
                }
                public void AddModif(int modif)
                {
                    this.modif = Functions.BitMerge(this.modif, modif);
                }
                #endregion
            }
            /// <summary>
            /// 2D release type with a reduced column set and a reduced component list, matched to
            /// WriteContact2d.
            /// </summary>
            public class ReleaseType
            {
                #region Promenne
                public int number_realese { get; private set; }
                public int pozition_hinge { get; private set; }
                public int[] parametr { get; private set; }
                public int[] type_release { get; private set; }
                public int[] function_number_1 { get; private set; }
                public double[] value { get; private set; }
                public double[] frictiont_1 { get; private set; }
                public (int, double)? connection_multiplier { get; private set; }
                public int modif { get; private set; }
                #endregion
                #region Metody
                /// <summary>
                /// Builds one row per component, with pozition_hinge fixed at 1. Unlisted component
                /// types throw.
                /// </summary>
                public ReleaseType(List<Spring_base> compoments)
                {
                    this.number_realese = compoments.Count;
                    this.pozition_hinge = 1;
                    parametr = new int[number_realese];
                    type_release = new int[number_realese];
                    function_number_1 = new int[number_realese];
                    value = new double[number_realese];
                    frictiont_1 = new double[number_realese];
                    for (int i = 0; i < number_realese; i++)
                    {
                        switch (compoments[i])
                        {
                            #region Hinge_inefficacy
                            case Hinge_inefficacy oo:
                                parametr[i] = direction(oo.direction);
                                // 2D writes code 11 for Hinge_inefficacy, where 0D and 1D write 5.
                                type_release[i] = 11;
                                function_number_1[i] = (int)oo.nfunction;
                                value[i] = 1.0E+13;
                                frictiont_1[i] = 0;
                                break;
                            #endregion
                            #region Spring_friction
                            case Spring_friction sf:
                                parametr[i] = direction(sf.direction);
                                value[i] = sf.c;
                                // Only OneForce (7) and Plane (10) are accepted in 2D. Any other
                                // friction type throws.
                                switch (sf.type)
                                {
                                    case sup_friction_type.OneForce:
                                        type_release[i] = 7;
                                        break;
                                    case sup_friction_type.Plane:
                                        type_release[i] = 10;
                                        break;
                                    default:
                                        throw new Exception("FilePKON. sup_friction_type.");
                                }
                                function_number_1[i] = direction(sf.force_direction[0]);
                                frictiont_1[i] = sf.coef[0];
                                break;
                            #endregion
                            #region Spring_scaffold_support
                            case Spring_scaffold_support sss:
                                parametr[i] = direction(sss.direction);
                                type_release[i] = 99;
                                function_number_1[i] = 0;
                                value[i] = sss.c;
                                frictiont_1[i] = 0;
                                break;
                            #endregion
                            #region Spring_inefficacy
                            case Spring_inefficacy om:
                                parametr[i] = direction(om.direction);
                                switch (om.type)
                                {
                                    case sup_inefficacy_type.Ineffective_In_Compresion:
                                    case sup_inefficacy_type.All_Ineffective_In_Compresion:
                                        type_release[i] = 5;
                                        break;
                                    case sup_inefficacy_type.Ineffective_In_Tension:
                                    case sup_inefficacy_type.All_Ineffective_In_Tension:
                                        type_release[i] = 5;
                                        break;
                                }
                                function_number_1[i] = om.nfunction is null ? 0 : (int)om.nfunction;
                                value[i] = om.c;
                                frictiont_1[i] = 0;
                                break;
                            #endregion
                            #region Spring_function
                            case Spring_function sfu:
                                parametr[i] = direction(sfu.direction);
                                // Always code 5. The coupled flag is not read in 2D.
                                type_release[i] = 5;
                                function_number_1[i] = (int)sfu.nfunction;
                                value[i] = 1.0E+13;
                                frictiont_1[i] = 0;
                                break;
                            #endregion
                            #region Spring_linear
                            case Spring_linear li:
                                parametr[i] = direction(li.direction);
                                type_release[i] = li.rigid == true ? 12 : 0;
                                function_number_1[i] = 0;
                                value[i] = double.IsNaN(li.c) ? 0 : li.c;
                                frictiont_1[i] = 0;
                                if (li.multiplier != null)
                                {
                                    this.connection_multiplier = (parametr[i], li.multiplier.Value);
                                }
                                break;
                            #endregion

                            default:
                                throw new Exception("FilePKON.Unknown hinge: \"" + compoments[i].GetType().ToString() + "\".");
                        }
                        // Example: a modified y component (code 2) sets bit 1.
                        if (compoments[i].modified != null)
                        {
                            if (pozition_hinge == 2)
                            {
                                modif = Functions.BitSet(modif, parametr[i] + 8 - 1);
                            }
                            else
                            {
                                modif = Functions.BitSet(modif, parametr[i] - 1);
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Collects 3D contacts and their matrices. There are no release types or eccentricities
        /// for this class.
        /// </summary>
        public class Contact3D
        {
            #region Promenne
            public List<Contact3DData> contact3d { get; set; } = new List<Contact3DData>();
            public List<TransformationMatrix> transformation_matrix { get; set; } = new List<TransformationMatrix>();
            #endregion
            //----------------------------------------
            #region Metody
            public void WriteContact3d(BinaryWriter br, int[] header_array, Contact3D C3D)
            {
                long pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_3D_KOD.GetHashCode()] = (int)pos;
                header_array[Header.e_ix.KX_3D_POC.GetHashCode()] = C3D.contact3d.Count;
                foreach (Contact3DData kontakt in C3D.contact3d)
                {
                    br.Write(kontakt.node_start);
                    br.Write(kontakt.node_end);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_3D_TUH.GetHashCode()] = (int)pos;
                foreach (Contact3DData kontakt in C3D.contact3d)
                {
                    br.Write(kontakt.replacement_width);
                    br.Write(kontakt.lenght);
                    br.Write(kontakt.stiffnes_type_id);
                }
                pos = br.BaseStream.Position;
                header_array[Header.e_ix.KX_3D_TR.GetHashCode()] = (int)pos;
                foreach (TransformationMatrix tr in C3D.transformation_matrix)
                {
                    Functions.Write(br, tr.matrix);
                }
            }
            /// <summary>
            /// One 3D contact. release_id, eccentricity_id and modif are not set by the constructor
            /// and start at 0. Only AddModif changes modif.
            /// </summary>
            public class Contact3DData
            {
                #region Promenne
                public int macro_id { get; private set; }
                public int elem_id { get; private set; }
                public int elem_kont_id { get; private set; }
                public double replacement_width { get; private set; }
                public double lenght { get; private set; }
                public int stiffnes_type_id { get; private set; }
                public int release_id { get; private set; }
                public int eccentricity_id { get; private set; }
                public int node_start { get; private set; }
                public int node_end { get; private set; }
                public int modif { get; private set; }
                #endregion
                #region Metody
                public Contact3DData(int macro_id, int elem_id, int elem_kont_id, double replacement_width, double lenght, int node_start, int node_end, int stiffnes_type_id)
                {
                    this.macro_id = macro_id;
                    this.elem_id = elem_id;
                    this.elem_kont_id = elem_kont_id;
                    this.replacement_width = replacement_width;
                    this.lenght = lenght;
                    this.stiffnes_type_id = stiffnes_type_id;
                    this.node_start = node_start;
                    this.node_end = node_end;
                }
                public void AddModif(int modif)
                {
                    this.modif = Functions.BitMerge(this.modif, modif);
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Wraps a transformation matrix as a flat double array, written whole by the class
        /// writers.
        /// </summary>
        public class TransformationMatrix
        {
            #region Promenne
            public double[] matrix { get; private set; }
            #endregion
            //----------------------------------------
            #region Metody
            public TransformationMatrix(double[] matrix)
            {
                // Keeps the caller's array as it is, with no copy.
                this.matrix = matrix;
            }

            /// <summary>
            /// For a General_MemberHinge with a rotation, the given matrix is replaced by the
            /// rotation's array run through Functions.TryMatrixTransformation, and that call's bool
            /// result is ignored. For any other hinge, the given matrix is kept.
            /// </summary>
            public TransformationMatrix(double[] matrix, VelkaData.MemberHinge hinge)
            {
                if (hinge is VelkaData.General_MemberHinge gen && gen.rotation != null)
                {
                    matrix = gen.rotation.AssignRotationMatrixArray();
                    Functions.TryMatrixTransformation(matrix, out matrix);
                }
                this.matrix = matrix;
            }
            #endregion
        }
        // not file data but used by filemanager
        public static void ApplyCTREChange(FileTR.CtreData ctre, FilPXDS.BlockData data)
        {
            // контроль 0D
            if (data.contact_0d.contact0d.Count != 0 && data.contact_0d.transformation_matrix.Count != 0)
            {
                // Starts at -1 so the first non-hinge contact maps to matrix 0, matching the
                // Contacts0dInGroup order that WriteContact0d writes.
                int line_count = -1;
                for (int i = 0; i < data.contact_0d.contact0d.Count; i++)
                {
                    if (data.contact_0d.contact0d[i].typ != Contact0D.Contact0dData.e_type.plastic_hinge)
                    {
                        line_count++;// apply CTRE change for a particular element index
                        // Throws when there are more non-hinge contacts than matrices.
                        if (line_count >= data.contact_0d.transformation_matrix.Count)
                            throw new Exception("Count of contact_0d list and transformation_matrix list is not the same.");

                        int kont_elem_id = data.contact_0d.contact0d[i].elem_kont_id;
                        // FirstOrDefault yields null when the element has no link, and its matrix
                        // stays unchanged.
                        var found = ctre.Links0D.FirstOrDefault(x => x.Item1 == kont_elem_id);
                        if (found != null)
                            data.contact_0d.transformation_matrix[line_count] =
                                new FilePKON.TransformationMatrix(ctre.MatrixPool[found.Item2]);
                    }
                }
            }
            // контроль 1D
            if (data.contact_1d.contact1d.Count != 0 && data.contact_1d.transformation_matrix.Count != 0)
            {
                // 1D contacts and matrices are paired by list position, so the lengths must match.
                if (data.contact_1d.contact1d.Count == data.contact_1d.transformation_matrix.Count)
                {
                    for (int i = 0; i < data.contact_1d.contact1d.Count; i++)
                    {
                        int kont_elem_id = data.contact_1d.contact1d[i].elem_kont_id;
                        var found = ctre.Links1D.FirstOrDefault(x => x.Item1 == kont_elem_id);
                        if (found != null)
                        {
                            FilePKON.TransformationMatrix mat = new FilePKON.TransformationMatrix(ctre.MatrixPool[found.Item2]);
                            data.contact_1d.transformation_matrix[i] = mat;
                        }
                    }
                }
                else
                {
                    throw new Exception("Count of contact_1d list and transformation_matrix list is not the same.");
                }
            }
            // контроль 2D
            if (data.contact_2d.contact2d.Count != 0 && data.contact_2d.transformation_matrix.Count != 0)
            {
                if (data.contact_2d.contact2d.Count == data.contact_2d.transformation_matrix.Count)
                {
                    for (int i = 0; i < data.contact_2d.contact2d.Count; i++)
                    {
                        int kont_elem_id = data.contact_2d.contact2d[i].elem_kont_id;
                        var found = ctre.Links2D.FirstOrDefault(x => x.Item1 == kont_elem_id);
                        if (found != null)
                        {
                            FilePKON.TransformationMatrix mat = new FilePKON.TransformationMatrix(ctre.MatrixPool[found.Item2]);
                            data.contact_2d.transformation_matrix[i] = mat;
                        }
                    }
                }
                else
                {
                    throw new Exception("Count of contact_2d list and transformation_matrix list is not the same.");
                }
            }
            // контроль 3D
            if (data.contact_3d.contact3d.Count != 0 && data.contact_3d.transformation_matrix.Count != 0)
            {
                if (data.contact_3d.contact3d.Count == data.contact_3d.transformation_matrix.Count)
                {
                    for (int i = 0; i < data.contact_3d.contact3d.Count; i++)
                    {
                        int kont_elem_id = data.contact_3d.contact3d[i].elem_kont_id;
                        var found = ctre.Links3D.FirstOrDefault(x => x.Item1 == kont_elem_id);
                        if (found != null)
                        {
                            FilePKON.TransformationMatrix mat = new FilePKON.TransformationMatrix(ctre.MatrixPool[found.Item2]);
                            data.contact_3d.transformation_matrix[i] = mat;
                        }
                    }
                }
                else
                {
                    throw new Exception("Count of contact_3d list and transformation_matrix list is not the same.");
                }
            }
            // Apply 0D eccentricity
            if (ctre.Ecc0D != null && ctre.Ecc0D.Count > 0)
            { 
                // Eccentricity ids can be shared, so the first contact with an id overwrites the
                // shared values in place. A later contact with the same id gets a new id only if
                // its new values differ. Example: A and B share id 2, and the new data gives A e1
                // and B e2. A's values go into the array of id 2. B then compares that array, now
                // e1, with e2 and, if they differ, gets the id from AddEccentricity.
                if (data.contact_0d?.contact0d != null && data.contact_0d.eccentricity != null)
                {
                    // Ids whose arrays were already overwritten in this call.
                    var replaced = new HashSet<int>();
                    foreach (var kontakt in data.contact_0d.contact0d)
                    {
                        // Only contacts with an eccentricity id and a new array of exactly six
                        // values are changed.
                        if (kontakt.eccentricity_id != 0 &&
                            ctre.Ecc0D.TryGetValue(kontakt.elem_kont_id, out double[] ctreEcc) &&
                            ctreEcc != null && ctreEcc.Length == 6)
                        {
                            int eccId = kontakt.eccentricity_id;
                            // Linear search for the key stored under this id. When no key has it,
                            // the default pair comes back with a null Key and the contact is
                            // skipped.
                            var existingEntry = data.contact_0d.eccentricity
                                                  .FirstOrDefault(kv => kv.Value == eccId);
                            if (existingEntry.Key != null)
                            {
                                // replace original eccentricity to ctre
                                if (!replaced.Contains(eccId))
                                {
                                    // Copies six values into the existing key array, so every
                                    // contact with this id sees the new values. A key shorter than
                                    // six elements makes Array.Copy throw.
                                    Array.Copy(ctreEcc, existingEntry.Key, 6);
                                    replaced.Add(eccId);
                                }
                                // created new ecc id for primary data and change elem using modified ctre ecc
                                else if (!FileLX.SurfaceLoad.SurfaceLoadBase.comparedouble(existingEntry.Key, ctreEcc))
                                {
                                    // Returns an existing id if another stored array has equal
                                    // content, otherwise a new id Count + 1.
                                    int newEccId = data.contact_0d.AddEccentricity(ctreEcc);
                                    kontakt.SetEccentricityId(newEccId);
                                }
                            }
                        }
                    }
                }
            }
            // Apply 1D eccentricity
            if (ctre.Ecc1D != null && ctre.Ecc1D.Count > 0)
            { 
                // Same first-overwrites, later-branch rule as for 0D, using list positions:
                // eccentricity id n refers to list index n - 1.
                if (data.contact_1d?.contact1d != null && data.contact_1d.eccentricity != null)
                {
                    var changedein1Dcontact = new HashSet<int>();
                    foreach (var kontakt in data.contact_1d.contact1d)
                    {
                        // 1D ids start at 1, so only positive ids refer to a list entry.
                        if (kontakt.eccentricity_id > 0 &&
                            ctre.Ecc1D.TryGetValue(kontakt.elem_kont_id, out double[] ctreEcc) &&
                            ctreEcc != null && ctreEcc.Length == 6)
                        {
                            int eccNumber = kontakt.eccentricity_id;
                            int index = eccNumber - 1;

                            // Ids beyond the list are ignored.
                            if (index < data.contact_1d.eccentricity.Count)
                            {
                                if (!changedein1Dcontact.Contains(eccNumber))
                                {
                                    //we replace the original eccentr.
                                    data.contact_1d.eccentricity[index] = ctreEcc;
                                    changedein1Dcontact.Add(eccNumber);
                                }
                                else
                                {
                                    // create new eccentr. and replace the element with its value in ctre
                                    var currentEcc = data.contact_1d.eccentricity[index];
                                    // If the stored array already equals the new values, the
                                    // contact keeps its id.
                                    if (currentEcc != null && currentEcc.Length == ctreEcc.Length &&
                                        FileLX.SurfaceLoad.SurfaceLoadBase.comparedouble(currentEcc, ctreEcc))
                                    { }
                                    else
                                    {
                                        int newEccId = data.contact_1d.AddEccentricity(ctreEcc);
                                        // AddEccentricity returns a 0-based index, and the contact
                                        // stores it plus one. Example: a new array appended at
                                        // index 3 gives id 4.
                                        kontakt.SetEccentricityId(newEccId + 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
