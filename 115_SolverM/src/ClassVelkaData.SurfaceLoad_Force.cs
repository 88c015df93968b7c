/*
 * Gives surface force loads a shared way to read their direction and to query and move the plane
 * that each concrete load type carries. GetDirection looks up a public property named direction by
 * reflection, so it works for any subclass that declares one. GetLenght and Transform switch on
 * the runtime type over the same seventeen concrete load types, because the plane member is
 * reached only through the concrete type, and any other type throws. Transform changes the plane
 * in place, and for the six rectangular types it may first swap the plane for a replacement.
 */
using static SolverMc.Functions;

namespace SolverM;

public partial class VelkaData
{
    [Serializable]
    public partial class SurfaceLoad_Force_base
    {
        /// <summary>
        /// Returns null when the runtime type has no public property named direction. Otherwise the
        /// boxed value is unboxed into a nullable direction, so a null property value also gives
        /// null.
        /// </summary>
        public direction? GetDirection()
        {
            direction? res = null;
            // GetType() is the concrete subclass, so the lookup sees properties declared there and
            // not only those on this base type. The name match is case-sensitive.
            var propInfo = this.GetType().GetProperty("direction");
            if (propInfo != null)
            {
                res = (direction?)propInfo.GetValue(this, null);
            }
            return res;
        }

        /// <summary>
        /// Returns what plane.GetLenghtX() yields for the concrete load. The (0, 0) start value is
        /// never returned, because every matched case overwrites it and the default case throws.
        /// </summary>
        public (double x, double y) GetLenght()
        {
            (double, double) res = (0, 0);
            // Each case binds the concrete type so its plane can be reached, and a type switch
            // takes the first matching case. A new load type must get its own case here and in
            // Transform, or it falls to the default and throws.
            switch (this)
            {
                case SurfaceLoad_free_concentrated_local_force load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_concentrated_force load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_line_force_local_uniform load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_line_force_local_linear load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_line_force_uniform load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_line_force_linear load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_rectangular_force_local_uniform load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_rectangular_force_local_linear load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_rectangular_force_local_variable load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_rectangular_force_uniform load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_rectangular_force_linear load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_rectangular_force_variable load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_polygon_force_local_uniform load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_polygon_force_local_linear_3nodes load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_polygon_force_uniform load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_polygon_force_local_linear load:
                    res = load.plane.GetLenghtX();
                    break;
                case SurfaceLoad_free_polygon_force_linear load:
                    res = load.plane.GetLenghtX();
                    break;
                default:
                    // The message embeds this object's ToString() result, which is the full type
                    // name unless overridden.
                    throw new Exception($"Unsupported function for {this}!");
            }
            return res;
        }

        /// <summary>
        /// Applies the rotation and the vector to the load's plane through plane.Transform. Nothing
        /// is returned, so callers see the change through this object.
        /// </summary>
        public void Transform(SolverMc.Functions.Quaternion rotation, double[] vector)
        {
            switch (this)
            {
                case SurfaceLoad_free_concentrated_local_force load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_concentrated_force load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_line_force_local_uniform load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_line_force_local_linear load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_line_force_uniform load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_line_force_linear load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_rectangular_force_local_uniform temp1:
                    // Order matters: when IsRandomAngleOutOfPlane reports true for this rotation,
                    // the plane is first replaced by GetDefinablePlane(), and the rotation is then
                    // applied to that replacement, not to the old plane. All six rectangular types
                    // repeat this check, replace and transform sequence, while the concentrated,
                    // line and polygon types transform their existing plane directly.
                    if (temp1.plane.IsRandomAngleOutOfPlane(rotation))
                        temp1.plane = temp1.plane.GetDefinablePlane();
                    temp1.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_rectangular_force_local_linear temp2:
                    if (temp2.plane.IsRandomAngleOutOfPlane(rotation))
                        temp2.plane = temp2.plane.GetDefinablePlane();
                    temp2.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_rectangular_force_local_variable temp3:
                    if (temp3.plane.IsRandomAngleOutOfPlane(rotation))
                        temp3.plane = temp3.plane.GetDefinablePlane();
                    temp3.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_rectangular_force_uniform temp4:
                    if (temp4.plane.IsRandomAngleOutOfPlane(rotation))
                        temp4.plane = temp4.plane.GetDefinablePlane();
                    temp4.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_rectangular_force_linear temp5:
                    if (temp5.plane.IsRandomAngleOutOfPlane(rotation))
                        temp5.plane = temp5.plane.GetDefinablePlane();
                    temp5.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_rectangular_force_variable temp6:
                    if (temp6.plane.IsRandomAngleOutOfPlane(rotation))
                        temp6.plane = temp6.plane.GetDefinablePlane();
                    temp6.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_polygon_force_local_uniform load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_polygon_force_local_linear_3nodes load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_polygon_force_uniform load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_polygon_force_local_linear load:
                    load.plane.Transform(rotation, vector);
                    break;
                case SurfaceLoad_free_polygon_force_linear load:
                    load.plane.Transform(rotation, vector);
                    break;
                default:
                    // Any type not listed above ends here, including a plain
                    // SurfaceLoad_Force_base, and its plane is left untransformed.
                    throw new Exception($"Unsupported function for {this}!");
            }
        }
    }
}
