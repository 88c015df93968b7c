using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace SolverMi;

public static partial class XML
{
    static XmlSerializer serializer;

    /// <summary>
    /// The serializer of the input schema: root element solver_input, every schema class known to it so that a
    /// derived object is written and read with its xsi:type.
    /// </summary>
    static XmlSerializer Serializer()
    {
        if (serializer == null)
        {
            var extra = typeof(XML).GetNestedTypes().Where(t => t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && t != typeof(solver_input)).ToArray();
            serializer = new XmlSerializer(typeof(solver_input), null, extra, new XmlRootAttribute(nameof(solver_input)), null);
        }
        return serializer;
    }

    /// <summary>Reads a model file (.xml/.senx/.rfemx) into the schema classes; false with the exception when it cannot.</summary>
    public static bool Load(ref string filePath, ref solver_input input, out Exception e)
    {
        e = null;
        try
        {
            using var stream = System.IO.File.OpenRead(filePath);
            input = (solver_input)Serializer().Deserialize(stream);
            return input != null;
        }
        catch (Exception ex)
        {
            e = ex;
            return false;
        }
    }
}
