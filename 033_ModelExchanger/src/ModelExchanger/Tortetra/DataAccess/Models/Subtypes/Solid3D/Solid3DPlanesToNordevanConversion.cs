using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    using GarveNor.CodeContracts;

    /// <summary>
    /// Conversion of a 3D solid to NORDEVAN entities as an intermediate type.
    /// </summary>
    public class Solid3DPlanesToNordevanConversion
    {
        /// <summary>
        /// This constructor checks that none of the inputted lists are null.
        /// </summary>
        /// <param name="planes">A list representing planes of the solid. Not null.</param>
        /// <param name="edges">A list of edges. Not null.</param>
        /// <param name="vertexes">A list of points. Not null.</param>
        public Solid3DPlanesToNordevanConversion(
            IList<NordevanSolid3DPlane> planes,
            IList<NordevanSolid3DEdge> edges,
            IList<NordevanSolid3DPoint> vertexes)
        {
            // The lists are kept by reference, not copied; null is rejected in the order vertexes,
            // planes, edges.
            Vertexes = vertexes.IsNotNull(nameof(vertexes));
            Planes = planes.IsNotNull(nameof(planes));
            Edges = edges.IsNotNull(nameof(edges));
        }

        /// <summary>
        /// Planes of the solid.
        /// </summary>
        public IList<NordevanSolid3DPlane> Planes { get; }

        /// <summary>
        /// List of edges of the solid.
        /// </summary>
        public IList<NordevanSolid3DEdge> Edges { get; }

        /// <summary>
        /// List of points of the solid. 
        /// </summary>
        public IList<NordevanSolid3DPoint> Vertexes { get; }
    }
}
