using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Defines the class for EMD deformations data
    /// </summary>
    public interface IXEP_EmdDeformationsData : IXEP_EmdBaseDeformationsData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Getter for special property Name
        /// </summary>
        /// <returns>Full name of the load name (from emd, no load cases)</returns>
        string Name();

        /// <summary>
        /// ID of the deformation in the current construction stage
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Related subcombi data
        /// </summary>
        List<IXEP_EmdDeformationsSubCombiData> DeformationSubCombiData { get; }
    }

    /// <summary>
    /// Represents the class for EMD deformations subcombi
    /// </summary>
    public interface IXEP_EmdDeformationsSubCombiData : IXEP_EmdBaseDeformationsData, IXEP_EmdElemConvertor
    {
        //------------------
        // SGLC members
        //------------------
        /// <summary>
        /// Super qlobal load case (SGLC) name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// If the subcombi is valid (status distinquishes, if the subcombi is active)
        /// </summary>
        bool IsValid { get; }
    }
}
