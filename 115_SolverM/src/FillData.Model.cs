using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;
using TaskInfo = SolverM.MinorTask.TaskInfo;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class FillData
        {
            /// <summary>The nodal constraints of the model and those that connect the warping of members.</summary>
            public static void NodalConstraint(Contacts contacts, List<VelkaData.NodalConstraint> nodalConstraints, VelkaData.Mesh mesh, TaskInfo taskInfo)
            {
                nodalConstraints.AddRange(contacts.nodalConstraints);
                nodalConstraints.AddRange(contacts.Get_member_warping_connections(mesh));
            }

            /// <summary>The nodes hanging on elements of an independent mesh, from the integrated nodes of the transformation data.</summary>
            public static void HangingNodes(VelkaData VD, FileTR fileTR, VelkaData.HangingNodes hangingNodes, VelkaData.Mesh mesh, TaskInfo taskInfo, AnalysisTask task)
            {
                if (fileTR != null) hangingNodes.Calculate(VD, mesh, fileTR);
            }

            /// <summary>The groups of nodes whose masses a reduction to nodes gathers, one record per group.</summary>
            public static void ReductionMasstoNode(ReductionForModalAnalysis reduction, mass_matrix_type? matrix_type, VelkaData.Mesh mesh, FilPXDS pxds)
            {
                if (reduction is not ReductionMassToNode toNode) return;
                foreach (var data in toNode.node_data)
                    pxds.reductionmasstonode.Add(new FilPXDS.ReductionMasstoNode(data, mesh));
            }

            /// <summary>The fabric microstructures of the woven membrane materials.</summary>
            public static void Microstructures(VelkaData.Materials materials, Microstructure microstructure)
            {
                foreach (var m in materials.material.OfType<Material_woven_membrane_microstructure>())
                    microstructure.woven_list.Add(new Microstructure.WovenFabric(m));
            }
        }
    }
}
