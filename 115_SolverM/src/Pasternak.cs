/*
 * Runs one step of an iterative Pasternak subsoil calculation. It computes per-element soil
 * stiffnesses (C1, C2x) from the ISB and RSOIL inputs and compares them with the previous step's
 * values. Unless they agree, it writes the new subsoil into the PXDS file and writes a cloned SUPX
 * with added supports. The caller keeps fileSPcompare between calls through ref and stops when
 * end_calc comes back true.
 */
using System.Collections.Generic;

namespace SolverM
{
    public class Pasternak
    {
        public FileISB fileISB
        { get; private set; } = null;
        public List<(int, double)> node_angle
        { get; private set; } = null;
        public Dictionary<int, double> height_deformation
        { get; private set; } = null;
        public FileSP0? fileSP0_compare
        { get; private set; } = null;

        public Pasternak()
        { }
        public static bool PasternakCall(string WorkingFolder, string name, string ext,
                                        int iter, VelkaData.Mesh mesh, FileISB fileISB,
                                        FileSUPX filesupxx,
                                        Dictionary<int, (List<FileSP.Dataa>, int)> margin_elem,
                                        Dictionary<int, Dictionary<int, double>> line_id_node_sberna,
                                        List<(int, double)> node_angle,
                                        ref FileSP0? fileSPcompare,
                                        FileRSOIL? fileRsoil, bool rozpoustet_podpory, bool global_axis_z_down, out bool end_calc)
        {
            bool result = false;
            // Supports are added to a deep copy, so the caller's filesupxx stays unchanged across
            // iterations.
            FileSUPX files = VelkaData.DeepClone(filesupxx)!;
            string filepxds = name + ".PXDS" + ext;
            string filesupx = name + ".SUPX" + ext;
            string casename = "pasternak_origin";

            end_calc = false;
            SolverMc.FilesMy fm = new(WorkingFolder);

            FileSP0 fileSP0 = FileSP.CalculatePasternakC(fileISB, fileRsoil);

            // On the first call fileSPcompare is null, so no comparison runs and end_calc stays
            // false.
            if (fileSPcompare != null) // iterace
            {
                end_calc = true;
                // Elements are paired by position in each dictionary's Values order, not by key.
                // The loop stops at the first element outside a 2% band.
                for (int i = 0, len = fileSP0.elem_stiffness_soil.Count; i < len; i++)
                {
                    List<FileSP0.Data> current = [.. fileSP0.elem_stiffness_soil.Values];
                    List<FileSP0.Data> previous = [.. fileSPcompare.elem_stiffness_soil.Values];

                    double val = 0.02;

                    // Both C1 and C2x must lie strictly inside the band, e.g. previous C1 = 100
                    // requires 98 < current C1 < 102.
                    if (!(current[i].C1 < (1f + val) * previous[i].C1) || !(current[i].C1 > (1f - val) * previous[i].C1)
                        || !(current[i].C2x < (1f + val) * previous[i].C2x) || !(current[i].C2x > (1f - val) * previous[i].C2x)
                        )
                    {
                        end_calc = false;
                        break;
                    }
                }
            }

            if (!end_calc)
            {
                // Stored for the next call's comparison.
                fileSPcompare = fileSP0;
                _ = FilPXDS.TryModifySubsoilPasternak(WorkingFolder, filepxds, casename, fileSP0, fm, set: 5, global_axis_z_down, fileISB.setting!);

                _ = FileSUPX.TryAddPasternakSupports(ref files, mesh, fileSP0, margin_elem, node_angle, line_id_node_sberna, rozpoustet_podpory);
                _ = FileSUPX.TryWrite(files, WorkingFolder, filesupx, casename, fm, set: 5);
            }
            else
            {
                // True only when converged; a forced stop below still returns false.
                result = true;
            }

            // After iteration 4 the run ends even when not converged, though this step's files
            // were already written.
            if (iter > 4)
            { end_calc = true; }

            return result;
        }
    }
}
