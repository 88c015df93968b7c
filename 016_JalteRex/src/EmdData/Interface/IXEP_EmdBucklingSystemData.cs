using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents an EMD element BucklingSystem (defines the paramters needed for the Summary and BucklingSystem sheets
    /// </summary>
    public interface IXEP_EmdBucklingSystemData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Details in direction YY (in case of combination '11')
        /// </summary>
        List<oneDirectionProperties> propYY { get; set; }

        /// <summary>
        /// Details in direction ZZ (in case of combination '22')
        /// </summary>
        List<oneDirectionProperties> propZZ { get; set; }

        /// <summary>
        /// Details for deflections in direction DefY
        /// </summary>
        List<deflectionDirectionProperties> propDefY { get; set; }

        /// <summary>
        /// Details for deflections in direction DefZ
        /// </summary>
        List<deflectionDirectionProperties> propDefZ { get; set; }
    }
}
