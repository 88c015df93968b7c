/*
 * Turns one object into JSON text or a file at a full path, and reads it back.
 */
namespace DraneNia.Kernel.Common.Contracts.Json
{
    public interface IEasyJsonMaker<TInputOutClass> where TInputOutClass : class
    {
        void WriteJson(string fullFilepath, TInputOutClass data);

        string GetJsonString(TInputOutClass data);

        TInputOutClass ReadJson(string fullFilepath);
    }
}
