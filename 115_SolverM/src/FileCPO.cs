/*
 * Turns a reduced system's global values and node list into the lines of a fixed-column bulk data
 * file. TryCreate copies the floor height and maximum radius and takes over the reducer's list,
 * and TryWrite backs up the target file. TryWrite then writes a header with those two values and
 * calls Data_base.Write for one RNODE line per node, followed by ENDDATA. The finished lines are
 * handed to the file set given as input.
 */
using static SolverM.MinorTask;
using Newtonsoft.Json.Bson;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using static SolverM.VelkaData;

namespace SolverM
{
    public class FileCPO
    {
        /// <summary>
        /// TryCreate assigns the reducer's own list here, so both objects share the same node list.
        /// </summary>
        public List<ImprovedReducedSystem.Data_base> data { get; private set; } = new List<ImprovedReducedSystem.Data_base>();
        public double global_height_floor { get; private set; }
        public double global_maximum_radius { get; private set; }

        /// <summary>
        /// Returns false with a null result when reduct is null; otherwise it returns true.
        /// </summary>
        public static bool TryCreate(ImprovedReducedSystem reduct, out FileCPO filedata)
        {
            bool flag = false;

            filedata = null;

            if (reduct != null)
            {
                filedata = new FileCPO();
                filedata.global_height_floor = reduct.global_height_floor;
                filedata.global_maximum_radius = reduct.global_maximum_radius;
                filedata.data = reduct.data;
                flag = true;
            }

            return flag;
        }

        /// <summary>
        /// Always returns true; a null filedata just skips the backup and adds nothing to input.
        /// </summary>
        public static bool TryWrite(FileCPO filedata, AnalysisTask task, TaskInfo taskInfo, FilesMy input, string file, model_type model_type)
        {
            bool flag = true;

            if (filedata != null)
            {
                int set = taskInfo.set;
                CommonFunctions.TryFileBackupInDebugString(file, set, "999");

                var line = new List<string>();
                var str = string.Empty;
                str += "BEGIN BULK" + Environment.NewLine;
                str += "$--------1---------2---------3---------4---------5---------6---------7---------8" + Environment.NewLine;
                // "EIGIRS" plus 54 spaces fills 60 columns, so the two right-aligned G8 values sit
                // in columns 61 to 80.
                str += $"EIGIRS{"",54}{string.Format("{0,10}{1,10} ", filedata.global_height_floor.ToString("G8", CultureInfo.InvariantCulture), filedata.global_maximum_radius.ToString("G8", CultureInfo.InvariantCulture))}" + Environment.NewLine;
                // The whole header, three newline-joined lines, is stored as a single list entry.
                line.Add(str);

                FileCPO.Data_base.Write(filedata.data, ref line);

                input.AddFile(new FilesMy.File(file, line, null));
            }

            return flag;
        }

        /// <summary>
        /// Write reads the reducer's node type, not this class's properties.
        /// </summary>
        public class Data_base
        {
            public int r_node_id { get; private set; }
            public double[] coordinate { get; private set; } = new double[3];

            public Data_base()
            {
            }

            /// <summary>
            /// Shortens the precision from G8 toward G1 until the text fits in ten characters. For
            /// example, 0.00012345678 gives 13 characters at G8, 12 at G7 and 11 at G6, and stops
            /// at G5 as "0.00012346".
            /// </summary>
            private static string FormatField(double value)
            {
                string text = value.ToString("G8", CultureInfo.InvariantCulture);
                for (int p = 7; p > 0 && text.Length > 10; p--)
                    text = value.ToString("G" + p, CultureInfo.InvariantCulture);
                return text;
            }

            public Data_base(int r_node_id, double[] coordinate)
            {
                this.r_node_id = r_node_id;
                this.coordinate = coordinate;
            }

            public static void Write(List<ImprovedReducedSystem.Data_base> data, ref List<string> line)
            {
                line.Add("$ Nodes" + Environment.NewLine);
                line.Add("$--------1---------2---------3---------4---------5---------6---------7---------8" + Environment.NewLine);
                for (int i = 0; i < data.Count; i++)
                {
                    var str = string.Empty;

                    // The label takes exactly ten characters, so the id fills the second
                    // ten-character field.
                    str += "RNODE     ";
                    str += $"{data[i].id.ToString("G8"),10}";
                    string tmp1;
                    string tmp;

                    int k = 0;
                    // Writes one right-aligned ten-character field per coordinate, however many
                    // the array holds.
                    for (k = 0; k < data[i].coordinate.Length; k++)
                    {
                        tmp = FormatField(data[i].coordinate[k]);

                        tmp1 = string.Empty;
                        // Text longer than ten characters would be cut to its first ten. The value is
                        // formatted with fewer digits first, so it already fits.
                        if (tmp.Count() > 10)
                        {
                            for (int s = 0; s < 10; s++)
                            {
                                tmp1 += tmp[s];
                            }
                        }
                        else tmp1 = tmp;
                        str += $"{tmp1,10}";
                    }
                    // Writes a blank field, then height and radius, with a NaN value left as blank
                    // spaces.
                    if (data[i] is ImprovedReducedSystem.Floor_size floor)
                    {
                        str += $"{"",10}";
                        if (double.IsNaN(floor.height_floor)) str += $"{"",10}"; else str += $"{FormatField(floor.height_floor),10}";
                        if (double.IsNaN(floor.maximum_radius)) str += $"{"",10}"; else str += $"{FormatField(floor.maximum_radius),10}";
                    }
                    else if (data[i] is ImprovedReducedSystem.Floor_delta floor_Delta)
                    {
                        // Delta values follow the coordinates directly, one field each.
                        for (k = 0; k < floor_Delta.delta.Length; k++)
                        {
                            str += $"{FormatField(floor_Delta.delta[k]),10}";
                        }
                    }
                    str += Environment.NewLine;
                    line.Add(str);
                }
                line.Add("ENDDATA" + Environment.NewLine);
            }
        }
    }
}
