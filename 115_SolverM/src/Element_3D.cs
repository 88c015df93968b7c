using System.Collections.Generic;
using System.IO;

namespace SolverM
{
    public partial class FilPXDS
    {
        /// <summary>
        /// do souboru pro zadani PXDS
        /// </summary>
        public partial class FormFinding
        {
            /// <summary>
            /// formfonnding - 3D konstrukce z n->3D
            /// </summary>
            public partial class Element_3D
            {
                /// <summary>
                /// cislo 3D prvku z FILETR
                /// </summary>
                public int S3D { get; private set; }
                /// <summary>
                /// typ:0 - nezadano, 1 - tah, 2 - tlak, 3 - uspodarani sit, 4 - uspodarani kabelu
                /// </summary>
                public int typ { get; private set; }
                /// <summary>
                /// vychozi napjeti (form): 0 - formfinding neni, 1 - napjeti na element
                /// </summary>
                public int form { get; private set; }
                /// <summary>
                /// napjeti: hodnota v intervalu od 0 do 1
                /// </summary>
                public double value { get; private set; }

                /// <summary>
                /// konstruktor
                /// </summary>
                public Element_3D()
                {
                }
                
                /// <summary>
                /// konstruktor
                /// </summary>
                /// <param name="S3D">cislo 3D prvku z FILETR</param>
                /// <param name="typ">typ:0 - nezadano, 1 - tah, 2 - tlak, 3 - uspodarani sit, 4 - uspodarani kabelu</param>
                /// <param name="form">vychozi napjeti (form): 0 - formfinding neni, 1 - napjeti na element</param>
                /// <param name="value">procentuelni zatížení</param>
                public Element_3D(int S3D, int typ, int form, double value)
                {
                    // Properties have private setters, so this constructor is the only way to fill
                    // a record from outside the class.
                    this.S3D = S3D;
                    this.typ = typ;
                    this.form = form;
                    this.value = value;
                }


                /// <summary>
                /// formfinding
                /// </summary>
                /// <param name="br"></param>
                /// <param name="header_array"></param>
                /// <param name="formfinding"></param>
                /// <param name="sets">Serie 3D prvku pro kazdou zvlast - vysvetlivky viz. xml pxds</param>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Element_3D> formfinding, List<List<VelkaData.Solid>> sets)
                {
                    // Records are written at the current stream position, and that absolute offset
                    // is what goes into the header table entry.
                    long startpos = br.BaseStream.Position;
                    int count = formfinding != null ? formfinding.Count : 0;
                    int size = 0;
                    if (formfinding != null && formfinding.Count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // 20 bytes per record: three 4-byte ints plus one 8-byte double.
                            // Changing the written fields means changing this number too.
                            size = 20;
                            br.Write(formfinding[i].S3D);  //0 Cislo prirazeneho 3D elementu z FILETR: 1 až  NN3
                            br.Write(formfinding[i].typ);  //1 Typ: 0 - nezadano, 1 - tah, 2 - tlak, 3 - uspodarani sit, 4 - uspodarani kabelu
                            br.Write(formfinding[i].form);  //2 Vychozi napjeti (form): 0 - formfinding neni, 1 - napjeti na element
                            br.Write((double)formfinding[i].value); //3 Napjeti: hodnota v intervalu od 0 do 1
                        }
                        // Header slots stay untouched when the list is null or empty, so a reader
                        // sees whatever values were already in the array.
                        header_array[Header.e_ix.PX_3D_FF_BYTE.GetHashCode().GetHashCode()] = size;
                        header_array[Header.e_ix.PX_3D_FF_TAB.GetHashCode().GetHashCode()] = (int)startpos;
                        header_array[Header.e_ix.PX_3D_FF_POC.GetHashCode()] = count;
                    }

                    // The set table follows directly after the form-finding records, and its
                    // offset is read only after they are written.
                    startpos = br.BaseStream.Position;
                    size = 0;
                    if (sets != null && sets.Count > 0)
                    {
                        int count_c = 0;
                        for (int i = 0; i < sets.Count; i++)
                        {
                            foreach (VelkaData.Solid s in sets[i])
                            {
                                // Each entry pairs a solid id with its one-based set number; the
                                // set number is the outer list index plus one.
                                br.Write(s.id);
                                br.Write(i + 1);
                                count_c++;
                            }
                        }

                        header_array[Header.e_ix.PX_3D_FF_TYP_TAB.GetHashCode().GetHashCode()] = (int)startpos;
                        // The count covers all entries across every set, not the number of sets.
                        header_array[Header.e_ix.PX_3D_FF_TYP_POC.GetHashCode()] = count_c;
                    }
                }
            }
        }
    }
}
