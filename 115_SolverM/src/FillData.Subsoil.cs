namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class Elements_2D
        {
            public partial class Subsoil
            {
                /// <summary>
                /// A rigid spring is stored as -1; scaling by surface coefficients turns it into
                /// -coef. Every negative constant is set back to -1 so the solver still reads it
                /// as rigid.
                /// </summary>
                public void RestoreRigidMarkers()
                {
                    if (c1x < 0) c1x = -1;
                    if (c1y < 0) c1y = -1;
                    if (c1z < 0) c1z = -1;
                    if (c2x < 0) c2x = -1;
                    if (c2y < 0) c2y = -1;
                }
            }
        }

        public partial class FillData
        {
            /// <summary>
            /// Last step before a surface subsoil of an assigned-stiffness geotechnical analysis is
            /// stored: rigid constants scaled by coefficients are restored to the rigid marker.
            /// </summary>
            static void AdjustSubsoil(Elements_2D.Subsoil subsoil) => subsoil?.RestoreRigidMarkers();
        }
    }
}
