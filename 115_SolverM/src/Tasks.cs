/*
 * Turns input task records into task objects and keeps two lookup tables for them. CreateTask
 * picks the task class from the input type and passes on its position. IndexTask registers a task
 * under its guid, and under its id when the id is positive. Lookups chain id → guid → position →
 * task, and each step throws when a key is missing. ReorderTasksPostList hands the whole table to
 * every task in list order.
 */
using System;
using System.Linq;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Tasks
        {
            /// <summary>
            /// Unknown input types throw with the task id. Analysis, section and clean tasks get
            /// the whole input record. A mesh task gets its two flags as true only when each is
            /// both specified and set.
            /// </summary>
            private static VelkaData.Task CreateTask(task_base task, VelkaData VD, int index, solver_input si)
            {
                VelkaData.Task result;
                if (task is task_analysis task_analysis)
                    result = new VelkaData.AnalysisTask(task_analysis, VD, index);
                else if (task is task_mesh_generation task_mesh_generation)
                    result = new VelkaData.MeshTask(ConvertUint(task_mesh_generation.id), VD, index, task_mesh_generation.auto_mesh_refinementSpecified && task_mesh_generation.auto_mesh_refinement, task_mesh_generation.only_meshSpecified && task_mesh_generation.only_mesh);
                else if (task is task_cutting_patterns task_cutting_patterns)
                {
                    // The group is matched by id among si.cutting_patterns, and First throws when
                    // none matches.
                    cutting_patterns_group_base cutting_patterns_group = si.cutting_patterns.Where(x => ConvertUint(task_cutting_patterns.cutting_patterns_group) == x.id).First();
                    result = new VelkaData.CuttingPatternTask(ConvertUint(task_cutting_patterns.id), VD, index, cutting_patterns_group);
                }
                else if (task is task_sections task_sections)
                    result = new VelkaData.SectionTask(task_sections, VD, index);
                else if (task is task_clean_result_files task_clean_result_files)
                    result = new VelkaData.CleanTask(task_clean_result_files, VD, index);
                else if (task is task_min_curvature task_min_curvature)
                {
                    // A minimum-curvature task needs the surface list, and throws when it is
                    // absent.
                    if (si.min_curvature_surfaces == null)
                        throw new Exception($"{nameof(si.min_curvature_surfaces)} for task_min_curvature id:\"{task.id}\" is missing.");
                    min_curvature_surface surface = si.min_curvature_surfaces.Where(x => x.id == task_min_curvature.surface)?.First();
                    if (surface == null)
                        throw new Exception($"{nameof(si.min_curvature_surfaces)} referenced in task_min_curvature id:\"{task.id}\" is missing.");
                    result = new MinCurvatureTask(VelkaData.Geotechnical_models.SurfaceGroup.CreateSurfaceGroup(surface), index);
                }
                else
                    throw new Exception($"Unknown task type \"{task.GetType()}\" in task id:\"{task.id}\".");
                return result;
            }
            /// <summary>
            /// Ids of 0 or less are not put into tableId, so such tasks can be found only by guid.
            /// Dictionary.Add throws on a repeated id or guid.
            /// </summary>
            private void IndexTask(int ix)
            {
                if (task[ix].id > 0)
                    tableId.Add(task[ix].id, task[ix].guid);
                tableGuid.Add(task[ix].guid, task[ix].ix);
            }
            public int GuidToIx(Guid guid)
            {
                if (tableGuid.TryGetValue(guid, out int value))
                {
                    return value;
                }
                throw new Exception($"Task \"{guid}\" was not found!");
            }
            public Guid IdToGuid(int id)
            {
                if (tableId.TryGetValue(id, out Guid value))
                {
                    return value;
                }
                throw new Exception($"Task \"{id}\" was not found!");
            }
            public VelkaData.Task GetTask(Guid guid)
            {
                return task[GuidToIx(guid)];
            }
            /// <summary>
            /// Two lookups, id to guid and then guid to position. Either one throws when the key is
            /// missing.
            /// </summary>
            public VelkaData.Task GetTask(int id)
            {
                return GetTask(IdToGuid(id));
            }
            public void ReorderTasksPostList()
            {
                foreach (VelkaData.Task t in task)
                    t.ReorderPostList(this);
            }
        }
    }
}
