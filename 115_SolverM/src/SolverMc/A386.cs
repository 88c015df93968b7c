using SolverM;

namespace SolverMc.A386
{
    /// <summary>
    /// The nodes that loads and supports of an independent mesh rest on, gathered element by element so that each can
    /// be checked for lying in a finite element of that mesh: the nodes listed in ll that a member, surface or solid
    /// holds (FillInt_nodes), and the nodes of the members and lines listed in ll (the others).
    /// </summary>
    public static class ExportBeamToA386
    {
        public static void FillInt_nodes(VelkaData.Member m, VelkaData.Mesh mesh, List<int> ll, List<int> ch_nodes)
            => ch_nodes.AddRange(m.line.node.Select(n => n.id).Concat(m.line.integrated_nodes_independent).Where(ll.Contains));

        public static void FillInt_nodes(VelkaData.Surface s, VelkaData.Mesh mesh, List<int> ll, List<int> ch_nodes)
            => ch_nodes.AddRange(s.geometry.lines.SelectMany(l => l.node).Select(n => n.id).Concat(s.geometry.integrated_nodes_independent).Where(ll.Contains));

        public static void FillInt_nodes(VelkaData.Solid s, VelkaData.Mesh mesh, List<int> ll, List<int> ch_nodes)
            => ch_nodes.AddRange(s.integrated_nodes_independent.Where(ll.Contains));

        /// <summary>A member listed by its own id or its line's: the nodes of its line.</summary>
        public static void FillInt_member(VelkaData.Member m, VelkaData.Mesh mesh, List<int> ll, List<int> ch_nodes)
        {
            if (ll.Contains(m.id) || ll.Contains(m.line.id))
                ch_nodes.AddRange(NodesOnLine(m.line, mesh));
        }

        /// <summary>The listed lines of a surface, its boundary and those integrated in it: their nodes.</summary>
        public static void FillInt_surface(VelkaData.Surface s, VelkaData.Mesh mesh, List<int> ll, List<int> ch_nodes)
        {
            foreach (VelkaData.Line l in s.geometry.lines.Where(l => ll.Contains(l.id)))
                ch_nodes.AddRange(NodesOnLine(l, mesh));
            foreach (int id in s.geometry.integrated_lines_independent.Where(ll.Contains))
                ch_nodes.AddRange(mesh.lin.GetNodesOnLine(id));
        }

        /// <summary>The listed lines integrated in a solid: their nodes.</summary>
        public static void FillInt_solid(VelkaData.Solid s, VelkaData.Mesh mesh, List<int> ll, List<int> ch_nodes)
        {
            foreach (int id in s.integrated_lines_independent.Where(ll.Contains))
                ch_nodes.AddRange(mesh.lin.GetNodesOnLine(id));
        }

        /// <summary>The line's nodes in the mesh, or its defining nodes where the mesh has no such line.</summary>
        private static IEnumerable<int> NodesOnLine(VelkaData.Line line, VelkaData.Mesh mesh)
        {
            List<int> nodes = mesh.lin?.GetNodesOnLine(line.id) ?? new List<int>();
            return nodes.Count > 0 ? nodes : line.node.Select(n => n.id);
        }
    }
}
