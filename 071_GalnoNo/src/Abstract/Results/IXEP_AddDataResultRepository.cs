using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace GalnoNo.Abstract.Results
{
    /// <summary>
    /// Collects the command result and the item results, then writes them.
    /// </summary>
    public interface IXEP_AddDataResultRepository
    {
       
        /// <summary>
        /// Result of the task
        /// </summary>
        XEP_eAppCommandResults CommandResult { get; set; }

        /// <summary>
        /// Housings of the app that were read from the xml input file 
        /// as part of the input class
        /// </summary>
        IXEP_AddDataResults AddDataResults { set; }

        /// <summary>
        /// Writes the xml input file
        /// </summary>
        /// <param name="xmlSettingPath">File path of the input xml</param>
        bool Write(string xmlSettingPath);
    }
}
