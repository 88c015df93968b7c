/*
 * Builds a map from 2D macro id to a small subsoil type code, writes it as a byte file and reads
 * such a file back. TryCreate first gives each macro in mto.macro2d the subsoil_type of its first
 * element from the PXDS data, or 0 when that element has none. It then sets code 4 on the entry
 * keyed by a release's release_1d id, when the release's first line also lies on another surface.
 * TryWrite puts the map into the input file set as one byte per id, and TryRead rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{


    public class FileSMA
    {
        // Input to select suboil № for soilin each line release

        public Dictionary<int, int> macro_2d { get; private set; } = new Dictionary<int, int>();
        public static void TryCreate(SolverM.FilPXDS pxds, VelkaData.Mesh.Mto mto, List<VelkaData.LineRelease> line_releases, List<VelkaData.Surface> surface, VelkaData.Mesh mesh, out FileSMA sma)
        {
            sma = new FileSMA();

            // Узнаём тип для всех 2D - ячеек (мак 2д = грань 2д)
            foreach (KeyValuePair<int, VelkaData.Mesh.Mto.Macro2d> item in mto.macro2d)
            {
                // The type of the whole macro is taken from its first element only.
                int first_elem = item.Value.firstElem;
                int subsoil_id;
                // Тип грунта есть не для всех полигонов 2Д
                if (pxds.element_2D.subsoil_type_id.TryGetValue(first_elem, out subsoil_id))
                {
                    pxds.element_2D.subsoil.TryGetValue(subsoil_id, out FilPXDS.Elements_2D.Subsoil subsoil);
                    sma.macro_2d.Add(item.Key, subsoil.subsoil_type);
                }
                else { sma.macro_2d.Add(item.Key, 0); }
            }
            foreach (VelkaData.LineRelease release in line_releases)
            {
                // проверяем - задано ли surface
                if (release.relesed_surface?.Length > 0)
                {
                    // The loop stops at the first surface that leads to an assignment.
                    for (int i = 0; i < release.relesed_surface.Length; i++)
                    {
                        if (sma.macro_2d.TryGetValue(release.relesed_surface[i].id, out int type_suboil))
                        {
                            // Only surfaces with type codes 1 or 3 are considered.
                            if (type_suboil == 1 || type_suboil == 3)
                            {
                                // тут перебор линий, принадлежащих Surface -> == Line.id
                                if (surface.Any(x =>
                                {
                                    if (x.id != release.relesed_surface[i].id)
                                    {
                                        return x.geometry.lines.Any(y => y.id == release.lines[0]);
                                    }
                                    return false;
                                }))
                                {
                                    // With no release_1d entry for this release, the break ends
                                    // the scan of its remaining surfaces.
                                    if (!mesh.relmacr.release_1d.TryGetValue(release.id, out int id)) { break; }
                                    // The indexer adds the key or overwrites an existing code.
                                    sma.macro_2d[id] = 4;
                                    break;
                                }
                            }

                        }
                    }

                }
            }
        }

        public static bool TryWrite(FileSMA data, MinorTask.TaskInfo taskInfo, SolverMc.FilesMy input)
        {
            bool ok = false;
            if (data != null)
            {
                string fiSMA = taskInfo.name + ".SMA";
                ok = true;

                CommonFunctions.TryFileBackupInDebugString(fiSMA, taskInfo.set, "99999");

                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter writer = new BinaryWriter(ms))
                    {
                        // Max throws on an empty map. The output has one byte per id from 1 to the
                        // largest key, so ids of 0 or below are dropped; keys {1:1, 3:4} give
                        // bytes [1, 0, 4].
                        int count = data.macro_2d.Keys.Max();
                        for (int i = 1; i < count + 1; i++)
                        {
                            // The checked cast throws OverflowException for codes outside 0..255.
                            if (data.macro_2d.TryGetValue(i, out int val)) { writer.Write(checked((byte)val)); }
                            else { writer.Write((byte)0); }
                        }
                        writer.Flush();
                        // The bytes go into the input file collection under name + ".SMA" and are
                        // not written to disk here.
                        input.AddFile(new SolverMc.FilesMy.File(fiSMA, ms.ToArray()));
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Throws when the file is missing and returns true otherwise; the byte-to-map conversion
        /// is left to ConvertByteCharToDictionaryInt.
        /// </summary>
        public static bool TryRead(string folder_file, out FileSMA data)
        {
            bool ok = true;

            if (File.Exists(folder_file))
            {
                data = new FileSMA();
                byte[] all_data = SolverMc.Functions.ReadBinaryFile(folder_file);

                data.macro_2d = SolverMc.Functions.ConvertByteCharToDictionaryInt(all_data);
            }
            else { throw new Exception("Do not exist file SMA!"); }

            return ok;
        }
    }
}
