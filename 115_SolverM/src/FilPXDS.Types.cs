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
    }
}
