/*
 * Holds a solid as lists of vertices, edges and planes; each list starts empty but can be replaced
 * through its setter.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public sealed class NordevanSolid3D
    {
        public IList<NordevanSolid3DPoint> Vertices { get; set; } = new List<NordevanSolid3DPoint>();

        public IList<NordevanSolid3DEdge> Edges { get; set; } = new List<NordevanSolid3DEdge>();

        public IList<NordevanSolid3DPlane> Planes { get; set; } = new List<NordevanSolid3DPlane>();
    }
}
