/*
 * Reads and writes the footprint folder tree at a file path, each returning a bool.
 */
using PrideLor.Services;
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Service.FootPrint
{
  public interface IXEP_ApplicationFootPrintsXml
  {
    IXEP_ApplicationFootPrintsFolders FootPrintFolders { get; }
    /// <summary>
    /// Set-only, so callers can inject it but not read it back here.
    /// </summary>
    IXEP_DialogService DialogService { set; }

    bool ReadXml(string filePath);
    bool WriteXml(string filePath);
  }
}
