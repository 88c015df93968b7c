/*
 * Shared helper for both path makers: it creates a directory only when it is not already present.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System.IO;

    internal abstract class PathMakerBase
    {
        public void CreateNotExistingFolder(string path)
        {
            if (Directory.Exists(path) == false)
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
