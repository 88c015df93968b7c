/*
 * Turns a parsed XML surface imperfection into two lists of plain objects. Point-based entries
 * hold a 3D point, a 3D vector and an optional z value, and line-based entries hold distance and
 * value arrays plus an optional reference. The lists are filled only by the constructor, since
 * their setters are private. Node entries must have every coordinate specified or the constructor
 * throws, and line entries are copied element by element.
 */
using static SolverMc.Functions;

namespace SolverM;

public partial class VelkaData
{
    /// <summary>
    /// Empty common base for the node and line entries; it holds no data.
    /// </summary>
    [Serializable]
    public class SurfaceLoad_Imperfection_base
    {
        public SurfaceLoad_Imperfection_base() { }
    }

    [Serializable]
    public class SurfaceLoad_Imperfection : SurfaceLoad_base
    {
        public List<SurfaceLoad_local_imperfection_node> components_node { get; private set; } = new List<SurfaceLoad_local_imperfection_node>();
        public List<SurfaceLoad_local_imperfection_line> components_line { get; private set; } = new List<SurfaceLoad_local_imperfection_line>();

        /// <summary>
        /// A null node or line array in the XML is skipped, which leaves the matching list empty
        /// rather than null.
        /// </summary>
        public SurfaceLoad_Imperfection(SolverMi.XML.surface_imperfection_base m) : base()
        {
            if (m.node != null)
            {
                foreach (SolverMi.XML.surface_imperfection_baseNode n in m.node)
                {
                    double[] point_coord = new double[3];
                    double[] vector_coord = new double[3];
                    // All three x, y and z flags must be set. If any is missing the whole
                    // constructor throws and no partly built load is returned. The vector below is
                    // checked the same way.
                    if (n.xSpecified && n.ySpecified && n.zSpecified)
                    {
                        point_coord[0] = n.x;
                        point_coord[1] = n.y;
                        point_coord[2] = n.z;
                    }
                    else
                    {
                        throw new Exception("Missing coordinate(s) of point_3d");
                    }
                    if (n.vector.xSpecified && n.vector.ySpecified && n.vector.zSpecified)
                    {
                        vector_coord[0] = n.vector.x;
                        vector_coord[1] = n.vector.y;
                        vector_coord[2] = n.vector.z;
                    }
                    else
                    {
                        throw new Exception("Missing coordinate(s) of vector_3d");
                    }
                    // This value is passed through as a nullable double with no check.
                    double? value_imperfection_in_z = n.value_imperfection_in_z;
                    components_node.Add(new SurfaceLoad_local_imperfection_node(point_coord, vector_coord, value_imperfection_in_z));
                }
            }
            if (m.line != null)
            {
                foreach (SolverMi.XML.surface_imperfection_baseLine l in m.line)
                {
                    // Copying into new arrays keeps the stored entry from sharing the XML object's
                    // arrays. The value array below is copied the same way.
                    double[] distances = new double[l.distances.Length];
                    for (int i = 0; i < l.distances.Length; i++)
                    {
                        distances[i] = l.distances[i];
                    }
                    double[] imperfection_in_z = new double[l.value_imperfection_in_z.Length];
                    for (int i = 0; i < l.value_imperfection_in_z.Length; i++)
                    {
                        imperfection_in_z[i] = l.value_imperfection_in_z[i];
                    }
                    // The XML ref value is cast to a nullable int and stored as the entry's
                    // reference.
                    int? reference = (int?)l.@ref;
                    components_line.Add(new SurfaceLoad_local_imperfection_line(distances, imperfection_in_z, reference));
                }
            }
        }
    }

    /// <summary>
    /// Holds one point-based imperfection. The constructor stores the given array references as
    /// they are, so later changes to those arrays show through.
    /// </summary>
    [Serializable]
    public class SurfaceLoad_local_imperfection_node : SurfaceLoad_Imperfection_base
    {
        public double[] point3d_coord { get; private set; }
        public double[] vector3d_coord { get; private set; }
        public double? imperfection_z { get; private set; }

        public SurfaceLoad_local_imperfection_node(double[] point_coord, double[] vector_coord, double? imp_z)
            : base()
        {
            this.point3d_coord = point_coord;
            this.vector3d_coord = vector_coord;
            this.imperfection_z = imp_z;
        }
    }

    /// <summary>
    /// Holds one line-based imperfection as parallel distance and value arrays, with a reference
    /// that may be null.
    /// </summary>
    [Serializable]
    public class SurfaceLoad_local_imperfection_line : SurfaceLoad_Imperfection_base
    {
        public double[] distances { get; private set; }
        public double[] imperfection_z { get; private set; }
        public int? reference { get; private set; }

        public SurfaceLoad_local_imperfection_line(double[] dists, double[] imperf_z, int? refr)
            : base()
        {
            this.distances = dists;
            this.imperfection_z = imperf_z;
            this.reference = refr;
        }
    }
}
