using System.IO;

namespace SolverM
{
    /// <summary>Helpers the file writers share.</summary>
    public static class CommonFunctions
    {
        /// <summary>
        /// In a debug run (the Debug bit of set), keeps a copy of the file about to be rewritten under its name with
        /// the suffix added; false when nothing was copied.
        /// </summary>
        public static bool TryFileBackupInDebugString(string file, int set, string suffix = "999")
        {
            if (!SolverMc.Functions.BitIsSet(set, (int)Manager.e_set.Debug) || string.IsNullOrEmpty(file) || !File.Exists(file))
                return false;
            File.Copy(file, file + suffix, true);
            return true;
        }
    }
}
