/*
 * XML-backed setting that exposes only the root directory for exported pictures.
 */
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    public interface IXEP_ExportToDocumentSetting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        string PictureRootDirectory { get; }
    }
}
