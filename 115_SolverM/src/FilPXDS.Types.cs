using System;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class ReadData
        {
            /// <summary>The model type a file header stores as its number; a number of no model type is refused.</summary>
            public static VelkaData.model_type GetModelTypeByInt(int model)
            {
                if (!Enum.IsDefined(typeof(VelkaData.model_type), model))
                    throw new Exception("Unknown model type " + model + " in the file header.");
                return (VelkaData.model_type)model;
            }
        }

        public partial class FormFinding
        {
            /// <summary>The form-finding codes of a member (1D) load as the file carries them, in the order of the model's form-finding load kinds.</summary>
            public static class Element_1D_Nodal
            {
                public enum ForceType { Force, Stress, Lenght, Sag, EndForce }

                public enum FormFinding_Type
                {
                    AverageForce,
                    MinimalForce,
                    MaximalForce,
                    ForceDensity,
                    HorizontalForceComponent,
                    ForceAtTheStart,
                    ForceAtTheEnd,
                    MinimumForceAtTheStart,
                    MinimumForceAtTheEnd,
                    EndForce
                }
            }

            public partial class Element_2D
            {
                /// <summary>The form-finding load codes of a surface (2D) as the file carries them, in the order of the model's surface form-finding loads.</summary>
                public enum ForceType
                {
                    Load_Projection,
                    Load_Projection_In_Ortogonal_Direction,
                    Load_Projection_In_Radial_Direction,
                    Load_Surface_In_Default_Direction,
                    LoadDensity
                }

                /// <summary>How a surface form-finding load is given, in the order of the model's load kinds (force, stress, surface, sag).</summary>
                public enum ForceFormFindingType { Force, Stress, Surface, Sag }
            }

            public partial class Element_3D
            {
                /// <summary>The form-finding load codes of a solid (3D): a volume or an overpressure.</summary>
                public enum ForceType { Volume, Overpressure }

                /// <summary>Whether a solid's form-finding load is an increment or the resulting value.</summary>
                public enum ForceFormFindingType { Increment, Resulting }
            }
        }
    }
}
