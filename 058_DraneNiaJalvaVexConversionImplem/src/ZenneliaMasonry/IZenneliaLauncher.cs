/*
 * Declares two launcher methods: one builds something from a selected element Guid and returns a
 * string, and the other answers true or false for a SAF file path and a configuration file path.
 */
using System;
using System.IO;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.Processes;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.WindowsRegistry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ZenneliaLauncher"/>.
    /// </summary>
    public interface IZenneliaLauncher
    {
        string CreateZenneliaBimConnectorConfigurationFile(Guid selectedElementId);
        /// <summary>
        /// Its configFilePath parameter has the same type as the string the method above returns.
        /// </summary>
        bool ShouldLaunchZenneliaBimConnector(string safFilePath, string configFilePath);
    }
}
