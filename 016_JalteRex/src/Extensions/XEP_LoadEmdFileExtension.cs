/*
 * Looks up a load combination by ID and returns its CombiType, or -1 when the file is null, its
 * load list is null or no entry has that ID.
 */
using System.Linq;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.Extensions
{
    public static class XEP_LoadEmdFileExtension
    {
        public static int GetCombiType4CombiId(this IXEP_LoadEmdFile loadFile, int combiID)
        {
            if (loadFile == null)
            {
                return -1;
            }

            var list = loadFile.GetLoad();
            if (list == null)
            {
                return -1;
            }

            // Takes the first match, so with duplicate IDs any later entries are ignored.
            var load = list.FirstOrDefault((item) => item.ID == combiID);

            if (load == null)
            {
                return -1;
            }

            return load.CombiType;
        }
    }
}
