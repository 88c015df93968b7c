/*
 * Provides extension helpers that merge integer ids into a set and turn solver enum values into
 * the numeric codes stored alongside other solver numbers.
 */
namespace SolverM
{
    public static class Extensions
    {
        /// <summary>Adds the ids to the set.</summary>
        public static void AddListtoHashSetInt(this HashSet<int> set, IEnumerable<int> ids) => set.UnionWith(ids);

        /// <summary>
        /// Angle gives 0, Y_by_point 1 and Z_by_point 2. Any other value falls back to 0, the same
        /// as Angle.
        /// </summary>
        public static double GetTransbValue(this FortranFunctions.e_rotation_def r)
        {
            switch (r)
            {
                case FortranFunctions.e_rotation_def.Angle: return (double)0;
                case FortranFunctions.e_rotation_def.Y_by_point: return (double)1;
                case FortranFunctions.e_rotation_def.Z_by_point: return (double)2;
                default: return (double)0;
            }
        }

        /// <summary>
        /// Global gives 0 and Local 1. Any other value also gives 0.
        /// </summary>
        public static double GetTransbValue(this VelkaData.coordinete_system r)
        {
            switch (r)
            {
                case VelkaData.coordinete_system.Global: return (double)0;
                case VelkaData.coordinete_system.Local: return (double)1;
                default: return (double)0;
            }
        }

        /// <summary>
        /// Horizontal is the only value that gives 0. FirstEdge and any other value give 1.
        /// </summary>
        public static int GetTransfValue(this FortranFunctions.e_plane_cs_x_type t)
        {
            switch (t)
            {
                case FortranFunctions.e_plane_cs_x_type.FirstEdge: return 1;
                case FortranFunctions.e_plane_cs_x_type.Horizontal: return 0;
                default: return 1;
            }
        }
    }
}
