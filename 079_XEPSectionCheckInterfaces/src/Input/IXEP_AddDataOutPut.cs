/*
 * Write-only output: a validity flag and a layout serialization path, emitted as XML.
 */
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    public interface IXEP_AddDataOutPut : IXEP_XmlElemCreator
    {
        bool IsValid { set; }
        string ReinfLayoutSerializationFilePath { set; }
    }
}
