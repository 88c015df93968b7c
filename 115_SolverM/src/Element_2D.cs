using System.Collections.Generic;
using System.IO;
using SolverMc;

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
            /// formfonnding - 2D konstrukce z n->2D
            /// </summary>
            public partial class Element_2D
            {
                /// <summary>
                /// zapis formfonnding - 2D konstrukce z n->2D
                /// </summary>
                /// <param name="br"></param>
                /// <param name="header_array"></param>
                /// <param name="formfinding"></param>
                /// <param name="sets">Serie 2D prvku pro kazdou zvlast - vysvetlivky viz. xml pxds</param>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Element_2D> formfinding, List<List<VelkaData.Surface>> sets)
                {
                    // Both tables start wherever the stream currently stands, so the header
                    // receives absolute byte offsets; casting to int limits them to files under 2
                    // GiB.
                    long startpos = br.BaseStream.Position;
                    int count = formfinding != null ? formfinding.Count : 0;
                    int size = 0;
                    if (formfinding != null && formfinding.Count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // The record size is only stored when at least one record exists; with
                            // an empty or null list the header keeps its earlier size, offset and
                            // count.
                            size = 196;
                            br.Write(formfinding[i].S2D); //0 Cislo prirazeneho 2d elementu z: 1 až NNE
                            br.Write(formfinding[i].typ); //1 Typ: 0 - nezadano, 1 - tah, 2 - tlak, 3 - uspodarani sit, 4 - uspodarani kabelu
                            br.Write(formfinding[i].forct); //2 Vychozi napjeti kony: 0 - formfinding neni, 1 - napjeti na element, 2 - silou do uzlu
                            br.Write(formfinding[i].geomt); //3 Vychozi geometrie: 0 - formfinding neni, 1 - shodna s deformovanou konfiguraci
                            //4 - shodna s nedeformovanou konfiguraci, 5 - ze souboru, 6 - k metode zadani rezu, 7 - k metode naznam
                            br.Write(formfinding[i].surf); //4 Poradove cislo odpovidajícího zakládacího prvku surf: 1 až  NS
                            br.Write((double)formfinding[i].n1); //5 Podyl sily v nosnem laneni: hodnota v intervalu od 0 do 1
                            br.Write((double)formfinding[i].n2); //6 Podyl sily v 2.laneni (pro SITE a KABEL)
                            br.Write((double)formfinding[i].geom); //7 Zatazeni formfindingu vlastni tihou: hodnota v intervalu od 0 do 1
                            br.Write((double)formfinding[i].uhel); //8 Uhel vychozi geometrie ze souboru
                            Functions.Write(br, formfinding[i].nodes); //9 Relativni souradnice u hrany 1 a u hrany 2
                        }
                        // The enum value is its own hash code, so the index equals the enum's
                        // integer value and the double call gives the same slot as a single one.
                        header_array[Header.e_ix.PX_2D_FF_BYTE.GetHashCode().GetHashCode()] = size;
                        header_array[Header.e_ix.PX_2D_FF_TAB.GetHashCode().GetHashCode()] = (int)startpos;
                        header_array[Header.e_ix.PX_2D_FF_POC.GetHashCode()] = count;
                    }
                    // The set table is measured from the end of the form-finding records, so this
                    // write must follow the record loop.
                    startpos = br.BaseStream.Position;
                    size = 0;
                    if (sets != null && sets.Count > 0)
                    {
                        int count_c = 0;
                        for (int i = 0; i < sets.Count; i++)
                        {
                            foreach (VelkaData.Surface s in sets[i])
                            {
                              br.Write(s.id);
                              // The set number written is one-based: the first inner list is
                              // written as set 1, and an empty inner list still uses up a number.
                              br.Write(i + 1);
                              count_c++;
                            }
                        }

                        // Only the offset and entry count are stored for sets; each entry is a
                        // pair of ints, so no record size is recorded.
                        header_array[Header.e_ix.PX_2D_FF_TYP_TAB.GetHashCode().GetHashCode()] = (int)startpos;
                        header_array[Header.e_ix.PX_2D_FF_TYP_POC.GetHashCode()] = count_c;
                    }
                }
            }
        }
    }
}
