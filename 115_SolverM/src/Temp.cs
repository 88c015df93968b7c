/*
 * Holds working data for building the model. It keeps a table of global function definitions keyed
 * by id, used to resolve diagram references. It also keeps a mesh, which is loaded from an earlier
 * mesh analysis when this run does not generate one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Temp
        {
            public Dictionary<int, diagram_xy_base> globalFunctions { get; private set; } = new Dictionary<int, diagram_xy_base>();
            public Mesh mesh { get; set; }

            public Temp(solver_input si, VelkaData VD)
            {
                // Top-level functions take precedence over structure functions. With neither, the
                // table stays empty. A repeated id makes ToDictionary throw.
                if (si.functions != null)
                    globalFunctions = si.functions.ToDictionary(x => ConvertUint(x.id), value => value.item);
                else if (si.structure != null && si.structure.functions != null)
                    globalFunctions = si.structure.functions.ToDictionary(x => ConvertUint(x.id), value => value.item);

                // The mesh is loaded only when no task generates a mesh and a mesh analysis record
                // loads without an error flag. Otherwise it stays null unless it is set through
                // the public setter.
                if (!si.tasks.Any(x => x is task_mesh_generation))
                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(VD.workingFolder, SolverMc.AnalysesInfo.e_type.Mesh, VD.name, null, out SolverMc.AnalysesInfo.AnInfo a, false) && !a.error)
                        mesh = VelkaData.Mesh.LoadMesh(a.folder, VD.name);
            }
            /// <summary>
            /// An id not in the table throws instead of returning null.
            /// </summary>
            public diagram_xy_base GetGlobalFunction(int i)
            {
                if (!globalFunctions.TryGetValue(i, out diagram_xy_base function))
                {
                    throw new Exception($"Reference to the function id:{i}. This function does not exists!");
                }
                return function;
            }
        }
    }
}
