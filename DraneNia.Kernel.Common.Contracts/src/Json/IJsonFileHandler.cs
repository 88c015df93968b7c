/*
 * Keeps one Data object tied to a JSON file in a working directory; the new() constraint lets an
 * implementation create an empty Data when it needs one.
 */
namespace DraneNia.Kernel.Common.Contracts.Json
{
    public interface IJsonFileHandler<TInputOutClass> where TInputOutClass : class, new()
    {
        string JsonFileName { get; }

        TInputOutClass Data { get; set; }

        void SetWorkingDirectory(string userWorkingDirectory, string fileName);

        void SetWorkingDirectoryWithoutJsonRead(string userWorkingDirectory, string fileName);

        void WriteJson();

        string GetFileFullPath();

        string GetJsonString(TInputOutClass data = null);
    }
}
