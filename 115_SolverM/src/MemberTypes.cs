namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Node
        {
            /// <summary>The kinds of 1D element the engine takes (member_type of a 1D stiffness record).</summary>
            public enum e_member_type
            {
                Beam = 1,
                Truss = 2,
                SPRING = 4,
                RIGID_UV = 5,
                ThinWalledB7 = 6,
                /// <summary>The 0D element of a release or hinge.</summary>
                Hinge0D = 8,
            }
        }
    }

    public partial class FilPXDS
    {
        public partial class Elements_1D
        {
            public partial class Stiffness
            {
                /// <summary>Kinds of 1D stiffness record a finite element data override leaves alone.</summary>
                public enum e_member_typ
                {
                    /// <summary>The 0D record of a release or initial hinge (see GetRelease0dStiffness).</summary>
                    initial_hinge = (int)VelkaData.Node.e_member_type.Hinge0D,
                }
            }
        }
    }
}
