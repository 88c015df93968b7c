namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>Bits of a prescribed deformation: the six directions in the order of <see cref="direction"/>; wRest (the bit of direction.all) stands for all six.</summary>
        public enum e_defInfo { uX = direction.x, uY = direction.y, uZ = direction.z, rX = direction.phi_x, rY = direction.phi_y, rZ = direction.phi_z, wRest = direction.all }

        /// <summary>What a record of section physical properties belongs to: the whole section (B) or one of its points, lines or surfaces.</summary>
        public enum PhysicalPropertiesEntity { B = 0, Point = 1, Line = 2, Surface = 3 }

        public static class Enums
        {
            /// <summary>The macro kinds of the solver's callbacks and element records (1D members, 2D surfaces, 3D solids).</summary>
            public static class Callback
            {
                public const int ELEM_1D = 1;
                public const int ELEM_2D = 2;
                public const int ELEM_3D = 3;
            }
        }
    }
}
