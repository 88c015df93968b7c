/*
 * Creates an empty file named MarkerFile.txt in a folder through the injected file service. It
 * throws DirectoryNotFoundException when the directory service reports that the folder does not
 * exist.
 */
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    class MarkerFileService :  IMarkerFileService
    {
        private readonly IFileService fileService;
        private readonly IDirectoryService directoryService;

        public MarkerFileService(IFileService fileService, IDirectoryService directoryService)
        {
            this.fileService = fileService;
            this.directoryService = directoryService;
        }

        public void CreateMarkerFile(string folderPath)
        {
            if (!directoryService.Exists(folderPath))
                throw new System.IO.DirectoryNotFoundException($"Cannot create marker file in non-existing directory '{folderPath}'");
            // The marker name is fixed, so for a folder "w" the file is always "w/MarkerFile.txt".
            string filePath = MarkerFilePath(folderPath);
            fileService.WriteAllText(filePath, "");
        }

        string MarkerFilePath(string folderPath)
        {
            return System.IO.Path.Combine(folderPath, "MarkerFile.txt");
        }
    }
}
