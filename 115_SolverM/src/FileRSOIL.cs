/*
 * Builds a per-element layered soil profile from probe data, computes depth-dependent
 * stress-spread coefficients between elements, and serializes everything into a binary file with a
 * fixed 64-int header followed by tables. TryCreateInput fills elem_soil with one Data per probe:
 * layers are listed by depth, each with a running vertical stress. TryCalcCoef then reads those
 * layers to fill elem_coeff and the elements_distance cache. TryWrite lays out the tables in a
 * memory stream, records each table's count, record size and start offset in header_array, and
 * writes the whole buffer to disk at once. The nested Header, DataLayer and Data types define the
 * record layouts used by the writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;
using static SolverM.FileISB;
using static SolverMc.Functions;

namespace SolverM
{
    public class FileRSOIL
    {
        /// <summary>
        /// Replaces a zero excavation depth in TryCreateInput so the first layer's starting stress
        /// is not exactly zero; the sign follows the Z-axis direction.
        /// </summary>
        public const double eps_min = 5E-9;

        /// <summary>
        /// Keyed by the probe key from FileISB.sondy_teziste; TryCreateInput adds exactly one entry
        /// per probe, and keys &lt;= 0 are skipped by TryCalcCoef and by the NPARC table in
        /// TryWrite.
        /// </summary>
        public Dictionary<int, Data> elem_soil { get; private set; } = new Dictionary<int, Data>();

        /// <summary>
        /// Holds Header.number_int_header ints; TryWrite fills the count, byte-size and offset
        /// slots named by Header.e_ix and writes the array at offset 0 last.
        /// </summary>
        public int[] header_array = new int[Header.number_int_header];

        /// <summary>
        /// For each element key with key &gt; 0, one entry per layer: the layer depth H and a list
        /// of (other element key, coefficient) pairs covering every element with key &gt; 0.
        /// </summary>
        public Dictionary<int, List<(double, List<(int, double)>)>> elem_coeff { get; private set; } = new Dictionary<int, List<(double, List<(int, double)>)>>();

        /// <summary>
        /// Written as the two floats of the SUMA table; nothing shown here assigns them.
        /// </summary>
        public double summaS { get; set; }
        public double summa { get; set; }

        /// <summary>
        /// Keyed by (smaller key, larger key), so each unordered pair, including an element paired
        /// with itself, is stored once.
        /// </summary>
        public Dictionary<(int,int), double> elements_distance { get; private set; } = new Dictionary<(int, int), double>();



        /// <summary>
        /// Creates a fresh FileRSOIL and, for each probe, walks its geotechnical layers top to
        /// bottom, adding one DataLayer at each layer boundary plus the intermediate points from
        /// AddSublayers, while Sigma_or_s accumulates thickness times unit weight. The material is
        /// looked up as CMat - 1, so CMat is 1-based and an out-of-range value throws. The method
        /// returns true whenever it finishes; failures surface only as exceptions.
        /// </summary>
        public static bool TryCreateInput(FileISB fileISB, out FileRSOIL fileRsoil, double heigth_layer_max = 0.4, bool global_axis_z_down = true)
        {
            bool ok = false;


            fileRsoil = new FileRSOIL();
           

            foreach (var sondy in fileISB.sondy_teziste)
            {

                var layers = new List<DataLayer>();
                // A probe with no geotechnical data adds no layers, and the call to layers.Last()
                // after the loop then throws.
                int n_layer = sondy.Value.geotechnical_data.Count;

                var z_sondy = sondy.Value.coordinate[2];
                double z_sondy_elem = 0;

                // posunai elementë inverze padat Z -> hloubka
                double dz_posunu_Elem = 0;
                double dz_posunu_Sondy = 0;
                // The offsets are zero here, so this is the absolute Z of the probe coordinate;
                // each layer boundary Z is shifted by it to get a depth measured from the probe.
                double dd_vykopu = Math.Abs(z_sondy - z_sondy_elem + dz_posunu_Elem + dz_posunu_Sondy);
                double Sigma_or_s = 0;

                for (int i_layer = 0; i_layer < n_layer; i_layer++)
                {
                  
                    var l = sondy.Value.geotechnical_data[i_layer];
                    var mat = fileISB.material[l.CMat - 1];

                    var z_up = l.Z;
                    var z_dn = l.Z;

                    // Reads as true when the element reference lies above the probe in the chosen
                    // axis convention.
                    bool isInAir = global_axis_z_down ? z_sondy_elem < z_sondy : z_sondy_elem > z_sondy;

                    // Checked on every layer, but it can only change dd_vykopu the first time; a
                    // zero depth would otherwise make the initial stress zero.
                    if (dd_vykopu == 0)
                    {
                        dd_vykopu = global_axis_z_down ? eps_min : -eps_min;
                    }

                    // The first layer only opens the profile with a record at H = 0. Its starting
                    // stress uses Gama regardless of water level, e.g. dd_vykopu 2 and Gama 18
                    // give Sigma_or_s 36 and Sigma_nad 36 * MSouc. Its sublayers then run from 0
                    // down to the shifted bottom of the layer.
                    if (i_layer == 0)
                    {
                        Sigma_or_s = dd_vykopu * mat.Gama;
                        // With Z pointing down, Gama applies when the element reference 0 lies
                        // above Z1Vody and GamaV otherwise; with Z up, the comparison is mirrored.
                        double GAMA_nebo_GAMAV = global_axis_z_down ? z_sondy_elem < sondy.Value.Z1Vody ? mat.Gama : mat.GamaV : z_sondy_elem > sondy.Value.Z1Vody ? mat.Gama : mat.GamaV;
                        layers.Add(new DataLayer(0, mat.Edef, mat.Mi, GAMA_nebo_GAMAV, mat.MSouc, Sigma_or_s, Sigma_or_s * mat.MSouc, Sigma_or_s * mat.MSouc));
                        z_up = 0;
                        z_dn = l.Z - dd_vykopu;
                    }
                    else
                    {
                        // For every later layer, the record at its top boundary takes its
                        // properties from the previous layer's material mat2, because that
                        // boundary closes the previous layer.
                        var l2 = sondy.Value.geotechnical_data[i_layer - 1];
                        var mat2 = fileISB.material[l2.CMat - 1];


                        double GAMA_nebo_GAMAV = global_axis_z_down ? l2.Z - dd_vykopu < sondy.Value.Z1Vody ? mat2.Gama : mat2.GamaV : l2.Z - dd_vykopu > sondy.Value.Z1Vody ? mat2.Gama : mat2.GamaV;

                        // The shifted top boundary, which is also the bottom boundary the previous
                        // call to AddSublayers left out because it was not the last layer.
                        var h = l2.Z - dd_vykopu - z_sondy_elem;

                        // Adds only the thickness since the last stored record, so the stress
                        // stays a running sum. For example, 0.4 m more at a unit weight of 18
                        // raises 36 to 43.2.
                        Sigma_or_s += (h - layers.Last().H) * GAMA_nebo_GAMAV;
                        // Sigma_nad uses the previous material's MSouc, while Sigma_pod uses MSouc
                        // of the current layer's material mat.
                        layers.Add(new DataLayer(h, mat2.Edef, mat2.Mi, GAMA_nebo_GAMAV, mat2.MSouc, Sigma_or_s,
                            Sigma_or_s * mat2.MSouc, Sigma_or_s * mat.MSouc));

                        //posunai elementu
                        z_up = l2.Z - dd_vykopu;
                        z_dn = l.Z - dd_vykopu;
                    }
                    // Only the last layer keeps its bottom point, so the profile ends at the
                    // bottom of the deepest layer.
                    AddSublayers(z_up, z_dn, mat, heigth_layer_max, posledni_vrstva: i_layer == n_layer - 1);
                }
                // The default deformation depth is the depth of the deepest record.
                double def_h = layers.Last().H;
                if (fileISB.pasternak_deformation_type == e_type.InputDepth)
                {
                    // A missing key leaves the out value at 0, which is treated the same as no
                    // input and keeps the default.
                    _ = fileISB.deformation_depth.TryGetValue(sondy.Key, out double input_def_h_data);
                    if (input_def_h_data != 0)
                    {
                        def_h = input_def_h_data;
                    }
                }
                // Add throws if a key repeats, so elem_soil must not already hold this probe key.
                fileRsoil.elem_soil.Add(sondy.Key, new Data(sondy.Key, sondy.Value.coordinate, 0, layers, def_h));



                
                // Collects the break points of one layer: its top, the water level Z1Vody when it
                // lies strictly inside the layer, and its bottom. In Calculate mode each span is
                // split into pieces no thicker than max_h_layer. It then appends one DataLayer per
                // point after the top, using the captured layers list and Sigma_or_s so the stress
                // keeps running across layers.
                void AddSublayers(double bod_h, double bod_d, FileISB.Material_data mat, double max_h_layer, bool posledni_vrstva = false)
                {
                    //výwpoèet vrstev

                    List<double> kroky = new List<double>();

                    //1
                    kroky.Add(bod_h);

                    //2
                    if (global_axis_z_down ? bod_h < sondy.Value.Z1Vody && bod_d > sondy.Value.Z1Vody : bod_h > sondy.Value.Z1Vody && bod_d < sondy.Value.Z1Vody)
                        kroky.Add(sondy.Value.Z1Vody);

                    //3
                    kroky.Add(bod_d);

                    //4
                    List<double> step_out_point_heigth = new List<double>();

                    // Subdivision happens only in Calculate mode; in InputDepth mode only the top,
                    // water-level and bottom points are used.
                    if (fileISB.pasternak_deformation_type == e_type.Calculate)
                    {
                        for (int j = 0; j < kroky.Count - 1; j++)
                        {
                            double heighth = Math.Abs(kroky[j] - kroky[j + 1]);

                            // Rounds up so no piece exceeds the maximum. For example, a 1.0 span
                            // with maximum 0.4 gives ceil(2.5) = 3 pieces of 0.333 and interior
                            // points at 0.333 and 0.667 from the start. A zero span gives 0
                            // pieces, and the inner loop then adds nothing.
                            int pocet_kroku = (int)Math.Ceiling(heighth / max_h_layer);
                            double heighth_layer = heighth / pocet_kroku;
                            for (int k = 1; k < pocet_kroku; k++)
                            {
                                // Math.Sign makes the steps run from kroky[j] toward kroky[j + 1]
                                // whichever way Z points.
                                step_out_point_heigth.Add(kroky[j] + Math.Sign(kroky[j + 1] - kroky[j]) * (heighth_layer * k));
                            }
                        }
                    }



                    kroky.AddRange(step_out_point_heigth);

                    // The interior points were appended out of order, so sorting puts them back in
                    // depth order: ascending when Z points down, and reversed when it points up.
                    kroky.Sort();
                    if (!global_axis_z_down)
                        kroky.Reverse();
                    // Removing the bottom point of a non-final layer prevents a duplicate record,
                    // because the next layer's iteration adds a record at that same depth.
                    if (!posledni_vrstva)
                        kroky.Remove(kroky.Last());

                    // Starts at 1 because the top point already has a record, added by the caller
                    // before this call.
                    for (int j = 1; j < kroky.Count; j++)
                    {
                        var h = kroky[j] - z_sondy_elem;
                        // pod_hladinou is true when the point lies above Z1Vody in the chosen
                        // convention, and then Gama is used; otherwise GamaV is used. The two
                        // outer branches pick the same way.
                        bool pod_hladinou = global_axis_z_down ? kroky[j] < sondy.Value.Z1Vody : kroky[j] > sondy.Value.Z1Vody;
                        var GAMA_nebo_GAMAV = global_axis_z_down ? pod_hladinou ? mat.Gama : mat.GamaV : pod_hladinou ? mat.Gama : mat.GamaV;

                        Sigma_or_s += (h - layers.Last().H) * GAMA_nebo_GAMAV;
                        // Every sublayer record takes all its properties from the current material
                        // mat.
                        layers.Add(new DataLayer(h, mat.Edef, mat.Mi, GAMA_nebo_GAMAV, mat.MSouc, Sigma_or_s, Sigma_or_s * mat.MSouc, Sigma_or_s * mat.MSouc));
                    }
                }
            }


            ok = true;
            return ok;
        }


        
        
        /// <summary>
        /// For each element with key &gt; 0 and each of its layers, stores a coefficient toward
        /// every element with key &gt; 0, so the work grows with the square of the element count
        /// times the layer count. The first layer, at depth 0, gets 1 for the element itself and 0
        /// for the others. Deeper layers use the Boussinesq coefficient from the absolute X and Y
        /// offsets and the layer depth H. elem_coeff.Add throws if this is run twice on the same
        /// object. Returns true whenever it finishes.
        /// </summary>
        public static bool TryCalcCoef( FileRSOIL fileRsoil, SortedDictionary<int, double> elem_area)
        {
            bool r = false;

            foreach (var elem_s in fileRsoil.elem_soil)
            {
                if (elem_s.Key  <= 0) continue;
                var list_layers = new List<(double, List<(int, double)>)>();
                for (int i_layer = 0; i_layer < elem_s.Value.layers.Count; i_layer++)
                {
                    var list_layer = new List<(int, double)>();

                    foreach (var elem_e in fileRsoil.elem_soil)
                    {
                        if (elem_e.Key <= 0) continue;
                        double coef_i = 0;

                        // The version is fixed at 2, so the Boussinesq branch is the one taken.
                        byte coeff_version = 2;

                        switch (coeff_version)
                        {
                            
                            case 1:
                                {
                                    _ = elem_area.TryGetValue(elem_s.Key, out double area_of_elem);
                                    _ = Math.Sqrt(area_of_elem);
                                }
                                break;
                            case 2:
                                // The Z coordinates are not used; only the horizontal offsets and
                                // the depth H enter the coefficient.
                                coef_i = FileISB.SigmaCoefI_Boussinesq(Math.Abs(elem_s.Value.coordinate[0] - elem_e.Value.coordinate[0]), Math.Abs(elem_s.Value.coordinate[1] - elem_e.Value.coordinate[1]), elem_s.Value.layers[i_layer].H);
                                break;
                        }

                        list_layer.Add((elem_e.Key, i_layer == 0 ? elem_s.Key == elem_e.Key ? 1 : 0 : coef_i));
                        
                        //výpoèet vazebné vzdálenosti elementù
                        {
                            // Orders the pair so (a, b) and (b, a) share one cache entry, and each
                            // distance is computed only once.
                            int min_index = elem_s.Key;
                            int max_index = elem_e.Key;
                            if (min_index > max_index)
                            {
                                min_index = elem_e.Key;
                                max_index = elem_s.Key;
                            }

                            if (!fileRsoil.elements_distance.ContainsKey((min_index, max_index)))
                            {
                                double distanceElements = Functions.CalcDistance(elem_e.Value.coordinate, elem_s.Value.coordinate, true, true, false);
                                fileRsoil.elements_distance.Add((min_index, max_index), distanceElements);
                            }
                        }
                    }
                    list_layers.Add((elem_s.Value.layers[i_layer].H, list_layer));
                }

                fileRsoil.elem_coeff.Add(elem_s.Key, list_layers);
            }

            r = true;
            return r;
        }



        /// <summary>
        /// Returns false without writing when fileRsoil is null. Otherwise it backs up any existing
        /// file, builds the whole image in memory and writes it with a single WriteAllBytes. The
        /// table order is SUMA, graph layers, point records and NPARC records, each preceded by
        /// recording its offset. Graph positions must be written before the point records, because
        /// Data.Write stores each element's position_graf. An exception thrown while building the
        /// image leaves the target file unwritten.
        /// </summary>
        public static bool TryWrite( FileRSOIL fileRsoil, string file_name, int set_manager, FilesMy input)
        {
            bool ok = false;

            if (fileRsoil != null)
            {

                var fileName = file_name;

                ok = true;
                CommonFunctions.TryFileBackupInDebugString(fileName, set_manager, "99999");

                using (MemoryStream ms = new MemoryStream())
                using (BinaryWriter br = new BinaryWriter(ms))
                {
                    long new_pos_tab = 0;

                    // Skips the header area, 64 ints times 4 bytes = 256 bytes; the memory stream
                    // fills the gap with zeros until the header is written there at the end.
                    br.Seek((fileRsoil.header_array.Length) * Header.value_size, SeekOrigin.Begin);

                    new_pos_tab = br.BaseStream.Position;

                    br.Write((float)fileRsoil.summaS);
                    br.Write((float)fileRsoil.summa);

                    // The SUMA table holds one record of two floats, 8 bytes, starting at offset
                    // 256.
                    fileRsoil.header_array[(int)Header.e_ix.SXG_SUMA_POC] = 1;
                    fileRsoil.header_array[(int)Header.e_ix.SXG_SUMA_BYTE] = sizeof(float) * 2;
                    fileRsoil.header_array[(int)Header.e_ix.SXG_SUMA_TAB] = (int)new_pos_tab;
                    int sxg_nbodgraf_poc = 0;


                    new_pos_tab = br.BaseStream.Position;
                    foreach (var elem_s in fileRsoil.elem_soil.Values)
                    {
                        // Records where this element's layer records start, so its point record
                        // can point back to them.
                        elem_s.SetPositionGraf(br.BaseStream.Position);
                        DataLayer.WriteGraf(br, elem_s.layers, ref sxg_nbodgraf_poc);
                    }

                    fileRsoil.header_array[(int)Header.e_ix.SXG_NBODGraf_POC] = sxg_nbodgraf_poc;
                    // Each layer record is 9 floats = 36 bytes, and the count is the total number
                    // of layers over all elements.
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NBODGraf_BYTE] = sizeof(float) * 9;
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NBODGraf_TAB] = (int)new_pos_tab;

                    int sxg_nbod_poc = 0;
                    new_pos_tab = br.BaseStream.Position;
                    foreach (var elem_s in fileRsoil.elem_soil.Values)
                    {
                        Data.Write(br, elem_s);
                        sxg_nbod_poc++;
                    }
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NBOD_POC] = sxg_nbod_poc;
                    // A point record holds an int id, 4 floats (coordinates and h_vykop), an int
                    // layer count minus one, 5 floats (w, C1z, C2x, C2y and def_h) and two ints
                    // (NeGeo and graph position): 10 floats and 3 ints, 52 bytes.
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NBOD_BYTE] = sizeof(float) * 10 + 3 * sizeof(int);
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NBOD_TAB] = (int)new_pos_tab;


                    int sxg_nparc_poc = 0;
                    new_pos_tab = br.BaseStream.Position;


                    foreach (var elem_s in fileRsoil.elem_soil.Values)
                    {
                        // Only elements with id > 0 get an NPARC record, so this count can be
                        // smaller than the point count.
                        if (elem_s.id > 0)
                        {
                            double factor_status = 1;
                            // The status selects a scale applied to C1z, C2x and C2y: CreatedByOs
                            // ×100, NotPasternak ×0, and OrigValue or CreatedBySamo ×1.
                            // Recalculated or any unlisted value throws and stops the write.
                            switch ((Data.e_status)elem_s.status)
                            {
                                case Data.e_status.CreatedByOs:
                                    factor_status = 100;
                                    break;
                                case Data.e_status.Recalculated:
                                    throw new Exception("Unknow status on elem paster: !");
                                case Data.e_status.NotPasternak:
                                    factor_status = 0;
                                    break;
                                case Data.e_status.OrigValue:
                                case Data.e_status.CreatedBySamo:
                                    factor_status = 1;
                                    break;
                                default:
                                    throw new Exception("Unknow status on elem paster: !");
                            }
                            Data.WriteCEdit(br, elem_s, factor_status);
                            sxg_nparc_poc++;
                        }
                    }
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NPARC_POC] = sxg_nparc_poc;
                    // Each record is an int id, three floats and an int status, 5 × 4 = 20 bytes.
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NPARC_BYTE] = sizeof(float) * 5 ;
                    fileRsoil.header_array[(int)Header.e_ix.SXG_NPARC_TAB] = (int)new_pos_tab;

                    // The header is written last because its offsets and counts are only known
                    // once every table is laid out.
                    br.Seek(0 * sizeof(int), SeekOrigin.Begin);
                    fileRsoil.header_array[(int)Header.e_ix.SXG_SUBVERZIA] = 20240528;
                    // Stores the header length (64) so a reader can find out how many header ints
                    // there are.
                    fileRsoil.header_array[(int)Header.e_ix.SXG_DIMIX] = Header.number_int_header;
                    Functions.Write(br, fileRsoil.header_array);

                    try
                    {
                        br.Flush();
                        Console.WriteLine("Flush proběhl úspěšně.");
                    }
                    catch(System.IO.IOException ex)
                    {
                        Console.WriteLine("Nastala chyba při Flush: " + ex.Message);
                    }

                    // The buffer is copied out only after the header has been written over the
                    // first 256 bytes.
                    System.IO.File.WriteAllBytes(fileName, ms.ToArray());

                }
            }



            return ok;
        }



        /// <summary>
        /// Describes the header layout: a block of 32-bit values, with e_ix giving the slot index
        /// of each count, record size and table offset.
        /// </summary>
        public static class Header
        {

            /// <summary>
            /// Byte size of one header value, used to skip past the header when the tables are laid
            /// out.
            /// </summary>
            public const int value_size = 4;

            /// <summary>
            /// sada 32b
            /// </summary>
            public const int number_int_header = 64;

            /// <summary>
            /// Values are array indices into header_array, not byte offsets; every value given must
            /// be below number_int_header.
            /// </summary>
            public enum e_ix: int
            {
                SXG_VERZIA = 0,
                SXG_SUBVERZIA = 11,
                SXG_MODEL = 1,
                SXG_NDIM = 2,

                SXG_NN = 4,
                SXG_NBEAM = 5,
                SXG_NELEM = 6,
                SXG_NBRIK = 7,

                SXG_NBOD_POC = 20,
                SXG_NBOD_BYTE = 21,
                SXG_NBOD_TAB = 22,

                SXG_NBODGraf_POC = 23,
                SXG_NBODGraf_BYTE = 24,
                SXG_NBODGraf_TAB = 25,

                SXG_NPARC_POC = 26,
                SXG_NPARC_BYTE = 27,
                SXG_NPARC_TAB = 28,

                SXG_SUMA_POC = 29,
                SXG_SUMA_BYTE = 30,
                SXG_SUMA_TAB = 31,

                SXG_DIMIX = 55,
                SXG_DIM = 63
            }


        }

        /// <summary>
        /// One record of a soil profile: its depth H from the probe reference together with
        /// material properties and stresses. It is written to the graph table as nine floats in
        /// property order.
        /// </summary>
        public class DataLayer
        {

            /// <summary>
            /// Tlouðka vrstvy
            /// </summary>
            public double H { get; private set; }

            /// <summary>
            /// modul pøetvoøení [kN/m^2]
            /// </summary>
            public double Edef { get; private set; }

            public double Pois { get; private set; }

            /// <summary>
            /// Objemova tíha zeminy
            /// </summary>
            public double Gamma { get; private set; }


            /// <summary>
            /// zeminovy souèinitel
            /// </summary>
            public double m { get; private set; }

            /// <summary>
            /// pùvodní svislé pnutí
            /// </summary>
            public double Sigma_or { get; private set; }

            /// <summary>
            /// Pøelepování odpovídající svislému pnutí od povrchové pøitížení zeminy nad vrstvou
            /// </summary>
            public double Sigma_nad { get; private set; }

            /// <summary>
            /// Pøelepování odpovídající svislému pnutí od povrchové pøitížení zeminy pod vrstvou
            /// </summary>
            public double Sigma_pod { get; private set; }

            /// <summary>
            /// horní únosnost zeminy (zemní odpor)
            /// </summary>
            public double Sigma_z { get; private set; }

            /// <summary>
            /// Leaves every value at 0.
            /// </summary>
            public DataLayer()
            {

            }



            /// <param name="Edef">modul pøetvoøení [kN/m^2]</param>
            /// <param name="m">zeminovy souèinitel</param>
            /// <param name="Sigma_or">pùvodní svislé pnutí</param>
            /// <param name="Sigma_nad">Pøelepování odpovídající svislému pnutí od povrchové pøitížení zeminy nad vrstvou</param>
            /// <param name="Sigma_pod">Pøelepování odpovídající svislému pnutí od povrchové pøitížení zeminy pod vrstvou</param>
            public DataLayer( double H,  double Edef, double Pois, double Gamma, double m, double Sigma_or, double Sigma_nad, double Sigma_pod)
            {
                this.H = H;
                this.Edef = Edef;
                this.Pois = Pois;
                this.Gamma = Gamma;
                this.m = m;
                this.Sigma_or = Sigma_or;
                this.Sigma_nad = Sigma_nad;
                this.Sigma_pod = Sigma_pod;
            }

            /// <summary>
            /// Builds a layer straight from a material: Gamma is GamaV when pod_hladinou is true,
            /// and Sigma_or is H_vykopu times mat.Edef. m is never assigned and stays 0.
            /// </summary>
            public DataLayer(Material_data mat, double H, double H_vykopu, bool pod_hladinou, double M_pod)
            {
                this.H = H;
                this.Edef = mat.Edef;
                this.Pois = mat.Mi;
                this.Gamma = pod_hladinou ? mat.GamaV : mat.Gama;

                this.Sigma_or = H_vykopu * mat.Edef;
                this.Sigma_nad = this.Sigma_or * mat.Mi;
                this.Sigma_pod = this.Sigma_or * M_pod;
            }

            /// <summary>
            /// Sigma_z is set only through this method; otherwise WriteGraf writes it as 0.
            /// </summary>
            public void SetSigma_z(double Sigma_z)
            {
                this.Sigma_z = Sigma_z;
            }

            /// <summary>
            /// Writes 9 floats per layer, 36 bytes, in the order a reader must follow, and adds one
            /// to n for each layer so the caller can total the records across elements.
            /// </summary>
            public static void WriteGraf(BinaryWriter br, List<DataLayer> layers, ref int n)
            {
                foreach (var layer in layers)
                {
                    br.Write((float)layer.H );
                    br.Write((float)layer.Edef);
                    br.Write((float)layer.Pois);
                    br.Write((float)layer.Gamma);
                    br.Write((float)layer.m);
                    br.Write((float)layer.Sigma_or);
                    br.Write((float)layer.Sigma_nad);
                    br.Write((float)layer.Sigma_pod);
                    br.Write((float)layer.Sigma_z);
                    n++;
                }
            }


        }


        /// <summary>
        /// Per-element soil data written both as a point record by Write and as an NPARC record by
        /// WriteCEdit. position_graf links the point record to the element's layer records in the
        /// graph table.
        /// </summary>
        public class Data
        {

            /// <summary>
            /// uzel sondy
            /// </summary>
            public int id { get; private set; }



            /// <summary>
            /// bod mìøení - profilová
            /// </summary>
            public double[] coordinate { get; private set; } = new double[3];




            /// <summary>
            /// The first entry is the surface record at H = 0 added by TryCreateInput, so Write
            /// stores Count - 1 as the number of layers below it.
            /// </summary>
            public List<DataLayer> layers { get; private set; } = new List<DataLayer>();

            public double h_vykop { get; private set; }



            /// <summary>
            /// zemní odpor
            /// </summary>
            public double w { get; private set; }



            public double C1z { get; private set; }
            public double C2x { get; private set; }
            public double C2y { get; private set; }
            public double def_h { get; private set; }
            /// <summary>
            /// Starts as OrigValue, which TryWrite scales by 1.
            /// </summary>
            public int status { get; private set; } = (int)e_status.OrigValue;
            public double NeGeo { get; private set; }
            /// <summary>
            /// Set by TryWrite before the point record is written; Write narrows it to int with
            /// checked.
            /// </summary>
            public long position_graf { get; private set; }


            public Data()
            {

            }

            /// <summary>
            /// Keeps the passed coordinate array and layers list as given rather than copying them.
            /// </summary>
            public Data(int id, double[] coordinate, double h_vykop, List<DataLayer> layers, double def_h)
            {
                this.id = id;
                this.coordinate = coordinate;
                this.h_vykop = h_vykop;
                this.layers = layers;

                this.def_h = def_h;
            }

            public Data(double C1z, double C2x, double C2y)
            {
                this.C1z = C1z;
                this.C2x = C2x;
                this.C2y = C2y;
            }

            /// <param name="start_index">pocet znaku float v bytech</param>
            public Data(byte[] array, int start_index = 0)
            {
                this.C1z = BitConverter.ToSingle(array, start_index);
                start_index += sizeof(float);
                this.C2x = BitConverter.ToSingle(array, start_index);
                start_index += sizeof(float);
                this.C2y = BitConverter.ToSingle(array, start_index);
                start_index += sizeof(float);
            }



            public void SetDeff_h(double def_h)
            {
                this.def_h = def_h;
            }

            /// <summary>
            /// NeGeo only takes 1 here; Write stores it as an int.
            /// </summary>
            public void SetNeoGeo()
            {
                this.NeGeo = 1;
            }

            public void SetPositionGraf(long position_graf)
            {
                this.position_graf = position_graf;
            }

            public void SetStatus(int status)
            {
                if (this.status == (int)e_status.NotPasternak)
                {
                    this.status = (int)e_status.CreatedBySamo;
                }
                this.status = status;
            }

            public void SetC(double C1z, double C2x, double C2y)
            {
                this.C1z = C1z;
                this.C2x = C2x;
                this.C2y = C2y;
            }





            /// <summary>
            /// The numeric values are the ints written into each NPARC record. TryWrite maps each
            /// status to a scale factor, and Recalculated is rejected.
            /// </summary>
            public enum e_status
            {
                OrigValue = 1,
                CreatedBySamo = -1,
                CreatedByOs = 2,
                Recalculated = 3,
                NotPasternak = 0
            }

            /// <summary>
            /// Writes the 52-byte point record that matches SXG_NBOD_BYTE. The checked conversions
            /// throw on NaN or on values outside int range rather than writing a wrapped number. An
            /// empty layer list writes -1 as the count.
            /// </summary>
            public static void Write(BinaryWriter br, Data data)
            {
                br.Write(data.id);
                br.Write((float)data.coordinate[0]);
                br.Write((float)data.coordinate[1]);
                br.Write((float)data.coordinate[2]);
                br.Write((float)data.h_vykop);
                br.Write(checked(data.layers.Count - 1));

                br.Write((float)data.w);
                br.Write((float)data.C1z);
                br.Write((float)data.C2x);
                br.Write((float)data.C2y);
                br.Write((float)data.def_h);
                br.Write(checked((int)data.NeGeo));
                br.Write(checked((int)data.position_graf));
            }

            /// <summary>
            /// The factor scales only the three coefficients; id and status are written unchanged.
            /// </summary>
            public static void WriteCEdit(BinaryWriter br, Data data, double factor)
            {
                br.Write(data.id);
                br.Write((float)(factor*data.C1z));
                br.Write((float)(factor*data.C2x));
                br.Write((float)(factor*data.C2y));
                br.Write(data.status);
            }

            /// <summary>
            /// Combines the two paths and throws when the file does not exist. Otherwise it assigns
            /// a new FileSP0, reads the file bytes with ReadWrite sharing and returns true.
            /// </summary>
            public static bool TryRead(string WorkingFolder, string folder_file, out FileSP0 data)
            {
                bool ok = true;

                string fileSP0_name = Path.Combine(WorkingFolder, folder_file);
                if (File.Exists(fileSP0_name))
                {
                    data = new FileSP0();

                    byte[] array = ReadBinaryFile(fileSP0_name, FileShare.ReadWrite);
                }
                else
                    throw new Exception("Do not exist file SP0!");


                return ok;
            }
        }



    }
}
