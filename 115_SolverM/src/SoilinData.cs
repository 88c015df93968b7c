/*
 * Gathers the inputs of a soil-interaction run from a working folder. It loads the mesh, scans the
 * PRO file for key lines, reads the SUPX supports whose file suffix comes from the PRO data, and
 * sorts SMA 2D macros by type to compute margin elements and line-to-node maps. TryCreateS
 * separately builds the S file through FemBase.MakeS, using one combination with factor 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace SolverM
{
    public class SoilinData
    {
        /// <summary>
        /// Defaults here apply when the PRO file is absent or lacks the matching line.
        /// </summary>
        public class Data
        {
            public VelkaData.Mesh? mesh { get; set; } = null;
            public FileSUPX? supx { get; set; } = null;
            public List<VelkaData.Mesh.Mto.Macro2d>? list_macro_2d { get; set; } = null;
            public List<VelkaData.Mesh.Mto.Macro2d>? list_macro_2d_add_compare { get; set; } = null;
            public Dictionary<int, (List<FileSP.Dataa>, int)>? margin_elem { get; set; } = null;
            public Dictionary<int, Dictionary<int, double>>? line_id_node_sberna { get; set; } = null;
            public int analys_id { get; set; } = 0;
            public string ext { get; set; } = string.Empty;
            public int type_FemBase { get; set; } = 1;
            public string NDIGITS { get; set; } = string.Empty;
            public string phase { get; set; } = string.Empty;
            public int type_FemBase_phase { get; set; } = 1;
            public int max_iter { get; set; } = 0;
            public bool global_axis_z_down { get; set; } = true;
            public bool rozpoustet { get; set; } = true;
            public List<int>? support_add_from_dialog_node { get; set; } = null;
            public List<int>? support_add_from_dialog_line { get; set; } = null;
            public int? analys_id_phase { get; set; } = null;
            public List<double> c_default { get; set; } = [];
        }

        public static bool TryRead(string working_folder, string name, out Data data)
        {
            // Created first so the out value is set even when false is returned.
            data = new();
            data.mesh = VelkaData.Mesh.LoadMesh(working_folder, name);

            string smaPath = Path.Combine(working_folder, name + ".SMA");
            int macro_2d_bielinear = 1;
            data.list_macro_2d = [];
            data.list_macro_2d_add_compare = [];
            // The result is ignored; fileSMA.macro_2d is iterated further down.
            _ = FileSMA.TryRead(smaPath, out FileSMA fileSMA);


            string fpro = Path.Combine(working_folder, name + ".PRO");
            // Without a PRO file, ext stays empty, type_FemBase stays 1 and the SUPX file is read
            // without a suffix.
            if (File.Exists(fpro))
            {
                string[] lines = File.ReadAllLines(fpro);
                int i_pozice_analys_id = -1;

                bool is_succesfull = false;

                for (int i = 0; i < lines.Length; i++)
                {
                    // Lines are matched with Contains and tested in branch order, so a line goes
                    // only to the first key it contains.
                    if (lines[i].Contains("NCOMB ="))
                    {
                        // Takes the text after the last '=' with spaces removed. A non-integer
                        // value throws instead of returning false.
                        string soilin_analys_id = lines[i].Split('=').Last().Replace(" ", "");
                        // Only NCOMB enables the suffix. A later CASE line still overwrites
                        // i_pozice_analys_id, and that value is then used for ext.
                        is_succesfull = true;

                        if (!int.TryParse(soilin_analys_id, out i_pozice_analys_id))
                            throw new Exception("Fail soilin, TryParse!");

                        data.analys_id = i_pozice_analys_id;
                    }
                    else if (lines[i].Contains("NDIGITS ="))
                    {
                        string[] line_elems = lines[i].Split('=');
                        // Builds a .NET numeric format string, e.g. NDIGITS = 3 gives "D3".
                        data.NDIGITS = "D" + line_elems.Last().Replace(" ", ""); // "D9"
                    }
                    else if (lines[i].Contains("CASE ="))
                    {
                        string soilin_analys_id = lines[i].Split('=').Last().Replace(" ", "");

                        if (!int.TryParse(soilin_analys_id, out i_pozice_analys_id))
                            throw new Exception("Fail soilin, TryParse!");

                        data.analys_id = i_pozice_analys_id;
                    }
                    else if (lines[i].Contains("STARTC12 ="))
                    {
                        // Comma-separated values are appended to c_default in file order.
                        string[] c12 = lines[i].Split('=').Last().Replace(" ", "").Split(',');
                        foreach (string item in c12)
                        {
                            if (!double.TryParse(item, out double val))
                                throw new Exception("Fail soilin, TryParse!");

                            data.c_default.Add(val);
                        }
                    }
                    else if (lines[i].Contains("SOILMAXITER ="))
                    {
                        string soilin_max_iter = lines[i].Split('=').Last().Replace(" ", "");
                        if (!int.TryParse(soilin_max_iter, out int i_max_iter))
                            throw new Exception("Fail soilin, TryParse!");

                        data.max_iter = i_max_iter;
                    }
                    else if (lines[i].Contains("SYSTEM ="))
                    {
                        // A SYSTEM line mentioning RFEM clears rozpoustet.
                        if (lines[i].Contains("RFEM"))
                        { data.rozpoustet = false; }
                    }
                    else if (lines[i].Contains("AXIS_Z ="))
                    {
                        // The Z axis counts as down unless the AXIS_Z line mentions UP.
                        if (lines[i].Contains("UP"))
                        { data.global_axis_z_down = false; }
                    }
                    else if (lines[i].Contains("START ="))
                    {
                        // START and INI_STIFF both set phase, so whichever appears later in the
                        // file wins.
                        string[] line_elems = lines[i].Split('=');
                        data.phase = line_elems.Last().Replace(" ", "");
                    }
                    else if (lines[i].Contains("INI_STIFF ="))
                    {
                        string[] line_elems = lines[i].Split('=');
                        data.phase = line_elems.Last().Replace(" ", "");
                    }
                }

                if (is_succesfull)
                    data.ext = i_pozice_analys_id.ToString(data.NDIGITS); // "019"
            }


            if (data.ext.Length > 0)
            {
                // Any non-empty suffix selects type 3.
                data.type_FemBase = 3;
            }


            string path = Path.Combine(working_folder, name + ".SUPX" + data.ext);
            // If the SUPX file cannot be read, supx stays null and the method returns false at the
            // end.
            if (FileSUPX.TryRead(path, out FileSUPX supx))
            {
                data.supx = supx;
            }

            // The mesh is checked only here, after the PRO and SUPX reads, because GetMacro2d
            // below needs it.
            if (data.mesh == null)
                return false;
            // Macro type 1 goes to list_macro_2d and type 4 goes to the compare list. Other types
            // are ignored.
            foreach (KeyValuePair<int, int> item in fileSMA.macro_2d)
            {
                if (item.Value == macro_2d_bielinear)
                {
                    data.list_macro_2d.Add(data.mesh.mto.GetMacro2d(item.Key));
                }
                else if (item.Value == 4)
                {
                    data.list_macro_2d_add_compare.Add(data.mesh.mto.GetMacro2d(item.Key));
                }
            }

            // Margins are computed over both lists together, with duplicates removed by Union.
            FileSP.MarginElement2D(data.list_macro_2d.Union(data.list_macro_2d_add_compare).ToList(), data.mesh, out var margin_elem, out var line_id_node_sberna);

            data.margin_elem = margin_elem;
            data.line_id_node_sberna = line_id_node_sberna;

            return data.mesh != null && data.supx != null && data.list_macro_2d != null && data.margin_elem != null;
        }

        /// <summary>
        /// Creates the S file for a single combination and fem-base type. The analys_id is weighted
        /// by factor 1 and i is passed through to MakeS.
        /// </summary>
        public static bool TryCreateS(string working_folder, string name, int analys_id, int type_fem_base, string phase, string ndigit, int i)
        {
            // Returned unchanged, so every path that returns normally yields true.
            bool eRROR = true;

            List<(int, double)> combinations_factors = [(analys_id, 1f)];
            List<int> list_type_fembase = [type_fem_base];
            SolverMc.FemBase.MakeS(working_folder, name, combinations_factors, list_type_fembase, i);

            return eRROR;
        }
    }
}
