// ##################################################################################################
// #################################            CFunctions      #####################################
// ##################################################################################################

namespace SolverM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using static SolverM.FileLX;

    /// <summary>
    /// Geometric intersection functions
    /// </summary>
    public class CFunctions
    {
        /// <summary>
        /// The function returns the coordinates of the point of intersection of the line and the circle
        /// </summary>
        /// <param name="x1">The x1<see cref="double"/>Beginning of a segment, the X coordinate</param>
        /// <param name="y1">The y1<see cref="double"/>Beginning of a segment, the Y coordinate</param>
        /// <param name="x2">The x2<see cref="double"/>End of a segment, the X coordinate</param>
        /// <param name="y2">The y2<see cref="double"/>End of a segment, the Y coordinate</param>
        /// <param name="centre_x">The centre_x<see cref="double"/>Circle's center, the X coordinate</param>
        /// <param name="centre_y">The centre_y<see cref="double"/>Circle's center, the Y coordinate</param>
        /// <param name="radius">The radius<see cref="double"/>Circle radius</param>
        /// <param name="kde">The kde<see cref="int"/>Returns 1, if the line segment is fully inside the circle</param>
        /// <param name="length">The length<see cref="double"/></param>
        /// <param name="xtez">The xtez<see cref="double"/></param>
        /// <param name="ytez">The ytez<see cref="double"/></param>

        public unsafe void intersections_line_circ(double x1, double y1, double x2, double y2,
            double centre_x, double centre_y, double radius,
            out int kde, out double length, out double xtez, out double ytez)
        {
            // Each out parameter is pinned with fixed so the native routine gets a stable address
            // to write into, so whatever it stores through these pointers lands directly in the
            // caller's variables.
            fixed (int* p_kde = &kde)
            {
                fixed (double* p_length = &length)
                {
                    fixed (double* p_xtez = &xtez)
                    {
                        fixed (double* p_ytez = &ytez)
                        {
                            // All four results come only from the native routine; this wrapper
                            // neither checks nor adjusts kde, length, xtez or ytez afterwards.
                            Nepr.NeprIntersections.line_circ(x1, y1, x2, y2, centre_x, centre_y, radius, p_kde, p_length, p_xtez, p_ytez);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// The intersections_poly_circ
        /// </summary>
        /// <param name="plane_id_1">The plane_id_1<see cref="int"/></param>
        /// <param name="plane_id_2">The plane_id_2<see cref="int"/></param>
        /// <param name="coordinate_elem">The coordinate_elem<see cref="List{T}"/></param>
        /// <param name="coordinate_polygon">The coordinate_polygon<see cref="List{T}"/></param>
        /// <param name="radius">The radius<see cref="double"/></param>
        /// <param name="kde">The kde<see cref="int"/></param>
        /// <param name="length">The length<see cref="double"/></param>
        /// <param name="xtez">The xtez<see cref="double"/></param>
        /// <param name="ytez">The ytez<see cref="double"/></param>
        public unsafe void intersections_poly_circ(int plane_id_1, int plane_id_2, List<double[]> coordinate_elem, List<double[]> coordinate_polygon, 
            double radius, out int kde, out double length, out double xtez, out double ytez)
        {
            // Builds two arrays from the element vertices for the plane components plane_id_1 and
            // plane_id_2; these arrays, not the list, are what the native code reads.
            FileLX.LXFunction.TryGetCoordinatePlane(plane_id_1, plane_id_2, coordinate_elem, out double[] coordinate_elem_p11, out double[] coordinate_elem_p12);

            // Pinning an array yields a pointer to its first element; by the C# rules a null or
            // empty array gives a null pointer here instead of failing.
            fixed (double* p_p11 = coordinate_elem_p11)
            {
                fixed (double* p_p12 = coordinate_elem_p12)
                {
                    fixed (int* p_kde = &kde)
                    {
                        fixed (double* p_length = &length)
                        {
                            fixed (double* p_xtez = &xtez)
                            {
                                fixed (double* p_ytez = &ytez)
                                {
                                    // The vertex count comes from coordinate_elem.Count, so it
                                    // must agree with the length of both arrays built above. The
                                    // circle centre is the first polygon vertex read in the two
                                    // plane components. First() throws InvalidOperationException
                                    // when coordinate_polygon is empty.
                                    Nepr.NeprIntersections.poly_circ(coordinate_elem.Count, p_p11, p_p12, coordinate_polygon.First()[plane_id_1], coordinate_polygon.First()[plane_id_2], radius, p_kde, p_length, p_xtez, p_ytez);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the native routine on the element and the polygon, then, depending on kde, may
        /// replace plo and the centroid with values computed here in C#.
        /// </summary>
        public unsafe void intersections_pruplc(int plane_id_1, int plane_id_2, 
                                                List<double[]> coordinate_elem, List<double[]> coordinate_polygon,
                                                out int kde, out double plo, out double xtez, out double ytez)
        {
            // Polygon and element are both converted with the same plane ids, so their arrays
            // describe the same two axes.
            FileLX.LXFunction.TryGetCoordinatePlane(plane_id_1, plane_id_2, coordinate_polygon, out double[] coordinate_polygon_p11, out double[] coordinate_polygon_p12);
            FileLX.LXFunction.TryGetCoordinatePlane(plane_id_1, plane_id_2, coordinate_elem, out double[] coordinate_elem_p11, out double[] coordinate_elem_p12);

            fixed (double* p_elem_p11 = coordinate_elem_p11)
            {
                fixed (double* p_elem_p12 = coordinate_elem_p12)
                {
                    fixed (double* p_polygon_p11 = coordinate_polygon_p11)
                    {
                        fixed (double* p_polygon_p12 = coordinate_polygon_p12)
                        {
                            fixed (int* p_kde = &kde)
                            {
                                fixed (double* p_plo = &plo)
                                {
                                    fixed (double* p_xtez = &xtez)
                                    {
                                        fixed (double* p_ytez = &ytez)
                                        {
                                            // The native argument order interleaves the shapes:
                                            // both counts (polygon first), then the polygon and
                                            // element arrays for the first component, then those
                                            // for the second; swapping any pair passes the wrong
                                            // shape.
                                            Nepr.NeprIntersections.pruplc(coordinate_polygon.Count, coordinate_elem.Count, 
                                                                          p_polygon_p11, p_elem_p11,
                                                                          p_polygon_p12, p_elem_p12,
                                                                          p_kde, p_plo, p_xtez, p_ytez);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Starts at zero on every axis, so a kde outside 1 to 4 sets both xtez and ytez to 0
            // at the end, even if the native call wrote values; plo keeps the native result in
            // that case.
            double[] coord = new[] { 0.0, 0.0, 0.0 };
            // Case 1 takes area and centroid from the whole polygon, cases 2 and 4 from the whole
            // element, and case 3 keeps the native centroid.
            switch (kde)
            {
                case 1:
                    // The three flags mark which axes form the plane; for example, plane ids 0 and
                    // 2 give (true, false, true). The area computed here overwrites the native
                    // plo.
                    FileLX.LXFunction.TryGetAreaSurface(-1, coordinate_polygon, null, out plo, plane_id_1 == 0 || plane_id_2 == 0, plane_id_1 == 1 || plane_id_2 == 1, plane_id_1 == 2 || plane_id_2 == 2);
                    // The result is indexed by axis number below, so it must have a slot for both
                    // plane ids.
                    coord = SolverMc.Functions.teziste(coordinate_polygon);
                    break;
                case 2:
                case 4:
                    FileLX.LXFunction.TryGetAreaSurface(-1, coordinate_elem, null, out plo, plane_id_1 == 0 || plane_id_2 == 0, plane_id_1 == 1 || plane_id_2 == 1, plane_id_1 == 2 || plane_id_2 == 2);
                    coord = SolverMc.Functions.teziste(coordinate_elem);
                    break;
                case 3:
                    // Copies the native centroid into its axis slots so the two lines after the
                    // switch read it back unchanged.
                    coord[plane_id_1] = xtez;
                    coord[plane_id_2] = ytez;
                    break;
            }
            // Maps the axis-indexed centroid back onto the two in-plane outputs for every kde.
            xtez = coord[plane_id_1];
            ytez = coord[plane_id_2];
        }

        /// <summary>
        /// Computes, with the native routine, how the element relates to the line from the first to
        /// the last polygon vertex, returning kde, length and an axis-indexed centroid that is then
        /// refined in C# for kde 1 and 3.
        /// </summary>
        public unsafe void pruliniec(int plane_id_1, int plane_id_2, 
                                     List<double[]> coordinate_elem, List<double[]> coordinate_polygon, 
                                     out int kde, out double length, out double[] teziste)
        {
            // Tests collinearity with the 2D cross product of (point2 - point1) and (point -
            // point1) in the two chosen components. It checks the infinite line, not the segment:
            // with point1 (0,0), point2 (2,0) and point (5,0) the product is 2·0 - 0·5 = 0, so it
            // returns true. The tolerance is absolute, so its strictness depends on coordinate
            // scale.
            bool PointOnLine2D(double[] point, double[] point1, double[] point2, int component_1, int component_2, double eps = 1e-9)
            {
                return Math.Abs((point2[component_2] - point1[component_2]) * (point[component_1] - point1[component_1]) -
                               (point2[component_1] - point1[component_1]) * (point[component_2] - point1[component_2])) < eps;
            }

            FileLX.LXFunction.TryGetCoordinatePlane(plane_id_1, plane_id_2, coordinate_elem, out double[] coordinate_elem_p11, out double[] coordinate_elem_p12);


            // Allocated before the fixed blocks because its elements are pinned below; the
            // out-of-plane slot stays 0 unless kde is 3.
            teziste = new double[3];

            // Calling NATIVE Prulini
            fixed (double* p_p11 = coordinate_elem_p11)
            {
                fixed (double* p_p12 = coordinate_elem_p12)
                {
                    fixed (int* p_kde = &kde)
                    {
                        fixed (double* p_length = &length)
                        {
                            // Pins single slots of teziste, so the native routine writes the
                            // in-plane centroid straight into the array; both plane ids must lie
                            // in 0 to 2.
                            fixed (double* p_xtez = &teziste[plane_id_1])
                            {
                                fixed (double* p_ytez = &teziste[plane_id_2])
                                {
                                    // Only the first and last polygon vertices are passed as the
                                    // line; any vertices between them are not used by this call.
                                    // First() and Last() throw when coordinate_polygon is empty.
                                    Nepr.NeprIntersections.pruliniec(coordinate_elem.Count, p_p11, p_p12,
                                                                     coordinate_polygon.First()[plane_id_1], coordinate_polygon.First()[plane_id_2],
                                                                     coordinate_polygon.Last()[plane_id_1], coordinate_polygon.Last()[plane_id_2],
                                                                     p_kde, p_length, p_xtez, p_ytez);

                                    // For kde 1 the native centroid is replaced by the midpoint of
                                    // the line; endpoints (0,0) and (4,2) give (2,1).
                                    if (kde == 1)
                                    {
                                        teziste[plane_id_1] = (coordinate_polygon.First()[plane_id_1] + coordinate_polygon.Last()[plane_id_1]) / 2;
                                        teziste[plane_id_2] = (coordinate_polygon.First()[plane_id_2] + coordinate_polygon.Last()[plane_id_2]) / 2;
                                    }

                                    // For kde 3 the in-plane centroid stays as the native routine
                                    // wrote it, and only the third axis is filled here.
                                    if (kde == 3)
                                    {
                                        // Removing both plane ids leaves the remaining axis; plane
                                        // ids 0 and 2 leave {1}.
                                        List<int> zostatok = new List<int> { 0, 1, 2 };
                                        zostatok.Remove(plane_id_1);
                                        zostatok.Remove(plane_id_2);
                                        var zvysnacoord = zostatok.First();

                                        List<double> z = new List<double>();
                                        List<double[]> iteracia_zachytene_tes = new List<double[]>();

                                        // Tests every element vertex against each consecutive pair
                                        // of polygon vertices. A vertex lying on two of these
                                        // lines, such as one at a shared polygon corner, is added
                                        // twice and so weighs double in the mean.
                                        for (int iteracia = 0; iteracia < coordinate_polygon.Count - 1; iteracia++)
                                        {
                                            foreach (var tes_souradnice in coordinate_elem)
                                            {
                                                if (PointOnLine2D(tes_souradnice, coordinate_polygon[iteracia], coordinate_polygon[iteracia + 1], plane_id_1, plane_id_2))
                                                {
                                                    iteracia_zachytene_tes.Add(tes_souradnice);
                                                    z.Add(tes_souradnice[zvysnacoord]);
                                                }
                                            }
                                        }

                                        SolverMc.Functions.teziste(coordinate_elem);
                                        // The out-of-plane coordinate is the mean over the matched
                                        // vertices; with no match it falls back to the mean over
                                        // all element vertices.
                                        teziste[zvysnacoord] = z.Count > 0 ? z.Sum() / z.Count : coordinate_elem.Average(c => c[zvysnacoord]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
