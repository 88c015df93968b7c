using Tortetra.Win32.IO;
using System;
using PrideLor.Exceptions;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.General.Impl
{
    /// <summary>
    /// This class manipulates the XEP-specific files
    /// </summary>
    internal static class XEP_FileManipulator
    {
        /// <summary>
        /// open and load the emd files
        /// </summary>
        /// <param name="emdDirPath">directory path which contains the emd files</param>
        /// <param name="fileName">the name of the emd files</param>
        /// <param name="emdFile">emd file structure type of file</param>
        public static void OpenAndLoadFile(string emdDirPath, string fileName, IXEP_BaseEmdFile emdFile)
        {
            // Missing optional files are checked before opening, so nothing is opened for them.
            var file = new FileInfo(Path.Combine(emdDirPath, fileName));
            
            if (!file.Exists)
            {
                // Only these names may be absent, and then emdFile stays unloaded. The match is
                // exact and case-sensitive, so "units.emd" would not count as optional.
                if (fileName == "SetupNA.emd" ||
                    fileName == "SetupNA2ndGen.emd" ||
                    fileName == "BucklingSystem.emd" ||
                    fileName == "BucklingData.emd" ||
                    fileName == "ListOfLoadCases.emd" ||
                    fileName == "BasicReinf.emd" ||
                    fileName == "Deformations.emd" ||
                    fileName == "RelativeDeformations.emd" ||
                    fileName == "SLSDeformations.emd" ||
                    fileName == "SLSRelativeDeformations.emd" ||
                    fileName == "Units.emd")
                {
                    return;
                }
                // Any other missing file is an error rather than an empty load.
                XEP_Exceptions.Throw<ArgumentException>("Emd file: " + file.FullName + " does not exist!");  
            }
            // Read sharing lets other readers open the same file while it is loaded.
            using (System.IO.Stream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                emdFile.Load(stream);
            }

        }

        /// <summary>
        /// save the files
        /// </summary>
        /// <param name="emdDirPath">emd directory path</param>
        /// <param name="fileName">emd file name</param>
        /// <param name="emdFile">emd file</param>
        public static void SaveFile(string emdDirPath, string fileName, IXEP_BaseEmdFile emdFile)
        {
            var file = new FileInfo(Path.Combine(emdDirPath, fileName));

            // Existing and new files take different opening paths. The stream is disposed once
            // Save returns.
            using (System.IO.Stream stream = file.Exists ? file.Open(FileMode.Create) : file.Create())
            {
                emdFile.Save(stream);
            }
        }
    }
}
