namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Rough RAM estimate in bytes for the history data that nonlinear materials keep at the
        /// integration points of every element: 22 double values a point (as the laminate sigma
        /// blocks), 5 points across each 1D element, 4 points times 5 layers on each 2D element,
        /// 8 points in each 3D element. It returns 0 when there is no mesh.
        /// </summary>
        public long RequiredRam_NonlinearMaterialsData()
        {
            const long sizeDP = 8;
            const long valuesPerPoint = 22;
            if (mesh == null)
            {
                return 0L;
            }
            long points = 0L;
            points += 5L * (mesh.elem1d?.count ?? 0);
            points += 4L * 5L * (mesh.elem2d?.count ?? 0);
            points += 8L * (mesh.elem3d?.count ?? 0);
            return points * valuesPerPoint * sizeDP;
        }
    }
}
