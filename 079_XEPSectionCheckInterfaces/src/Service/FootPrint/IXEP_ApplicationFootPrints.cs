/*
 * Footprint folder model: a collection of folders, each with a name, info and setting.
 */
using System.Collections.Generic;

using PrideLor.Xml;

using XEP_SectionCheckInterfaces.Input;


namespace XEP_SectionCheckInterfaces.Service.FootPrint
{
  /// <summary>
  /// Both interfaces here also implement the XML element reader and creator interfaces.
  /// </summary>
  public interface IXEP_ApplicationFootPrintsFolder: IXEP_XmlElemReader,IXEP_XmlElemCreator
  {
    string Name { get; set; }
    IXEP_FootPrintInfo Info { get; set; }
    IXEP_FootPrintSetting Settting { get; set; }
  }


  public interface IXEP_ApplicationFootPrintsFolders : IXEP_XmlElemReader, IXEP_XmlElemCreator
  {
    /// <summary>
    /// Get-only, so folders are added and removed in place.
    /// </summary>
    ICollection<IXEP_ApplicationFootPrintsFolder> Folders { get; }
  }
}
