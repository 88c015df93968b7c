using System.Collections.Generic;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// A solid given by its vertices and the faces bounded by loops of vertex indexes.
    /// </summary>
    public class BoundaryRepresentationGeometry
    {
        public BoundaryRepresentationGeometry()
        {
        }

        public BoundaryRepresentationGeometry(IReadOnlyList<ICoordinate> vertices, IReadOnlyList<Face> faces)
        {
            Vertices = vertices;
            Faces = faces;
        }

        public IReadOnlyList<ICoordinate> Vertices { get; set; }

        public IReadOnlyList<Face> Faces { get; set; }
    }

    /// <summary>
    /// A face of a solid: its outer loop and any inner loops, each a list of vertex indexes.
    /// </summary>
    public class Face
    {
        public Face()
        {
        }

        public Face(IReadOnlyList<IReadOnlyList<int>> loops)
        {
            Loops = loops;
        }

        public IReadOnlyList<IReadOnlyList<int>> Loops { get; set; }
    }
}
