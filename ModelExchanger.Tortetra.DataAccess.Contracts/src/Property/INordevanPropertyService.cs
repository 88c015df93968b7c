using System.IO;
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Property;

namespace ModelExchanger.Tortetra.DataAccess.Contracts.Property
{
    /// <summary>
    /// Reads the properties that the exchange format does not carry from a model, and writes them back.
    /// </summary>
    public interface INordevanPropertyService
    {
        UnsupportedPropertyModelJson ReadNotSupportedJson(NordevanModel model);

        void WriteNotSupportedJson(NordevanModel model, UnsupportedPropertyModelJson data);
    }

    /// <summary>
    /// Reads and writes <see cref="UnsupportedPropertyModelJson"/> as JSON.
    /// </summary>
    public interface INordevanPropertyJsonService
    {
        UnsupportedPropertyModelJson Read(Stream stream);

        void Write(Stream stream, UnsupportedPropertyModelJson data);
    }

    /// <summary>
    /// Keeps the unsupported attributes of a model in a JSON side file.
    /// </summary>
    public interface INordevanUnSupportedAttributesService
    {
        void ReadNotSupportedJson(string fileFullPath, NordevanModel model);

        void ReadNotSupportedJson(Stream stream, NordevanModel model);

        void WriteNotSupportedJson(string fileFullPath, NordevanModel model);

        void WriteNotSupportedJson(Stream stream, NordevanModel model);
    }
}
