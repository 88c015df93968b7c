using XEP_CheckSelector.Infrastructure.Enums;
using JalteRex.EmdFiles.Interface;

namespace IxleRio.Abstract
{
    /// <summary>
    /// Object to find LoadType
    /// </summary>
    public interface IXEP_LoadTypeFinder
    {
        /// <summary>
        /// Find Load in LoadFile
        /// </summary>
        /// <param name="loadFile">Load Datei</param>
        /// <returns>gefundener Belastungstyp</returns>
        XEP_eEsaLoadInServiceType Find(IXEP_LoadEmdFile loadFile);
    }
}
