/*
 * Builds calculation settings from a solver_input. A non-blank settings guid becomes uuid and is
 * appended as a subfolder to the VelkaData working folder. The core count is copied only when it
 * is flagged as specified. With no settings block, every value keeps its default.
 */
using static SolverMi.XML;
using System;
using System.IO;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class CalculationSettings
        {
            public int number_of_cores { get; private set; }

            public string uuid { get; private set; }

            public byte[] b_uuid { get; private set; } = new byte[16];

            public CalculationSettings(solver_input si, VelkaData vd)
            {
                if (si.settings != null)
                {
                    if (!string.IsNullOrWhiteSpace(si.settings.guid))
                    {
                        uuid = si.settings.guid;
                    }
                    if (uuid != null)
                    {
                        // This changes the shared VelkaData, so building a second instance from
                        // the same input would nest the guid folder a second time.
                        vd.workingFolder = Path.Combine(vd.workingFolder, uuid);
                    }
                    if (si.settings.number_of_coresSpecified)
                    {
                        number_of_cores = si.settings.number_of_cores;
                    }
                }
            }
        }
    }
}
