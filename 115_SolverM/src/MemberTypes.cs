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

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>The kinds of 0D element in the mesh's .E1DC records: a hinge on a member, between surfaces, of solids, or a contact.</summary>
        public enum EHingeType
        {
            _1D = 1,
            _2D = 2,
            _2D_3D = -2,
            _3D = 3,
            _2D_3D_3D = -3,
            CONTACTR = 4,
        }

        /// <summary>What the rheological time texts are built from: the model, the entities' rheological times and the triplet lookup.</summary>
        private sealed partial class RheologicalTimeTexts
        {
            internal sealed class ModelReference
            {
                internal VelkaData velkaData;
            }

            internal ModelReference model;
            internal InputBinaryFile.BinaryFile.EntitiesRheologicalTime ert;
            internal Func<int, List<(int, int, long)>> getTriplets;
        }
    }
}
