/*
 * Provides two moving-load operations on surface loads, each valid only when the load is a
 * SurfaceLoad_Force and throwing otherwise. One splits the force's components at a given value
 * into two new loads that copy the rest of the original. The other moves the two defining points
 * of every uniform rectangular component. Both walk the component list in order, dispatch on each
 * component's type, and throw on the first kind they cannot handle.
 */
using System;
using System.Collections.Generic;

namespace SolverM
{
public partial class VelkaData
   {
    public partial class SurfaceLoad_base
        {
        /// <summary>
        /// Returns left and right loads built from clones of this one. Each holds the pieces that
        /// every component's own Split produced for that side of split. An empty component list
        /// gives two loads with no components. A component kind not listed below throws, and no
        /// loads are returned.
        /// </summary>
        public void CreateSplitFreeSurfaceLoads(double split, out SurfaceLoad_Force left, out SurfaceLoad_Force right)
            {
            if (this is SurfaceLoad_Force current_load)
                {
                // Cloning carries over the load's other state, such as infl_multiplier. Emptying
                // the list leaves it ready to receive only the split pieces.
                left = VelkaData.DeepClone(current_load);

                left.components.Clear();

                // Right is cloned from the already emptied left, so the original components are
                // copied only once.
                right = VelkaData.DeepClone(left);

                right.components.Clear();

                // Components are processed in list order, so each side's pieces keep the order of
                // the components they came from.
                for (int i = 0; i < current_load.components.Count; i++)
                    {
                    var c2 = current_load.components[i];

                    // A type-pattern switch takes the first matching case, so if one of these
                    // types derives from another, the derived type must stay above its base.
                    switch (c2)
                        {
                        case SurfaceLoad_free_concentrated_local_force concentrated_local_force:

                            // Split may return any number of pieces per side, and they are
                            // appended as a block.
                            concentrated_local_force.Split(split, out var left_new, out var right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_concentrated_force concentrated_force:

                            concentrated_force.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_line_force_local_uniform line_local_uniform:

                            line_local_uniform.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_line_force_local_linear line_local_linear:

                            line_local_linear.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_line_force_uniform line_uniform:

                            line_uniform.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        // Segments expanded from variable line entries were created as
                        // SurfaceLoad_free_line_force_linear, so they can match this case and are
                        // split piece by piece.
                        case SurfaceLoad_free_line_force_linear line_linear:

                            line_linear.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_rectangular_force_local_uniform rectangular_local_uniform:

                            rectangular_local_uniform.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_rectangular_force_local_linear rectangular_local_linear:

                            rectangular_local_linear.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_rectangular_force_uniform rectangular_uniform:

                            rectangular_uniform.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_rectangular_force_linear rectangular_linear:

                            rectangular_linear.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_polygon_force_local_uniform polygon_local_uniform:

                            polygon_local_uniform.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_polygon_force_uniform polygin_uniform:

                            polygin_uniform.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_polygon_force_local_linear polygon_local_linear:

                            polygon_local_linear.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        case SurfaceLoad_free_polygon_force_linear polygon_linear:

                            polygon_linear.Split(split, out left_new, out right_new);

                            left.components.AddRange(left_new);

                            right.components.AddRange(right_new);

                            break;

                        // Any other kind abandons the whole split, even after earlier components
                        // were already split, and nothing is returned.
                        default:
                            throw new Exception($"Unsupported function for {this}!");
                        }
                    }

                return;
                }

            // Loads of other types, such as snow or ponding loads, cannot be split.
            throw new Exception($"Unsupported surface load in moving_load split.");
            }

        /// <summary>
        /// Sets the plane of every component to the two points x1 and x2, so every component must
        /// be a global or local uniform rectangle. Components are updated in order, so an
        /// unsupported kind later in the list throws after earlier planes have already changed. An
        /// empty list changes nothing.
        /// </summary>
        public void SetFreeRectangularForceUniform((double x, double y) x1, (double x, double y) x2)
            {
            if (this is VelkaData.SurfaceLoad_Force current_load)
                {
                for (int i = 0; i < current_load.components.Count; i++)
                    {
                    switch (current_load.components[i])
                        {
                        case SurfaceLoad_free_rectangular_force_uniform suc:

                            // The plane method is reached by name through
                            // SolverMc.Functions.CallObjectMethodByName, with this two-point list
                            // as its argument.
                            List<Point_xy> temp = new List<Point_xy>(2)
                                {
                                new Point_xy (x1.x, x1.y),
                                new Point_xy (x2.x, x2.y)
                                };

                            SolverMc.Functions.CallObjectMethodByName(suc.plane, "SetPointsXY", temp);

                            break;

                        case SurfaceLoad_free_rectangular_force_local_uniform suc2:

                            // A new list is assigned for each component, so no two planes receive
                            // the same list object.
                            temp = new List<Point_xy>(2)
                                {
                                new Point_xy (x1.x, x1.y),
                                new Point_xy (x2.x, x2.y)
                                };

                            SolverMc.Functions.CallObjectMethodByName(suc2.plane, "SetPointsXY", temp);

                            break;

                        // Any other component kind stops the loop here, leaving earlier updates in
                        // place.
                        default:
                            throw new Exception($"Unsupported SurfaceLoad_Force in moving_load \"SetFreeRectangularForceUniform\".");
                        }
                    }

                return;
                }

            // Reached for any load that is not a SurfaceLoad_Force.
            throw new Exception($"Unsupported SurfaceLoad_Force in moving_load in \"SetFreeRectangularForceUniform\".");
            }
        }
    }
}
