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

            /// <summary>
            /// The step of the PXDS for a geotechnical analysis after its elements are filled. What
            /// the PXDS gets for one is given by the other steps: the subsoil of the massives'
            /// support surfaces (Elements_2D), the soil solids and their surfaces taken out
            /// (TypeAndDeactivation.FillDeactivationMacro) and the water heights of a fluid analysis
            /// (TryCreate); the engine changes the subsoil after each soil calculation
            /// (TryModifySubsoilSoil, TryModifySubsoilPasternak). Nothing is left for this step.
            /// </summary>
            public static void GeotechnicalModify(VelkaData.Geotechnical_models geotechnical_models, VelkaData.AnalysisGeotechnicalSettings geotechnical_settings, VelkaData.Mesh mesh, FilPXDS filePXDS)
            {
            }
        }
    }
}
