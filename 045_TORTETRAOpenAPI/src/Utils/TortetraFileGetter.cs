/*
 * Writes files embedded in this assembly as manifest resources to disk and returns the path it
 * wrote. Only names registered in the constructor's table are accepted; any other name yields null
 * without touching the disk. The public methods pick either the template.esa or the
 * AdmTortetraExportModel.json resource. They default the destination folder to the current
 * directory and overwrite any file already at that path.
 */
namespace TORTETRA.OpenAPI.Utils
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    public class TortetraFileGetter
    {
        private readonly IDictionary<string, int> names = new Dictionary<string, int>(); 

        public TortetraFileGetter()
        {
            names.Add("template.esa", 0);
            names.Add("AllInOneTest_Import.json", 1);
            names.Add("AdmTortetraExportModel.json", 2);
        }


        private readonly object fileLock = new object();

        public string PrepareBasicEmptyFile(string destination = null)
        {
            return PrepareTestFileFromManifestResourceStream("template.esa", destination);
        }

        public string PrepareJsonTestModelFile(string destination = null)
        {
            return PrepareTestFileFromManifestResourceStream("AdmTortetraExportModel.json", destination);
        }

        private string PrepareTestFileFromManifestResourceStream(string fileName, string destination = null)
        {
            if (!this.names.ContainsKey(fileName))
            {
                return null;
            }

            // A null destination means the current directory, so template.esa is then written to
            // the current directory under its own name.
            var destinationDir = destination ?? Environment.CurrentDirectory;

            var path = Path.Combine(destinationDir, fileName ?? "");

            return this.CreateFile(fileName, path);
        }

        private string CreateFile(string fileName, string path)
        {
            // The lock belongs to this instance, so it serializes only the writes made through one
            // TortetraFileGetter.
            lock (this.fileLock)
            {
                var stream = this.GetFileStream(fileName);
                this.SaveFileStream(path, stream);
            }

            return path;
        }

        private Stream GetFileStream(string fileName)
        {
            if (!this.names.ContainsKey(fileName))
            {
                return null;
            }

            // The resource name is this prefix plus the file name, e.g.
            // "TORTETRA.OpenAPI.Files.template.esa".
            return Assembly.GetExecutingAssembly().GetManifestResourceStream($"TORTETRA.OpenAPI.Files.{fileName}");
        }

        private void SaveFileStream(string path, Stream stream)
        {
            // FileMode.Create truncates an existing file at the path or creates a new one.
            var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            stream.CopyTo(fileStream);
            fileStream.Dispose();
        }
    }
}
