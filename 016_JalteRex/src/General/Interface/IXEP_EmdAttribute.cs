/*
 * An EMD attribute with a name and a string value. The value can be read as a double, int or bool,
 * and the attribute can be written to a TextWriter.
 */
using System.IO;

namespace JalteRex.General.Interface
{
    public interface IXEP_EmdAttribute
    {
        void Save(TextWriter fileWriter);
        string Name { get; set; }
        string Value { get; set; }
        double GetDoubleValue();
        int GetIntValue();
        bool GetBoolValue();
        bool IsStringValue();
    }
}
